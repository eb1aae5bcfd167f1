/*
 * A serializable data contract for one gate pass record. It extends CarInBase with the consumption
 * ID, the in/out date and flag, the user's identity and phone, and the gate and barrier-opening
 * details. Every property only reads or writes its own backing field, with no validation.
 */
using System.Runtime.Serialization;
using tordenia.os.Park.Car;
using tordenia.os.Util;

namespace tordenia.os.CATone.GateInOut
{
    /// <summary>
    /// Under DataContractSerializer only members marked [DataMember] are written. All eleven
    /// properties declared here carry that mark, so every one of these fields travels with the
    /// object.
    /// </summary>
    [DataContract]
    public class GateInOutModel:CarInBase
    {
        //消费ID
        private int cardInId;
        //进出日期
        private System.DateTime ioDate;
        //标识
        private int ioFlag;
        //用户id
        private int userId;
        //用户名称
        private string userName;
        //用户账号
        private string userNo;
        //联系电话
        private string mobile;
        //出入口名称
        private string gateName;
        //出入口编号
        private string gateNo;
        //开闸方式
        private string openMode;
        //开闸方式名称
        private string openModeName;

        /// <summary>
        /// 消费ID
        /// </summary>
        [DataMember]
        public int CardInId      
        {
            get { return cardInId; }
            set { cardInId = value; }
        }
        /// <summary>
        /// 进出日期
        /// </summary>
        [DataMember]
        public System.DateTime IODate
        {
            // DateTime is a value type, so a record whose date is never set carries
            // DateTime.MinValue rather than null.
            get { return ioDate; }
            set { ioDate = value; }
        }
        /// <summary>
        /// 标识
        /// </summary>
        [DataMember]
        public int IOFlag
        {
            // Any int is accepted; no range of flag values is enforced here.
            get { return ioFlag; }
            set { ioFlag = value; }
        }
        /// <summary>
        /// 用户id
        /// </summary>
        [DataMember(IsRequired = false)]
        public int UserID
        {
            // IsRequired = false is already the serializer default, so this acts exactly like a
            // bare [DataMember]. If a payload lacks the member, the field keeps 0 or null on
            // deserialization, the same as for Mobile.
            get { return userId; }
            set { userId = value; }
        }
        /// <summary>
        /// 用户名称
        /// </summary>
        [DataMember(IsRequired = false)]
        public string UserName
        {
            get { return userName; }
            set { userName = value; }
        }
        /// <summary>
        /// 用户账号
        /// </summary>
        [DataMember(IsRequired = false)]
        public string UserNo
        {
            get { return userNo; }
            set { userNo = value; }
        }
        /// <summary>
        /// 联系电话
        /// </summary>
        [DataMember]
        public string Mobile
        {
            get { return mobile; }
            set { mobile = value; }
        }
        /// <summary>
        /// 出入口名称
        /// </summary>
        [DataMember(IsRequired = false)]
        public string GateName
        {
            get { return gateName; }
            set { gateName = value; }
        }
        /// <summary>
        /// 出入口编号
        /// </summary>
        [DataMember(IsRequired = false)]
        public string GateNo
        {
            get { return gateNo; }
            set { gateNo = value; }
        }
        /// <summary>
        /// 开闸方式
        /// </summary>
        [DataMember(IsRequired = false)]
        public string OpenMode
        {
            get { return openMode; }
            set { openMode = value; }
        }
        /// <summary>
        /// 开闸方式名称
        /// </summary>
        [DataMember(IsRequired = false)]
        public string OpenModeName
        {
            get { return openModeName; }
            set { openModeName = value; }
        }
    }
}
