/*
 * Converts a parking leave record into this exit record, using its DataContract names for
 * serialization. From returns null for a null record, copies the plate, channel and serial number,
 * and parses then reformats the leave time. Money arrives as whole integers and is divided by 100.
 * Empty amounts keep the constructor's "0". OrderType is chosen first by PaymenType and then by
 * ActType. ParkId is read from the system.parkID config entry, and Picture, ChannelType and
 * AbnormalType are set to fixed values.
 */
using System;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using System.Resources;
using tordenia.os.Util;
using tordenia.os.WSProxy;
using tordenia.os.Pub.Sync.HstParkLeave;

namespace tordenia.os.Custom.Jalvora
{
    /// <summary>
    /// 出场数据对象
    /// </summary>
    [DataContract]
    public class ParkOutToPRModel
    {
        /// <summary>
        /// 车牌号码
        /// </summary>
        [DataMember(Name = "carNum")]
        public string CarNum { get; set; }

        /// <summary>
        /// 车辆类型
        /// </summary>
        [DataMember(Name = "carType")]
        public string CarType { get; set; }

        /// <summary>
        /// 出场时间
        /// </summary>
        [DataMember(Name = "endTime")]
        public string EndTime { get; set; }

        /// <summary>
        /// 停车场编号
        /// </summary>
        [DataMember(Name = "parkId")]
        public string ParkId { get; set; }

        /// <summary>
        /// 订单号
        /// </summary>
        [DataMember(Name = "orderNo")]
        public string OrderNo { get; set; }

        /// <summary>
        /// 应收金额
        /// </summary>
        [DataMember(Name = "shouldPayMoney")]
        public string ShouldPayMoney { get; set; }

        /// <summary>
        /// 实收金额
        /// </summary>
        [DataMember(Name = "realPayMoney")]
        public string RealPayMoney { get; set; }

        /// <summary>
        /// 出口编号
        /// </summary>
        [DataMember(Name = "channelId")]
        public string ChannelId { get; set; }

        /// <summary>
        /// 通道名称
        /// </summary>
        [DataMember(Name = "channelName")]
        public string ChannelName { get; set; }

        /// <summary>
        /// 通道类型
        /// </summary>
        [DataMember(Name = "channelType")]
        public string ChannelType { get; set; }

        /// <summary>
        /// 抓拍图片
        /// </summary>
        [DataMember(Name = "picture")]
        public string Picture { get; set; }

        /// <summary>
        /// 异常类型
        /// </summary>
        [DataMember(Name = "abnormalType")]
        public string AbnormalType { get; set; }

        /// <summary>
        /// 订单类型
        /// </summary>
        [DataMember(Name = "orderType")]
        public string OrderType { get; set; }

        /// <summary>
        /// 初始化对象
        /// </summary>
        public ParkOutToPRModel()
        {
            // These defaults remain when Aeceivable or PayMoney is null or empty, since From then
            // skips the conversion.
            ShouldPayMoney = "0";
            RealPayMoney = "0";
        }

        /// <summary>
        /// 从出场模型对象转换
        /// </summary>
        public static ParkOutToPRModel From(HstParkLeaveModel model)
        {
            if (null == model) return null;

            ParkOutToPRModel result = new ParkOutToPRModel();
            result.CarNum = model.CarNumber;
            // CarType is "2" when MonthlyCertNumber is null or empty and "3" when it holds any
            // text.
            result.CarType = string.IsNullOrEmpty(model.MonthlyCertNumber) ? "2" : "3";
            result.EndTime = DateUtil.Format(DateUtil.FromLongText(model.ActTime));
            result.ParkId = Config.Get("system.parkID");
            result.OrderNo = Convert.ToString(model.BizSn);
            // "1250" becomes 1250 / 100d = 12.5, giving "12.5", and "1200" gives "12". Non-numeric
            // text throws FormatException, and values outside the int range throw
            // OverflowException. ToString uses the current culture's decimal separator.
            if (!string.IsNullOrEmpty(model.Aeceivable))
                result.ShouldPayMoney = (Convert.ToInt32(model.Aeceivable) / 100d).ToString();
            if (!string.IsNullOrEmpty(model.PayMoney))
                result.RealPayMoney = (Convert.ToInt32(model.PayMoney) / 100d).ToString();
            result.ChannelId = model.ControllerNo;
            result.ChannelName = model.ControllerName;
            result.ChannelType = "10";
            result.Picture = "";//此项暂为空，根据版本略做调整的余地
            result.AbnormalType = "0";
            // PaymenType "37" gives OrderType "6" whatever the ActType is.
            if (model.PaymenType == "37")
                result.OrderType = "6";
            else if (model.PaymenType == "2")
            {
                // For PaymenType "2" the default is "7". ActType "2" changes it to "4" and "0" to
                // "3", so ActType "1" keeps "7".
                result.OrderType = "7";
                if ("2".Equals(model.ActType))
                {
                    result.OrderType = "4";
                }
                else if ("0".Equals(model.ActType))
                {
                    result.OrderType = "3";
                }
            }
            else
            {
                // For other payment types ActType "0", "1" and "2" map to "3", "2" and "4". Any
                // other ActType leaves OrderType null.
                switch (model.ActType)
                {
                    case "0": result.OrderType = "3"; break;
                    case "1": result.OrderType = "2"; break;
                    case "2": result.OrderType = "4"; break;
                }
            }
            return result;
        }
    }
}
