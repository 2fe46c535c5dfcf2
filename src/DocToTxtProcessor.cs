/*
 * Extracts plain text from a Word 97-2003 binary document with NPOI's HWPF model. The file is
 * opened read-only as a POIFS container and parsed into an HWPFDocument, and its whole range is
 * then read in two passes. Any exception while opening or reading ends in an empty string.
 */
using System;
using System.IO;
using System.Text;
using NPOI.HWPF;
using NPOI.HWPF.UserModel;
using NPOI.POIFS.FileSystem;

namespace NOfficeTxtFileLib
{
    public class DocToTxtProcessor : BaseProcessor
    {
        public DocToTxtProcessor(string path) : base(path)
        {
        }

        public override string toText()
        {
            try
            {
                // FileShare.ReadWrite lets the read succeed while another program still has the
                // file open for writing.
                var fs = new POIFSFileSystem(File.Open(m_Path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
                var doc = new HWPFDocument(fs);
                try
                {
                    var sb = new StringBuilder();
                    var range = doc.GetRange();
                    // Text outside tables comes first, then table cell text is appended after all
                    // paragraphs, so cell text ends up in a separate block from where the table
                    // sits in the body.
                    for (int i = 0; i < range.NumParagraphs; i++)
                    {
                        var p = range.GetParagraph(i);
                        // Table paragraphs are skipped here because the table pass below adds
                        // their text, so cell text is not appended twice.
                        if (!p.IsInTable())
                            sb.Append(p.Text);
                    }
                    var it = new TableIterator(range);
                    while (it.HasNext())
                    {
                        var t = it.Next();
                        // Cells are appended row by row, left to right, with no separator, so a
                        // 2x2 table gives A1, B1, A2, B2 run together.
                        for (int i = 0; i < t.NumRows; i++)
                        {
                            var r = t.GetRow(i);
                            for (int j = 0; j < r.NumCells(); j++)
                            {
                                var c = r.GetCell(j);
                                sb.Append(c.Text);
                            }
                        }
                    }
                    return sb.ToString();
                }
                catch (Exception)
                {
                }
            }
            catch (Exception)
            {
            }
            // Reached only when opening, parsing or walking the document threw.
            return "";
        }
    }
}
