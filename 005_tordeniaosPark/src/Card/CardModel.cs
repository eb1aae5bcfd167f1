/*
 * Holds one vehicle card record as a data contract and converts a flat JSON record into it,
 * splitting the JSON fields between the card itself and its nested car and user models. From first
 * creates the car and user objects, then checks each known key in turn. A key that is missing or
 * prints as an empty string is skipped, so its property keeps its default. Every other value is
 * converted to the property's type, and a value that cannot be converted throws rather than being
 * skipped. Several JSON keys have names that differ from the property they fill.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Runtime.Serialization;
using tordenia.os.Park.Car;
using tordenia.os.Pub.User;
using tordenia.os.Pub.Dept;
using tordenia.os.WSProxy;
using System.ServiceModel;
using tordenia.os.Util;
using log4net;

namespace tordenia.os.Park.Card
{
    /// <summary>
    /// 车辆档案列表
    /// </summary>
    [DataContractAttribute]
    public class CardModel : CardBase
    {
        /// <summary>
        /// AutoId is read from JSON key AutoId. Password below has no DataMember, so it is not
        /// serialized by the data contract.
        /// </summary>
        [DataMemberAttribute]
        public int AutoId { get; set; }

        [DataMemberAttribute]
        public int CardMaterialID { get; set; }

        [DataMemberAttribute]
        public string CardMaterial { get; set; }

        /// <summary>
        /// From fills this number from the JSON key FuncType and puts the matching text into
        /// ParkCardType from FuncTypeName.
        /// </summary>
        [DataMemberAttribute]
        public int ParkCardTypeID { get; set; }

        [DataMemberAttribute]
        public string ParkCardType { get; set; }

        /// <summary>
        /// Filled from the JSON key CardGroupType, while the string property CardGroupType takes
        /// its text from CardGroupTypeName.
        /// </summary>
        [DataMemberAttribute]
        public int CardGroupTypeID { get; set; }

        [DataMemberAttribute]
        public string CardGroupType { get; set; }

        /// <summary>
        /// From fills this from the JSON key UserGroupName, and the matching ID goes to GroupID
        /// from UserGroupID.
        /// </summary>
        [DataMemberAttribute]
        public string GroupName { get; set; }

        [DataMemberAttribute]
        public int AreaTime { get; set; }

        [DataMemberAttribute]
        public int TimeGroupID { get; set; }

        [DataMemberAttribute]
        public string TimeGroup { get; set; }

        public string Password { get; set; }

        [DataMemberAttribute]
        public int GrantID { get; set; }

        /// <summary>
        /// Holds the tariff name from the JSON key TariffName; the ID from TariffID is stored in
        /// MonthTariffID, not here.
        /// </summary>
        [DataMemberAttribute]
        public string  MonthTariff { get; set; }

        [DataMemberAttribute]
        public int  SumFree { get; set; }

        [DataMemberAttribute]
        public int  CurFree { get; set; }

        /// <summary>
        /// A DateTime member that is never assigned holds DateTime.MinValue, so callers see that
        /// value where a nullable type would show no value.
        /// </summary>
        [DataMemberAttribute]
        public DateTime  ClearDate { get; set; }

        [DataMemberAttribute]
        public decimal OpenAmount { get; set; }

        [DataMemberAttribute]
        public string EffectiveTimes { get; set; }

        /// <summary>
        /// From fills this from the JSON key OperID, and IssueOperName from OperName.
        /// </summary>
        [DataMemberAttribute]
        public int IssueOperID { get; set; }

        [DataMemberAttribute]
        public DateTime PreSuspendDate { get; set; }

        [DataMemberAttribute]
        public string RelateCardID { get; set; }

        [DataMemberAttribute]
        public string RelateCardNo { get; set; }

        [DataMemberAttribute]
        public string SourceUserNo { get; set; }

        /// <summary>
        /// Parsed from the JSON key Status with Convert.ToInt32, so "1" or 1 gives 1, and a
        /// non-numeric string throws FormatException.
        /// </summary>
        [DataMemberAttribute]
        public int Status { get; set; }

        [DataMemberAttribute]
        public string Remark { get; set; }       

        /// <summary>
        /// From assigns new instances here and to UserInfo before reading any key. The nested
        /// assignments for plate, name, mobile, company, room and department therefore never meet a
        /// null object, and both stay non-null even when none of their keys are present.
        /// </summary>
        [DataMemberAttribute]
        public CarModel CarInfo { get; set; }

        [DataMemberAttribute]
        public UserModel UserInfo { get; set; }

        [DataMemberAttribute]
        public string IssueOperName { get; set; }

        /// <summary>
        /// 包期泊位数量
        /// </summary>
        [DataMemberAttribute]
        public int BerthNum { get; set; }

        /// <summary>
        /// 已使用泊位数量
        /// </summary>
        [DataMemberAttribute]
        public int UsedBerthNum { get; set; }

        /// <summary>
        /// 二维码
        /// </summary>
        [DataMemberAttribute(IsRequired = false)]
        public string Qrcode { get; set; }

        /// <summary>
        /// 二维码有效时长
        /// </summary>
        [DataMemberAttribute(IsRequired = false)]
        public int QrcodeValidTime { get; set; }

        /// <summary>
        /// 二维码失效时间
        /// </summary>
        [DataMemberAttribute(IsRequired = false)]
        public DateTime QrcodeExpiryDate { get; set; }
        
        /// <summary>
        /// The token must support lookup by string key, such as a JObject, and each key is matched
        /// by its exact, case-sensitive name.
        /// </summary>
        public static CardModel From(JToken jToken)
        {
            CardModel model = new CardModel();
            model.CarInfo = new CarModel();
            model.UserInfo = new UserModel();
            // Worked example: {"AutoId":"42"} and {"AutoId":42} both give 42, because the value is
            // first turned into text and then converted. {"AutoId":""} or a JSON null leaves 0,
            // and {"AutoId":"4.2"} throws FormatException from Convert.ToInt32.
            if (jToken["AutoId"] != null && jToken["AutoId"].ToString() != "")
            {
                model.AutoId = Convert.ToInt32(jToken["AutoId"].ToString());
            }
            if (jToken["CardNo"] != null && jToken["CardNo"].ToString() != "")
            {
                model.CardNo = jToken["CardNo"].ToString();
            }
            if (jToken["CardID"] != null && jToken["CardID"].ToString() != "")
            {
                model.CardID = jToken["CardID"].ToString();
            }
            if (jToken["NumNo"] != null && jToken["NumNo"].ToString() != "")
            {
                // The JSON key NumNo fills CardCode.
                model.CardCode = jToken["NumNo"].ToString();
            }
            if (jToken["UserNo"] != null && jToken["UserNo"].ToString() != "")
            {
                model.UserNo = jToken["UserNo"].ToString();
            }
            if (jToken["UserName"] != null && jToken["UserName"].ToString() != "")
            {
                // UserName is stored whole in FstName, with no splitting into name parts.
                model.UserInfo.FstName = jToken["UserName"].ToString();
            }
            if (jToken["LicensePlate1"] != null && jToken["LicensePlate1"].ToString() != "")
            {
                // LicensePlate1 fills CarInfo.LicensePlate, the property without the digit, and
                // LicensePlate2 fills LicensePlate2.
                model.CarInfo.LicensePlate = jToken["LicensePlate1"].ToString();
            }
            if (jToken["LicensePlate2"] != null && jToken["LicensePlate2"].ToString() != "")
            {
                model.CarInfo.LicensePlate2 = jToken["LicensePlate2"].ToString();
            }
            if (jToken["UserGroupID"] != null && jToken["UserGroupID"].ToString() != "")
            {
                model.GroupID = Convert.ToInt32(jToken["UserGroupID"].ToString());
            }
            if (jToken["UserGroupName"] != null && jToken["UserGroupName"].ToString() != "")
            {
                model.GroupName = jToken["UserGroupName"].ToString();
            }
            if (jToken["Mobile"] != null && jToken["Mobile"].ToString() != "")
            {
                model.UserInfo.Mobile = jToken["Mobile"].ToString();
            }            
            if (jToken["FuncType"] != null && jToken["FuncType"].ToString() != "")
            {
                model.ParkCardTypeID = Convert.ToInt32(jToken["FuncType"].ToString());
            }
            if (jToken["FuncTypeName"] != null && jToken["FuncTypeName"].ToString() != "")
            {
                model.ParkCardType = jToken["FuncTypeName"].ToString();
            }
            if (jToken["CardMaterial"] != null && jToken["CardMaterial"].ToString() != "")
            {
                // Here the JSON key CardMaterial carries the numeric ID and feeds CardMaterialID,
                // while the string property CardMaterial is filled two steps later from
                // CardMaterialName.
                model.CardMaterialID = Convert.ToInt32(jToken["CardMaterial"].ToString());
            }
            if (jToken["CardMaterialName"] != null && jToken["CardMaterialName"].ToString() != "")
            {
                model.CardMaterial = jToken["CardMaterialName"].ToString();
            }
            if (jToken["CardGroupType"] != null && jToken["CardGroupType"].ToString() != "")
            {
                model.CardGroupTypeID = Convert.ToInt32(jToken["CardGroupType"].ToString());
            }
            if (jToken["CardGroupTypeName"] != null && jToken["CardGroupTypeName"].ToString() != "")
            {
                model.CardGroupType = jToken["CardGroupTypeName"].ToString();
            }            
            if (jToken["TariffID"] != null && jToken["TariffID"].ToString() != "")
            {
                model.MonthTariffID = Convert.ToInt32(jToken["TariffID"].ToString());
            }
            if (jToken["TariffName"] != null && jToken["TariffName"].ToString() != "")
            {
                model.MonthTariff = jToken["TariffName"].ToString();
            }
            if (jToken["IssueDate"] != null && jToken["IssueDate"].ToString() != "")
            {
                // These dates go through Convert.ToDateTime, which parses with the current
                // culture. A date-time string that culture recognizes is accepted, and one it does
                // not recognize throws FormatException.
                model.IssueDate = Convert.ToDateTime(jToken["IssueDate"].ToString());
            }
            if (jToken["StartDate"] != null && jToken["StartDate"].ToString() != "")
            {
                model.StartDate = Convert.ToDateTime(jToken["StartDate"].ToString());
            }
            if (jToken["ExpiryDate"] != null && jToken["ExpiryDate"].ToString() != "")
            {
                model.ExpiryDate = Convert.ToDateTime(jToken["ExpiryDate"].ToString());
            }
            if (jToken["CompanyPCode"] != null && jToken["CompanyPCode"].ToString() != "")
            {
                model.UserInfo.CompanyPCode = jToken["CompanyPCode"].ToString();
            }
            if (jToken["CompanyName"] != null && jToken["CompanyName"].ToString() != "")
            {
                model.UserInfo.CompanyName = jToken["CompanyName"].ToString();
            }
            if (jToken["CompanyAddr"] != null && jToken["CompanyAddr"].ToString() != "")
            {
                model.UserInfo.CompanyAddr = jToken["CompanyAddr"].ToString();
            }
            if (jToken["HomeAddr"] != null && jToken["HomeAddr"].ToString() != "")
            {
                model.UserInfo.HomeAddr = jToken["HomeAddr"].ToString();
            }           
            if (jToken["Email"] != null && jToken["Email"].ToString() != "")
            {
                model.UserInfo.Email = jToken["Email"].ToString();
            }
            if (jToken["ParkingArea"] != null && jToken["ParkingArea"].ToString() != "")
            {
                model.ParkingArea = jToken["ParkingArea"].ToString();
            }
            if (jToken["GrantID"] != null && jToken["GrantID"].ToString() != "")
            {
                model.GrantID = Convert.ToInt32(jToken["GrantID"].ToString());
            }
            if (jToken["AllGrant"] != null && jToken["AllGrant"].ToString() != "")
            {
                // Convert.ToBoolean accepts only "True" or "False" text, ignoring case and
                // surrounding spaces. A JSON true prints as "True" and passes, but "1" or "yes"
                // throws FormatException.
                model.AllGrant = Convert.ToBoolean(jToken["AllGrant"].ToString());
            }
            if (jToken["RoomID"] != null && jToken["RoomID"].ToString() != "")
            {
                // RoomID and DeptID go into UserInfo as integers, with DeptName kept as text
                // beside them.
                model.UserInfo.RoomID = Convert.ToInt32(jToken["RoomID"].ToString());
            }
            if (jToken["OperID"] != null && jToken["OperID"].ToString() != "")
            {
                model.IssueOperID = Convert.ToInt32(jToken["OperID"].ToString());
            }
            if (jToken["OperName"] != null && jToken["OperName"].ToString() != "")
            {
                model.IssueOperName = jToken["OperName"].ToString();
            }
            if (jToken["DeptID"] != null && jToken["DeptID"].ToString() != "")
            {
                model.UserInfo.DeptID = Convert.ToInt32(jToken["DeptID"].ToString());
            }
            if (jToken["DeptName"] != null && jToken["DeptName"].ToString() != "")
            {
                model.UserInfo.DeptName = jToken["DeptName"].ToString();
            }            
            if (jToken["Status"] != null && jToken["Status"].ToString() != "")
            {
                model.Status = Convert.ToInt32(jToken["Status"].ToString());
            }
            if (jToken["Berth"] != null && jToken["Berth"].ToString() != "")
            {
                // The JSON key is Berth, not BerthNum, while UsedBerthNum keeps the same name on
                // both sides.
                model.BerthNum = Convert.ToInt32(jToken["Berth"].ToString());
            }
            if (jToken["UsedBerthNum"] != null && jToken["UsedBerthNum"].ToString() != "")
            {
                model.UsedBerthNum = Convert.ToInt32(jToken["UsedBerthNum"].ToString());
            }
            if (jToken["Qrcode"] != null && jToken["Qrcode"].ToString() != "")
            {
                model.Qrcode = jToken["Qrcode"].ToString();
            }
            if (jToken["QrcodeValidTime"] != null && jToken["QrcodeValidTime"].ToString() != "")
            {
                model.QrcodeValidTime = Convert.ToInt32(jToken["QrcodeValidTime"].ToString());
            }
            if (jToken["QrcodeExpiryDate"] != null && jToken["QrcodeExpiryDate"].ToString() != "")
            {
                // Unlike the other dates, this one is converted from the value's text by
                // DateUtil.FromLong rather than by Convert.ToDateTime, so this key expects
                // whatever form that helper parses, not the date text the other date keys take.
                model.QrcodeExpiryDate = DateUtil.FromLong(jToken["QrcodeExpiryDate"].ToString());
            }
            if (jToken["Remark"] != null && jToken["Remark"].ToString() != "")
            {
                model.Remark = jToken["Remark"].ToString();
            }
            // Keys not handled above are ignored. Properties that no key targets, such as
            // Password, AreaTime, SumFree or OpenAmount, stay at their defaults in the returned
            // model.
            return model;
        }
    }
}
