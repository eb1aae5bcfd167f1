// Written for the build: the handlers of the card urls the park clients post to api.aspx (011 CaCenterUtil IssueCard and
// CancelCard: pub.card.add, pub.card.cancel), over the shared card service (085 ICardService).
using System;
using ALROREN.Center.Comm;
using ALROREN.Center.Comm.Packets;
using ALROREN.Pub;
using ALROREN.Pub.Card;
using Newtonsoft.Json.Linq;

namespace ALROREN.Service.Handlers.Pub
{
    /// <summary>
    /// pub.card.add: issues a park card of the given type (FuncType, e.g. 26 monthly) to the number sent (NumNo: a plate,
    /// kept as a plate card), valid over Park.StartDate..Park.ExpiryDate; the new card number in data.CardNo.
    /// </summary>
    public class PubCardAddHandler : IHandler
    {
        public JsonPacket Handle(JsonPacket packet)
        {
            var data = packet.Data;
            string numNo = (string)data["NumNo"];
            DateTime startDate = (DateTime)data["Park"]["StartDate"];
            DateTime expiryDate = (DateTime)data["Park"]["ExpiryDate"];
            string cardNo;
            using (var factory = new PubFactory())
            {
                var cards = factory.GetService<ICardService>();
                if (cards.GetCardInfoByNumNo(numNo) != null)
                    throw new CenterException(510, "卡已存在:" + numNo);
                cardNo = cards.GetNewCardNo();
                factory.BeginTransaction();
                cards.AddCardInfo(new CardModel
                {
                    CardNo = cardNo, CardID = numNo, NumNo = numNo, CardMaterialID = 4, Status = 3,
                    IssueDate = DateTime.Now, StartDate = startDate, ExpiryDate = expiryDate,
                });
                cards.AddParkCardInfo(new ParkCardModel
                {
                    CardNo = cardNo, NumNo = numNo, ParkCardTypeID = (int)data["FuncType"], AllGrant = true,
                    StartDate = startDate, ExpiryDate = expiryDate,
                });
                factory.CommitTransaction();
            }
            var res = new JObject();
            res["CardNo"] = cardNo;
            return new ResJsonPacket { Code = 200, Status = true, Data = res };
        }
    }

    /// <summary>pub.card.cancel: cancels the card named by CredentialType (1 plate, 2 card number, 3 user number) and Credential.</summary>
    public class PubCardCancelHandler : IHandler
    {
        public JsonPacket Handle(JsonPacket packet)
        {
            string credentialType = (string)packet.Data["CredentialType"];
            string credential = (string)packet.Data["Credential"];
            using (var factory = new PubFactory())
            {
                var cards = factory.GetService<ICardService>();
                string cardNo = credential;
                if (credentialType == "1")
                {
                    var card = cards.GetCardInfoByLicensePlate(credential);
                    cardNo = card == null ? null : card.CardNo;
                }
                else if (credentialType == "3")
                {
                    cardNo = cards.GetCardNoByUserNo(credential);
                }
                if (string.IsNullOrEmpty(cardNo) || !cards.Exists(cardNo))
                    throw new CenterException(404, "卡不存在:" + credential);
                cards.CancelCard(cardNo, "平台注销");
            }
            return new ResJsonPacket { Code = 200, Status = true };
        }
    }
}
