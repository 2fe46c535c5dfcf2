using System;

namespace NOfficeTxtFileLib
{
    public class WpsToTxtProcessor : BaseProcessor
    {
        public WpsToTxtProcessor(string path) : base(path)
        {
        }

        /// <summary>
        /// WPS Writer documents are Word 97-2003 files, so the text is what DocToTxtProcessor reads.
        /// </summary>
        public override string toText()
        {
            try
            {
                return new DocToTxtProcessor(m_Path).toText();
            }
            catch (Exception)
            {
            }
            return base.toText();
        }
    }
}
