/*
 * Finds a route between two pixel positions over a set of road vertices. FindPath passes the
 * vertices to SetData, which indexes them by ID and rewires neighbour lists so that each ID maps
 * to one stored instance. GetRoad then links a temporary start vertex and a temporary end vertex
 * to their nearest road vertices. GetPaths runs a depth-first search that keeps the shortest
 * complete route in _minRoadInfo, and the two Fix methods then reshape the route's first and last
 * bends. The hashtable, stack and route fields are shared by every call on an instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using TordeNia.Touch.Models;
using System.Linq;

namespace TordeNia.Touch
{
    public class MapPathHelper
    {
        /// <summary>
        /// Keys are Vertex.ID values and values are Vertex instances; SetData rebuilds the table on
        /// each call.
        /// </summary>
        private readonly Hashtable _roadPoints = new Hashtable();
        /// <summary>
        /// Holds the search path from the start vertex to the current node, with the newest node on
        /// top.
        /// </summary>
        private readonly Stack _stackRoads = new Stack();
        /// <summary>
        /// The shortest complete route found so far; it stays null until some branch reaches the
        /// end vertex.
        /// </summary>
        private RoadInfo _minRoadInfo = null;
        /// <summary>
        /// Only its Width is used, as the running length of the path currently on _stackRoads.
        /// </summary>
        private RoadInfo _currRoadInfo = null;

        /// <summary>
        /// 获得位置1到位置2的路径
        /// </summary>
        /// <returns></returns>
        public IEnumerable<Vertex> FindPath(IEnumerable<Vertex> roadPoints, Point source, Point target)
        {

            //设置数据
            SetData(roadPoints);
            //计算导航路线
            var points = GetRoad(source, target);
            // This is null when no road vertex exists or when no route reached the target.
            return points;
        }

        /// <summary>
        /// 设置数据
        /// </summary>
        /// <param name="roadPoints">将数据转换成HashMap存储,提高导航效率
        /// hash存储格式:KEY 点坐标的HASHCODE,VALUE 点实例
        /// 2011-12-22</param>
        private void SetData(IEnumerable<Vertex> roadPoints)
        {
            // The table is cleared before the early return, so empty input leaves no vertices from
            // an earlier call and GetRoad returns null.
            _roadPoints.Clear();
            if (roadPoints == null || !roadPoints.Any()) return;
            List<Vertex> neighbors;
            int i;
            Vertex node;
            foreach (var road in roadPoints)
            {
                neighbors = road.Neighbors;
                // First time this ID is seen. Each neighbour is either stored as the instance for
                // its ID or replaced in place by the instance already stored.
                if ((_roadPoints[road.ID] == null))//HASH不存在该点;
                {
                    _roadPoints.Add(road.ID, road);
                    if (neighbors == null || neighbors.Count == 0)
                    {
                        continue;
                    }

                    for (i = 0; i < neighbors.Count; i++)
                    {
                        if (_roadPoints[neighbors[i].ID] == null)
                        {
                            _roadPoints.Add(neighbors[i].ID, neighbors[i]);
                        }
                        else
                        {
                            // After this replacement, lists that name the same ID hold the same
                            // object, so the Contains checks in the search see one instance per
                            // ID.
                            neighbors[i] = _roadPoints[neighbors[i].ID] as Vertex;
                        }
                    }
                }
                else//HASH已存在改点
                {
                    // node is the stored instance for this ID; it differs from road when the ID
                    // was first stored through another vertex's neighbour list.
                    node = _roadPoints[road.ID] as Vertex;
                    if (neighbors == null || neighbors.Count == 0)
                    {
                        continue;
                    }

                    for (i = 0; i < neighbors.Count; i++)
                    {
                        if (_roadPoints[neighbors[i].ID] == null)//邻居在HASH不存在，直接添加至HASH
                        {
                            _roadPoints.Add(neighbors[i].ID, neighbors[i]);
                            // When road is a separate instance with a known ID, its neighbours are
                            // merged into the stored instance's list, because that instance is the
                            // one the search walks.
                            if (!ReferenceEquals(node, road)) node.Neighbors.Add(neighbors[i]);
                        }
                        else//邻居在HASH已存在，复制对象引用另外点
                        {
                            // The list may now hold a repeated neighbour; GetPaths skips repeats
                            // with al.Contains.
                            if (!ReferenceEquals(node, road)) node.Neighbors.Add(_roadPoints[neighbors[i].ID] as Vertex);
                            else neighbors[i] = _roadPoints[neighbors[i].ID] as Vertex;
                        }
                    }
                }
            }
        }

        /*计算路线规划的方法放在外部方法里面，不要放在SetData方法内，否则将使得代码可读性变差*/



        /// <summary>
        /// 获取路线
        /// </summary>
        /// <param name="source">起始像素点坐标</param>
        /// <param name="target">目标像素点坐标</param>
        /// <returns>待走线路</returns>
        private List<Vertex> GetRoad(Point source, Point target)
        {
            // Search state is reset on each call; _roadPoints holds only the points from the
            // latest SetData call.
            _minRoadInfo = null;
            // Gives a fresh running total, so the pruning test does not carry lengths from an
            // earlier call.
            _currRoadInfo = new RoadInfo();

            //将目标点和源点，插入到HASH，作为路径的起点和终点
            var s = new Vertex((int)source.X, (int)source.Y);
            // s is not added to the table; its single neighbour is the road vertex nearest to the
            // source pixel.
            var nearestNodeForSource = GetNearestPoint(_roadPoints, s);
            if (nearestNodeForSource == null)//获取不到离s最近的点,路径规划失败
                return null;
            // This edge is the only way the search can leave s.
            s.Neighbors.Add(nearestNodeForSource);
            //插入节点


            var e = new Vertex((int)target.X, (int)target.Y);
            // An empty table makes both lookups return null, and the method then returns null.
            var nearestNodeForEnd = GetNearestPoint(_roadPoints, e);
            if (nearestNodeForEnd == null)//获取不到离e最近的点,路径规划失败
                return null;
            // This adds e to a shared road vertex for the search only; it is removed afterwards.
            nearestNodeForEnd.Neighbors.Add(e);

            // pNode is null only on this first call, which marks s as the start and adds no edge
            // length.
            GetPaths(s, null, s, e);
            // Removing e restores the shared vertex's list, so the next search does not see a
            // stale end vertex.
            nearestNodeForEnd.Neighbors.Remove(e);
            // Both Fix methods return without change for a null route or one with fewer than three
            // points.
            FixStartRoad(_minRoadInfo);
            FixEndRoad(_minRoadInfo);
            return _minRoadInfo == null ? null : _minRoadInfo.Points;
        }

        /// <summary>
        /// 计算离目标点最近的点
        /// </summary>
        /// <param name="source">源点集合</param>
        /// <param name="target">目标点</param>
        /// <returns></returns>
        private Vertex GetNearestPoint(Hashtable source, Position target)
        {
            // less is read only after the first item, because node == null forces that item to be
            // taken.
            double less = 0;
            Vertex node = null;

            foreach (Vertex item in source.Values)
            {
                var dis = item.GetDistance(target);
                // Strict < keeps the first of equal distances in table enumeration order. For
                // distances 5, 3 and 3, the first 3 wins.
                if (node == null || dis < less)
                {
                    less = dis;
                    node = item;
                }
            }
            return node;
        }

        /// <summary>
        /// 检测节点是否已存入到堆栈里
        /// </summary>
        /// <param name="node">节点对象</param>
        /// <returns>true 已存储在堆栈里  false 未存储在堆栈里</returns>
        private bool IsNodeInStack(Vertex node)
        {
            return _stackRoads.Contains(node);
        }

        /// <summary>
        /// show a path, and store it.
        /// </summary>
        private void ShowAndSavePath()
        {
            var roadInfo = new RoadInfo { Points = new List<Vertex>() };
            double total = 0;
            Vertex sNode = null;
            // Stack.ToArray lists the top first. For pushes s, a, e the array is [e, a, s], so the
            // backward loop adds s, a, e in travel order.
            var nodes = _stackRoads.ToArray();
            for (int i = nodes.Length - 1; i >= 0; i--)
            {
                var eNode = nodes[i] as Vertex;
                if (sNode != null)
                {
                    total += sNode.GetDistance(eNode);
                }
                sNode = eNode;
                roadInfo.Points.Add(eNode);
            }
            roadInfo.Width = total;
            // Strict < means a later route of equal length does not replace the one found first.
            if (_minRoadInfo == null || roadInfo.Width < _minRoadInfo.Width)
            {
                _minRoadInfo = roadInfo;
            }
        }

        /// <summary>
        /// 获得路线
        /// </summary>
        /// <param name="cNode">当前节点</param>
        /// <param name="pNode">以前节点,只对第一个起点有效.</param>
        /// <param name="sNode">起点</param>
        /// <param name="eNode">终点</param>
        private bool GetPaths(Vertex cNode, Vertex pNode, Vertex sNode, Vertex eNode)
        {
            // A node with the same ID as its predecessor is skipped, so a self-loop adds no step.
            if (cNode != null && pNode != null && cNode.ID == pNode.ID)
                return false;
            else if (cNode != null)
            {
                // Every push is matched by a pop before the method returns, at 213 and at 251, so
                // the stack always mirrors the recursion.
                _stackRoads.Push(cNode);
                if (pNode != null)
                {
                    // Adds the edge length from the predecessor; the same amount is subtracted
                    // before return.
                    _currRoadInfo.Width += pNode.GetDistance(cNode);
                }
                // Reaching the end records the stack as a candidate route, then undoes this node's
                // push and length so the caller can try other branches.
                if (cNode.ID == eNode.ID)
                {
                    ShowAndSavePath();
                    _stackRoads.Pop();
                    if (pNode != null)
                    {
                        _currRoadInfo.Width -= pNode.GetDistance(cNode);
                    }
                    return true;
                }//终点等于current 堆栈并返回                
                else
                {
                    //当前路线长大于目前最小长度,该路线没必须走了
                    if (_minRoadInfo != null && _currRoadInfo.Width >= _minRoadInfo.Width) { }
                    else
                    {
                        // Branching happens only when no route exists yet or the running length is
                        // still below the best. Edge lengths are not negative, so a longer prefix
                        // cannot end shorter.
                        var al = new ArrayList();
                        foreach (var item in cNode.Neighbors)
                        {
                            // Skips self-neighbours and repeated entries that SetData's merging
                            // can leave in a list.
                            if (item.ID == cNode.ID || al.Contains(item)) continue;
                            //item不是本节点(自身节点不允许为邻居节点),同时邻居节点不在AL里面存储
                            item.DistanceToEnd = item.GetDistance(eNode);//算的是邻居节点离终点的距离。
                            al.Add(item);
                        }

                        if (al.Count > 0)
                        {
                            // The order VertexCompare sets decides which branch runs first; the
                            // earlier a short route is found, the more branches the length test at
                            // the top cuts.
                            al.Sort(new VertexCompare());//将邻居节点排序
                            foreach (Vertex item in al)
                            {
                                // Skips the start, the predecessor and any node already on the
                                // path, so no route visits a vertex twice. On the first call the
                                // stack holds only s.
                                if (pNode != null && (item.ID == sNode.ID || item.ID == pNode.ID || IsNodeInStack(item)))
                                    continue;
                                else
                                    GetPaths(item, cNode, sNode, eNode);
                            }
                        }
                    }
                    // Undoes this node's length and push before handing control back to the
                    // caller's loop.
                    if (pNode != null)
                    {
                        _currRoadInfo.Width -= pNode.GetDistance(cNode);
                    }
                    _stackRoads.Pop();
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        #region 实验性代码

        /// <summary>
        /// 当起点的距离离第一条路径端点比较近，导致有往后走的情况时，删除掉第二个顶点，再在第一点和第三点之间按垂直线插入一节点
        /// 也就是让当前位置取代第二个顶点并指向第三个顶点
        /// </summary>
        /// <param name="roadInfo"></param>
        private void FixStartRoad(RoadInfo roadInfo)
        {
            // The check needs three points: start, the first road vertex and the next one.
            if (roadInfo == null || roadInfo.Points == null || roadInfo.Points.Count < 3) { return; }
            var first = 0;
            var second = 1;
            var thrid = 2;
            // The angle is measured at the second point, between the start and the third point. It
            // is -1 when either vector has zero length. Below 90 degrees the route turns sharply
            // back at that vertex.
            var ang = Position.Angle(roadInfo.Points[second], roadInfo.Points[first], roadInfo.Points[thrid]);
            if (ang != -1 && ang < 90)
            {
                // The second point is replaced by the point that Vertex.GetVerticalPoint computes
                // from these three, so the route no longer doubles back.
                Vertex point = Vertex.GetVerticalPoint(roadInfo.Points[second], roadInfo.Points[first], roadInfo.Points[thrid]);
                roadInfo.Points.RemoveAt(second);
                roadInfo.Points.Insert(second, point);
            }
        }

        /// <summary>
        /// 当终点的上一个点与终点形成的向量和之前的向量相反，则求垂线，使其与终点的向量变为同一向量
        /// </summary>
        /// <param name="roadInfo"></param>
        private void FixEndRoad(RoadInfo roadInfo)
        {
            if (roadInfo == null || roadInfo.Points == null || roadInfo.Points.Count < 3) { return; }
            // Works the same way at the tail: the angle is taken at the second-to-last point,
            // between the last and third-to-last points.
            var last = roadInfo.Points.Count - 1;
            var second = roadInfo.Points.Count - 2;
            var thrid = roadInfo.Points.Count - 3;
            var ang = Position.Angle(roadInfo.Points[second], roadInfo.Points[last], roadInfo.Points[thrid]);
            if (ang != -1 && ang < 90)
            {
                Vertex point = Vertex.GetVerticalPoint(roadInfo.Points[second], roadInfo.Points[last], roadInfo.Points[thrid]);
                roadInfo.Points.RemoveAt(second);
                roadInfo.Points.Insert(second, point);
            }
        }

        #endregion

        #region 公共方法

        /// <summary>
        /// 获得路径路程
        /// </summary>
        /// <param name="path">计算好的路径 坐标点之间用[空格符]分隔</param>
        /// <returns></returns>
        public static double GetPathDistance(string path)
        {
            // Null or empty input gives the largest double, the same as a parse failure, so in a
            // comparison any parsed path is shorter.
            if (string.IsNullOrEmpty(path))
            {
                return Double.MaxValue;
            }

            try
            {
                double pathDistance = 0;
                // Expects "x,y" pairs separated by single spaces. For "0,0 3,4 3,10" the segments
                // are 5 and 6, giving 11. A single point gives 0.
                string[] pointInfos = path.Split(' ');
                // The loop stops one before the end because each step reads pair i and pair i + 1.
                for (int i = 0; i < pointInfos.Length - 1; i++)
                {
                    string[] temp1 = pointInfos[i].Split(',');
                    Point point = new Point(Convert.ToDouble(temp1[0]), Convert.ToDouble(temp1[1]));
                    string[] temp2 = pointInfos[i + 1].Split(',');
                    Point nextPoint = new Point(Convert.ToDouble(temp2[0]), Convert.ToDouble(temp2[1]));
                    pathDistance += GetPointDistance(point, nextPoint);
                }
                return pathDistance;
            }
            catch (Exception)
            {
                return double.MaxValue;
            }
        }

        /// <summary>
        /// 根据两点间的坐标计算路程
        /// </summary>
        /// <param name="p1">起点</param>
        /// <param name="p2">终点</param>
        /// <returns></returns>
        public static double GetPointDistance(Point p1, Point p2)
        {
            // Euclidean distance; (0,0) to (3,4) gives 5.
            return Math.Sqrt(Math.Pow(p1.X - p2.X, 2.0) + Math.Pow(p1.Y - p2.Y, 2.0));
        }
        #endregion
    }


}
