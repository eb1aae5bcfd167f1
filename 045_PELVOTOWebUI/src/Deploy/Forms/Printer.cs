/*
 * Builds the text layout of a printed form and prefixes it with printer setup bytes. Render writes
 * blank lines for the device's top margin. For each row it moves down to the row's line and places
 * up to two caption and content pairs at character columns. It then pads with blank lines up to
 * the device's total row count. PrintTest encodes that text and prepends the setup bytes for the
 * device's printer type. The builder and line counter persist on the instance, so a second Render
 * call appends to the earlier output.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PELVOTO.DeviceDeploy.Models;


namespace PELVOTO.WebUI.Deploy.Forms
{
    public class Printer
    {
        StringBuilder sb;

        PrinterDevice device;

        private static readonly byte ESC = 27;
        private static readonly byte FS = 28;

        public Printer(PrinterDevice device)
        {
            sb = new StringBuilder();
            this.device = device;
        }

        /// <summary>
        /// Counts every line break written so far, including the header and row gaps, so that
        /// WriteFooter can pad to the device's total.
        /// </summary>
        int lineCount = 0;

        private Func<int, string> _map = null;

        public void SetMap(Func<int,string> map)
        {
            _map = map;
        }

        public string Render(IEnumerable<object> rows)
        {
            WriteHeader();

            int rowCount = rows.Count();

            int pos = 1;

            foreach (dynamic row in rows)
            {
                short linePos = row.RowNo ?? 0;

                WriteLine(linePos - pos);

                string rowStr = string.Empty;
                string rowStrB = string.Empty;

                // A part is rendered when it has a caption or a content id of 0 or more; a null
                // content id counts as 0, so it is rendered.
                if (!string.IsNullOrEmpty(row.RowCaption) || (row.RowContent ?? 0) > -1)
                {
                    var content = Map(row.RowContent ?? 0);
                    rowStrB = RenderColumn(rowStr, row.ColNo ?? 0, row.RowCaption, row.ContentColNo ?? 0, content);
                }

                if (!string.IsNullOrEmpty(row.RowCaptionB) || (row.RowContentB ?? 0) > -1)
                {
                    var contentB = Map(row.RowContentB ?? 0);
                    rowStrB = RenderColumn(rowStrB, row.ColNoB ?? 0, row.RowCaptionB, row.ContentColNoB ?? 0, contentB);
                }

                sb.Append(rowStrB);

                pos = linePos;
            }

            WriteFooter();

            return sb.ToString();
        }

        public byte[] PrintTest(IEnumerable<object> rows)
        {
            string body = Render(rows);

            byte[] bodyBytes = Encoding.Default.GetBytes(body);

            return Init().Concat(bodyBytes).ToArray();
        }

        protected string Map(int id)
        {
            if (this._map!=null)
                return this._map(id);

            // Without a map, every content shows this placeholder.
            return "----";
        }


        /// <summary>
        /// Pads with spaces so the text starts at 1-based column pos1 and then pos2, e.g. empty pre
        /// with pos1 5 gives 4 spaces. Text already at or past a column gets no padding, so the
        /// parts join.
        /// </summary>
        protected string RenderColumn(string pre,int pos1, string label, int pos2, string content)
        {
            string part = string.Empty;
            part += pre;
            if (pos1 - part.Length > 0)
                part += new string(' ', pos1 - part.Length - 1);
            part += label;
            if (pos2 - part.Length > 0)
                part += new string(' ', pos2 - part.Length - 1);
            part += content;
            return part;
        }


        private int GetByteLength(string str)
        {
            return Encoding.Default.GetByteCount(str);
        }


        protected byte[] Init()
        {
            byte[] byte_Enter;
            byte[] byte_Chinese;
            byte[] byte_Cn;
            switch (device.PrinterType)
            {
                case 0:
                    //快速设置打印机指令
                    byte_Enter = new byte[] { ESC, 0x40 };
                    byte_Chinese = new byte[] { FS, 0x26 };
                    byte_Cn = new byte[] { ESC, 0x5C, (0xCF), 0x00 };
                    return byte_Enter.Concat(byte_Chinese).Concat(byte_Cn).ToArray();
            }

            // Printer types other than 0 get no setup bytes.
            return new byte[] { };
        }


        protected void WriteLine(int count = 1)
        {
            for (int i = 0; i < count; i++)
            {
                sb.Append("\r\n");
            }
            lineCount += count;
        }

        protected void WriteLine(string str)
        {
            sb.Append(str);
            WriteLine();
        }

        protected void WriteHeader()
        {
            short front = device.FrontBlank 
                ?? 0;

            WriteLine(front);
        }

        protected void WriteFooter()
        {
            short totalRows = device.TotalRows
                ?? 0;

            // A negative remainder, when the rows already passed TotalRows, writes nothing.
            WriteLine(totalRows - lineCount);
        }

    }
}
