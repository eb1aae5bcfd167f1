/*
 * Serves JSON endpoints for application orders (Pub_AudioOrder) and their per-operator check rows
 * (Pub_AudioCheck). Save inserts or updates an order, then InitAudioCheck rebuilds that order's
 * check rows from the workflow named by CheckPressNo. CheckAudit then records one operator's
 * decision on those rows and marks the order passed once every row passes. The listing methods
 * join orders, checks, operators, ports and cards in memory. Order numbers come from GenOrderNo,
 * and a static lock serializes the re-check, renumbering and insert that Save performs for new
 * orders.
 */
using PELVOTO.Business;
using PELVOTO.WebUI.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using PELVOTO.Entity;
using System.Data;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using System.Web;
using TordeNia.CardSystem.Role.WebUI;
using TordeNia.Common.Data;

namespace PELVOTO.WebUI.Business.ParkAudit.PubAudioOrder
{
    public partial class Service : JsonPage
    {
        /// <summary>
        /// Card list cached on this instance by GetNumNo, so a listing that shows many orders reads
        /// the card table once. It stays null, and is fetched again on the next call, if GetList
        /// returns null.
        /// </summary>
        IEnumerable<Pub_CardInfo> _cards;
        /// <summary>
        /// Shared by every instance in the process, so two concurrent Save calls cannot both pass
        /// the "number taken" check and insert the same number. Get also calls GenOrderNo outside
        /// this lock, so two open forms can show the same number until Save replaces one of them.
        /// </summary>
        private static readonly object _orderNoLock = new object();

        /// <summary>
        /// Lists every order together with the fraction of its check rows that have been acted on.
        /// </summary>
        public object Gets()
        {
            IEnumerable<Pub_AudioOrder> orders = PELVOTO.BLL.Pub_AudioOrder.Instance().GetList().ProcessNull();
            IEnumerable<Pub_AudioCheck> checks = PELVOTO.BLL.Pub_AudioCheck.Instance().GetList().ProcessNull();

            // The group join keeps orders that have no check rows; for them total is 0 and rate is
            // 0. Because false sorts before true, open orders come first, then orders not yet
            // passed, then higher AudioNo. Example: 3 check rows with 2 HasChecked gives a rate of
            // 2/3 as a decimal.
            return from record in orders
                   orderby record.OrderClose, record.CheckPass, record.AudioNo descending
                   join check in checks on record.AudioNo equals check.AudioNo into g
                   let total = g.Count()
                   let count = g.Where(i => i.HasChecked).Count()
                   select new
                   {
                       /// <summary>
                       /// Dates are sent as minute-precision strings rather than DateTime values.
                       /// </summary>
                       record.AudioNo,
                       ApplyDate = record.ApplyDate.ToString("yyyy-MM-dd HH:mm"),
                       UsefulDate = record.UsefulDate.ToString("yyyy-MM-dd HH:mm"),
                       InvaliDate = record.InvaliDate.ToString("yyyy-MM-dd HH:mm"),

                       record.ApplyComp,
                       record.ApplyPerson,
                       record.Telphone,
                       record.ApplyCausation,
                       record.CertificateType,
                       record.CertificateNo,
                       record.PlateNo,
                       record.CardId,
                       NumNo = GetNumNo(record.CardId),
                       record.LinkType,
                       record.CheckPressNo,
                       record.CheckPass,
                       record.Remark,
                       record.Driver,
                       record.Destination,
                       record.SendHRSms,
                       record.OrderClose,
                       record.AutoId,
                       rate = total > 0 ? (decimal)count / total : 0,
                   };
        }

        /// <summary>
        /// Returns the check rows of one order, with port and operator names filled in.
        /// </summary>
        public object GetChecks(object args)
        {
            dynamic d = args;
            // ToString lets the client send AudioNo either as a number or as a string.
            string audioNo = d.AudioNo.ToString();
            IEnumerable<Pub_AudioCheck> checks = PELVOTO.BLL.Pub_AudioCheck.Instance().GetList().ProcessNull();
            IEnumerable<Pub_Operator> opers = PELVOTO.BLL.Pub_Operator.Instance().GetList().ProcessNull();
            IEnumerable<Pub_AuditCheckPort> ports = PELVOTO.BLL.Pub_AuditCheckPort.Instance().GetList().ProcessNull();

