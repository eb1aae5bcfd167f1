/*
 * Defines the data-contract response shapes: a base with request id, park id, status code and
 * message, and a fee-query result that adds entry and payment fields. Constructors fill
 * placeholder values so the members marked IsRequired have a value when serialized. Members marked
 * EmitDefaultValue = false are left out of output while they hold their type's default.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.PELRIRIO
{
    [Serializable]
    [DataContract]
    public class SMResponseEntity
    {
        /// <summary>
        /// response_code starts as "0", the success value, so a new entity reports success unless a
        /// caller changes it.
        /// </summary>
        public SMResponseEntity()
        {
            this.response_code = "0"; //返回状态码:0-成功;1-一般错误
            this.response_msg = ""; //描述信息

            this.car_park_id = "";
            this.request_id = "";

            // response_data and response_time keep their default null, so both are left out of
            // serialized output until set.
            this.response_data = null;
        }

        /// <summary>
        /// 请求流水号
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string request_id { get; set; }

        /// <summary>
        /// 场库编码
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string car_park_id { get; set; }

        /// <summary>
        /// 返回状态码:0-成功;1-一般错误
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string response_code { get; set; }

        /// <summary>
        /// 描述信息
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string response_msg { get; set; }

        /// <summary>
        /// 返回时间
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string response_time { get; set; }

        /// <summary>
        /// 其他返回数据
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public List<SMChannelData> response_data { get; set; }
    }

    [Serializable]
    [DataContract]
    public class SMFeeQueryData : SMResponseEntity
    {
        /// <summary>
        /// The base constructor runs first; car_park_id and request_id are then set again to the
        /// same empty strings.
        /// </summary>
        public SMFeeQueryData()
        {
            this.car_park_id = "";
            this.request_id = "";
            this.in_time = "1971-01-01 00:00:01"; //车辆入场时间，格式：yyyy-MM-dd HH:mm:ss

            // An empty string is not a string's default value (null), so this optional member is
            // still emitted as "" even though EmitDefaultValue is false.
            this.license_plate_number = "";

            this.channel_id = ""; //入场通道编号

            this.amount_total = 0; //应收金额，单位：分

            // At 0 this member equals an int's default, so it is left out of output until a
            // nonzero amount is set; billId is likewise left out while null.
            this.amount_received_history = 0; //已缴金额

            // Starts at 1 rather than 0. This member is required and always emitted.
            this.due_datetime = 1; //房租到期日

            this.image_url = ""; //离场通道抓拍图标地址
        }

        /// <summary>
        /// 车辆入场时间，格式：yyyy-MM-dd HH:mm:ss
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string in_time { get; set; }

        /// <summary>
        /// 入场通道编号
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string channel_id { get; set; }

        /// <summary>
        /// 号牌号码 ，当入场通道不支持车牌号识别时，允许为空
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string license_plate_number { get; set; }

        /// <summary>
        /// 应收金额，单位：分
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public int amount_total { get; set; }

        /// <summary>
        /// 已缴金额
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public int amount_received_history { get; set; }

        /// <summary>
        /// 房租到期日
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public int due_datetime { get; set; }

        /// <summary>
        /// 离场通道抓拍图标地址
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string image_url { get; set; }

        /// <summary>
        /// 账单编号
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string billId { get; set; }
    }
}
