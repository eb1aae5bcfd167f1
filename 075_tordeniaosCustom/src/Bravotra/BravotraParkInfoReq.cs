/*
 * Request model for pushing car-park information. Each value is held in a private field behind a
 * public property whose name is lower camel case. There are no serialization attributes, so a
 * property-based serializer would emit the property names unchanged as the wire keys. The class
 * only stores values; nothing here validates or fills them.
 */
using Newtonsoft.Json;
using tordenia.os.Pub;
using tordenia.os.Util;
using tordenia.os.Park.Area;

namespace tordenia.os.Custom.Bravotra
{
    /// <summary>
    /// 停车场信息推送接口请求模型
    /// </summary>
    public class BravotraParkInfoReq:BravotraRequest
    {
        /// <summary>
        ///     停车场ID
        /// </summary>
        private string yardUuidValue;
        public string yardUuid
        {
            get { return this.yardUuidValue; }
            set { this.yardUuidValue = value; }
        }

        ///<summary>
        ///公司ID
        ///</summary>
        private string orgUuidValue;
        public string orgUuid
        {
            get { return this.orgUuidValue; }
            set { this.orgUuidValue = value; }
        }

        ///<summary>
        ///停车场名称
        ///</summary>
        private string yardNameValue;
        public string yardName
        {
            get { return this.yardNameValue; }
            set { this.yardNameValue = value; }
        }

        ///<summary>
        ///车位数量(请传入实时车位数量)
        ///</summary>
        private int yardParkNumValue;
        /// <summary>
        /// As an int, this is 0 until set, so a request built without it reports zero spaces.
        /// </summary>
        public int yardParkNum
        {
            get { return this.yardParkNumValue; }
            set { this.yardParkNumValue = value; }
        }

        ///<summary>
        ///免费分钟数
        ///</summary>
        private int yardFreeMinuteValue;
        public int yardFreeMinute
        {
            get { return this.yardFreeMinuteValue; }
            set { this.yardFreeMinuteValue = value; }
        }

        ///<summary>
        ///最小收费分钟数;
        ///停车时长需大于该值才产生费用
        ///</summary>
        private int chargeLeaveMinuteValue;
        /// <summary>
        /// Defaults to 0 when unset, so any parked duration above zero minutes would fall past this
        /// threshold.
        /// </summary>
        public int chargeLeaveMinute
        {
            get { return this.chargeLeaveMinuteValue; }
            set { this.chargeLeaveMinuteValue = value; }
        }


        private string factoryCodeValue;
        /// <summary>
        /// Undocumented string value; it stays null unless a caller assigns it.
        /// </summary>
        public string factoryCode
        {
            get { return this.factoryCodeValue; }
            set { this.factoryCodeValue = value; }
        }

        private string dataSourceValue;
        /// <summary>
        /// Undocumented string value; it stays null unless a caller assigns it.
        /// </summary>
        public string dataSource
        {
            get { return this.dataSourceValue; }
            set { this.dataSourceValue = value; }
        }

        /// <summary>
        ///     【定制字段】
        ///     操作类型：0 - 新增，1 - 编辑，2 – 删除，3 - 废弃
        ///     传 3才会废弃数据；除了3以外，无论传未识别的值或者不传，都将走编辑逻辑
        /// </summary>
        private int operatiorTypeValue;
        /// <summary>
        /// An int field starts at 0, so a request that never sets this property sends 0, the add
        /// value in the list above.
        /// </summary>
        public int operatiorType
        {
            get { return this.operatiorTypeValue; }
            set { this.operatiorTypeValue = value; }
        }
    }
}