            // Left joins give an empty name when the operator or port is missing. A check row
            // appears once for each matching operator-and-port pair, so duplicate OperID or
            // CheckPortNo entries repeat the row.
            return from record in checks.Where(i => i.AudioNo == audioNo)
                   join oper in opers on record.CheckPerson equals oper.OperID into g
                   join act in ports on record.CheckPortNo equals act.CheckPortNo into g1
                   from oper in g.DefaultIfEmpty()
                   from act in g1.DefaultIfEmpty()
                   select new
                   {
                       record.AutoId,
                       record.AudioNo,
                       record.CheckPortNo,
                       CheckPortName = act == null ? string.Empty : act.CheckPortName,
                       record.CheckPerson,
                       OperName = oper == null ? string.Empty : oper.OperName,
                       record.CheckMemo,
                       record.HasChecked,
                       record.CheckPass,
                       record.HasSendSms,
                       record.HasGetSms,
                       record.Sms,
                       record.SmsTime
                   };
        }
        /// <summary>
        /// Lists open orders that have a check row assigned to the logged-in operator, with pending
        /// rows first.
        /// </summary>
        public object GetMyChecks()
        {
            IEnumerable<object> empty = Enumerable.Empty<object>();
            var checks = from i in PELVOTO.BLL.Pub_AudioCheck.Instance().GetList().ProcessNull()
                         where i.CheckPerson == pageMember.OperID
                         select i;
            // checks and orders are deferred queries; Count() runs the filter here, and it runs
            // again when the join below is enumerated.
            if (checks == null || checks.Count() == 0) return empty;

            var orders = from i in PELVOTO.BLL.Pub_AudioOrder.Instance().GetList().ProcessNull()
                         where i.OrderClose == false
                         select i;
            if (orders == null || orders.Count() == 0) return empty;

            // The inner join drops orders that have no check row for this operator. An operator
            // with two rows on the same order sees that order twice. Ordering by HasChecked puts
            // rows not yet acted on (false) ahead of rows already acted on.
            var query = from pair in
                            (from record in orders
                             join check in checks on record.AudioNo equals check.AudioNo
                             orderby check.HasChecked
                             select new { record, check })
                        select new
                        {
                            // MyCheckPass is this operator's own decision; CheckPass is the
                            // order-level result set by CheckAudit.
                            pair.record.AudioNo,
                            ApplyDate = pair.record.ApplyDate.ToString("yyyy-MM-dd HH:mm"),
                            UsefulDate = pair.record.UsefulDate.ToString("yyyy-MM-dd HH:mm"),
                            InvaliDate = pair.record.InvaliDate.ToString("yyyy-MM-dd HH:mm"),

                            pair.record.ApplyComp,
                            pair.record.ApplyPerson,
                            pair.record.Telphone,
                            pair.record.ApplyCausation,
                            pair.record.CertificateType,
                            pair.record.CertificateNo,
                            pair.record.PlateNo,
                            pair.record.CardId,
                            NumNo = GetNumNo(pair.record.CardId),
                            pair.record.LinkType,
                            pair.record.CheckPressNo,
                            pair.record.CheckPass,
                            pair.record.Remark,
                            pair.record.Driver,
                            pair.record.Destination,
                            pair.record.SendHRSms,
                            pair.record.AutoId,
                            MyCheckPass = pair.check.CheckPass,
                            pair.check.HasChecked
                        };

            // Returned as a deferred query, so it only runs when the result is serialized.
            return query;
        }

        /// <summary>
        /// Maps a CardID to its NumNo. It returns an empty string when the card is unknown or when
        /// the card list is empty or could not be loaded.
        /// </summary>
        private string GetNumNo(string cardID)
        {
            string result = string.Empty;

            // The card list is loaded lazily on the first call and reused for every later row in
            // the same request.
            if (_cards == null)
            {
                _cards = PELVOTO.BLL.Pub_CardInfo.Instance().GetList();
            }
            if (_cards != null && _cards.Count() > 0)
            {
                var card = _cards.FirstOrDefault(i => i.CardID == cardID);
                if (card != null) result = card.NumNo;
            }

            return result;
        }

