// Written for the build: the handler of the gate-card url the cloud (076 CardBusiness, through 011 CaCenterUtil.GetGateCards)
// posts to api.aspx (gate.cards.get), over the gate's card register (046 CardBusiness.GetCardList: Gate_CardInfo with its
// Pub_CardInfo part). The caller sends the card's number as NumNo and the status 3 (in use), and reads the list as 005's
// CardModel.From does; an empty list is "card does not exist".
using System.Linq;
using ALROREN.Center.Comm.Packets;
using Newtonsoft.Json.Linq;
using tordenia.os.Gate.Card;

namespace ALROREN.Service.Handlers.Gate
{
    /// <summary>gate.cards.get: the gate (through) cards matching the filters sent (CardNo, CardID, NumNo, UserNo, FuncType, CardMaterial, Status).</summary>
    public class GateCardsGetHandler : IHandler
    {
        public JsonPacket Handle(JsonPacket packet)
        {
            var data = packet.Data;
            var condition = new CardConditionModel
            {
                CardNo = (string)data["CardNo"], CardID = (string)data["CardID"], CardCode = (string)data["NumNo"], UserNo = (string)data["UserNo"],
                CardTypeIDs = (string)data["FuncType"], CardMaterialIDs = (string)data["CardMaterial"], Statuses = (string)data["Status"],
            };
            var cards = new CardBusiness().GetCardList(condition) ?? new System.Collections.Generic.List<CardModel>();
            var list = new JArray(cards.Select(c => new JObject
            {
                ["CardNo"] = c.CardNo, ["CardID"] = c.CardID, ["NumNo"] = c.CardCode, ["UserNo"] = c.UserNo,
                ["UserName"] = c.UserInfo == null ? null : c.UserInfo.FstName, ["Mobile"] = c.UserInfo == null ? null : c.UserInfo.Mobile,
                ["FuncType"] = c.CardTypeID, ["FuncTypeName"] = c.CardType, ["CardMaterial"] = c.CardMaterialID, ["CardMaterialName"] = c.CardMaterial,
                ["UserGroupID"] = c.GroupID, ["UserGroupName"] = c.GroupName, ["Status"] = c.Status,
                ["IssueDate"] = c.IssueDate.ToString("yyyy-MM-dd HH:mm:ss"), ["StartDate"] = c.StartDate.ToString("yyyy-MM-dd HH:mm:ss"),
                ["ExpiryDate"] = c.ExpiryDate.ToString("yyyy-MM-dd HH:mm:ss"),
            }));
            return new ResJsonPacket { Code = 200, Status = true, Data = list, Total = cards.Count };
        }
    }
}
