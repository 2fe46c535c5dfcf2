/*
 * Reads a .pptx presentation with the Open XML SDK and concatenates its slide text. Slides are
 * visited in SlideIdList order, each resolved to its SlidePart. Text comes from every run of every
 * paragraph of each top-level shape, with no separators added. There is no exception handling, so
 * failures reach the caller.
 */
using DocumentFormat.OpenXml.Packaging;
using System.IO;
using System.Linq;
using A = DocumentFormat.OpenXml.Drawing;
using P = DocumentFormat.OpenXml.Presentation;

namespace NOfficeTxtFileLib
{
    public class PptxToTxtProcessor : BaseProcessor
    {
        public const string documentRelationshipType = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument";

        public PptxToTxtProcessor(string path) : base(path)
        {
        }

        public override string toText()
        {
            string text = "";
            using (var stream = File.Open(m_Path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var document = PresentationDocument.Open(stream, false))
            {
                PresentationPart presentationPart = document.PresentationPart;
                // A missing presentation part or slide list leaves the result empty.
                if (presentationPart != null && presentationPart.Presentation != null)
                {
                    var presentation = presentationPart.Presentation;
                    if (presentation.SlideIdList != null)
                    {
                        foreach (var slideId in presentation.SlideIdList.Elements<P.SlideId>())
                        {
                            // The slide id holds only a relationship id, so the part is looked up
                            // through the presentation part.
                            SlidePart slidePart = presentationPart.GetPartById(slideId.RelationshipId) as SlidePart;

                            P.ShapeTree tree = slidePart.Slide.CommonSlideData.ShapeTree;
                            // Only direct P.Shape children are read, so group shapes and graphic
                            // frames such as tables are not descended into.
                            foreach (P.Shape shape in tree.Elements<P.Shape>())
                            {
                                foreach (var paragraph in shape.Descendants().OfType<A.Paragraph>())
                                {
                                    // Only direct A.Run children count, so two paragraphs "Hi" and
                                    // "There" yield "HiThere".
                                    foreach (var run in paragraph.Elements<A.Run>())
                                    {
                                        text += run.Text.InnerText;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return text;
        }
    }
}
