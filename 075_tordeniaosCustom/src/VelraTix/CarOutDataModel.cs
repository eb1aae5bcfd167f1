/*
 * Carries one vehicle-exit record as a DataContract, mapping each property to a camel-case JSON
 * name, apart from Remark. The length limits in the field comments are not enforced here; every
 * property only passes its value to and from its backing field.
 */
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Custom.VelraTix
{
    [DataContract]
    public class CarOutDataModel
    {
        /// <summary>
        /// 停车场id <=50
        /// </summary>
        private string parkID;
        /// <summary>
        /// Only the DataMember name is written on the wire, so renaming the property does not
        /// change the JSON key.
        /// </summary>
        [DataMember(Name = "parkID")]
        public string ParkID
        {
            get { return parkID; }
            set { parkID = value; }
        }
        /// <summary>
        ///  出场ID <= 50
        /// </summary>
        private string cardInOutID;
        [DataMember(Name = "cardInOutID")]
        public string CardInOutID
        {
            // A string, so values with leading zeros or letters are kept as given.
            get { return cardInOutID; }
            set { cardInOutID = value; }
        }
        /// <summary>
        /// 卡号 <= 50
        /// </summary>
        private string cardNo;
        [DataMember(Name = "cardNo")]
        public string CardNo
        {
            get { return cardNo; }
            set { cardNo = value; }
        }
        /// <summary>
        /// 卡片介质ID <= 50
        /// </summary>
        private int cardMaterialID;
        /// <summary>
        /// Unlike the other ids this is an int, so the length note on it does not apply; an unset
        /// value serializes as 0.
        /// </summary>
        [DataMember(Name = "cardMaterialID")]
        public int CardMaterialID
        {
            get { return cardMaterialID; }
            set { cardMaterialID = value; }
        }
        /// <summary>
        ///  卡片介质名称 ,比如位月租卡、储值卡，临时卡 <= 20
        /// </summary>
        private string cardMaterial;
        /// <summary>
        /// Free text beside CardMaterialID; nothing here keeps the two consistent.
        /// </summary>
        [DataMember(Name = "cardMaterial")]
        public string CardMaterial
        {
            get { return cardMaterial; }
            set { cardMaterial = value; }
        }
        /// <summary>
        ///出场 车牌 <= 20 
        /// </summary>
        private string licensePlate;
        [DataMember(Name = "licensePlate")]
        public string LicensePlate
        {
            // Kept separate from PlateNil; the two can differ, and neither is checked.
            get { return licensePlate; }
            set { licensePlate = value; }
        }
        /// <summary>
        /// 出场时间 <= 20
        /// </summary>
        private string outDateTime;
        [DataMember(Name = "outDateTime")]
        public string OutDateTime
        {
            // A string, not a DateTime, so the format is whatever the caller writes; no parsing
            // happens here.
            get { return outDateTime; }
            set { outDateTime = value; }
        }
        /// <summary>
        /// 区域ID <= 50
        /// </summary>
        private string areaID;
        [DataMember(Name = "areaID")]
        public string AreaID
        {
            // Paired with Area; only the id has a 50-character note, the name 20.
            get { return areaID; }
            set { areaID = value; }
        }
        /// <summary>
        /// 区域名称 <= 20
        /// </summary>
        private string area;
        [DataMember(Name = "area")]
        public string Area
        {
            get { return area; }
            set { area = value; }
        }
        /// <summary>
        /// 缴费车牌号 <= 20
        /// </summary>
        private string plateNil;
        [DataMember(Name = "plateNil")]
        public string PlateNil
        {
            // Serialized under the key plateNil as it stands.
            get { return plateNil; }
            set { plateNil = value; }
        }
        /// <summary>
        /// 停车时间 <= 45
        /// </summary>
        private string parkTime;
        [DataMember(Name = "parkTime")]
        public string ParkTime
        {
            // A string, so a duration or a time span is passed through unchanged.
            get { return parkTime; }
            set { parkTime = value; }
        }
        /// <summary>
        /// 收费金额 <= 20
        /// </summary>
        private string amount;
        [DataMember(Name = "amount")]
        public string Amount
        {
            // A string with no unit or format enforced; the caller decides how the amount is
            // written.
            get { return amount; }
            set { amount = value; }
        }
        /// <summary>
        /// 发送标识 <= 10
        /// </summary>
        private int sendFlag;
        [DataMember(Name = "sendFlag")]
        public int SendFlag
        {
            // An int; when unset it serializes as 0.
            get { return sendFlag; }
            set { sendFlag = value; }
        }
        /// <summary>
        /// 字段备用 <= 255
        /// </summary>
        private string remark;
        /// <summary>
        /// The only key starting with a capital letter, "Remark"; receivers that match keys by case
        /// must use this spelling.
        /// </summary>
        [DataMember(Name = "Remark")]
        public string Remark
        {
            get { return remark; }
            set { remark = value; }
        }
    }
}
