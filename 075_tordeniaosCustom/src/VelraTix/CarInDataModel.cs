/*
 * Describes a vehicle entry record in the VelraTix format, with the DataMember names as the
 * serialized keys. It carries the park, the card and its material, the plate, the entry time, the
 * area, a parking time, an amount, a send flag and a remark. The class has only fields and
 * properties, so callers set each value. Unset string fields serialize as null, and the two
 * integer fields as 0.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.VelraTix
{
    #region data mode
    [DataContract]
    public class CarInDataModel
    {
        private string _parkID;
        [DataMember(Name = "parkID")]
        public string ParkID
        {
            get { return _parkID; }
            set { _parkID = value; }
        }
        private string _cardInID;
        [DataMember(Name = "cardInID")]
        public string CardInID
        {
            get { return _cardInID; }
            set { _cardInID = value; }
        }
        private string _cardNo;
        [DataMember(Name = "cardNo")]
        public string CardNo
        {
            get { return _cardNo; }
            set { _cardNo = value; }
        }
        /// <summary>
        /// CardMaterialID is an int while CardMaterial is a string, so the ID defaults to 0 when
        /// unset.
        /// </summary>
        private int _cardMaterialID;
        [DataMember(Name = "cardMaterialID")]
        public int CardMaterialID
        {
            get { return _cardMaterialID; }
            set { _cardMaterialID = value; }
        }
        private string _cardMaterial;
        [DataMember(Name = "cardMaterial")]
        public string CardMaterial
        {
            get { return _cardMaterial; }
            set { _cardMaterial = value; }
        }
        private string _licensePlate;
        [DataMember(Name = "licensePlate")]
        public string LicensePlate
        {
            get { return _licensePlate; }
            set { _licensePlate = value; }
        }
        private string _inDateTime;
        [DataMember(Name = "inDateTime")]
        public string InDateTime
        {
            get { return _inDateTime; }
            set { _inDateTime = value; }
        }
        private string _areaID;
        [DataMember(Name = "areaID")]
        public string AreaID
        {
            get { return _areaID; }
            set { _areaID = value; }
        }
        private string _area;
        [DataMember(Name = "area")]
        public string Area
        {
            get { return _area; }
            set { _area = value; }
        }
        private string _parkTime;
        [DataMember(Name = "parkTime")]
        public string ParkTime
        {
            get { return _parkTime; }
            set { _parkTime = value; }
        }
        private string _plateNil;
        [DataMember(Name = "plateNil")]
        public string PlateNil
        {
            get { return _plateNil; }
            set { _plateNil = value; }
        }
        /// <summary>
        /// Amount is a string, unlike the integer fields, so it is sent in whatever number format
        /// the caller supplies.
        /// </summary>
        private string _amount;
        [DataMember(Name = "amount")]
        public string Amount
        {
            get { return _amount; }
            set { _amount = value; }
        }
        /// <summary>
        /// SendFlag is a value-type int, so it is 0 when not set.
        /// </summary>
        private int _sendFlag;
        [DataMember(Name = "sendFlag")]
        public int SendFlag
        {
            get { return _sendFlag; }
            set { _sendFlag = value; }
        }
        private string _remark;
        [DataMember(Name = "remark")]
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
    }
    #endregion
}
