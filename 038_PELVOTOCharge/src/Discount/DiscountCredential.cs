/*
 * A named parameter bag for one discount category, where values go in and come out typed by the
 * caller.
 */
using System.Collections.Generic;

namespace PELVOTO.Charge.Discount
{
    /// <summary>
    /// DiscountBuild相关的凭证
    /// </summary>
    public class DiscountCredential
    {
        /// <summary>
        /// 优惠类型
        /// </summary>
        public DiscountCategory Category { get; private set; }

        /// <summary>
        /// 凭据参数
        /// </summary>
        private IDictionary<string, object> _credentials { get; set; }

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="type">优惠类型</param>
        public DiscountCredential(DiscountCategory type)
        {
            this.Category = type;
            this._credentials = new Dictionary<string, object>();
        }

        /// <summary>
        /// 添加参数
        /// </summary>
        public void AddParam<T>(string key, T value)
        {
            // An existing key is overwritten, so the last value added wins.
            if (_credentials.ContainsKey(key))
                _credentials[key] = value;
            else
                _credentials.Add(key, value);
        }

        /// <summary>
        /// 获取参数
        /// </summary>
        public T GetParam<T>(string key)
        {
            object result = null;

            // A missing key returns default(T), such as 0 or null. A present value is cast to T,
            // and a boxed value must match T exactly, so an int read back as long throws
            // InvalidCastException.
            if (this._credentials.TryGetValue(key, out result))
                return (T)result;
            else
                return default(T);
        }
    }
}
