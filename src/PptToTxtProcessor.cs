using Microsoft.Office.Interop.PowerPoint;
using System;

namespace NOfficeTxtFileLib
{
    public class PptToTxtProcessor : BaseProcessor
    {
        public PptToTxtProcessor(string path) : base(path)
        {
        }

        /// <summary>
        /// The try body is empty, so powerpoint stays null, Quit is never reached and the result is
        /// always empty.
        /// </summary>
        public override string toText()
        {
            Application powerpoint = null;
            try
            {

            }
            catch (Exception)
            {
            }
            finally
            {
                // Quit is only called when an application instance was assigned.
                if (powerpoint != null)
                    powerpoint.Quit();
            }
            return base.toText();
        }
    }
}
