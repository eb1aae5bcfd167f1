/*
 * Data-contract response for an entry where no plate is read. The constructor presets the
 * base-class reply fields, and the properties add the bill, channel, entry time and user open id.
 */
using System;

namespace tordenia.os.Custom.PELDEDEX
{
    //适用于正常停车场入场不识别车牌（无车入场）的情况，如实体道闸。
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class MQResponseNoPlateEnter : MQResponseBase
    {
        public MQResponseNoPlateEnter()
            : base()
        {
            // These preset values mean the reply fields are never null before a caller sets them.
            this.response_code = "0";
            this.response_msg = "";
            this.car_park_id = "";
            this.request_id = "";
        }

        /// <summary>
        /// billId is the only member here with IsRequired=false. For the other three,
        /// DataContractSerializer throws on deserialization if the member is absent.
        /// </summary>
        private string _billId;
        /// <summary>
        /// 自定义字段，原样返回。
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = false, EmitDefaultValue = true)]
        public string billId
        {
            get { return _billId; }
            set { _billId = value; }
        }
        private string _channel_id;
        /// <summary>
        /// 停车场通道编号，采用北工标准；
        /// 增加道闸时，该参数减1，如停车场编号为10001，车道编号为0002。
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string channel_id
        {
            get { return _channel_id; }
            set { _channel_id = value; }
        }
        /// <summary>
        /// in_time is a plain string, and nothing here checks it against the documented format.
        /// </summary>
        private string _in_time;
        /// <summary>
        /// 入场时间，格式yyyy-MM-dd HH:mm:ss
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string in_time
        {
            get { return _in_time; }
            set { _in_time = value; }
        }
        private string _user_open_id;
        /// <summary>
        /// 用户open_id，根据车牌信息反查表（即包月判断）返回
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string user_open_id
        {
            get { return _user_open_id; }
            set { _user_open_id = value; }
        }

    }
}
