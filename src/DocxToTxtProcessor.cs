/*
 * Reads a Word 2007+ document through NPOI's XWPF model and returns XWPFWordExtractor's Text
 * unchanged.
 */
using System;
using System.IO;
using NPOI.XWPF.UserModel;

namespace NOfficeTxtFileLib
{
    public class DocxToTxtProcessor : BaseProcessor
    {
        public DocxToTxtProcessor(string path) : base(path)
        {
        }

        public override string toText()
        {
            try
            {
                using (var stream = File.Open(m_Path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    var doc = new XWPFDocument(stream);
                    var extractor = new NPOI.XWPF.Extractor.XWPFWordExtractor(doc);
                    return extractor.Text;
                }
            }
            catch (Exception)
            {
            }
            // Any failure while opening or extracting falls back to the base empty string.
            return base.toText();
        }
    }
}
