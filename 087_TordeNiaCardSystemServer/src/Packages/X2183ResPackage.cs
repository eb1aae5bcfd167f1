/*
 * Reads six single-byte entry/exit settings from bytes 0 to 5 of a response, and can return them
 * as a dictionary keyed by name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace TordeNia.CardSystem.Server.Packages
{
    /// <summary>
    /// 读取入口/出口参数包
    /// </summary>
    public class X2183ResPackage : ResPackage
    {
        #region 返回属性
        /// <summary>
        /// 进出口车道号
        /// </summary>
        [Display(Name = "从")]
        public byte From
        {
            get
            {
                // Each getter reads the buffer when called, so it returns whatever Data holds at
                // that moment.
                return Data[0];
            }
        }

        /// <summary>
        /// 进出口车道号
        /// </summary>
        [Display(Name = "到")]
        public byte To
        {
            get
            {
                return Data[1];
            }
        }

        /// <summary>
        /// 所属区域
        /// </summary>
        [Display(Name = "所属区域")]
        public byte Belong
        {
            get
            {
                return Data[2];
            }
        }

        /// <summary>
        /// 进出口设置
        /// </summary>
        [Display(Name = "进出设置")]
        public byte Type
        {
            get
            {
                return Data[3];
            }
        }

        /// <summary>
        /// 出口是否收费
        /// </summary>
        [Display(Name = "出口收费")]
        public byte IsCharge
        {
            get
            {
                return Data[4];
            }
        }

        /// <summary>
        /// 1:地面 2:地库
        /// </summary>
        [Display(Name = "地面/地库")]
        public byte IsBasement
        {
            get
            {
                // Returned exactly as stored; values other than 1 and 2 come through unchanged.
                return Data[5];
            }
        }
        #endregion

        #region 方法
        /// <summary>
        /// 解析数据
        /// </summary>
        /// <returns></returns>
        public IDictionary<string, object> Parse()
        {
            // Keys match the property names and the values are boxed bytes. Data must hold at
            // least six bytes, or the getters throw IndexOutOfRangeException.
            IDictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("From", From);
            dic.Add("To", To);
            dic.Add("Belong", Belong);
            dic.Add("Type", Type);
            dic.Add("IsCharge", IsCharge);
            dic.Add("IsBasement", IsBasement);
            // A new dictionary is built on every call, so a caller can change it without affecting
            // the package.
            return dic;
        }
        #endregion
    }
}
