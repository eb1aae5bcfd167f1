// Written for the build: the handlers of the merchant urls the cloud (076 BusinessBusiness, through 011 CaCenterUtil) posts
// to api.aspx (park.business.login, park.business.password.change, park.business.list.get), over the park's own merchant
// service (005 BusinessSetBusiness, Park_BusinessSet). The caller reads a merchant as 005's BusinessSetModel.From does:
// businessID, businessName, the balances (the amount in yuan), remark and the dates in DateUtil's long form. And the
// merchant's discounts (park.business.discount, park.business.discounts.get) through 005's TollDataBusiness (Park_TollData),
// read back as 005's TollDataModel.From reads them.
using System;
using System.Linq;
using ALROREN.Center.Comm;
using ALROREN.Center.Comm.Packets;
using Newtonsoft.Json.Linq;
using tordenia.os.Park.BusinessSet;
using tordenia.os.Park.TollData;
using DateUtil = tordenia.os.Util.DateUtil;

namespace ALROREN.Service.Handlers.Park
{
    /// <summary>park.business.login: the merchant businessID when password is its password.</summary>
    public class ParkBusinessLoginHandler : IHandler
    {
        public JsonPacket Handle(JsonPacket packet)
        {
            BusinessSetModel business = ParkBusiness.Get(packet.Data["businessID"]);
            if (business.Psw != (string)packet.Data["password"])
                throw new CenterException(500, "密码错误");
            return new ResJsonPacket { Code = 200, Status = true, Data = ParkBusiness.ToJson(business) };
        }
    }

    /// <summary>park.business.password.change: sets the merchant's password to newPassword when oldPassword is its password.</summary>
    public class ParkBusinessPasswordChangeHandler : IHandler
    {
        public JsonPacket Handle(JsonPacket packet)
        {
            int ret = new BusinessSetBusiness().ChangePassword((int)packet.Data["businessID"], (string)packet.Data["oldPassword"], (string)packet.Data["newPassword"]);
            if (ret == -999)
                throw new CenterException(404, "商家不存在:" + (string)packet.Data["businessID"]);
            if (ret == -998)
                throw new CenterException(500, "原密码错误");
            return new ResJsonPacket { Code = 200, Status = true };
        }
    }

    /// <summary>park.business.list.get: the merchant businessID, as a list of one.</summary>
    public class ParkBusinessListGetHandler : IHandler
    {
        public JsonPacket Handle(JsonPacket packet)
        {
            var list = new JArray(ParkBusiness.ToJson(ParkBusiness.Get(packet.Data["businessID"])));
            return new ResJsonPacket { Code = 200, Status = true, Data = list, Total = list.Count };
        }
    }

    /// <summary>
    /// park.business.discount: the merchant businessID gives the discounts discountIDs (comma separated) at its device
    /// tollDevID to the car in the park named by credentialType (1 plate, 2 card) and credential, drawing on its balance
    /// where it buys its discounts; the merchant with its balances back.
    /// </summary>
    public class ParkBusinessDiscountHandler : IHandler
    {
        public JsonPacket Handle(JsonPacket packet)
        {
            var data = packet.Data;
            string businessID = (string)data["businessID"];
            var tolls = new TollDataBusiness();
            int ret = (string)data["credentialType"] == "1"
                ? tolls.DiscountByLicensePlate(businessID, (int)data["tollDevID"], (string)data["credential"], (string)data["discountIDs"])
                : tolls.DiscountByCardID(businessID, (int)data["tollDevID"], (string)data["credential"], (string)data["discountIDs"]);
            if (ret == -998)
                throw new CenterException(404, "卡不存在:" + (string)data["credential"]);
            if (ret == -999)
                throw new CenterException(404, "车辆不在场:" + (string)data["credential"]);
            return new ResJsonPacket { Code = 200, Status = true, Data = ParkBusiness.ToJson(ParkBusiness.Get(businessID)) };
        }
    }

    /// <summary>
    /// park.business.discounts.get: the discounts the merchant businessID gave, newest first, narrowed by tollDevID (above 0),
    /// licensePlate and start..end when sent; paged by queryFormat (rowindex: the first row, pagesize).
    /// </summary>
    public class ParkBusinessDiscountsGetHandler : IHandler
    {
        public JsonPacket Handle(JsonPacket packet)
        {
            var data = packet.Data;
            int tollDevID = (int)data["tollDevID"];
            string plate = (string)data["licensePlate"];
            DateTime start, end;
            bool byStart = DateTime.TryParse((string)data["start"], out start), byEnd = DateTime.TryParse((string)data["end"], out end);
            var tolls = new TollDataBusiness().GetTollDataList((string)data["businessID"]).Where(t =>
                (tollDevID <= 0 || t.TollDevID == tollDevID) && (string.IsNullOrEmpty(plate) || t.LicensePlate == plate)
                && (!byStart || t.TollDateTime >= start) && (!byEnd || t.TollDateTime <= end)).ToList();
            var query = ((ReqJsonPacket)packet).QueryFormat;
            int rowIndex = query == null ? 0 : (int)query["rowindex"];
            int pageSize = query == null ? tolls.Count : (int)query["pagesize"];
            var list = new JArray(tolls.Skip(rowIndex).Take(pageSize).Select(t => new JObject
            {
                ["tollID"] = t.TollID, ["businessID"] = t.BusinessID, ["cardID"] = t.CardID, ["cardNo"] = t.CardNo, ["numNo"] = t.NumNo,
                ["licensePlate"] = t.LicensePlate, ["cardInId"] = t.CardInId, ["discountID"] = t.DiscountID, ["discountName"] = t.DiscountName,
                ["presentType"] = t.PresentType, ["discountRate"] = t.DiscountRate, ["recordType"] = t.RecordType,
                ["tollDateTime"] = DateUtil.Format(t.TollDateTime), ["calcAmount"] = t.CalcAmount,
            }));
            return new ResJsonPacket { Code = 200, Status = true, Data = list, Total = tolls.Count, RowIndex = rowIndex };
        }
    }

    static class ParkBusiness
    {
        public static BusinessSetModel Get(JToken businessID)
        {
            BusinessSetModel business = new BusinessSetBusiness().GetBusinessSet((int)businessID);
            if (business == null)
                throw new CenterException(404, "商家不存在:" + (string)businessID);
            return business;
        }

        public static JObject ToJson(BusinessSetModel business)
        {
            var data = new JObject();
            data["businessID"] = business.BusinessID;
            data["businessName"] = business.BusinessName;
            data["discountAmountBalance"] = (business.DiscountAmountBalance / 100m).ToString("0.00");
            data["discountTimeBalance"] = business.DiscountTimeBalance;
            data["remark"] = business.Remark;
            if (business.CreateOperID > 0)
                data["createOperID"] = business.CreateOperID;
            if (!DateUtil.IsEmpty(business.CreateDate))
                data["createDate"] = DateUtil.Format(business.CreateDate);
            if (business.UpdateOperID > 0)
                data["updateOperID"] = business.UpdateOperID;
            if (!DateUtil.IsEmpty(business.UpdateDate))
                data["updateDate"] = DateUtil.Format(business.UpdateDate);
            return data;
        }
    }
}
