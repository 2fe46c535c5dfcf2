/*
 * Pulls text from a presentation by driving PowerPoint through COM interop. Each call creates its
 * own Application and quits it in the finally block.
 */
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
        /// Opens the file read-only in PowerPoint and joins the text of every shape, slide by slide;
        /// any failure gives an empty string.
        /// </summary>
        public override string toText()
        {
            Application powerpoint = null;
            try
            {
                powerpoint = new Application();
                // The flags are read-only true, untitled false and no window, passed as integers,
                // so msoTrue is -1.
                var presentation = powerpoint.Presentations.Open(m_Path, (int)MsoTriState.msoTrue, (int)MsoTriState.msoFalse, (int)MsoTriState.msoFalse);
                string text = "";
                foreach (Slide slide in presentation.Slides)
                {
                    foreach (Shape shape in slide.Shapes)
                    {
                        // HasTextFrame reports -1 for true, so only shapes that carry a text frame
                        // add text.
                        if (shape.HasTextFrame == (int)MsoTriState.msoTrue)
                            text += shape.TextFrame.TextRange.Text;
                    }
                }
                presentation.Close();
                return text;
            }
            catch (Exception)
            {
            }
            finally
            {
                // Runs after a successful return as well as after an exception, so the instance is
                // quit either way.
                if (powerpoint != null)
                    powerpoint.Quit();
            }
            return base.toText();
        }
    }
}