        /// <summary>
        /// Builds the next order number as the eight-digit date prefix followed by a four-digit
        /// sequence. Example: if the highest number for today ends in 0041, the result is the same
        /// prefix followed by 0042.
        /// </summary>
        private string GenOrderNo()
        {
            DateTime today = DateTime.Now;
            string prefix = today.ToString("yyyyMMdd");
            // Searches both Pub_AudioOrder and Pub_AudioOrder2, so a number already used in either
            // table is not handed out again. A descending string sort works because all of today's
            // numbers share the same prefix.
            string sql = @"
                select top 1 AudioNo 
                from 
                (
	                select AudioNo from Pub_AudioOrder
	                union 
	                select AudioNo from Pub_AudioOrder2
                ) T
                where T.audioNo like '{0}%'
                order by audioNo desc";
            // The prefix is built only from date digits, which is why it is formatted straight
            // into the SQL text.
            string cmd = string.Format(sql, prefix);
            var data = DbHelperMSSQL.Query(cmd);
            int postfix = 0;

            if (data != null && data.Tables != null && data.Tables.Count > 0 && data.Tables[0].Rows != null && data.Tables[0].Rows.Count > 0)
            {
                string audioNo = data.Tables[0].Rows[0][0] as string;

                // Only a 12-character value carrying today's prefix is parsed. Any other value, or
                // a failed parse, leaves postfix at 0, so numbering restarts at 0001.
                if (audioNo.Length == 12 && audioNo.StartsWith(prefix))
                {
                    string s = audioNo.Substring(8, 4);

                    int.TryParse(s, out postfix);
                }

            }
            // D4 pads to at least four digits. After 9999 the sequence would give a 13-character
            // number, which the length check above does not parse on later calls.
            postfix++;

            string result = prefix + postfix.ToString("D4");
            return result;
        }
        /// <summary>
        /// With id &gt; 0 this loads an existing order and its attachment. Otherwise it returns a
        /// blank order with default dates and a proposed number, and nothing is written.
        /// </summary>
        public object Get(int id)
        {
            Pub_AudioOrder m = null;
            Pub_AudioFile file = null;
            if (id > 0)
            {
                m = PELVOTO.BLL.Pub_AudioOrder.Instance().GetModel(id);
                // An unknown id throws rather than returning an empty form.
                if (m == null) throw new NullReferenceException("单据申请未找到");
                file = this.GetFile(m.AudioNo);
            }
            else
            {
                m = new Pub_AudioOrder();
                m.ApplyDate = DateTime.Now;
                m.UsefulDate = DateTime.Now;
                // The default expiry is midnight at the start of tomorrow, while the apply date
                // and start date are now.
                m.InvaliDate = DateTime.Now.AddDays(1).Date;
                // This number is not reserved; Save checks it again and replaces it if another
                // order has taken it in the meantime.
                m.AudioNo = GenOrderNo();
            }
            return new
            {
                m.AudioNo,
                ApplyDate = m.ApplyDate.ToString("yyyy-MM-dd HH:mm"),
                UsefulDate = m.UsefulDate.ToString("yyyy-MM-dd HH:mm"),
                InvaliDate = m.InvaliDate.ToString("yyyy-MM-dd HH:mm"),

                m.ApplyComp,
                m.ApplyPerson,
                m.Telphone,
                m.ApplyCausation,
                m.CertificateType,
                m.CertificateNo,
                m.PlateNo,
                m.CardId,
                NumNo = GetNumNo(m.CardId),
                m.LinkType,
                m.CheckPressNo,
                m.CheckPass,
                m.Remark,
                m.Driver,
                m.Destination,
                m.SendHRSms,
                attachID = file == null ? 0 : file.AudoId,
                attachName = file == null ? string.Empty : file.FileName,
                m.AutoId
            };
        }

        /// <summary>
        /// Reports the current operator's memo and status labels for one order. All three fields
        /// are empty strings when the operator has no check row on it.
        /// </summary>
        public object GetActivity(int id)
        {
            if (id < 1) throw new Exception("GetActivity参数错误");

            // Reuses Get to turn the id into an AudioNo, so an unknown id throws there.
            dynamic m = this.Get(id);
            string audioNo = m.AudioNo;

            IList<Pub_AudioCheck> checks = PELVOTO.BLL.Pub_AudioCheck.Instance().GetList();
            // This throws when the check table has no rows at all, not only when this order has
            // none.
            if (checks == null || checks.Count == 0) throw new Exception("没有单据");
            var check = checks.FirstOrDefault(i => i.AudioNo == audioNo && i.CheckPerson == pageMember.OperID);

