// Stand-in for PowerPoint's automation objects, which need PowerPoint itself: Open reads a
// PowerPoint 97-2003 file, each Slide container's text boxes becoming that slide's shapes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using NPOI.POIFS.FileSystem;

namespace Microsoft.Office.Interop.PowerPoint
{
    public class Application
    {
        public Presentations Presentations { get; } = new Presentations();

        public void Quit()
        {
        }
    }

    public class Presentations
    {
        /// <summary>
        /// The tri-state flags come as int, true being -1; only reading is done, so they change nothing.
        /// </summary>
        public Presentation Open(string FileName, int ReadOnly, int Untitled, int WithWindow)
        {
            var data = new MemoryStream();
            using (var file = File.OpenRead(FileName))
            {
                new POIFSFileSystem(file).CreateDocumentInputStream("PowerPoint Document").CopyTo(data);
            }
            var presentation = new Presentation();
            ReadRecords(data.ToArray(), 0, (int)data.Length, presentation, null);
            return presentation;
        }

        /// <summary>
        /// Each Slide container (0x03EE) becomes a slide, and each text atom inside it one of its
        /// shapes; text outside slides (master, notes) is passed over.
        /// </summary>
        private static void ReadRecords(byte[] d, int pos, int end, Presentation presentation, Slide slide)
        {
            for (int len; pos + 8 <= end; pos += 8 + len)
            {
                int type = BitConverter.ToUInt16(d, pos + 2);
                len = BitConverter.ToInt32(d, pos + 4);
                if (type == 0x03EE)
                {
                    var inner = new Slide();
                    presentation.Slides.Add(inner);
                    ReadRecords(d, pos + 8, pos + 8 + len, presentation, inner);
                }
                else if ((d[pos] & 0x0F) == 0x0F)
                    ReadRecords(d, pos + 8, pos + 8 + len, presentation, slide);
                else if (slide != null && (type == 0x0FA0 || type == 0x0FA8))
                {
                    string text = type == 0x0FA0 ? Encoding.Unicode.GetString(d, pos + 8, len)
                        : CodePagesEncodingProvider.Instance.GetEncoding(1252).GetString(d, pos + 8, len);
                    slide.Shapes.Add(new Shape { TextFrame = new TextFrame { TextRange = new TextRange { Text = text } } });
                }
            }
        }
    }

    public class Presentation
    {
        public List<Slide> Slides { get; } = new List<Slide>();

        public void Close()
        {
        }
    }

    public class Slide
    {
        public List<Shape> Shapes { get; } = new List<Shape>();
    }

    public class Shape
    {
        /// <summary>
        /// -1 (true) when the shape holds a text box, else 0 (false).
        /// </summary>
        public int HasTextFrame
        {
            get { return TextFrame != null ? -1 : 0; }
        }

        public TextFrame TextFrame { get; internal set; }
    }

    public class TextFrame
    {
        public TextRange TextRange { get; internal set; }
    }

    public class TextRange
    {
        public string Text { get; internal set; }
    }
}
