using tordenia.os.Custom.AlriRex;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.AlriRex
{
    /// <summary>
    /// Request describing a monthly-card type. The constructor fills the defaults and the
    /// signature, so callers set only the type fields.
    /// </summary>
    [DataContract]
    public class ParkMonthCardRequest
    {
        #region 公共属性
        /// <summary>
        /// 月卡类型编号，4位数字标识（首位为期限标识编号，后3位为数字编码）
        /// </summary>
        private string typeId;
        /// <summary>
        /// 月卡类型编号，4位数字标识（首位为期限标识编号，后3位为数字编码）
        /// </summary>
        [DataMember(Name = "TypeID")]
        public string TypeId
        {
            get { return typeId; }
            set { typeId = value; }
        }
        /// <summary>
        /// 名称
        /// </summary>
        private string typeName;
        /// <summary>
        /// 名称
        /// </summary>
        [DataMember(Name = "TypeName")]
        public string TypeName
        {
            get { return typeName; }
            set { typeName = value; }
        }
        /// <summary>
        /// 停车场类型 1 室内场 2 室外场 默认 1
        /// </summary>
        private string parkType;
        /// <summary>
        /// 停车场类型 1 室内场 2 室外场 默认 1
        /// </summary>
        [DataMember(Name = "parkType")]
        public string ParkType
        {
            get { return parkType; }
            set { parkType = value; }
        }
        /// <summary>
        /// 规则区域编码 常量
        /// </summary>
        private string areaCode;
        /// <summary>
        /// 规则区域编码 常量
        /// </summary>
        [DataMember(Name = "areaCode")]
        public string AreaCode
        {
            get { return areaCode; }
            set { areaCode = value; }
        }
        /// <summary>
        /// 状态 Y－可售，N－不可售（默认Y）
        /// </summary>
        private string state;
        /// <summary>
        /// 状态 Y－可售，N－不可售（默认Y）
        /// </summary>
        [DataMember(Name = "state")]
        public string State
        {
            get { return state; }
            set { state = value; }
        }
        /// <summary>
        /// 创建时间
        /// </summary>
        private string createTime;
        /// <summary>
        /// 创建时间
        /// </summary>
        [DataMember(Name = "createTime")]
        public string CreateTime
        {
            get { return createTime; }
            set { createTime = value; }
        }
        /// <summary>
        /// 更新时间
        /// </summary>
        private string updateTime;
        /// <summary>
        /// 更新时间
        /// </summary>
        [DataMember(Name = "updateTime")]
        public string UpdateTime
        {
            get { return updateTime; }
            set { updateTime = value; }
        }
        /// <summary>
        /// 签名验证
        /// </summary>
        private string sign;
        /// <summary>
        /// 签名验证
        /// </summary>
        [DataMember(Name = "sign")]
        public string Sign
        {
            get { return sign; }
            set { sign = value; }
        }
        #endregion

        /// <summary>
        /// The signature comes from a call that takes no arguments, so it does not depend on the
        /// field values set after construction.
        /// </summary>
        public ParkMonthCardRequest()
        {
            // "1" means an indoor car park; "2" means outdoor. A caller that needs outdoor must
            // overwrite this after construction.
            this.ParkType = "1";
            // The area code is read from configuration once, when the object is built. A later
            // configuration change does not affect instances that already exist.
            this.AreaCode = AlriRexConfig.AreaCode;
            this.Sign = AlriRexUtil.GetSign();
        }
    }
}
