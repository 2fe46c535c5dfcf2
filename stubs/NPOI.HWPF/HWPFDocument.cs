// Stand-in for NPOI's Word 97-2003 reader (NPOI.HWPF), which the NPOI package on NuGet does not ship.
// It reads the main text through the piece table and marks table paragraphs from their properties.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using NPOI.HWPF.UserModel;
using NPOI.POIFS.FileSystem;

namespace NPOI.HWPF
{
    public class HWPFDocument
    {
        private Range m_Range = new Range();

        public HWPFDocument(POIFSFileSystem fs)
        {
            byte[] word = Read(fs, "WordDocument");
            // Unlike NPOI, which rejects Word 95 and older files, this stub checks no version
            // field and reads every WordDocument stream at the Word 97 offsets.
            byte[] table = Read(fs, (BitConverter.ToUInt16(word, 0x0A) & 0x0200) != 0 ? "1Table" : "0Table");

            // Paragraph property runs: byte range [start, end) with the in-table and row-end flags.
            var runs = new List<int[]>();
            int bte = BitConverter.ToInt32(word, 0x0102), m = (BitConverter.ToInt32(word, 0x0106) - 4) / 8;
            for (int i = 0; i < m; i++)
            {
                int page = (int)(BitConverter.ToUInt32(table, bte + 4 * (m + 1 + i)) & 0x3FFFFF) * 512;
                int crun = word[page + 511];
                for (int k = 0; k < crun; k++)
                {
                    var run = new[] { BitConverter.ToInt32(word, page + 4 * k), BitConverter.ToInt32(word, page + 4 * k + 4), 0, 0 };
                    int papx = word[page + 4 * (crun + 1) + 13 * k] * 2;
                    if (papx != 0)
                    {
                        int at = page + papx + 1, cb = word[at - 1] * 2 - 1;
                        if (cb < 0)
                            cb = word[at++] * 2;
                        for (int s = at + 2; s + 2 < at + cb; )
                        {
                            int sprm = BitConverter.ToUInt16(word, s), op = s + 2;
                            if (sprm == 0x2416 || sprm == 0x2417)
                                run[sprm - 0x2414] = word[op];
                            s = op + new[] { 1, 1, 2, 4, 2, 2, 1 + word[op], 3 }[sprm >> 13];
                        }
                    }
                    runs.Add(run);
                }
            }

            // The main text, piece by piece; each character keeps its byte position for the runs above.
            int ccp = BitConverter.ToInt32(word, 0x4C), pos = BitConverter.ToInt32(word, 0x01A2);
            while (table[pos] == 1)
                pos += 3 + BitConverter.ToUInt16(table, pos + 1);
            int n = (BitConverter.ToInt32(table, pos + 1) - 4) / 12, cp = 0;
            pos += 5;
            var text = new StringBuilder();
            Encoding ansi = CodePagesEncodingProvider.Instance.GetEncoding(1252);
            for (int i = 0; i < n && cp < ccp; i++)
            {
                uint fc = BitConverter.ToUInt32(table, pos + 4 * (n + 1) + 8 * i + 2);
                bool bytes = (fc & 0x40000000) != 0;
                int start = bytes ? (int)(fc & ~0x40000000u) / 2 : (int)fc;
                for (cp = BitConverter.ToInt32(table, pos + 4 * i); cp < BitConverter.ToInt32(table, pos + 4 * i + 4) && cp < ccp; cp++, start += bytes ? 1 : 2)
                {
                    char c = bytes ? ansi.GetChars(word, start, 1)[0] : (char)BitConverter.ToUInt16(word, start);
                    text.Append(c);
                    if (c == '\r' || c == '\x07')
                    {
                        var run = runs.Find(r => r[0] <= start && start < r[1]) ?? new int[4];
                        m_Range.m_Paragraphs.Add(new Paragraph { Text = text.ToString(), m_InTable = run[2] == 1, m_RowEnd = run[3] == 1 });
                        text.Clear();
                    }
                }
            }
        }

        private static byte[] Read(POIFSFileSystem fs, string name)
        {
            using (var stream = fs.CreateDocumentInputStream(name))
            {
                var data = new MemoryStream();
                stream.CopyTo(data);
                return data.ToArray();
            }
        }

        public Range GetRange()
        {
            return m_Range;
        }
    }
}
