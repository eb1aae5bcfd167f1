/*
 * ChargeStore records a stored-value charge. It loads the card and requires an SCard, compares the
 * card's balance with the posted BeforeMoney to reject a stale screen, then builds a
 * ChargeContext. In one transaction it charges from BuildMoney to PresentMoney and passes the
 * record to each extension handler. Any failure rolls everything back and is rethrown.
 */
using System;
using TordeNia.Web.Result;
using PELVOTO.Recharge.Cards;
using PELVOTO.WebUI.Base;
using PELVOTO.Recharge.Chargers;
using PELVOTO.Recharge.ChargerExts;
using System.Collections.Generic;
using TordeNia.Web.Handlers;

namespace PELVOTO.WebUI.Business.ParkStoredCharge
{
    public partial class Service :CardReaderHandler
    {
        #region 储值缴费
        public ActionResult ChargeStore([BindAttribute(Format = Format.Json)]dynamic json)
        {
            string cardNo = json.CardNo;
            cardNo = cardNo.Replace("'", "''");
            if (string.IsNullOrWhiteSpace(cardNo))
            {
                throw new Exception("卡号不能为空");
            }
            var workstationNo = ParseWorkstationNo(json.HostName);

            //读卡
            var cardFac = new CardFactory(this.Service);
            var card = cardFac.CreateCard(cardNo, true);

            if (!(card is SCard))
            {
                throw new Exception("非储值卡");
            }
            var storeCard = card as SCard;

            //检查操作前余额
            if (storeCard.Balance != decimal.Parse(json.BeforeMoney))
            {
                throw new Exception("操作前金额数据不一致,请重新刷卡");
            }
            var chargeContext = new ChargeContext();
            chargeContext.Memo = (string)json.RechargeMemo;
            chargeContext.OperId = (int)OperID;

            chargeContext.WorkstationNo = workstationNo;

            //支付类型 0 纯现金
            if (!string.IsNullOrEmpty(json.FixChargeType))
            {
                chargeContext.PayType = int.Parse(json.FixChargeType);
            }
            else
                chargeContext.PayType = 0;

            // These two fields, not the BeforeMoney checked above, are passed to Charge as the
            // before and after amounts.
            decimal beforeMoney = decimal.Parse(json.BuildMoney.ToString());//操作前金额
            decimal afterMoney = decimal.Parse(json.PresentMoney.ToString());   //操作后金额
            var charger = new SCharger(storeCard, chargeContext, this.Service);


            // Each extension handles the record inside the same transaction, so a failing
            // extension also undoes the charge.
            var extChargerComps = new List<ExtCharger<SChargeRecord>>();
            extChargerComps.Add(new DalvoNixExtSCharger(this.Service));

            try
            {
                this.Service.BeginTransaction();

                var chargeRecord = charger.Charge(beforeMoney, afterMoney);
                //附属业务处理
                foreach (var extComp in extChargerComps)
                {
                    extComp.Handle(chargeRecord);
                }

                this.Service.Commit();
            }
            catch (Exception ex)
            {
                this.Service.Rollback();
                throw ex;
            }
            return new JsonResult { Data = true };

        }
        #endregion
    }
}
