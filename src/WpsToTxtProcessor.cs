using System;

namespace NOfficeTxtFileLib
{
    public class WpsToTxtProcessor : BaseProcessor
    {
        public WpsToTxtProcessor(string path) : base(path)
        {
        }

        /// <summary>
        /// The try and finally blocks are empty, so this always returns the base empty string.
        /// </summary>
        public override string toText()
        {
            try
            {

            }
            catch (Exception)
            {
            }
            finally
            {

            }
            return base.toText();
        }
    }
}
