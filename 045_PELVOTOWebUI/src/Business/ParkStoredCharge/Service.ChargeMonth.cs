/*
 * Charges a monthly card from a JSON request. It checks the dog info and card data, builds a
 * charge context from the request fields, and picks GMCharger or MCharger from the card's runtime
 * type. The charge and three extension handlers run in one Service transaction, which is rolled
 * back on any exception. For IC cards with sp.ICAsID off, the new expiry is written back to the
 * card using block0, which is parsed from the request package; every other case returns true.
 */
using System;
using System.Collections.Generic;
using TordeNia.Web.Handlers;
using TordeNia.CardSystem.Server.Packages;
using PELVOTO.WebUI.Base;
using PELVOTO.Parameters;
using PELVOTO.Recharge.Cards;
using TordeNia.CardSystem.Server.Packages.Card;
using PELVOTO.Recharge.Chargers;
using TordeNia.CardSystem.Server.Dog;
using PELVOTO.Recharge.ChargerExts;
using PELVOTO.Common;
using TordeNia.Web.Result;

namespace PELVOTO.WebUI.Business.ParkStoredCharge
{
    public partial class Service : CardReaderHandler
    {
        /// <summary>
        /// 包月计费
        /// </summary>
        public TordeNia.Web.Result.ActionResult ChargeMonth(
            [BindAttribute(
                    Format = TordeNia.Web.Handlers.Format.Json)
            ] dynamic json)
        {
            // CardNo holds the request's Type field and is only compared with "IC" below.
            string CardNo = json.Type;
            string Package = json.Package; ;
            TordeNia.CardSystem.Server.Dog.DogInfo dog = DogHelper.ReadDogInfo();
            if (dog == null)
                throw new Exception("找不到加密狗");
            var WorkstationNo = ParseWorkstationNo(json.HostName);
            var CardID = GetData(json.CardID);
            if (CardID == null)
                throw new Exception("找不到卡数据");
            UserParkCardBlock0 block0 = null;
            SystemParameters sp = new SystemParameters();
            // block0 is built only in this case, which matches the condition for the card write
            // further down that passes block0 to WriteCard.
            if (CardNo == "IC" && !sp.ICAsID)
            {
                if (String.IsNullOrWhiteSpace(Package))
                    throw new Exception("IC卡数据错误");
                var packets = base.ParsePackage<X2980ResPackage>(Package);
                // Only the first parsed packet is used.
                var data = packets[0];
                block0 = new UserParkCardBlock0(data);
            }
            CardFactory factory = new CardFactory(Service);
            Card card = factory.CreateCard(CardID.CardNo);
            // Any card that is not an MCard is rejected before a charge context is built.
            if (!(card is MCard))
                throw new Exception("非月卡");
            MCard mcard = card as MCard;
            ChargeContext context = new ChargeContext();
            context.InvoicePayer = "";
            // A non-numeric invoice value becomes 0 instead of failing.
            context.InvoiceType = int.TryParse(json.Invoice.ToString(), out int p) ? p : 0;
            context.Memo = json.Memo;
            context.OperId = (int)OperID;
            context.WorkstationNo = WorkstationNo;

            // A null or empty FixChargeType1 gives PayType 0, while a non-numeric one throws
            // FormatException.
            if (!String.IsNullOrEmpty(json.FixChargeType1))
                context.PayType = Int32.Parse(json.FixChargeType1);
            else
                context.PayType = 0;
            DateTime now = DateTime.Parse(json.ExpiryDate);
            // These decimals are cast to int when passed to Charge, which drops the fraction, so a
            // PayMonth of 2.7 charges 2 months.
            decimal count = (decimal)json.PayMonth;
            decimal countDay = (decimal)json.PayDay;
            decimal money = (decimal)json.Receivable;
            decimal loss = (decimal)json.Paicl;
            int ChargeType = Int32.Parse(json.MonthTariff.ToString());
            MChargerBase charger = null;
            // A card that is also a GMCard gets GMCharger, and any other MCard gets MCharger.
            GMCard gcard = mcard as GMCard;
            if (gcard != null)
            {
                charger = new GMCharger(gcard, context, Service);
            }
            else
            {
                charger = new MCharger(mcard, context, Service);
            }

            List<ExtCharger<MChargeRecord>> extChargers = new List<ExtCharger<MChargeRecord>>();
            extChargers.Add(new CyveLiaExtMCharger(Service));
            extChargers.Add(new QuaviRexExtMCharger(Service));
            extChargers.Add(new DalvoNixExtMCharger(Service));

            MChargeRecord record;
            try
            {
                // The charge and every extension handler share this transaction, so a failure in
                // any handler also undoes the charge record.
                Service.BeginTransaction();
                record = charger.Charge(
                    ChargeType,
                    now,
                    (int)countDay,
                    (int)count,
                    money,
                    loss,
                    0,
                    "",
                    true,
                    0);
                // Handlers run in list order on the same record.
                foreach (var extCharger in extChargers)
                {
                    extCharger.Handle(record);
                }
                Service.Commit();
            }
            catch (Exception ex)
            {
                Service.Rollback();
                throw ex;
            }

            // Only IC cards with ICAsID off return WriteCard's string result instead of true.
            if (CardNo == "IC")
            {
                if (!sp.ICAsID)
                {
                    String result = WriteCard(record.PostExpire, sp.PSector1, block0);
                    return new JsonResult { Data = result };
                }
            }

            return new JsonResult { Data = true };
        }

    }
}
