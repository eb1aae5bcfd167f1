// Written for the build: the handler of the access-card url the cloud (076 CardBusiness, through 011 CaCenterUtil.GetAcssCards)
// posts to api.aspx (acss.cards.get), over the shared card service (085 ICardService: the card and its access-card part,
// Acss_CardInfo). The caller sends the card's number as NumNo and the status 3 (in use), and reads the list as 005's
// CardModel.From does (CardID, CardNo, NumNo, FuncType ...); an empty list is "card does not exist".
using ALROREN.Center.Comm.Packets;
using ALROREN.Pub;
using ALROREN.Pub.Card;
using Newtonsoft.Json.Linq;

namespace ALROREN.Service.Handlers.Acss
{
    /// <summary>acss.cards.get: the access card numbered NumNo (of the status Status when sent), as a list of one or none.</summary>
    public class AcssCardsGetHandler : IHandler
    {
        public JsonPacket Handle(JsonPacket packet)
        {
            string numNo = (string)packet.Data["NumNo"];
            string status = (string)packet.Data["Status"];
            var list = new JArray();
            using (var factory = new PubFactory())
            {
                var cards = factory.GetService<ICardService>();
                CardModel card = string.IsNullOrEmpty(numNo) ? null : cards.GetCardInfoByNumNo(numNo);
                AcssCardModel acss = card == null ? null : cards.GetAcssCardInfo(card.CardNo);
                if (acss != null && (string.IsNullOrEmpty(status) || card.Status.ToString() == status))
                {
                    list.Add(new JObject
                    {
                        ["CardNo"] = card.CardNo, ["CardID"] = card.CardID, ["NumNo"] = card.NumNo, ["UserNo"] = card.UserNo,
                        ["FuncType"] = acss.CardTypeID, ["FuncTypeName"] = acss.CardType,
                        ["CardMaterial"] = card.CardMaterialID, ["CardMaterialName"] = card.CardMaterial, ["Status"] = card.Status,
                        ["StartDate"] = acss.StartDate.ToString("yyyy-MM-dd HH:mm:ss"), ["ExpiryDate"] = acss.ExpiryDate.ToString("yyyy-MM-dd HH:mm:ss"),
                        ["AllGrant"] = acss.AllGrant, ["GrantID"] = acss.GrantID,
                    });
                }
            }
            return new ResJsonPacket { Code = 200, Status = true, Data = list, Total = list.Count };
        }
    }
}
