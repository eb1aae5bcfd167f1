/*
 * Serves JSON endpoints for audio order applications and their review by several people: the
 * current operator's own orders with review progress, one order (or a blank new one with a
 * generated number), card searches, the operator's pending and past reviews, deletion, and
 * recording a review. Every query is built with string.Format from an SQL template, with OperID
 * and request values substituted, and single quotes in text values are doubled first. Reviews live
 * in Pub_AudioCheck, one row per reviewer per AudioNo. Audit marks the caller's row and then
 * passes the order once every row has passed, and Delete refuses as soon as any row is marked
 * reviewed.
 */
using PELVOTO.Entity;
using PELVOTO.Parameters;
using TordeNia.Common.Data;
using TordeNia.Common.Extensions;
using TordeNia.Common.Localization;
using TordeNia.CardSystem.Function;
using TordeNia.Web.Handlers;
using TordeNia.Web.Result;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PELVOTO.WebUI.Business.ParkAudit.PubAudioOrder
{
    public class Service1 : DefaultHandler
    {
        /// <summary>
        /// Two statements run as one batch, and their order matters. The first sets the caller's
        /// check row ({0} reviewer, {1} order number, {2} memo, {3} 1 or 0) and marks it reviewed.
        /// The second then sets the order's CheckPass to 1 only if no check row for that number has
        /// a CheckPass other than 1, with null counting as not passed. With three reviewers, the
        /// order passes only after the third approval. The batch only ever sets the order's flag to
        /// 1, so a later rejection leaves an already passed order passed.
        /// </summary>
        private static readonly string SQL_TEMPLATE_AUDIT =
            @"Update Pub_AudioCheck
	            set CheckPass={3},CheckMemo='{2}',HasChecked=1
            from Pub_AudioOrder A
            left join Pub_AudioCheck B on A.AudioNo=B.AudioNo
            where B.CheckPerson='{0}' and A.AudioNo='{1}';

            Update Pub_AudioOrder
	            set CheckPass=1
            from Pub_AudioOrder A
            where A.AudioNo='{1}'
	            and not exists(
		            select 1 
		            from Pub_AudioCheck B 
		            where A.AudioNo=B.AudioNo and isnull(B.CheckPass,0)<>1)
            ";

        /// <summary>
        /// 审核列表
        /// </summary>
        /// <returns></returns>
        public ActionResult Gets(string dummy)
        {
            #region SQL Template

            // Progress is reviewed rows divided by total rows per AudioNo. One row carrying the
            // total count and one carrying the reviewed count are unioned per AudioNo, then
            // summed. Num is cast to decimal so the division isn't integer: 2 of 3 gives 0.666…,
            // not 0. The inner join drops orders with no check rows. Orders are kept when they
            // have no card or a card whose CardStatus isn't 6.
            string sqlTemplate =
                @"select A.*,C.NumNo,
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

            #endregion

            string sql = string.Format(sqlTemplate, OperID);
            IEnumerable<dynamic> data;
            // The DbContext opened on conn is disposed as soon as the query call returns.
            using (var db = new DbContext(conn))
            {
                data = db.Query(sql);
            }

            return new JsonResult
            {
                Data = data
            };
        }

        /// <summary>
        /// 根据ID获取单据信息
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        public ActionResult Get(int json)
        {
            // isMine true limits the lookup to orders whose COperID is the caller. A json of zero
            // or less returns a blank new order instead.
            var order = GetByID(json, true);

            return new JsonResult()
            {
                Data = order
            };
        }

        /// <summary>
        /// 获取我审核过的单据信息
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        public ActionResult GetMyCheck(int json)
        {
            // isMine false finds the order by any creator, but only if the caller has a check row
            // for it.
            var order = GetByID(json, false);

            return new JsonResult()
            {
                Data = order
            };
        }

        /// <summary>
        /// Loads one order row when id is positive, otherwise builds a blank order with a fresh
        /// number shaped like a loaded row.
        /// </summary>
        private dynamic GetByID(int id, bool isMine = true)
        {
            #region SQL Template

            // {0} is OperID and {1} is the AutoId. Because of the file left join, an order with
            // several files yields several rows, and only the first is returned. Filtering status
            // 6 inside the card subquery leaves NumNo null for such cards while still returning
            // the order.
            string sqlTemplate =
                @"SELECT A.*,F.AudoId AudioID,F.FileName,C.NumNo 
                    FROM Pub_AudioOrder A
                    LEFT JOIN Pub_AudioFile F ON A.AudioNo=F.AudioNo
                    LEFT JOIN (SELECT CardID, NumNo FROM Pub_CardInfo WHERE CardStatus<>6) C 
	                    ON A.CardId=C.CardID
                    WHERE A.COperID={0} AND A.AutoId={1}";

            string sqlTemplate2 =
                @"SELECT A.*,F.AudoId AudioID,F.FileName,C.NumNo 
                    FROM Pub_AudioOrder A
                    LEFT JOIN Pub_AudioFile F ON A.AudioNo=F.AudioNo
                    LEFT JOIN (SELECT CardID, NumNo FROM Pub_CardInfo WHERE CardStatus<>6) C 
	                    ON A.CardId=C.CardID
                    WHERE A.AutoId={1} And exists (select 1 from Pub_AudioCheck T where T.checkperson={0} and T.AudioNo=A.AudioNo)";

            #endregion

            string s = isMine ? sqlTemplate : sqlTemplate2;

            dynamic order = null;
            if (id > 0)
            {
                string sql = string.Format(s, OperID, id);
                var rows = Service.Query(sql);
                // No row, whether the order is missing or fails the creator or reviewer condition,
                // is reported the same way with this exception.
                if (rows == null || rows.Count() == 0)
                    throw new NullReferenceException("单据申请未找到");

                order = rows.First();
            }
            else
            {
                // The dates are set to now, and InvaliDate to midnight at the start of tomorrow:
                // an order opened at 15:30 expires at 00:00 of the next day. The order is turned
                // into a dynamic object so the three fields below can be added.
                order = new PELVOTO.Entity.Pub_AudioOrder()
                {
                    ApplyDate = DateTime.Now,
                    UsefulDate = DateTime.Now,
                    InvaliDate = DateTime.Now.AddDays(1).Date,
                    AudioNo = GenOrderNo()
                }.ToExpando();
                // These mirror the extra columns of the loaded query, so the client sees the same
                // fields for new and existing orders.
                order.NumNo = string.Empty;
                order.AudioID = 0;
                order.FileName = string.Empty;
            }
            return order;
        }

        /// <summary>
        /// Builds a number of today's yyyyMMdd followed by a four-digit sequence, continuing from
        /// the highest number with that prefix across both order tables.
        /// </summary>
        private string GenOrderNo()
        {
            DateTime t = DateTime.Now;
            string dateTemplate = t.ToString("yyyyMMdd");

            #region SQL Template

            // A descending string sort gives the highest sequence, because every match shares the
            // same prefix and length.
            string sqlTemplate =
                @"
                select top 1 AudioNo 
                from 
                (
	                select AudioNo from Pub_AudioOrder
	                union 
	                select AudioNo from Pub_AudioOrder2
                ) T
                where T.audioNo like '{0}%'
                order by audioNo desc";

            #endregion

            string sql = string.Format(sqlTemplate, dateTemplate);

            string maxOrderNo = Service.GetSingle<string>(sql);

            int id = 0;
            // Only a 12-character value with today's prefix is parsed. No match, or any other
            // shape, leaves id at 0, so numbering starts at 0001.
            if (!string.IsNullOrWhiteSpace(maxOrderNo) &&
                maxOrderNo.Length == 12 &&
                maxOrderNo.StartsWith(dateTemplate))
            {
                string numStr = maxOrderNo.Substring(8, 4);
                // The last four characters are the sequence. Non-numeric text leaves id at 0
                // through TryParse.
                int.TryParse(numStr, out id);
            }

            id = id + 1;

            // D4 zero-pads, so a highest existing sequence of 0041 yields the prefix followed by
            // 0042.
            return dateTemplate + id.ToString("D4");
        }

        /// <summary>
        /// 根据卡号获取卡数据
        /// </summary>
        /// <returns></returns>
        public ActionResult GetCardsByKey(string key)
        {
            IEnumerable<dynamic> data = Enumerable.Empty<dynamic>();
            // A null or blank key becomes empty, making both LIKE patterns '%%', so any 30
            // qualifying cards are returned.
            key = string.IsNullOrWhiteSpace(key) ? string.Empty : key.Trim();
            #region SQL Template

            // Unlike the other card lookups, this one requires CardStatus = 6. The inner joins
            // also require a Park_CardInfo row and a FuncCardType entry, while the plate comes
            // from a left join and may be null.
            string sqlTemplate =
                @"
                select TOP 30 A.CardID,A.CardNo,A.NumNo,C.ItemName CardType,
	                D.LicensePlateNo PlateNo,B.ExpiryDate CardExpireDate
                from Pub_CardInfo A
                join Park_CardInfo B on A.CardNo =B.CardNo
                join (Select * FROM Sys_TypeList WHERE SysType='FuncCardType') C 
	                on B.ParkCardTypeID=C.ItemID
                left join Park_CarInfo D on B.CardNo=D.CardNo
                where A.CardStatus=6 AND (A.CardID like '%{0}%' or  A.NumNo like '%{0}%')";

            #endregion

            // Quotes are doubled for the literal, and [ and % are wrapped in brackets so LIKE
            // matches them literally. [ is replaced first, because doing it after % would
            // re-escape the bracket just added around %.
            string sql = string.Format(sqlTemplate, key.Replace("'", "''").Replace("[", "[[]").Replace("%", "[%]"));

            data = Service.Query(sql).ToList(); ;
            return new JsonResult()
            {
                Data = data
            };
        }

        /// <summary>
        /// 我需要审核的列表
        /// </summary>
        /// <param name="dummy"></param>
        /// <returns></returns>
        public ActionResult GetMyChecks(string dummy)
        {
            #region SQL Template

            // Returns one row per check row assigned to the caller on orders whose OrderClose
            // isn't 1. Filtering on B.CheckPerson drops orders without such a row. Within the same
            // ApplyDate, rows with HasChecked 0 sort before reviewed ones.
            string sqlTemplate =
                @"select A.*,B.CheckPass CheckPass1,B.HasChecked HasChecked1,C.CheckProcessName 
                    from Pub_AudioOrder A
                    left join Pub_AudioCheck B on A.AudioNo=B.AudioNo
                    left join Pub_AuditProcessM C on A.CheckPressNo=C.CheckProcessNo
                    Where A.OrderClose<>1 AND B.CheckPerson={0}
                    Order by A.ApplyDate desc, B.HasChecked";

            #endregion

            string sql = string.Format(sqlTemplate, OperID);

            IEnumerable<dynamic> data = Service.Query(sql);

            return new JsonResult()
            {
                Data = data
            };
        }

        /// <summary>
        /// 获取历史记录
        /// </summary>
        /// <returns></returns>
        public ActionResult GetActivity(int json)
        {
            #region SQL Template

            // {0} is the caller and {1} is the order AutoId. The result is the caller's own check
            // row for that order.
            string sqlTemplate =
                @"Select A.*,B.CheckPass CheckPass1,B.HasChecked HasChecked1,B.CheckMemo
                    from Pub_AudioOrder A
                    left join Pub_AudioCheck B on A.AudioNo=B.AudioNo
                    Where B.CheckPerson={0} AND A.AutoId={1}";

            #endregion

            int id = json;
            string sql = string.Format(sqlTemplate, OperID, id);

            IEnumerable<dynamic> data = Service.Query(sql);

            string memo = string.Empty;
            string auditStatus = "";
            string passStatus = "";
            // With no matching row, all three fields stay empty strings.
            if (data != null && data.Any())
            {
                dynamic item = data.First();
                memo = item.CheckMemo;
                
                // HasChecked1 and CheckPass1 are used directly as conditions, so the columns must
                // arrive as booleans. An unreviewed row shows "未审核" for both fields, whatever
                // CheckPass1 holds.
                auditStatus = T.T(item.HasChecked1?"已审核" : "未审核");

                passStatus = T.T( item.HasChecked1 
                    ? (item.CheckPass1 ? "通过" : "未通过")
                    : "未审核");
            }

            var x = new
            {
                Memo = memo,
                Audit = auditStatus,
                Pass = passStatus
            };

            return new JsonResult()
            {
                Data = x
            };
        }

        /// <summary>
        /// 根据单据编号获取卡信息
        /// </summary>
        /// <param name="no"></param>
        /// <returns></returns>
        public ActionResult GetCards(string no)
        {
            ParkParameters para = new ParkParameters();
            // A "month audit" means out-audit is on while in-audit is off, and the "no audit"
            // flags are the reverse. The same applies to the hour flags.
            bool monthAudit = para.MonthOutAudit && !para.MonthInAudit;
            bool hourAudit = para.HourOutAudit && !para.HourInAudit;

            bool monthNoAudit = para.MonthInAudit && !para.MonthOutAudit;
            bool hourNoAudit = para.HourInAudit && !para.HourOutAudit;

            int monthVal = monthAudit ? 1 : 0;
            int hourVal = hourAudit ? 1 : 0;

            // A null or blank value becomes empty, so every pattern matches and up to 1000 cards
            // are returned.
            string k = string.IsNullOrWhiteSpace(no) ? string.Empty : no;
            #region SQL Template

            string sqlTemplate =
                @"Select top 1000 A.CardNo,B.CardID,B.NumNo,A.ParkCardTypeID,L.ItemValue ParkCardTypeName,H.ItemValue CardGroupTypeName,
	                A.CardGroupType,A.Reserved,A.MonthTariff,I.TariffName MonthTariffName,I.Charge FeePerMonth,
	                A.HasBasement,A.BasementExpiry,J.FstName UserName,C.LicensePlateNo,D.CarTypeName,
	                G.BrandName,E.GroupName,F.GrantName,A.ExpiryDate,
	                isNull(K.Balance,0.0) BeforeMoney,K.BalanceDatetime,K.CarTypeId StoredCarTypeID
                From Park_CardInfo A
                Inner Join Pub_CardInfo B on A.CardNo=B.CardNo
                Left Join Park_CarInfo C on B.CardNo=C.CardNo
                Left Join Park_CarType D on C.CarType=D.CarTypeID
                Left Join Park_UserGroupM E on A.UserGroupID=E.GroupID
                Left Join Park_GrantM F on A.GrantID=F.AutoID
                Left Join Park_CarBrand G on C.BrandID=G.BrandID
                Left Join (Select * From Sys_TypeList Where SysType='CardGroupType' and LangID=1) H 
	                on A.CardGroupType=H.ItemID
                Left Join Park_MonthTariff I on A.MonthTariff=I.TariffID
                Left Join Pub_HR_User J on B.UserNo=J.UserNo
                Left Join Park_RechargeBalance K on A.CardNo=K.CardNo
                Left Join (Select * From Sys_TypeList Where SysType='FuncCardType' and LangID=1) L
                    on A.ParkCardTypeID=L.ItemID
                Where B.CardStatus<>6 And (B.CardID like '%{0}%' or B.CardNo like '%{0}%' or B.NumNo like '%{0}%' or C.LicensePlateNo like '%{0}%') ";

            #endregion

            // A Park_InData row is required only when both card kinds are out-audit only, and
            // forbidden only when both are in-audit only. Any mixed setting adds no condition.
            if (monthAudit && hourAudit)
            {
                sqlTemplate += @" And Exists (Select 1 From Park_InData T Where B.CardNo=T.CardNo )";
            }

            if (monthNoAudit && hourNoAudit)
            {
                sqlTemplate += @" And Not Exists (Select 1 From Park_InData T Where B.CardNo=T.CardNo)";
            }

            // Clauses are appended before formatting. They contain no braces, so {0} is the only
            // placeholder replaced.
            var sql = string.Format(sqlTemplate, k.Replace("'", "''"));

            IEnumerable<dynamic> data = Service.Query(sql);

            return new JsonResult()
            {
                Data = data
            };
        }

        /// <summary>
        /// 查询卡信息
        /// </summary>
        /// <param name="cardID"></param>
        /// <returns></returns>
        public ActionResult GetCardByCardID(string cardID)
        {
            // Quotes are doubled before the value goes into the literal.
            var item = cardID.Replace("'", "''");
            #region SQL Template

            string sqlTemplate =
                @"Select B.CardID,B.CardNo,B.NumNo,C.LicensePlateNo
                    From Pub_CardInfo B
                    Left Join Park_CarInfo C on B.CardNo=C.CardNo
                    Where CardStatus<>6 AND CardID='{0}'";

            #endregion

            var sql = string.Format(sqlTemplate, item);

            IEnumerable<dynamic> data;
            // This lookup uses XMLHelp.RoleConnectionString rather than conn.
            using (var db = new DbContext(XMLHelp.RoleConnectionString))
            {
                data = db.Query(sql);
            }

            // Returns the first matching card, or null when none matches.
            return new JsonResult()
            {
                Data = data.Count() > 0?data.First() : null
            };
        }

        /// <summary>
        /// 删除单据
        /// </summary>
        /// <param name="AudioNo"></param>
        /// <returns></returns>
        public ActionResult Delete(string AudioNo)
        {
            // Any reviewed check row, from any reviewer, blocks deletion with the exception below.
            var item = AudioNo.Replace("'", "''");

            // 审核完毕的不能删除
            string sqlTemplate = @"select Count(1) Num
                  from Pub_AudioOrder A
                  join Pub_AudioCheck B on A.AudioNo=B.AudioNo
                  Where B.HasChecked=1 And A.AudioNo='{0}'";

        
            string sql = string.Format(sqlTemplate, item);
            int checkedCount = Service.GetSingle<int>(sql);
            if (checkedCount > 0) throw new Exception("已经有审核的单据不能删除");

            // Child rows are deleted first, while the order row still exists for their EXISTS
            // test. Every statement requires the caller to be the creator, so a number owned by
            // someone else deletes nothing, yet the call still returns true.
            sqlTemplate = @"DELETE FROM Pub_AudioFile WHERE AudioNo='{0}' AND EXISTS(SELECT 1 FROM Pub_AudioOrder WHERE AudioNo='{0}' AND COperID={1});
                DELETE FROM Pub_AudioCheck WHERE AudioNo='{0}' AND EXISTS(SELECT 1 FROM Pub_AudioOrder WHERE AudioNo='{0}' AND COperID={1});
                DELETE FROM Pub_AudioOrder WHERE AudioNo='{0}' AND COperID={1};
                ";
            sql = string.Format(sqlTemplate, item, OperID);

            Service.Excute(sql);

            return new JsonResult()
            {
                Data = true
            };
        }

        /// <summary>
        /// 审核
        /// </summary>
        /// <returns></returns>
        public ActionResult Audit([Bind(Format = Format.Json)] dynamic json)
        {
            int autoId = 0;
            // AutoID must be numeric text, otherwise the request fails before anything is written.
            if (!int.TryParse(json.AutoID, out autoId))
                throw new Exception("单据自动编号错误");

            string auditNo = json.AudioNo;
            string memo = json.Memo;
            string act = json.Action;
            int audit;
            // The comparison ignores case, so "allow" approves, and any other value, including
            // null, records a rejection.
            if (string.Compare(act, "Allow", true) == 0)
                audit = 1;
            else
                audit = 0;

            if (string.IsNullOrWhiteSpace(auditNo))
                throw new Exception("单据号不能为空");

            // A null memo is stored as empty. If the caller has no check row for this number, the
            // first statement changes nothing, but the pass check on the order still runs.
            string sql = string.Format(SQL_TEMPLATE_AUDIT, OperID, auditNo.Replace("'", "''"), (memo ?? string.Empty).Replace("'", "''"), audit);

            Service.Excute(sql);
            return new JsonResult()
            {
                Data = true
            };

        }
    }
}
