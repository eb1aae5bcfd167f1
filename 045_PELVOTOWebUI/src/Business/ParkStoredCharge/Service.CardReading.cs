/*
 * Card-reading actions return a request package or a parsed reading as a JSON string, either
 * through helpers or through a new YCTCardReader. ParseWorkstationNo maps a host name to its
 * workstation number through the PC settings table. ResetChargeStore loads a stored-value card,
 * builds a ChargeContext from the posted memo, the operator and the workstation, and resets the
 * card's charge inside one transaction.
 */
using PELVOTO.Recharge.Cards;
using PELVOTO.Recharge.Chargers;
using PELVOTO.WebUI.Base;
using TordeNia.Web.Handlers;
using TordeNia.Web.Result;
using System;
using System.Web;
namespace PELVOTO.WebUI.Business.ParkStoredCharge
{
    public partial class Service : CardReaderHandler
    {
        /// <summary>
        /// The string from ParseCardID is returned unchanged as the JSON Data.
        /// </summary>
        public ActionResult GetCardID(string package,int type)
        {
            String result = ParseCardID(package,type);
            return new JsonResult {Data = result};
        }

        public ActionResult GetReadICPackage()
        {
            String result = Gen2881ReqPackage();
            return new JsonResult {Data = result};
        }

        /// <summary>
        /// 获取读卡的串
        /// </summary>
        public ActionResult GetReadYCTPackage()
        {
            // A new reader is made for each call, so no reader state is kept between requests.
            YCTCardReader reader = new YCTCardReader();
            string result = reader.GetReadRequest();
            return new JsonResult {Data = result};
        }

        public ActionResult ParseYCTCard(string hex)
        {
            YCTCardReader reader = new YCTCardReader();
            string result = reader.GetReadResponse(hex);
            return new JsonResult { Data = result };
        }

        /// <summary>
        /// 获取读卡的串
        /// </summary>
        public ActionResult Get2980Package()
        {
            String result = Gen2980ReqPackage();
            return new JsonResult {Data = result};
        }

        /// <summary>
        /// 获取收费员站号
        /// </summary>
        public string ParseWorkstationNo(string hostName)
        {
            string sql = @"Select A.WorkStationNo
                  From Park_WorkStation A
                  Inner Join Pub_PCSet B on A.PCNo=B.PCNo
                  Where B.HostName='{0}'";
            // A null or empty host name throws before any query is built.
            if (string.IsNullOrEmpty(hostName))
                throw new Exception("主机名不能为空");
            // Single quotes are doubled so that a host name containing ' stays inside the SQL
            // literal.
            string strSql = string.Format(sql, hostName.Replace("'", "''"));
            string workstationNo = Service.GetSingle<string>(strSql);
            return workstationNo;
        }
        /// <summary>
        /// 储值卡重置充值
        /// </summary>
        public ActionResult ResetChargeStore([Bind(Format = Format.Json)] dynamic json)
        {
            //1.获取卡号
            string cardNo = json.CardNo;
            // The number is checked before quoting, so blank or whitespace-only input is rejected.
            if(String.IsNullOrWhiteSpace(cardNo)){
                throw new Exception("卡号不能为空");
            }
            cardNo = cardNo.Replace("'", "''");
            //2.获取得到收费站号
            String workstationNo = this.ParseWorkstationNo(json.HostName);
            //获取得到卡类型
            CardFactory cardFactory = new CardFactory(this.Service);
            // Any card that is not an SCard is rejected before a context is built.
            Card card = cardFactory.CreateCard(cardNo, true);
            if (!(card is SCard))
            {
                throw new Exception("非储值卡");
            }
            SCard scard = card as SCard;
            //构建充值环境
            ChargeContext context = new ChargeContext();
            context.Memo = (string)json.RechargeMemo;
            context.OperId = (int)OperID;
            context.WorkstationNo = workstationNo;
            SCharger scharge = new SCharger(scard, context, this.Service);
            try
            {
                // The reset runs inside the Service transaction. Any exception rolls it back and
                // is rethrown with `throw;`, so the original stack trace is kept.
                Service.BeginTransaction();
                scharge.ResetCharge();
                Service.Commit();
            }
            catch
            {
                Service.Rollback();
                throw;
            }
           
            return new JsonResult { Data = true };
        }
       
    }
}
