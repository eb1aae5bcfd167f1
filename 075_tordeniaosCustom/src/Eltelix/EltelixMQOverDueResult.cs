/*
 * Carries one violation-history query result for a plate: its plate colour code, the total
 * violation count, the unhandled count and the related measure count. It also turns that result
 * into an OverDueModel. Every member is marked IsRequired with EmitDefaultValue, so a DataContract
 * reader rejects a payload that lacks any of the five, and zero values are still written out.
 */
using tordenia.os.Park.OverDue;
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Eltelix
{
    /// <summary>
    /// 违法记录查询结果
    /// </summary>
    [Serializable]
    [DataContract]
    public class EltelixMQOverDueResult
    {
        /// <summary>
        /// 车牌号码
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string plateNo { get; set; }

        /// <summary>
        /// 车牌颜色
        /// 0未知
        /// 1蓝底白字
        /// 2黄底黑字
        /// 3白底黑字
        /// 4黑底白字
        /// 5黑底金字
        /// 6白底红色警示
        /// 7绿底黑字
        /// 8绿底白字
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public int plateColor { get; set; }

        /// <summary>
        /// 历史违章记录条数
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public int overDueCount { get; set; }

        /// <summary>
        /// 未处理违章
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public int unPay { get; set; }

        /// <summary>
        /// 未处理违章涉及的预防措施
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public int prevent { get; set; }

        /// <summary>
        /// 将返回值建立为方便使用查询
        /// </summary>
        /// <returns></returns>
        public OverDueModel ToModel()
        {
            // Copies the five values one to one into the matching OverDueModel properties; nothing
            // is converted or checked, so a null plateNo stays null.
            return new OverDueModel
            {
                PlateNo = this.plateNo,
                PlateColor = this.plateColor,
                OverDueCount = this.overDueCount,
                UnPay = this.unPay,
                Prevent = this.prevent
            };
        }
    }
}
