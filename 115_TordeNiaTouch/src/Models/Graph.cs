/*
 * Builds a grid graph from a 2-D int array and searches it with Dijkstra's algorithm. SetData must
 * run first, since Vertexs starts all null. It skips cells equal to the barrier flag and links
 * each open cell to its open neighbours above, below, left and right. Each vertex ID packs the row
 * into the high 16 bits and the column into the low 16 bits. Dijkstra counts one unit per move,
 * uses PQ as its queue and returns the predecessor chain as a stack. The overload that takes
 * target row and column first finds the nearest open cell.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
namespace TordeNia.Touch.Models
{
    /// <summary>
    /// 图
    /// </summary>
    public class Graph
    {
        /// <summary>
        /// 图的宽
        /// </summary>
        public int Width { get; private set; }
        /// <summary>
        /// 图的长
        /// </summary>
        public int Height { get; private set; }
        /// <summary>
        /// 定点集合
        /// </summary>
        protected Vertex[,] Vertexs { get; private set; }
        private int _barrierFlag = 0;
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="width">长度</param>
        /// <param name="height">宽度</param>
        public Graph(int width, int height)
        {
            // The limit keeps both row and column within 16 bits, so (row << 16) + column stays a
            // positive int and Parse can split it back.
            if (width > short.MaxValue || height > short.MaxValue) { throw new Exception("width or height can not great than 32767"); }
            Width = width;
            Height = height;
            // Stored as [row, column]; Get takes (x = column, y = row) and swaps them.
            Vertexs = new Vertex[height, width];
        }

        /// <summary>
        /// Returns null for barrier cells and unfilled cells; indices outside the grid throw
        /// IndexOutOfRangeException.
        /// </summary>
        public Vertex Get(int x,int y)
        {
            return Vertexs[y, x];
        }

        /// <summary>
        /// 设置全局数组
        /// </summary>
        /// <param name="arr"></param>
        /// <param name="barrierFlag">障碍物的标记</param>
        public void SetData(int[,] arr, int barrierFlag)
        {
            _barrierFlag = barrierFlag;
            Stopwatch sw = new Stopwatch();
            sw.Start();
            int width = Width;
            int height = Height;
            for (int i = 0; i < height; i++)
            {
                for (int j = 0; j < width; j++)
                {
                    // arr is read as [row, column] and must be at least Height by Width.
                    if (arr[i, j] == barrierFlag) { continue; }
                    var v = new Vertex();
                    // For row 2 and column 5 the ID is 2 * 65536 + 5 = 131077.
                    v.ID = (i << 16) + j;
                    v.Weight = Int32.MaxValue;
                    v.Neighbors = new List<Vertex>();
                    // Scans the 3x3 window clipped to the grid; the checks at 490 to 492 keep only
                    // the cells above, below, left and right. In an empty grid the cells below and
                    // to the right are still null, so each link is made once, from the later cell,
                    // in both directions.
                    for (int k = i - 1; k <= i + 1 && k < height; k++)
                    {
                        if (k < 0) continue;
                        for (int h = j - 1; h <= j + 1 && h < width; h++)
                        {
                            if (h < 0) continue;
                            if(k==i&&h==j) continue;
                            if (h == j-1 && k != i) continue;
                            if (h == j+1 && k != i) continue;
                            var vv = Get(h, k);
                            if (vv != null)
                            {
                                v.Neighbors.Add(vv);
                                vv.Neighbors.Add(v);
                            }
                        }
                    }
                    Vertexs[i, j] = v;

                }
            }
            sw.Stop();
            Debug.Write("set data:");
            Debug.WriteLine(sw.ElapsedMilliseconds);
        }
        /// <summary>
        /// dijkstra算法不能达到终点时从离目标点最近的点开始迪杰奥克斯特拉
        /// </summary>
        /// <param name="start">出发点</param>
        /// <param name="targetHeight">目标点的行数</param>
        /// <param name="targetWidth">目标点的列数</param>
        /// <returns></returns>
        public Stack<Vertex> Dijkstra(Vertex start, int targetHeight, int targetWidth)
        {
            // Finds the open cell with the smallest Euclidean distance to the target row and
            // column; ties keep the first cell in row-major order.
            var distance = Double.MaxValue;
            Vertex min = null;
            for (int i = 0; i < Height; i++)
            {
                for (int j = 0; j < Width; j++)
                {
                    var v = Get(j, i);
                    if (v == null) continue;
                    var dis = Math.Sqrt((Math.Pow((i - targetHeight), 2)) + (Math.Pow((j - targetWidth), 2)));
                    if (dis < distance)
                    {
                        distance = dis;
                        min = v;
                    }
                }
            }
            Stack<Vertex> stack = new Stack<Vertex>();
            // No open cell at all gives an empty stack.
            if (min == null) return stack;
            if (min.Height == targetHeight && min.Width == targetWidth)
            {
                return Dijkstra(start, new Vertex(targetWidth, targetHeight));
            }
            else
            {
                // A blocked target is hung as an extra neighbour on the nearest open cell. The
                // search then ends at that cell, and the extra neighbour stays in its list
                // afterwards.
                min.Neighbors.Add(new Vertex(targetWidth, targetHeight));
                return Dijkstra(start, min);
            }
        }

        /// <summary>
        /// 迪杰奥克斯特拉算法
        /// </summary>
        /// <param name="start">实体的坐标+1</param>
        /// <param name="target">实体的坐标+1</param>
        /// <returns></returns>
        public Stack<Vertex> Dijkstra(Vertex start, Vertex target)
        {
            int[,] wights = new int[Height, Width];//权重
            Vertex[,] p = new Vertex[Height, Width];//权重 的上一个定点的ID集合
            var pg = new PQ();//堆集合
            #region pg赋权值
            // Every open cell is queued. The cell matching start's coordinates gets 0 and every
            // other cell gets int.MaxValue.
            for (int i = 0; i < Height; i++)
            {
                for (int j = 0; j < Width; j++)
                {
                    p[i, j] = null;
                    if (Vertexs[i, j] != null)
                    {
                        if ((start.Width == j && start.Height == i))
                        {
                            pg.AddWithPriority(Vertexs[i, j], 0);
                            wights[i, j] = 0;
                        }
                        else
                        {
                            pg.AddWithPriority(Vertexs[i, j], int.MaxValue);
                            wights[i, j] = int.MaxValue;
                        }
                    }
                }
            }
            #endregion

            var u = pg.ExtractMin();
            Stopwatch sw = new Stopwatch();
            sw.Start();
            while (u != null)
            {
                if (target.ID == u.ID)
                {
                    break;
                }
                else if (wights[u.Height, u.Width] == Int32.MaxValue)
                {
                    break;
                }
                else
                {
                    var nodes = Vertexs[u.Height, u.Width].Neighbors;//获得v的邻接节点
                    foreach (var i in nodes)//具体到每个节点
                    {
                        // Each move costs 1, so a weight is a step count. In an open grid, the
                        // cell 2 rows and 3 columns from start gets 5.
                        var temp = wights[u.Height, u.Width] + 1;
                        if (temp < wights[i.Height, i.Width])
                        {
                            wights[i.Height, i.Width] = temp;//更新权重
                            p[i.Height, i.Width] = u;//从u边过来的点 更新
                            // DecreasePriority moves the neighbour ahead in the queue to match its
                            // new weight.
                            pg.DecreasePriority(i, temp);
                        }
                    }
                }
                u = pg.ExtractMin();
            }
            sw.Stop();
            Debug.Write("search time:");
            Debug.WriteLine(sw.ElapsedMilliseconds);
            Stack<Vertex> stack = new Stack<Vertex>();
            // Walks predecessors back from the target, pushing each one. Start ends on top and the
            // target itself is not included; an unreached target gives an empty stack.
            var point = Parse(target.ID);
            while (p[point.Height, point.Width] != null)
            {
                var tId = p[point.Height, point.Width];
                stack.Push(tId);
                point = Parse(tId.ID);
            }

            return stack;
        }
        private Point Parse(int id)
        {
            // Reverses SetData's packing: 131077 gives column 5 from the low 16 bits and row 2
            // from the high bits.
            var x = id & 0x0000FFFF;
            var z = id >> 16;
            return new Point() { Height = z, Width = x };
        }
        /// <summary>
        /// Holds only a row and a column; it is separate from System.Windows.Point.
        /// </summary>
        private class Point
        {
            public int Height;
            public int Width;
        }
        /// <summary>
        /// 4相邻法求8领域各顶点坐标
        /// </summary>
        /// <param name="i"></param>
        /// <param name="j"></param>
        /// <returns></returns>
        private IEnumerable<Point> GetNeighbors(int i, int j)
        {
            // Yields the cells above, left, right and below, in that order, skipping those outside
            // the grid.
            if (i - 1 >= 0)
            {
                yield return new Point() { Height = i - 1, Width = j };

            }
            if (j - 1 >= 0)
            {
                yield return new Point() { Height = i, Width = j - 1 };
            }
            if (j + 1 < Width)
            {
                yield return new Point() { Height = i, Width = j + 1 };
            }
            if (i + 1 < Height)
            {
                yield return new Point() { Height = i + 1, Width = j };
            }
        }
    }
}
