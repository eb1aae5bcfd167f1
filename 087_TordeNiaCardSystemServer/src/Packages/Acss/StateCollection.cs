/*
 * Holds a fixed number of integer slots, four by default, which response packages fill by index
 * with values taken from their data bytes. Enumeration yields every slot in index order, including
 * slots never set, which stay 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TordeNia.CardSystem.Server.Packages.Acss
{ 
    public class StateCollection : IEnumerable<int>
    {
        private Int32[] _states;

        /// <summary>
        /// 构造
        /// </summary>
        public StateCollection()
            : this(4)
        {   
        }
         
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="capacity">容量</param>
        public StateCollection(Int32 capacity)
        {
            // The size is fixed here: indexes 0 to capacity-1 are usable, and the array never
            // grows.
            _states = new Int32[capacity];
        }

        /// <summary>
        /// 获取枚举器
        /// </summary>
        /// <returns></returns>
        public IEnumerator<int> GetEnumerator()
        {   
            return _states.Cast<Int32>().GetEnumerator();
        }

        /// <summary>
        /// 获取枚举器
        /// </summary>
        /// <returns></returns>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        } 

        /// <summary>
        /// 设置或获取状态索引
        /// </summary>
        public int this[int index]
        {
            get
            {
                // Only the upper bound is checked; a negative index reaches the array, which
                // throws IndexOutOfRangeException instead.
                if (index > _states.Length - 1)
                { 
                    throw new ArgumentOutOfRangeException("index");
                }
                return _states[index];
            }
            set
            {
                if (index > _states.Length - 1)
                {
                    throw new ArgumentOutOfRangeException("index");
                }
                _states[index] = value;
            }
        }
    }
}
