/*
 * Serves the JSON endpoints for two review workflows: audit orders kept in the Pub_Audio tables,
 * and monthly-card online payments in Park_MonthlyCardOnlinePay. Each action builds a SQL string
 * with string.Format, runs it through the handler's query helpers or a DbContext on conn, and
 * wraps the rows or a flag in a JsonResult. The audit side lists the current operator's orders
 * with their check progress, looks up cards by key, shows one order's check result and deletes
 * unchecked orders. The payment side lists or fetches requests, maps their numeric Status to
 * review labels, and marks a request as rejected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TordeNia.Web.Handlers;
using TordeNia.Web.Result;
using TordeNia.Common.Data;
using PELVOTO.BLL;
using TordeNia.Common.Localization;
using System.Web.Script.Serialization;

namespace PELVOTO.WebUI.Business.ParkMCardOnlineCheck
{
    public class Service : DefaultHandler
    {
        #region 我的审核列表
        /// <summary>
        /// Lists the audit orders created by the current operator (COperID equals OperID). Subquery
        /// B counts all check rows and checked rows per AudioNo, so Progress is checked over total:
        /// 3 checked of 4 gives 0.75. Num is cast to decimal so the division is not integer
        /// division. Orders with no linked card are kept, and orders whose card has status 6 are
        /// left out.
        /// </summary>
        public ActionResult Gets(string dummy)
        {
            string strSQL = @"select A.*,C.NumNo,
	                    (case when B.Total>0 then B.Num/B.Total else 0 end) Progress 
                    from Pub_AudioOrder A
                    join 
                    (
	                    Select AudioNo,SUM(Total) Total,cast(SUM(Num) as decimal) Num From
	                    (
	                    Select count(1) Total,Max(AudioNo) AudioNo,0 Num
	                    FROM Pub_AudioCheck 
	                    Group by AudioNo
	                    union
	                    Select 0 Total,MAX(AudioNo) AudioNo,COUNT(1) Num 
	                    FROM Pub_AudioCheck 
	                    WHERE HasChecked=1
	                    Group by AudioNo) T
	                    Group By AudioNo
                    ) B on A.AudioNo=B.AudioNo 
                    LEFT Join Pub_CardInfo C on A.CardId=C.CardID
                    WHERE (C.CardID is null or (C.CardID is not null and C.CardStatus<>6)) AND A.COperID={0}";
            string sql = string.Format(strSQL, OperID);
            IEnumerable<dynamic> vals;
            using (DbContext dbc = new DbContext(conn))
                vals = dbc.Query(sql);
            return new JsonResult { Data = vals };
        }

        /// <summary>
        /// Builds the next order number as the current day in yyyyMMdd followed by a four-digit
        /// sequence. The search covers both Pub_AudioOrder and Pub_AudioOrder2, so a number is not
        /// reused across either table. If today's highest number ends in 0007, the result is
        /// today's prefix plus 0008.
        /// </summary>
        string GenOrderNo()
        {
            var dt = DateTime.Now;
            var smonth = dt.ToString("yyyyMMdd");
            string sql2 = @"
                select top 1 AudioNo 
                from 
                (
	                select AudioNo from Pub_AudioOrder
	                union 
	                select AudioNo from Pub_AudioOrder2
                ) T
                where T.audioNo like '{0}%'
                order by audioNo desc";
            string sql = string.Format(sql2, smonth);
            var lastAudioNo = this.Service.GetSingle<string>(sql);
            int seqNo = 0;
            // A value is only parsed when it is 12 characters long and carries today's prefix.
            // Otherwise seqNo stays 0, and numbering starts again at 0001.
            if (!string.IsNullOrWhiteSpace(lastAudioNo) && lastAudioNo.Length == 12 && lastAudioNo.StartsWith(smonth))
            {
                string numString = lastAudioNo.Substring(8, 4);
                int.TryParse(numString, out seqNo);
            }
            seqNo++;
            return smonth + seqNo.ToString("D4");
        }

        /// <summary>
        /// Returns at most 30 cards with status 6 whose CardID or NumNo contains the key, with card
        /// type, plate and expiry date. A null or blank key becomes empty, and the pattern then
        /// matches every such card.
        /// </summary>
        public ActionResult GetCardsByKey(string key)
        {
            IEnumerable<dynamic> val = Enumerable.Empty<dynamic>();
            key = (string.IsNullOrWhiteSpace(key)) ? string.Empty : key.Trim();
            //模糊查询有参数的
            string strSQL1 = @"
                select TOP 30 A.CardID,A.CardNo,A.NumNo,C.ItemName CardType,
	                D.LicensePlateNo PlateNo,B.ExpiryDate CardExpireDate
                from Pub_CardInfo A
                join Park_CardInfo B on A.CardNo =B.CardNo
                join (Select * FROM Sys_TypeList WHERE SysType='FuncCardType') C 
	                on B.ParkCardTypeID=C.ItemID
                left join Park_CarInfo D on B.CardNo=D.CardNo
                where A.CardStatus=6 AND (A.CardID like '%{0}%' or  A.NumNo like '%{0}%')";
            // Single quotes are doubled, and '[' and '%' are wrapped in brackets so that LIKE
            // matches them as literal characters inside the %...% pattern.
            string strSQL=string.Format(strSQL1, key.Replace("'","''").Replace("[","[[]").Replace("%","[%]"));
            val = this.Service.Query(strSQL).ToList();
            return new JsonResult { Data = val };
        }

        #endregion

        #region 月卡在线缴费审核
        /// <summary>
        /// Status 2 is the value that GetMyChecks shows as reviewed but not passed. Deny writes it.
        /// </summary>
        private static readonly string SQL_UPDATE = @"Update Park_MonthlyCardOnlinePay
	            set Status=2 where AutoId = {0}
            ";
        #endregion

        #region 获取自己的客户审核

        /// <summary>
        /// Loads the payment request whose AutoId matches. If several rows come back, the last one
        /// wins. If none do, an empty MonthCheck is returned, not null.
        /// </summary>
        public ActionResult GetMyCheck(int json)
        {
            string strSQL = string.Format(@"select * from Park_MonthlyCardOnlinePay where AutoId = {0}",json);
            var model = new MonthCheck();
            var vals = this.Service.Query(strSQL).ToList();
            if (vals.Any())
            {
                foreach (var item in vals)
                {
                    var m = new MonthCheck();
                    m.Name = item.Name;
                    m.TariffName = item.TariffName;
                    m.TariffID = item.TariffID;
                    m.Mobile = item.Mobile;
                    m.LicensePlate = item.LicensePlate;
                    m.CDateTime = item.CDateTime;
                    m.AutoID = item.AutoID;
                    model = m;
                }
            }
            return new JsonResult { Data = model };
        }

        #endregion

        #region 获取所有客户审核
        /// <summary>
        /// Returns true when at least one card of park type 26 with status 3 has a CardID equal to
        /// the argument. A null argument is compared as an empty string.
        /// </summary>
        public ActionResult IsExistsMonthCard(string licensePlate)
        {
            string strSQL = string.Format(@"select COUNT(*) Num from Park_CardInfo a
                            left join Pub_CardInfo b on a.CardNo = b.CardNo where a.ParkCardTypeID = 26 and b.CardID ='{0}' and b.CardStatus = 3",(licensePlate ?? string.Empty).Replace("'","''"));
            if (this.Service.GetSingle<int>(strSQL) > 0)
            {
                return new JsonResult { Data = true };
            }
            return new JsonResult { Data = false };
        }
        /// <summary>
        /// Returns every payment request, with Status turned into a pass label and a reviewed
        /// label. Null and 0 both mean not yet reviewed, 1 means passed and 2 means rejected. Any
        /// other value leaves both labels unset.
        /// </summary>
        public ActionResult GetMyChecks()
        {
            List<MonthCheck> models = new List<MonthCheck>();
            string strSQL = "select * from Park_MonthlyCardOnlinePay";
            var vals = this.Service.Query(strSQL).ToList();
            if (vals.Any())
            {
                foreach (var item in vals)
                {
                    var m = new MonthCheck();
                    m.Name = item.Name;
                    m.TariffName = item.TariffName;
                    m.Mobile = item.Mobile;
                    m.TariffID = item.TariffID;
                    m.LicensePlate = item.LicensePlate;
                    m.CDateTime = item.CDateTime;
                    m.AutoID = item.AutoID;
                    if (item.Status == null)
                    {
                        m.Status = "未通过";
                        m.CheckPass = "未审核";
                    }
                    else if (item.Status == 0)
                    {
                        m.Status = "未通过";
                        m.CheckPass = "未审核";
                    }
                    else if(item.Status == 1)
                    {
                        m.Status = "通过";
                        m.CheckPass = "已审核";
                    }
                    else if (item.Status == 2)
                    {
                        m.Status = "未通过";
                        m.CheckPass = "已审核";
                    }
                    models.Add(m);
                }
            }
            return new JsonResult { Data = models };
        }
        #endregion

        #region 访问自己的审核列表，查询详细信息
        /// <summary>
        /// Reads the check made by the current operator on the order with this AutoId. Only the
        /// first matching row is used. With no rows, all three values stay empty strings.
        /// </summary>
        public ActionResult GetActivity(int json)
        {
            string strsql = @"Select A.*,B.CheckPass CheckPass1,B.HasChecked HasChecked1,B.CheckMemo
                    from Pub_AudioOrder A
                    left join Pub_AudioCheck B on A.AudioNo=B.AudioNo
                    Where B.CheckPerson={0} AND A.AutoId={1}";
            int autoid = json;
            string sql = string.Format(strsql, OperID,autoid);
            var agrs = this.Service.Query(sql);
            string CheckMemo = string.Empty;
            string IsCheck = "";
            string IsPass = "";
            if (agrs != null && agrs.Any())
            {
                var m = agrs.First();
                
                CheckMemo = m.CheckMemo;

                IsCheck = T.T(m.HasChecked1?"已审核":"未审核");

                // Without a completed check, the pass label is 未审核 and CheckPass1 is not read.
                IsPass = T.T((m.HasChecked1) ? (m.CheckPass1 ? "通过" : "未通过") : "未审核");
            }
            var result = new { CheckMemo, IsCheck, IsPass };
            return new JsonResult { Data = result };
        }
        #endregion

        #region 删除审核
        /// <summary>
        /// Deletes an audit order only when none of its check rows has HasChecked=1, and otherwise
        /// throws. Files and checks are deleted before the order row, in one batch.
        /// </summary>
        public ActionResult Delete(string AudioNo)
        {
            string data = AudioNo.Replace("'","''");
            string sql3 = @"select Count(1) Num
                  from Pub_AudioOrder A
                  join Pub_AudioCheck B on A.AudioNo=B.AudioNo
                  Where B.HasChecked=1 And A.AudioNo='{0}'";
            string sql4 = string.Format(sql3, data);
            int checkedCount=this.Service.GetSingle<int>(sql4);
            if(checkedCount>0)throw new Exception("已经有审核的单据不能删除");
            sql3 = @"DELETE FROM Pub_AudioFile WHERE AudioNo='{0}';
                DELETE FROM Pub_AudioCheck WHERE AudioNo='{0}';
                DELETE FROM Pub_AudioOrder WHERE AudioNo='{0}';
                ";
            this.Service.Excute(string.Format(sql3, data));
            return new JsonResult { Data = true };
        }
        #endregion

        //月卡在线缴费审核未通过
        public ActionResult Deny([BindAttribute(Format = Format.Json)] dynamic json)
        {
            int autono = 0;
            // An AutoID that does not parse as an integer throws before any update is run.
            if (!int.TryParse(json.AutoID, out autono))
                throw new Exception("单据自动编号错误");
            string sql = string.Format(SQL_UPDATE, autono);
            this.Service.Excute(sql);
            return new JsonResult { Data = true };
        }
    }
}
