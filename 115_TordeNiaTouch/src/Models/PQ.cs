/*
 * Priority queue of Vertex objects keyed by integer weight: vertices go in with a weight, can be
 * moved to a new weight, and come out lowest weight first. A sorted dictionary maps each weight to
 * a bucket of vertices keyed by ID. The Weight stored on each vertex is what finds its bucket
 * later.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TordeNia.Touch.Models
{
    public class PQ
    {
        /// <summary>
        /// The outer key is the weight in ascending order, and the inner key is the vertex ID, so
        /// an ID appears at most once per bucket.
        /// </summary>
        SortedDictionary<int, Dictionary<int, Vertex>> _dic;
        public PQ()
        {
            _dic = new SortedDictionary<int, Dictionary<int, Vertex>>();
        }
        // 如果图中有n个節点，m条边，优先队列可以实现任务最大的O(nlogm)复杂度。 
        //在队列中添加一个具有特定优先级的项目。 
        public void AddWithPriority(Vertex v, int weight)
        {
            if (!_dic.ContainsKey(weight))
                _dic.Add(weight, new Dictionary<int, Vertex>());
            if (!_dic[weight].ContainsKey(v.ID)) //不包含，则添加
            {
                // Recording the weight on the vertex is what lets DecreasePriority find its
                // current bucket.
                v.Weight = weight; //将顶点设置消耗权值
                _dic[weight].Add(v.ID, v);
            }
            else
                throw new Exception(string.Format("ID:{0} already exsit", v.ID));
        }
        //如果尚未在队列中， 
        //队列中减少一个具有给定优先级的项目， 然后添加项目。 
        public void DecreasePriority(Vertex v, int weight)
        {
            // The old bucket is found through v.Weight, so a vertex not queued under that weight
            // throws.
            if (!_dic.ContainsKey(v.Weight)) //找不到给定的权值， 则抛出异常
                throw new Exception(string.Format("ID:{0} not found", v.ID));
            if (_dic[v.Weight].ContainsKey(v.ID)) //找到顶点， 则移除
            {
                _dic[v.Weight].Remove(v.ID);
                // Empty buckets are dropped so the smallest key normally holds vertices for
                // ExtractMin.
                if (_dic[v.Weight].Count == 0)
                    _dic.Remove(v.Weight);
            }
            else
                throw new Exception(string.Format("ID:{0} not found", v.ID));
            // Any new weight is accepted, higher or lower. For example, a vertex at 7 given 4
            // moves from bucket 7 to bucket 4 and now comes out before vertices at 5.
            AddWithPriority(v, weight); //使用新权值添加至集合
        }
        public Vertex ExtractMin()
        {
            if (_dic.Count == 0) return null; //如果没有项目则返回null
            var tmp = _dic.First();//找到最小的key
            if (tmp.Value == null || tmp.Value.Count == 0)
            {
                return null;
            }
            else
            {
                // Within one weight, which vertex comes out first follows Dictionary enumeration
                // order, not ID order.
                var node = tmp.Value.First().Value; //第一个元素
                tmp.Value.Remove(node.ID); //移除
                if (tmp.Value.Count == 0)
                    _dic.Remove(tmp.Key);
                return node;
            }
        }
    }//end PQ
}