            string checkMemo = string.Empty;
            string hasChecked = "";
            string checkPass = "";
            if (check != null)
            {
                checkMemo = check.CheckMemo;
                hasChecked = T(check.HasChecked ? "已审核" : "未审核");
                checkPass = T(check.CheckPass ? "审核通过" : "审核不通过");
            }
            return new
            {
                checkMemo,
                hasChecked,
                checkPass
            };
        }
        /// <summary>
        /// Reads the first attachment row for an order number, or returns null when there is none.
        /// Only AudioNo, AudoId and FileName are filled in.
        /// </summary>
        private Pub_AudioFile GetFile(string audioNo)
        {
            Pub_AudioFile result = null;

            string sql = "SELECT * FROM Pub_AudioFile WHERE AudioNo= @AudioNo";
            DataSet data = DbHelperMSSQL.Query(sql, new SqlParameter[] { new SqlParameter("@AudioNo", audioNo) });
            if (data != null && data.Tables != null && data.Tables.Count > 0 && data.Tables[0].Rows != null && data.Tables[0].Rows.Count > 0)
            {
                DataRow row = data.Tables[0].Rows[0];
                result = new Pub_AudioFile();
                result.AudioNo = row.Field<string>("AudioNo");
                result.AudoId = row.Field<int>("AudoId");
                result.FileName = row.Field<string>("FileName");
            }
            return result;
        }
        /// <summary>
        /// An AutoId of 0 inserts a new order; any other value updates the existing order. In both
        /// cases the order's check rows are then rebuilt.
        /// </summary>
        public bool Save(dynamic args)
        {
            bool result = false;
            Pub_AudioOrder model = null;



            if (args.AutoId == 0)
            {
                model = new Pub_AudioOrder();
                this.ArgsToModel(args, model);
                // In and out times both start with the same GetUnixOrigin value.
                model.InDateTime = DateTimeExtensions.GetUnixOrigin();
                model.OutDateTime = model.InDateTime;
                // Validation runs before anything is written, so an unknown card aborts the save
                // with an exception.
                ValidateSave(model);
                model.COperID = (Int16)pageMember.OperID;
                model.CDateTime = DateTime.Now;
                model.LMOperID = (Int16)pageMember.OperID;
                model.LMDateTime = DateTime.Now;

                // Checking the number, renumbering and inserting form one unit under the lock.
                // This holds only within this process, not across several servers.
                lock (_orderNoLock)
                {
                    // Keep the number shown on the form unless another order has already taken it.
                    var taken = DbHelperMSSQL.Query("select AudioNo from Pub_AudioOrder where AudioNo=@AudioNo union select AudioNo from Pub_AudioOrder2 where AudioNo=@AudioNo", new SqlParameter[] { new SqlParameter("@AudioNo", model.AudioNo ?? string.Empty) });
                    // A missing number, or one found in either table, is replaced with a freshly
                    // generated one. That value is what gets stored and what InitAudioCheck later
                    // uses.
                    if (string.IsNullOrEmpty(model.AudioNo) || (taken != null && taken.Tables.Count > 0 && taken.Tables[0].Rows.Count > 0))
                        model.AudioNo = GenOrderNo();
                    result = PELVOTO.BLL.Pub_AudioOrder.Instance().Add(model) > 0;
                }

            }
            else
            {
                // If the id no longer exists, model stays null: Save returns false and no check
                // rows are touched.
                model = PELVOTO.BLL.Pub_AudioOrder.Instance().GetModel(args.AutoId);
                if (model != null)
                {
                    // Orders that have already passed cannot be edited.
                    if (model.CheckPass) throw new Exception("已审核,不能修改");
                    this.ArgsToModel(args, model);
                    model.LMOperID = (Int16)pageMember.OperID;
                    model.LMDateTime = DateTime.Now;
                    ValidateSave(model);
                    result = PELVOTO.BLL.Pub_AudioOrder.Instance().Update(model);
                }
            }
            // This runs even when Add or Update reported failure. Rebuilding deletes the order's
            // existing check rows, so editing an order clears every decision already recorded on
            // it.
            if (model != null)
                InitAudioCheck(model.AudioNo, model.CheckPressNo);
            return result;
        }

