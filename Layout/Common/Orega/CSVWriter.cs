/*
 * Writes a CSV file row by row: each writeRow call quotes every field, doubles embedded quotes,
 * joins fields with commas, ends the line with CRLF and counts the row.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Orega.Audit.IO
{
    /// <summary>
    /// CSVファイルを1行ずつ書き出すクラス(値は常に""で囲み、"は""にする)
    /// </summary>
    public class CSVWriter : IDisposable
    {
        private readonly StreamWriter writer;

        /// <summary>書き出した行数(見出し行を含む)</summary>
        public int RowCount { get; private set; }

        public CSVWriter(string path)
        {
            // Overwrites any existing file and writes UTF-8 with a byte-order mark.
            writer = new StreamWriter(path, false, new UTF8Encoding(true));
        }

        public void writeRow(List<string> row)
        {
            StringBuilder line = new StringBuilder();
            for (int i = 0; i < row.Count; i++)
            {
                if (i > 0)
                {
                    line.Append(',');
                }
                // A null field becomes an empty quoted field; a field a"b is written as "a""b".
                line.Append('"').Append((row[i] ?? "").Replace("\"", "\"\"")).Append('"');
            }
            writer.Write(line.Append("\r\n").ToString());
            // Counts every row written, so a header row is included in RowCount.
            RowCount++;
        }

        public void Close()
        {
            writer.Close();
        }

        public void Dispose()
        {
            writer.Dispose();
        }
    }
}
