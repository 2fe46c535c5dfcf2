/*
 * Runs each processor's toText on sample files and pins the exact text, separators included, that
 * each format gives. It also checks that a missing file or a file that is not an Office container
 * gives empty text from every processor but the pptx one, which throws.
 */
using System;
using System.IO;
using Xunit;

namespace NOfficeTxtFileLib.Tests
{
    public class ProcessorTests
    {
        /// <summary>
        /// Sample files are looked up in a data folder beside the test assembly, so they must be
        /// copied to the build output. missing.doc must stay absent there.
        /// </summary>
        private static string Data(string name)
        {
            return Path.Combine(AppContext.BaseDirectory, "data", name);
        }

        [Fact]
        public void DocGivesParagraphsThenTableCells()
        {
            // The table's text comes once, as cells; the empty cell stays a cell, the row end marks are no cells.
            Assert.Equal("Quarterly report\rRevenue grew in every region.\rEnd of report\rNorth\a120\aSouth\a\a", new DocToTxtProcessor(Data("report.doc")).toText());
        }

        [Fact]
        public void WpsGivesItsWordText()
        {
            // Paragraph ends stay '\r', as in the doc test, and the non-Latin title has to come
            // back intact.
            Assert.Equal("季度报告\rSales went up.\r", new WpsToTxtProcessor(Data("notes.wps")).toText());
        }

        [Fact]
        public void DocxGivesParagraphsAndCells()
        {
            // Unlike the doc test, the table sits in document order here. Cells are split by '\t',
            // each row ends with '\n', and one extra empty line follows the table; "South\t\n" is
            // a row whose second cell is empty.
            Assert.Equal("Quarterly report\nRevenue grew in every region.\nNorth\t120\nSouth\t\n\nEnd of report\n",
                new DocxToTxtProcessor(Data("report.docx")).toText());
        }

        [Fact]
        public void PptGivesSlidesInOrderWithoutTheMaster()
        {
            // Shape texts are joined with no separator. This expectation has a '\r' after "Ship in
            // March" that the pptx expectation below lacks.
            Assert.Equal("Launch planShip in March\rHire two testersBudget approved", new PptToTxtProcessor(Data("deck.ppt")).toText());
        }

        [Fact]
        public void PptxGivesSlidesInOrder()
        {
            Assert.Equal("Launch planShip in MarchHire two testersBudget approved", new PptxToTxtProcessor(Data("deck.pptx")).toText());
        }

        [Theory]
        [InlineData("sheet.xls")]
        [InlineData("sheet.xlsx")]
        public void XlsAndXlsxGiveEveryCell(string name)
        {
            // Both workbook formats go through the same processor and must give the same text:
            // every cell in row order, with no separator.
            Assert.Equal("RegionSalesNorth120South95", new XlsxToTxtProcessor(Data(name)).toText());
        }

        [Fact]
        public void UnreadableFilesGiveEmptyTextButPptxThrows()
        {
            // A real file that exists but is not an Office container, unlike missing.doc, which
            // does not exist at all.
            string plain = Path.GetTempFileName();
            File.WriteAllText(plain, "plain text");
            foreach (var path in new[] { Data("missing.doc"), plain })
            {
                Assert.Equal("", new DocToTxtProcessor(path).toText());
                Assert.Equal("", new DocxToTxtProcessor(path).toText());
                Assert.Equal("", new PptToTxtProcessor(path).toText());
                Assert.Equal("", new WpsToTxtProcessor(path).toText());
                Assert.Equal("", new XlsxToTxtProcessor(path).toText());
                // Any exception type is accepted, so the test pins only that this processor does
                // not return empty text.
                Assert.ThrowsAny<Exception>(() => new PptxToTxtProcessor(path).toText());
            }
            // Compound files that lack the stream each reader wants.
            Assert.Equal("", new DocToTxtProcessor(Data("deck.ppt")).toText());
            Assert.Equal("", new PptToTxtProcessor(Data("report.doc")).toText());
            File.Delete(plain);
        }
    }
}