        /// <summary>
        /// Requires the order's CardId to match a card that exists in both Pub_CardInfo and
        /// Park_CardInfo. A null CardId is looked up as an empty string.
        /// </summary>
        private void ValidateSave(Pub_AudioOrder model)
        {
            using (DbContext context = new DbContext(XMLHelp.RoleConnectionString))
            {
                // Single quotes are doubled because the CardID is concatenated into the SQL text.
                var num = context.GetSingle<int>("Select count(1) From Pub_CardInfo A inner join Park_CardInfo B on A.CardNo=B.CardNo Where CardID='" + (model.CardId ?? string.Empty).Replace("'", "''") + "'");
                if (num == 0) throw new Exception("卡表面号不正确");
            }
        }
        /// <summary>
        /// Despite its name, this only tests whether the sequence is non-null and non-empty.
        /// </summary>
        private bool CheckPass(IEnumerable<object> list)
        {
            if (list == null || list.Count() == 0) return false;
            return true;
        }
        /// <summary>
        /// Replaces an order's check rows with one new row per step of the workflow whose
        /// CheckProcessNo equals checkPressNo. If the workflow or its steps cannot be found, it
        /// returns early and the existing rows stay as they are.
        /// </summary>
        private void InitAudioCheck(string audioNo, string checkPressNo)
        {
            var masters = PELVOTO.BLL.Pub_AuditProcessM.Instance().GetList();
            if (masters == null || masters.Count < 1)
                return;

            var master = masters.FirstOrDefault(i => i.CheckProcessNo == checkPressNo);
            if (master == null)
                return;

            var details = PELVOTO.BLL.Pub_AuditProcessD.Instance().GetList();
            if (details == null || details.Count < 1)
                return;

            // details0 is deferred; it is enumerated by CheckPass and again by the loop below,
            // filtering the same in-memory list each time.
            var details0 = details.Where(i => i.CheckProcessId == master.CheckProcessId);
            if (!CheckPass(details0))
                return;

            var checks = PELVOTO.BLL.Pub_AudioCheck.Instance().GetList();
            if (CheckPass(checks))
            {
                // Old rows for this order are deleted one by one, using the list loaded before any
                // deletion.
                foreach (var check in checks)
                {
                    if (check.AudioNo == audioNo)
                        PELVOTO.BLL.Pub_AudioCheck.Instance().Delete(check.AutoId);
                }
            }
            // Each workflow step becomes a check row: PrjNo becomes the port and OperId the
            // assigned operator. HasChecked, CheckPass and the memo are left at the entity's
            // defaults.
            foreach (var d in details0)
            {
                var check = new Pub_AudioCheck();
                check.AudioNo = audioNo;
                check.CheckPortNo = d.PrjNo;
                check.CheckPerson = d.OperId;
                PELVOTO.BLL.Pub_AudioCheck.Instance().Add(check);
            }
        }
        /// <summary>
        /// Returns up to 50 distinct past values of one column, sorted, for the form's suggestion
        /// lists.
        /// </summary>
        public IEnumerable<object> GetHistory(string type)
        {
            // The column name is formatted into the SQL as an identifier, so only these three
            // names are accepted. Because this is an iterator, the exception is raised only when
            // the result is first enumerated.
            if (type != "ApplyComp" && type != "CertificateType" && type != "Driver") throw new ArgumentException("参数不在范围内");
            // union already removes duplicates between the two tables, and Distinct top 50 caps
            // the list.
            string cmd = "select Distinct top 50 {0} from (select {0} from Pub_AudioOrder union select {0} from Pub_AudioOrder2)T  order by {0}";
            var data = DbHelperMSSQL.Query(string.Format(cmd, type));
            if (data != null && data.Tables.Count > 0)
            {
                foreach (DataRow row in data.Tables[0].Rows)
                {
                    yield return new
                    {
                        Text = row.Field<string>(0)
                    };
                }

            }

        }

        /// <summary>
        /// Lists cards with CardStatus 3, together with their card-type name, plate and expiry
        /// date.
        /// </summary>
        public object GetCards()
        {
            var cards = PELVOTO.BLL.Pub_CardInfo.Instance().GetList().Where(i => i.CardStatus == 3).ToList();
            var cardTypes = PELVOTO.BLL.Park_CardInfo.Instance().GetList();
            IEnumerable<Park_CarInfo> cars = PELVOTO.BLL.Park_CarInfo.Instance().GetList();
            // Card-type names are taken only from FuncCardType entries with LangID 1.
            var types = PELVOTO.BLL.Sys_TypeList.Instance().GetList().Where(i => i.SysType == "FuncCardType" && i.LangID == 1);

