/*
 * Models a terminal placed on a map at logical coordinates, with serial settings for an optional
 * card reader and a search for a road route from itself to another position. FindPath is the entry
 * point: it resets the three search fields, then SetData indexes the map's road vertices by ID so
 * each ID has one shared instance. GetRoad links temporary start and end vertices to the nearest
 * road nodes and has GetPaths enumerate every simple path depth-first, with ShowAndSavePath
 * recording each one and its summed length. GetRoad keeps the shortest, and FixStartRoad and
 * FixEndRoad may replace its second and second-to-last points before it is returned.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace TordeNia.Touch.Models
{
    /// <summary>
    /// 终端
    /// </summary>
    public class Terminal : Position
    {
        #region 属性

        /// <summary>
        /// 终端ID
        /// </summary>
        public string ID
        {
            get;
            set;
        }

        /// <summary>
        /// 终端名称
        /// </summary>
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// 逻辑X坐标
        /// </summary>
        public int LogicX
        {
            get;
            set;
        }

        /// <summary>
        /// 逻辑Y坐标
        /// </summary>
        public int LogicY
        {
            get;
            set;
        }

        /// <summary>
        /// 端口号
        /// </summary>
        public int Channel
        {
            get;
            set;
        }

        /// <summary>
        /// 波特率
        /// </summary>
        public int Baud
        {
            get;
            set;
        }

        /// <summary>
        /// 车辆跟踪器区域
        /// </summary>
        public int CarLocalizerSect
        {
            get;
            set;
        }

        /// <summary>
        /// 停车区域
        /// </summary>
        public int ParkSect
        {
            get;
            set;
        }

        /// <summary>
        /// 是否启用卡机
        /// </summary>
        public bool IsEnableCardReader
        {
            get
            {
                // A positive Channel is the only switch for the card reader; Create applies the
                // same test.
                return Channel > 0;
            }
        }

        /// <summary>
        /// X坐标
        /// </summary>
        public override int X
        {
            // Position's X and Y come from the logical coordinates, so GetRoad starts its search
            // from LogicX and LogicY.
            get { return LogicX; }
        }

        /// <summary>
        /// Y坐标
        /// </summary>
        public override int Y
        {
            get { return LogicY; }
        }

        /// <summary>
        /// 提示
        /// </summary>
        public override string Tip
        {
            get { return ""; }
        }

        /// <summary>
        /// IP地址
        /// </summary>
        public string IP
        {
            get;
            set;
        }

        /// <summary>
        /// 版本
        /// </summary>
        public string Version
        {
            get;
            set;
        }

        #endregion

        #region 函数

        /// <summary>
        /// 创建卡号读取器实例.
        /// </summary>
        public CardReader Create()
        {
            // Returns null for a zero or negative Channel, matching IsEnableCardReader, so callers
            // must check for null; otherwise each call builds a new reader from Channel, Baud,
            // ParkSect and CarLocalizerSect in that order.
            if (Channel <= 0)
                return null;

            return new CardReader(Channel, Baud, ParkSect, CarLocalizerSect);
        }

        #endregion

        #region 寻找道路相关定义与方法

        /// <summary>
        /// 道路集合
        /// </summary>
        private List<RoadInfo> _roadInfos = new List<RoadInfo>();

        /// <summary>
        /// 所有路线Key:节点ID;Value:节点(Vertex)
        /// </summary>
        private Hashtable _roadPoints = new Hashtable();

        /// <summary>
        /// 当前查寻路线的节点栈
        /// </summary>
        private Stack _stackRoads = new Stack();

        /// <summary>
        /// 实例化路线信息
        /// </summary>
        public IEnumerable<Vertex> FindPath(Position target)
        {
            // The search fields live on the instance between calls, so they are replaced here;
            // otherwise paths from an earlier search would stay in _roadInfos and compete for the
            // shortest one.
            _roadPoints = new Hashtable();
            _stackRoads = new Stack();
            _roadInfos = new List<RoadInfo>();

            //获取当前地图的所有路线信息
            Map map = Map;
            // SetData must run before GetRoad, which only reads the _roadPoints table built here.
            SetData(map.RoadPoints.ToList());

            IEnumerable<Vertex> roadInfos = GetRoad(target);
            return roadInfos;
        }

        /// <summary>
        /// 将所有节点按序存放到Hashtable里,存放时检查对应节点的临接节点,
        /// 暂时只做简单的判断,当节不在Hashtable里时,把此节点存入,当邻接节点
        /// 不在Hashtable里时,也把邻接节点存入,否则用Hashtable里的内容替换邻接节点.
        /// </summary>
        /// <param name="roadPoints"></param>
        private void SetData(List<Vertex> roadPoints)
        {
            _roadPoints = new Hashtable();
            Vertex node = null;
            // Null or empty input leaves the table empty, and GetRoad then finds no nearest node
            // and returns null.
            if (roadPoints == null || roadPoints.Any() == false)
            {
                return;
            }

            // Each ID ends up with a single Vertex instance, so the reference and stack checks in
            // GetPaths treat one road point as one node; this edits the Neighbors lists of the
            // vertices passed in.
            foreach (Vertex vertex in roadPoints)
            {
                List<Vertex> neighborVertexs = vertex.Neighbors;
                // Hashtable's indexer yields null for a missing key, so this tests whether the ID
                // was already stored, either as an earlier vertex or as someone's neighbour.
                if (_roadPoints[vertex.ID] == null)
                {
                    _roadPoints.Add(vertex.ID, vertex);
                    if (neighborVertexs == null || neighborVertexs.Count == 0)
                        continue;

                    for (int i = 0; i < neighborVertexs.Count; i++)
                    {
                        // An unseen neighbour is stored as it is; a seen one is swapped in place
                        // for the stored instance so the edge points at the shared node.
                        if (_roadPoints[neighborVertexs[i].ID] == null)
                        {
                            _roadPoints.Add(neighborVertexs[i].ID, neighborVertexs[i]);
                        }
                        else
                        {
                            //替换节点
                            neighborVertexs[i] = _roadPoints[neighborVertexs[i].ID] as Vertex;
                        }
                    }
                }
                else
                {
                    // The ID was already stored from another entry, for example as a neighbour, so
                    // this entry's edges are merged into that stored node instead of staying on
                    // the duplicate object.
                    node = _roadPoints[vertex.ID] as Vertex;
                    if (neighborVertexs == null || neighborVertexs.Count == 0)
                        continue;

                    for (int i = 0; i < neighborVertexs.Count; i++)
                    {
                        if (_roadPoints[neighborVertexs[i].ID] == null)
                        {
                            _roadPoints.Add(neighborVertexs[i].ID, neighborVertexs[i]);
                            // The Contains check keeps an ID listed more than once from creating
                            // the same edge twice.
                            if (!node.Neighbors.Contains(neighborVertexs[i]))
                                node.Neighbors.Add(neighborVertexs[i]);
                        }
                        else
                        {
                            // A neighbour already present on the stored node is not added again.
                            Vertex stored = _roadPoints[neighborVertexs[i].ID] as Vertex;
                            if (!node.Neighbors.Contains(stored))
                                node.Neighbors.Add(stored);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 通过算法实现由起点到终点的路径长度,前提地图里的路线必须是有向图.
        /// 注意:如果地图路线比较复杂，此算法的效率会很低，而且也不一定能找到最短路线,或找到多条最短路劲.
        /// </summary>
        private IEnumerable<Vertex> GetRoad(Position target)
        {
            // Any exception during the search is caught and reported as null, the same result as
            // having no road nodes or no route.
            try
            {
                //获取最近的路线节点
                Vertex sVertex = new Vertex(X, Y);
                // sVertex is a temporary node at the terminal's own coordinates, joined by a
                // one-way edge to the nearest road node; it is never put into _roadPoints.
                Vertex sPoint = GetNearestPoint(_roadPoints, sVertex);

                if (sPoint == null)
                {
                    return null;
                }
                sVertex.Neighbors.Add(sPoint);
                
                //获取最近的路线节点
                Vertex eVertex = new Vertex(target.X, target.Y);
                // The end side is joined the other way, from the nearest road node to the
                // temporary target vertex, so the depth-first search can arrive at eVertex.
                Vertex ePoint = GetNearestPoint(_roadPoints, eVertex);
                if (ePoint == null)
                {
                    return null;
                }
                // This adds an edge to a shared road node, so it is removed again once the paths
                // have been collected.
                ePoint.Neighbors.Add(eVertex);

                //获取可行路线 
                try
                {
                    // Starting with a null parent lets the first call try every neighbour of
                    // sVertex; each complete path found is appended to _roadInfos.
                    GetPaths(sVertex, null, sVertex, eVertex);
                }
                finally
                {
                    ePoint.Neighbors.Remove(eVertex);
                }

                //计算最短距离的那条路线
                RoadInfo roadInfo = null;
                // Strict less-than keeps the earlier-found path on ties; for example, widths 12,
                // 9, 9 select the first 9. With no paths, roadInfo stays null, both fixes return
                // at once and null is returned.
                foreach (RoadInfo ri in _roadInfos)
                {
                    if (roadInfo == null || ri.Width < roadInfo.Width)
                    {
                        roadInfo = ri;
                    }
                }
                
                Console.Out.WriteLine("准备修正路线: " + roadInfo);

                //修正临时起点与真实坐标之间，存在的角度范围问题，防止出现假拐角问题
                FixStartRoad(roadInfo);
                // The start fix runs first; on a three-point path both fixes target index 1, so
                // the end fix sees the point the start fix may already have replaced.
                FixEndRoad(roadInfo);
                
                //返回最终要采用的路线
                return roadInfo == null ? null : roadInfo.Points;
            }
            catch (Exception)
            {
                return null;
            }
        }
        
        /// <summary>
        /// 返回离目标点最近的点
        /// </summary>
        /// <param name="source">源集合</param>
        /// <param name="target">目标点</param>
        private Vertex GetNearestPoint(Hashtable source, Position target)
        {
            // Linear scan where the first node seeds minLength and only a strictly shorter
            // distance replaces it, so among equal distances the node met first in Hashtable
            // enumeration order wins; an empty table returns null.
            double minLength = 0;
            Vertex nearestPoint = null;
            foreach (Vertex node in source.Values)
            {
                double length = node.GetDistance(target);
                if (nearestPoint == null || length < minLength)
                {
                    minLength = length;
                    nearestPoint = node;
                }
            }

            return nearestPoint;
        }

        /// <summary>
        /// 判断结点是否在集合里.
        /// </summary>
        /// <param name="node">路线节点</param>
        private bool IsNodeInStack(Vertex node)
        {
            // Stack.Contains compares each vertex on the current path using Equals, which keeps a
            // path from visiting a node twice.
            return _stackRoads.Contains(node);
        }

        /// <summary>
        /// 添加可行的路线.
        /// </summary>
        private void ShowAndSavePath()
        {
            RoadInfo roadInfo = new RoadInfo();
            roadInfo.Points = new List<Vertex>();

            double width = 0;

            Vertex prevVertex = null;
            StringBuilder builder = new StringBuilder();

            // Stack.ToArray lists the top first, so walking from the last index down gives
            // start-to-end order. Width sums GetDistance between consecutive points; legs of 5, 3
            // and 4 give a Width of 12.
            object[] items = _stackRoads.ToArray();
            for (int i = items.Length - 1; i >= 0; i--)
            {
                Vertex node = items[i] as Vertex;
                if (prevVertex != null)
                {
                    width += prevVertex.GetDistance(node);
                }

                prevVertex = node;
                roadInfo.Points.Add(node);
            }

            roadInfo.Width = width;
            _roadInfos.Add(roadInfo);
        }

        /// <summary>
        /// 求出所有路径.
        /// </summary>
        private bool GetPaths(Vertex cNode, Vertex pNode, Vertex sNode, Vertex eNode)
        {
            Vertex relativeVertex = null; //相邻节点
            if (cNode != null && pNode != null && cNode == pNode)
                return false;

            if (cNode != null)
            {
                int index = 0;
                // Returns true only when cNode is the end node, and then the end node stays pushed
                // for the caller to pop; otherwise cNode pops itself before returning false, so
                // every push is matched by one pop.
                _stackRoads.Push(cNode);
                if (cNode == eNode)
                {
                    ShowAndSavePath();
                    return true;
                }

                relativeVertex = cNode.Neighbors.Count > index ? cNode.Neighbors[index] : null;

                while (relativeVertex != null)
                {
                    // Skipping the start node, the parent and anything already on the stack limits
                    // results to simple paths; the check is off while pNode is null, so at the
                    // start node every neighbour is tried.
                    if (pNode != null && (relativeVertex == sNode || relativeVertex == pNode ||
                                          IsNodeInStack(relativeVertex)))
                    {
                        //如果不行换下一个相邻结点
                        index++;
                        if (index >= cNode.Neighbors.Count)
                            relativeVertex = null;
                        else
                            relativeVertex = cNode.Neighbors[index];

                        continue;
                    }

                    // A true result means the callee left eNode on the stack, so it is popped here
                    // before the next neighbour is tried.
                    if (GetPaths(relativeVertex, cNode, sNode, eNode))
                    {
                        _stackRoads.Pop();
                    }

                    //换下一个相邻结点
                    index++;
                    if (index >= cNode.Neighbors.Count)
                        relativeVertex = null;
                    else
                        relativeVertex = cNode.Neighbors[index];
                }

                // Removes cNode itself once all of its neighbours have been tried.
                _stackRoads.Pop();
                return false;
            }

            return false;
        }


        /// <summary>
        /// 修正起点的路线
        /// </summary>
        private void FixStartRoad(RoadInfo roadInfo)
        {
            // Needs at least three points: the temporary start, the nearest road node and the
            // point after it.
            if (roadInfo == null || roadInfo.Points == null || roadInfo.Points.Count < 3)
            {
                return;
            }

            int index1 = 0;
            int index2 = 1;
            int index3 = 2;
            // Angle gets the second point first and its two neighbours after it, and -1 is treated
            // as no result. Below 90, index 1 is replaced in this list only by
            // Vertex.GetVerticalPoint of the same three points, leaving the shared vertex in
            // _roadPoints unchanged.
            float angle = Angle(roadInfo.Points[index2], roadInfo.Points[index1], roadInfo.Points[index3]);
            if (angle != -1 && angle < 90)
            {
                Vertex vertex = Vertex.GetVerticalPoint(roadInfo.Points[index2], roadInfo.Points[index1], roadInfo.Points[index3]);
                roadInfo.Points.RemoveAt(index2);
                roadInfo.Points.Insert(index2, vertex);

                Console.Out.WriteLine("修正起点路线: " + roadInfo);
            }
        }

        /// <summary>
        /// 修正终点的路线
        /// </summary>
        private void FixEndRoad(RoadInfo roadInfo)
        {
            if (roadInfo == null || roadInfo.Points == null || roadInfo.Points.Count < 3)
            {
                return;
            }

            // Mirrors FixStartRoad from the end: with five points, index1 is 4 (the temporary
            // target), index2 is 3 (the road node nearest to it) and index3 is 2.
            int index1 = roadInfo.Points.Count - 1;
            int index2 = roadInfo.Points.Count - 2;
            int index3 = roadInfo.Points.Count - 3;
            float angle = Angle(roadInfo.Points[index2], roadInfo.Points[index1], roadInfo.Points[index3]);
            // Same test and list-only replacement as the start fix, applied to the second-to-last
            // point.
            if (angle != -1 && angle < 90)
            {
                Vertex vertex = Vertex.GetVerticalPoint(roadInfo.Points[index2], roadInfo.Points[index1], roadInfo.Points[index3]);
                roadInfo.Points.RemoveAt(index2);
                roadInfo.Points.Insert(index2, vertex);
                
                Console.Out.WriteLine("修正终点路线: " + roadInfo);
            }
        }
        #endregion
    }
}
