// Stand-in for NPOI's Word 97-2003 user model (NPOI.HWPF.UserModel): paragraphs and tables of a range.
using System.Collections.Generic;

namespace NPOI.HWPF.UserModel
{
    public class Range
    {
        internal List<Paragraph> m_Paragraphs = new List<Paragraph>();

        public int NumParagraphs
        {
            get { return m_Paragraphs.Count; }
        }

        public Paragraph GetParagraph(int index)
        {
            return m_Paragraphs[index];
        }
    }

    public class Paragraph
    {
        internal bool m_InTable, m_RowEnd;

        public string Text { get; internal set; }

        public bool IsInTable()
        {
            return m_InTable;
        }
    }

    public class TableCell
    {
        public string Text { get; internal set; }
    }

    public class TableRow
    {
        internal List<TableCell> m_Cells = new List<TableCell>();

        public int NumCells()
        {
            return m_Cells.Count;
        }

        public TableCell GetCell(int index)
        {
            return m_Cells[index];
        }
    }

    public class Table
    {
        internal List<TableRow> m_Rows = new List<TableRow>();

        public int NumRows
        {
            get { return m_Rows.Count; }
        }

        public TableRow GetRow(int index)
        {
            return m_Rows[index];
        }
    }

    /// <summary>
    /// Each run of table paragraphs is a table; a row-end paragraph closes a row, and a cell's
    /// paragraphs run up to its '\x07' mark.
    /// </summary>
    public class TableIterator
    {
        private List<Table> m_Tables = new List<Table>();
        private int m_Next;

        public TableIterator(Range range)
        {
            Table table = null;
            var row = new TableRow();
            string cell = "";
            foreach (var p in range.m_Paragraphs)
            {
                if (!p.m_InTable)
                {
                    table = null;
                }
                else if (p.m_RowEnd)
                {
                    table.m_Rows.Add(row);
                    row = new TableRow();
                }
                else
                {
                    if (table == null)
                        m_Tables.Add(table = new Table());
                    cell += p.Text;
                    if (cell.EndsWith("\x07"))
                    {
                        row.m_Cells.Add(new TableCell { Text = cell });
                        cell = "";
                    }
                }
            }
        }

        public bool HasNext()
        {
            return m_Next < m_Tables.Count;
        }

        public Table Next()
        {
            return m_Tables[m_Next++];
        }
    }
}