            if (cards == null || cardTypes == null) return Enumerable.Empty<object>();
            if (cars == null) cars = Enumerable.Empty<Park_CarInfo>();

            // Cards are inner-joined on CardNo, while types and cars are left joins. A card with
            // several cars appears once per car, and a missing type or car gives an empty string.
            var result = from card in cardTypes
                         join c in cards on card.CardNo equals c.CardNo
                         join type in types on card.ParkCardTypeID equals type.ItemID into gt
                         join car in cars on card.CardNo equals car.CardNo into gcar
                         from type in gt.DefaultIfEmpty()
                         from car in gcar.DefaultIfEmpty()
                         select new
                         {
                             cardID = c.CardID,
                             cardNo = card.CardNo,
                             numNo = c.NumNo,
                             plateNo = car == null ? string.Empty : car.LicensePlateNo,
                             cardType = type == null ? string.Empty : type.ItemName,
                             expireDate = card.ExpiryDate.ToString("yyyy-MM-ddTHH:mm"),
                         };
            return result;
        }
        /// <summary>
        /// Searches cards by the "key" request value and returns an empty list when the key is
        /// blank.
        /// </summary>
        public object GetCardsByKey()
        {
            IEnumerable<object> result = Enumerable.Empty<object>();
            string key = Request["key"];
            if (string.IsNullOrWhiteSpace(key))
            {
                return result;
            }

            // CardID matches anywhere in the text. CardNo and NumNo use LIKE without added
            // wildcards, so they match exactly unless the key contains its own wildcards. The
            // inner join to Sys_TypeList drops cards that have no type, unlike GetCards.
            string cmd = @"
                select A.CardID,A.CardNo,A.NumNo,C.ItemName CardType,
	                D.LicensePlateNo PlateNo,B.ExpiryDate CardExpireDate
                from Pub_CardInfo A
                join Park_CardInfo B on A.CardNo =B.CardNo
                join (Select * FROM Sys_TypeList WHERE SysType='FuncCardType') C 
	                on B.ParkCardTypeID=C.ItemID
                left join Park_CarInfo D on B.CardNo=D.CardNo
                where A.CardID like '%{0}%' or A.CardNo like '{0}' or A.NumNo like '{0}'";

            // Single quotes are doubled because the key is formatted into the SQL text.
            string sql = string.Format(cmd, key.Replace("'", "''"));

            using (DbContext db = new DbContext(XMLHelp.RoleConnectionString))
            {
                // ToList runs the query before the context is disposed.
                result = db.Query(sql).ToList();
            }

