using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml.Linq;

namespace TordeNia.Touch.Models
{
    public class Map
    {
        public string No { get; set; }
        public string Name { get; set; }
        public string CategoryName { get; set; }
        public int CellWidth { get; set; }
        public int CellHeight { get; set; }
        public string Barriers { get; set; }
        /// <summary>
        /// Computed once and cached through the -1 sentinel, so later changes to Size or CellWidth
        /// are not reflected; integer division truncates, e.g. width 1000 with CellWidth 32 gives
        /// 31 columns.
        /// </summary>
        public int LogicWidth { get { if (_logicWidth == -1) { _logicWidth = Size.Width / CellWidth; } return _logicWidth; } }
        public int LogicHeight { get { if (_logicHeight == -1) { _logicHeight = Size.Height / CellHeight; } return _logicHeight; } }
        public CombinedImage ImgSource { get; set; }
        public Size Size { get; set; }
        /// <summary>
        /// Built from Barriers on first access only; the grid is sized LogicHeight by LogicWidth.
        /// </summary>
        public int[,] RoadArray { get { if (_roadArray == null) { _roadArray = CreateArray(Barriers); } return _roadArray; } }
        public IEnumerable<Vertex> RoadPoints { get; set; }//构建寻找最短路算法之点集
        private int _logicWidth = -1;
        private int _logicHeight = -1;
        private int[,] _roadArray;
        /// <summary>
        /// Reads the "Value" attribute of the XML root element and marks each listed cell with 1;
        /// unlisted cells stay 0.
        /// </summary>
        private int[,] CreateArray(string xml)
        {
            var xmlDoc = XDocument.Parse(xml);
            var data = xmlDoc.Root.Attribute("Value").Value;
            var points = ParseData(data);
            int[,] array = new int[LogicHeight, LogicWidth];
            if (points != null)
            {
                foreach (var t in points)
                {
                    // Rows are indexed by y and columns by x, so a coordinate outside the logical
                    // grid throws.
                    array[t.Item2, t.Item1] = 1;
                }
            }
            return array;
        }
        /// <summary>
        /// Expects "x_y" pairs separated by commas, e.g. "3_4,5_6" yields (3,4) and (5,6); returns
        /// null for blank input.
        /// </summary>
        private IEnumerable<Tuple<int, int>> ParseData(string data)
        {
            if (String.IsNullOrWhiteSpace(data))
                return null;
            List<Tuple<int, int>> results = new List<Tuple<int, int>>();
            string[] pointSplit = data.Split(',');
            char[] valueSplit = new char[] { '_' };
            foreach (string pointText in pointSplit)
            {
                string[] valueText = pointText.Split(valueSplit);
                // Entries without exactly one underscore, such as "7" or "1_2_3", are skipped.
                if (valueText == null || valueText.Length != 2)
                    continue;
                int x = -1, y = -1;
                Int32.TryParse(valueText[0], out x);
                Int32.TryParse(valueText[1], out y);
                if (x != -1 && y != -1)
                    results.Add(new Tuple<int, int>(x, y));
            }
            return results;
        }
    }
}
