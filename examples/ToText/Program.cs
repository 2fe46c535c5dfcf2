// Prints the text of each Office file named on the command line, picking the processor by extension.
using System;
using System.IO;
using NOfficeTxtFileLib;

foreach (var file in args)
{
    BaseProcessor processor = Path.GetExtension(file).ToLowerInvariant() switch
    {
        ".doc" => new DocToTxtProcessor(file),
        ".docx" => new DocxToTxtProcessor(file),
        ".ppt" => new PptToTxtProcessor(file),
        ".pptx" => new PptxToTxtProcessor(file),
        ".wps" => new WpsToTxtProcessor(file),
        ".xls" or ".xlsx" => new XlsxToTxtProcessor(file),
        _ => null
    };
    if (processor == null)
    {
        Console.WriteLine($"{file}: unknown extension, skipped");
        continue;
    }
    Console.WriteLine($"== {file}");
    // Word's paragraph and cell marks become line breaks for the terminal.
    Console.WriteLine(processor.toText().Replace('\r', '\n').Replace('\a', '\n'));
}
