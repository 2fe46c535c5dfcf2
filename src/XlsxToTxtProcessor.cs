/*
 * Walks every sheet, row and cell of a workbook opened through NPOI's WorkbookFactory and
 * concatenates the cell texts with no separators.
 */
using System;
using System.IO;
using NPOI.SS.UserModel;

namespace NOfficeTxtFileLib
{
    public class XlsxToTxtProcessor : BaseProcessor
    {
        public XlsxToTxtProcessor(string path) : base(path)
        {
        }

        public override string toText()
        {
            string text = "";
            // The text is kept outside the try, so an exception mid-way returns what was gathered
            // so far.
            try
            {
                var workbook = WorkbookFactory.Create(File.Open(m_Path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
                var sheetCount = workbook.NumberOfSheets;

                for (int i = 0; i < sheetCount; i++)
                {
                    ISheet sheet = workbook.GetSheetAt(i);
                    // Enumerating a sheet yields only rows that exist in the file.
                    foreach (IRow row in sheet)
                    {
                        //获取内容
                        for (int j = 0; j < row.LastCellNum; j++)
                        {
                            // LastCellNum is one past the last cell index, and absent cells come
                            // back null and are skipped.
                            ICell cell = row.GetCell(j);
                            if (cell != null)
                            {
                                text += cell.ToString();
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return text;
        }
    }
}