            return result;
        }
        /// <summary>
        /// Supplies workflow numbers and names; the chosen number is saved as the order's
        /// CheckPressNo.
        /// </summary>
        public object GetWorkflows()
        {
            var result = PELVOTO.BLL.Pub_AuditProcessM.Instance().GetList();
            if (result != null)
            {
                return result.Select(i => new
                {
                    i.CheckProcessNo,
                    i.CheckProcessName,
                });
            }
            else return Enumerable.Empty<object>();
        }
        /// <summary>
        /// Records the current operator's decision on one order. When every check row of the order
        /// has passed, the order itself is marked passed.
        /// </summary>
        public bool CheckAudit(dynamic args)
        {
            int autoID;
            // AutoID is parsed with int.TryParse, so it is expected to arrive as a string.
            if (!int.TryParse(args.AutoID, out autoID)) throw new Exception("单据自动编号错误");
            string memo = args.Memo;
            string action = args.Action;
            string audioNo = args.AudioNo;
            if (string.IsNullOrWhiteSpace(audioNo)) throw new Exception("单据号不能为空");
            Pub_AudioOrder order = PELVOTO.BLL.Pub_AudioOrder.Instance().GetModel(autoID);
            if (order == null) throw new Exception("无单据");

            IList<Pub_AudioCheck> checks = PELVOTO.BLL.Pub_AudioCheck.Instance().GetList();
            if (checks == null || checks.Count == 0) throw new Exception("无审核点");
            var subChecks = checks.Where(i => i.AudioNo == order.AudioNo).ToList();
            if (subChecks == null || subChecks.Count == 0) throw new Exception("无审核点");
            // Only the operator's first row on the order is updated, even if the operator has more
            // than one.
            var check = subChecks.FirstOrDefault(i => i.CheckPerson == pageMember.OperID);
            if (check == null) throw new Exception("无审核权限");
            // A blank memo keeps the previous memo rather than clearing it.
            if (!string.IsNullOrWhiteSpace(memo))
            {
                check.CheckMemo = memo;
            }
            // An action other than Allow or Deny leaves CheckPass unchanged but still marks the
            // row as checked.
            if (action == "Allow") check.CheckPass = true;
            if (action == "Deny") check.CheckPass = false;
            check.HasChecked = true;
            PELVOTO.BLL.Pub_AudioCheck.Instance().Update(check);
            // subChecks holds the same object that was just updated, so the new decision is
            // counted here. Example: with 3 rows, 2 already passed, an Allow on the third marks
            // the order passed. A later Deny does not reset the order's CheckPass.
            if (subChecks.All(i => i.CheckPass))
            {
                order.CheckPass = true;
                PELVOTO.BLL.Pub_AudioOrder.Instance().Update(order);
            }

            return true;
        }
        /// <summary>
        /// Closes an order that has neither passed nor already been closed. An unknown id does
        /// nothing.
        /// </summary>
        public void CloseOrder(int autoID)
        {
            var m = PELVOTO.BLL.Pub_AudioOrder.Instance().GetModel(autoID);
            if (m != null)
            {
                if (m.CheckPass || m.OrderClose) throw new Exception("已审核通过或已关闭的单据不能关闭");
                m.OrderClose = true;
                PELVOTO.BLL.Pub_AudioOrder.Instance().Update(m);
            }
        }
        /// <summary>
        /// Deletes the order's attachments and check rows in one batch, keyed by AudioNo, and then
        /// deletes the order row. It returns false when the id is unknown.
        /// </summary>
        public bool Delete(int id)
        {
            var track = PELVOTO.BLL.Pub_AudioOrder.Instance().GetModel(id);
            if (track != null)
            {
                string cmd = "DELETE FROM Pub_AudioFile WHERE AudioNo=@AudioNo;";
                cmd += "DELETE FROM Pub_AudioCheck WHERE AudioNo=@AudioNo;";
                DbHelperMSSQL.ExecuteSql(cmd, new SqlParameter[] { new SqlParameter("@AudioNo", track.AudioNo) });
                return PELVOTO.BLL.Pub_AudioOrder.Instance().Delete(id);
            }
            else return false;
        }
        /// <summary>
        /// Deletes every attachment recorded for an order number, one row at a time.
        /// </summary>
        public void DeleteAttach(dynamic args)
        {
            string audioNo = args.AudioNo.ToString();
            var attaches = PELVOTO.BLL.Pub_AudioFile.Instance().GetList().ProcessNull();
            var subAttaches = attaches.Where(i => i.AudioNo == audioNo);
            if (subAttaches != null && subAttaches.Count() > 0)
            {

                foreach (var attach in subAttaches)
                {

                    PELVOTO.BLL.Pub_AudioFile.Instance().Delete(attach.AudoId);
                }
            }
        }

        /// <summary>
        /// Tells the base page which entity type this service works with.
        /// </summary>
        protected override Type ModelType => typeof(Pub_AudioOrder);
        /// <summary>
        /// Copies the client-editable fields only. AutoId, CheckPass, OrderClose and the creation
        /// and modification stamps are never taken from the request, so an update cannot change
        /// them. The date fields rely on the dynamic binder converting the incoming values to
        /// DateTime.
        /// </summary>
        protected virtual void ArgsToModel(dynamic args, Pub_AudioOrder model)
        {

            model.AudioNo = args.AudioNo;
            model.ApplyDate = args.ApplyDate;
            model.UsefulDate = args.UsefulDate;
            model.InvaliDate = args.InvaliDate;

            model.ApplyComp = args.ApplyComp;
            model.ApplyPerson = args.ApplyPerson;
            model.Telphone = args.Telphone;
            model.ApplyCausation = args.ApplyCausation;
            model.CertificateType = args.CertificateType;
            model.CertificateNo = args.CertificateNo;
            model.PlateNo = args.PlateNo;
            model.CardId = args.CardId;

            model.LinkType = args.LinkType;
            model.CheckPressNo = args.CheckPressNo;
            model.Remark = args.Remark;
            model.Driver = args.Driver;
            model.Destination = args.Destination;
            model.SendHRSms = args.SendHRSms;

        }
    }
}
