/*
 * Exposes a Web API POST endpoint that receives a card authorization record as raw JSON and stores
 * it twice. Post checks the body and maps it into a BravotraCardAudReq. It passes that request to
 * BravotraService.SetCarAud, then converts it into a CardModel and saves it through CardService.
 * Each stage that fails returns its own code: 1 for an empty body, 2 for missing or malformed
 * fields, 3 when SetCarAud returns -1, 4 when SaveCard fails, and 0 for success. Both services are
 * resolved once per controller instance, in the constructor.
 */
using tordenia.os.Custom.Bravotra;
using tordenia.os.Park.Card;
using tordenia.os.Park.Car;
using tordenia.os.Pub.User;
using tordenia.os.Util;
using System;
using System.Web.Http;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace tordenia.WSConsole.Controllers
{
    public class BravotraCardAudController : ApiController
    {
        private readonly CardService _cardService;
        private readonly BravotraService _bravotraService;
        public BravotraCardAudController()
        {
            _cardService = ObjectFactory.GetService<CardService>();
            _bravotraService = ObjectFactory.GetService<BravotraService>();
        }

        [HttpPost]
        public BravotraResult Post([FromBody]JObject req)
        {
            Logger.GetRoot().InfoFormat("参数：{0}", JsonConvert.SerializeObject(req));
            if (req == null)
            {
                // Reached when the body is absent or cannot be bound to a JObject.
                return ReturnBravotraRes(new BravotraResult() { code = 1, msg = "参数为空" });
            }
            // ConvertToCardAud returns null for any missing key or non-numeric integer field, so
            // that case and an empty authUuid both produce code 2.
            BravotraCardAudReq bravotraReq = ConvertToCardAud(req);
            if (bravotraReq == null || string.IsNullOrEmpty(bravotraReq.authUuid))
            {
                return ReturnBravotraRes(new BravotraResult() { code = 2, msg = "参数缺失或错误" });
            }
            var res = _bravotraService.SetCarAud(bravotraReq);
            // Only -1 is treated as failure; any other code from SetCarAud lets processing
            // continue.
            if (res.code == -1)
            {
                return ReturnBravotraRes(new BravotraResult() { code = 3, msg = "保存失败" });
            }
            // The card is saved after SetCarAud has already run, so code 4 means the first save
            // went through but the card save did not.
            CardModel card = ConvertToCardModel(bravotraReq);
            bool s = _cardService.SaveCard(card);
            if (!s)
            {
                return ReturnBravotraRes(new BravotraResult() { code = 4, msg = "操作失败" });
            }
            
            return ReturnBravotraRes(new BravotraResult() { code = 0, msg = "操作成功" });
        }

        private BravotraCardAudReq ConvertToCardAud(JObject req)
        {
            try
            {
                // Every key is required. A missing key makes the indexer return null, and ToString
                // then throws, which the catch below turns into null. ownerSex and authState must
                // be integer text: for example "2" parses, while "x" throws a FormatException.
                return new BravotraCardAudReq
                {
                    authUuid = req["authUuid"].ToString(),
                    factoryCode = req["factoryCode"].ToString(),
                    cardName = req["cardName"].ToString(),
                    cardCode = req["cardCode"].ToString(),
                    plateNo = req["plateNo"].ToString(),
                    ownerName = req["ownerName"].ToString(),
                    ownerIdCardNo = req["ownerIdCardNo"].ToString(),
                    ownerPhone = req["ownerPhone"].ToString(),
                    ownerSex = Convert.ToInt32(req["ownerSex"].ToString()),
                    authState = Convert.ToInt32(req["authState"].ToString()),
                    authStartDate = req["authStartDate"].ToString(),
                    authEndDate = req["authEndDate"].ToString()
                };
            }
            catch (Exception ex)
            {
                Logger.GetRoot().ErrorFormat("参数错误：{0}", ex.StackTrace);
                return null;
            }
        }

        private CardModel ConvertToCardModel(BravotraCardAudReq req)
        {
            CardModel card = new CardModel();
            card.CardNo = req.cardCode;
            card.Remark = req.cardName;
            card.CarInfo = new CarModel();
            card.CarInfo.LicensePlate = req.plateNo;
            card.UserInfo = new UserModel();
            card.UserInfo.IdentityNo = req.ownerIdCardNo;
            // IssueDate and StartDate both come from authStartDate. These parses run outside
            // ConvertToCardAud's try, so an unparseable date throws out of Post.
            card.IssueDate = Convert.ToDateTime(req.authStartDate);
            card.StartDate = Convert.ToDateTime(req.authStartDate);
            card.SuspendDate = Convert.ToDateTime(req.authEndDate);
            // authState maps 1 to 3, 2 to 5 and 3 to 6; any other value leaves Status at its
            // default.
            switch (Convert.ToInt32(req.authState))
            {
                case 1:
                    card.Status = 3;
                    break;
                case 2:
                    card.Status = 5;
                    break;
                case 3:
                    card.Status = 6;
                    break;
            }
            return card;
        }

        /// <summary>
        /// Logs the result and returns the same object unchanged.
        /// </summary>
        private BravotraResult ReturnBravotraRes(BravotraResult res)
        {
            if (res.code == 0)
            {
                Logger.GetRoot().InfoFormat("code:[{0}, msg:[{1}]]", res.code, res.msg);
            }
            Logger.GetRoot().ErrorFormat("code:[{0}, msg:[{1}]]", res.code, res.msg);
            return res;
        }
    }

}
