/*
 * Holds one discount entitlement for a licence plate: its validity window, business and discount
 * codes, usage state, deducted duration and InOutID link, plus creator and modifier stamps. Every
 * property is a string that reads and writes its own private field, with no parsing, validation or
 * serialization attributes.
 */
namespace tordenia.os.Park.TimeSect
{
    public class ParkYCDiscountModel
    {
        /// <summary>
        /// 自增序号(如果有预约记录,会关联CRM的预约流水号)
        /// </summary>
        public string AutoID {
            get {  return autoID; }
            set { autoID = value; }
        }

        /// <summary>
        /// 车牌号
        /// </summary>
        public string LicensePlate {
            get {  return licensePlate; }
            set { licensePlate = value; }
        }

        /// <summary>
        /// 优惠开始时间
        /// </summary>
        public string StartTime {
            // StartTime and EndTime are plain strings, so nothing here checks their format or that
            // the start precedes the end; a caller must parse them to compare.
            get {  return startTime; }
            set { startTime = value; }
        }

        /// <summary>
        /// 优惠结束时间
        /// </summary>
        public string EndTime {
            get {  return endTime; }
            set { endTime = value; }
        }

        /// <summary>
        /// CRM业务ID  充值：COD+充值时间(年月日)+充值序号(7位数字)  预约：YYC+年月日(yyMMdd)+预约流水号(4位数字)
        /// </summary>
        public string BusinessID {
            get {  return businessID; }
            set { businessID = value; }
        }

        /// <summary>
        /// 优惠代码
        /// </summary>
        public string DiscountID {
            get {  return discountID; }
            set { discountID = value; }
        }

        /// <summary>
        /// 是否使用过
        /// </summary>
        public string Status {
            // Status is free text rather than a bool, so any value set here is kept exactly as
            // given.
            get {  return status; }
            set { status = value; }
        }

        /// <summary>
        /// 抵扣时长
        /// </summary>
        public string UsedTime {
            // UsedTime is stored as text too, with no unit or range enforced here.
            get {  return usedTime; }
            set { usedTime = value; }
        }

        /// <summary>
        /// InOutID
        /// </summary>
        public string InOutID {
            get {  return inOutID; }
            set { inOutID = value; }
        }

        /// <summary>
        /// 创建人
        /// </summary>
        public string COperID {
            get {  return cOperID; }
            set { cOperID = value; }
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        public string CDateTime {
            get {  return cDateTime; }
            set { cDateTime = value; }
        }

        /// <summary>
        /// 修改人
        /// </summary>
        public string MOperID {
            get {  return mOperID; }
            set { mOperID = value; }
        }

        /// <summary>
        /// 修改时间
        /// </summary>
        public string MDateTime {
            get {  return mDateTime; }
            set { mDateTime = value; }
        }

        /// <summary>
        /// 是否唯一(0不唯一,1唯一)
        /// </summary>
        public string OnlyOne {
            // OnlyOne also holds its 0/1 flag as a string, so "1" and other spellings are not
            // normalized.
            get {  return onlyOne; }
            set { onlyOne = value; }
        }
        #region Model
        /// <summary>
        /// All fields start as null, so a fresh instance reports null for every property rather
        /// than empty strings.
        /// </summary>
        private string autoID;
        private string licensePlate;
        private string startTime;
        private string endTime;
        private string businessID;
        private string discountID;
        private string status;
        private string usedTime;
        private string inOutID;
        private string cOperID;
        private string cDateTime;
        private string mOperID;
        private string mDateTime;
        private string onlyOne;
        #endregion Model
    }
}
