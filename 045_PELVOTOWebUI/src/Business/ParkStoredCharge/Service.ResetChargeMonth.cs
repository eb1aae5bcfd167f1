/*
 * Resets a monthly parking card's charge period in response to a JSON request. The action first
 * checks that a dongle is present and loads the card's stored data. For IC cards not used as plain
 * IDs, it also parses the first block of the supplied package. It then builds a charge context
 * from the request and runs the reset inside a database transaction, choosing GMCharger for GMCard
 * instances and MCharger for any other monthly card. Only after the commit are IC cards rewritten
 * with the new expiry.
 */
using System;
using System.Data;
using System.Web;

using TordeNia.CardSystem.Server.Packages;
using TordeNia.Web.Result;
using TordeNia.Common;
using TordeNia.CardSystem.Server.Packages.Card;
using TordeNia.Web.Handlers;
using TordeNia.CardSystem.Role.Entity;

namespace PELVOTO.WebUI.Business.ParkStoredCharge
{
    public partial class Service : PELVOTO.WebUI.Base.CardReaderHandler
    {
        /// <summary>
        /// 重置时间
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        public ActionResult ResetChargeMonth([Bind(Format = Format.Json)]dynamic json)
        {
            string cardType = json.Type;
            string packageStr = json.Package;

            // The dongle check runs before any card lookup, so a missing dongle fails the request
            // without reading or changing data.
            var dog = TordeNia.CardSystem.Server.Dog.DogHelper.ReadDogInfo();
            if (dog == null)
            {
                throw new Exception("找不到加密狗");
            }
            dynamic workstationNo = this.ParseWorkstationNo(json.HostName);
            var dataStr = this.GetData(json.CardID);
            if (dataStr == null)
            {
                throw new Exception("找不到卡数据");
            }
            UserParkCardBlock0 ic = null;
            PELVOTO.Parameters.SystemParameters sysPara = new Parameters.SystemParameters();
            // Block 0 is parsed only when the IC card carries data. With ICAsID set, the package
            // is ignored and no card write happens later.
            if (cardType == "IC" && !sysPara.ICAsID)
            {
                if (String.IsNullOrWhiteSpace(packageStr))
                {
                    throw new Exception("IC卡数据错误");
                }
                var pack = ParsePackage<X2980ResPackage>(packageStr);
                ic = new UserParkCardBlock0(pack[0]);
            }
            PELVOTO.Recharge.Cards.CardFactory cardFactory = new PELVOTO.Recharge.Cards.CardFactory(this.Service);
            PELVOTO.Recharge.Cards.Card card = cardFactory.CreateCard(dataStr.CardNo); 
            // Non-monthly cards are rejected here, before any charge context or transaction
            // exists.
            if (!(card is PELVOTO.Recharge.Cards.MCard))
            {
                throw new Exception("非月卡");
            }
            var mCard = card as PELVOTO.Recharge.Cards.MCard;
            #region
            PELVOTO.Recharge.Chargers.ChargeContext context = new Recharge.Chargers.ChargeContext();
            context.InvoicePayer = "";
            int invoiceID;
            // A non-numeric Invoice value such as "abc" falls back to invoice type 0 instead of
            // failing the request.
            context.InvoiceType = Int32.TryParse(json.Invoice.ToString(), out invoiceID) ? invoiceID : 0;

            context.Memo = (string)json.Remark;
            context.OperId = (int)OperID;
			context.WorkstationNo = workstationNo;

            #endregion

            PELVOTO.Recharge.Chargers.MChargerBase charger = null;
            PELVOTO.Recharge.Cards.GMCard gmCard = mCard as PELVOTO.Recharge.Cards.GMCard;
            if (gmCard != null)
            {
                charger = new PELVOTO.Recharge.Chargers.GMCharger(gmCard, context, this.Service);
            }
            else
            {
                charger = new PELVOTO.Recharge.Chargers.MCharger(mCard, context, this.Service);
            }

            PELVOTO.Recharge.Chargers.MChargeRecord r;
            try
            {
                this.Service.BeginTransaction();
                r = charger.ResetCharge();
                this.Service.Commit();
            }
            catch (Exception ex)
            {
                this.Service.Rollback();
                throw ex;
            }

            if (cardType == "IC")
            {
                if (!sysPara.ICAsID)
                {
                    // The card write uses the record's PostExpire from the committed reset, and
                    // WriteCard's result is returned to the client in place of true.
                    dynamic psw1Str = WriteCard(r.PostExpire, sysPara.PSector1, ic);
                    return new TordeNia.Web.Result.JsonResult { Data = psw1Str };
                }
            }

            return new TordeNia.Web.Result.JsonResult { Data = true };
        }
    }
}
