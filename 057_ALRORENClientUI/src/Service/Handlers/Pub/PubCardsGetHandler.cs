// Written for the build: the handler of the card-list url the cloud (076 CardBusiness.GetCardList, through 011
// CaCenterUtil.GetPubCards) posts to api.aspx (pub.cards.get), over the park's card list (005 CardBusiness.GetCardList:
// Pub_CardInfo with its park part). The caller sends only the filters it has (CardNo, CardID, NumNo, UserNo, CardMaterial
// and Status as comma lists, IssueDateStart/End, Mobile) and pages by queryFormat when it pages; it reads each card as
// 005's CardModel.From does. The park-card url the cloud asks first for a card number (076 CardBusiness, through 011
// CaCenterUtil.GetParkCards: park.cards.get) is the same list, narrowed as well by the park card type (FuncType).
using System;
using System.Linq;
using ALROREN.Center.Comm.Packets;
using Newtonsoft.Json.Linq;
using tordenia.os.Park.Card;

namespace ALROREN.Service.Handlers.Pub
{
    /// <summary>pub.cards.get, park.cards.get: the park's cards matching the filters sent; paged by queryFormat (rowindex: the first row, pagesize).</summary>
    public class PubCardsGetHandler : IHandler
    {
        public JsonPacket Handle(JsonPacket packet)
        {
            var data = packet.Data;
            var condition = new CardConditionModel
            {
                CardNo = (string)data["CardNo"], CardID = (string)data["CardID"], CardCode = (string)data["NumNo"], UserNo = (string)data["UserNo"],
                ParkCardTypeIDs = (string)data["FuncType"], CardMaterialIDs = (string)data["CardMaterial"], Statuses = (string)data["Status"], Mobile = (string)data["Mobile"],
                IssueDateStart = (DateTime?)data["IssueDateStart"], IssueDateEnd = (DateTime?)data["IssueDateEnd"],
            };
            var cards = new CardBusiness().GetCardList(condition) ?? new System.Collections.Generic.List<CardModel>();
            var query = ((ReqJsonPacket)packet).QueryFormat;
            int rowIndex = query == null ? 0 : (int)query["rowindex"];
            int pageSize = query == null ? cards.Count : (int)query["pagesize"];
            var list = new JArray(cards.Skip(rowIndex).Take(pageSize).Select(c => new JObject
            {
                ["AutoId"] = c.AutoId, ["CardNo"] = c.CardNo, ["CardID"] = c.CardID, ["NumNo"] = c.CardCode, ["UserNo"] = c.UserNo,
                ["UserName"] = c.UserInfo == null ? null : c.UserInfo.FstName, ["Mobile"] = c.UserInfo == null ? null : c.UserInfo.Mobile,
                ["LicensePlate1"] = c.CarInfo == null ? null : c.CarInfo.LicensePlate,
                ["FuncType"] = c.ParkCardTypeID, ["FuncTypeName"] = c.ParkCardType, ["CardMaterial"] = c.CardMaterialID, ["CardMaterialName"] = c.CardMaterial,
                ["CardGroupType"] = c.CardGroupTypeID, ["CardGroupTypeName"] = c.CardGroupType, ["UserGroupID"] = c.GroupID, ["UserGroupName"] = c.GroupName,
                ["TariffID"] = c.MonthTariffID, ["TariffName"] = c.MonthTariff, ["Status"] = c.Status,
                ["IssueDate"] = c.IssueDate.ToString("yyyy-MM-dd HH:mm:ss"), ["StartDate"] = c.StartDate.ToString("yyyy-MM-dd HH:mm:ss"),
                ["ExpiryDate"] = c.ExpiryDate.ToString("yyyy-MM-dd HH:mm:ss"),
            }));
            return new ResJsonPacket { Code = 200, Status = true, Data = list, Total = cards.Count };
        }
    }
}
