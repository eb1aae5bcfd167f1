/*
 * Serves park-audit order data as anonymous objects for JSON replies: a full order list, one
 * order's detail, and that order's check records. The list reads one order table; the detail
 * queries both order tables, joins in controller names and a card number, and then calls GetChecks
 * so its check rows arrive nested under Checks. Every date is turned into minute-precision text,
 * and the check outcome codes become translated labels.
 */
using System;
using System.Linq;
using PELVOTO.WebUI.Base;
using TordeNia.CardSystem.Role.WebUI;
using TordeNia.Web.Handlers;
using PELVOTO.BLL;
using TordeNia.CardSystem.Function;
using System.Data;
using PELVOTO.Business;

namespace PELVOTO.WebUI.Business.ParkAudit.Reports
{
    [AuthorizeAttribute("11020905")]
    public class Service : JsonPage
    {
        /// <summary>
        /// Returns every row from Pub_AudioOrder, with no filtering or paging, so the reply grows
        /// with the table; the args value is not read.
        /// </summary>
        public object GetOrders(object args)
        {
            var records = Pub_AudioOrder.Instance().GetList()
                                        .ProcessNull();

            // Sorts newest ApplyDate first before projecting, and formats each date as 24-hour
            // "yyyy-MM-dd HH:mm", so a 14:05:59 application shows as 14:05 with the seconds
            // dropped.
            return records.OrderByDescending(@record => @record.ApplyDate)
                          .Select(@record => new
                          {
                              @record.AudioNo,
                              ApplyDate = @record.ApplyDate.ToString("yyyy-MM-dd HH:mm"),
                              UsefulDate = @record.UsefulDate.ToString("yyyy-MM-dd HH:mm"),
                              InvaliDate = @record.InvaliDate.ToString("yyyy-MM-dd HH:mm"),
                              @record.ApplyComp,
                              @record.ApplyPerson,
                              @record.Telphone,
                              @record.ApplyCausation,
                              @record.CertificateType,
                              @record.CertificateNo,
                              @record.PlateNo,
                              @record.CardId,
                              @record.LinkType,
                              @record.CheckPressNo,
                              @record.CheckPass,
                              @record.Remark,
                              @record.Driver,
                              @record.Destination,
                              @record.SendHRSms,
                              @record.OrderClose,
                              @record.AutoId
                          });
        }

        public object GetOrder(object args)
        {
            // Casts args to dynamic to read an AudioNo member; if the passed object has no such
            // member, the runtime binder throws.
            string AudioNo = ((dynamic)args).AudioNo;
            // The union spans both order tables, so an order is found wherever it is stored; UNION
            // also drops identical rows. The left joins keep the order when no controller or card
            // matches, leaving those display columns null, and the card join skips cards whose
            // CardStatus is 6.
            string s = @"
                select T.*,E.FullName InControlNoDisplay,F.FullName OutControlNoDisplay,G.NumNo
                from 
                (
                    select * from Pub_AudioOrder
                    union 
                    select * from Pub_AudioOrder2
                ) T
                left join Park_Controller E on E.ControllerNo=T.InControlNo
                Left join Park_Controller F on F.ControllerNo=T.OutControlNo
                Left Join Pub_CardInfo G on G.CardID=T.CardId And G.CardStatus<>6
                where T.audioNo = '{0}'             
                ";

            // Doubles any single quote so the number stays inside the '{0}' string literal, and a
            // null number becomes an empty string, which matches no normal order.
            string sql = string.Format(s, (AudioNo ?? string.Empty).Replace("'", "''"));
            var ds = DbHelperMSSQL.Query(sql);
            // A missing or empty result raises an exception carrying a message, instead of
            // returning null to the caller.
            if (ds == null || ds.Tables == null || ds.Tables[0] == null || ds.Tables[0].Rows == null || ds.Tables[0].Rows.Count == 0)
                throw new Exception("没有相关记录");
            // Only the first row is used; if the number has differing rows in the two tables, or
            // matches several cards, the rest are ignored.
            dynamic record = ds.Tables[0].Rows[0].ToDynamic();
            // For InCheckResult and OutCheckResult, a check code of 0 maps to one translated label
            // and any other value maps to the other.
            return new
            {
                AudioNo = record.AudioNo,
                ApplyDate = record.ApplyDate.ToString("yyyy-MM-dd HH:mm"),
                UsefulDate = record.UsefulDate.ToString("yyyy-MM-dd HH:mm"),
                InvaliDate = record.InvaliDate.ToString("yyyy-MM-dd HH:mm"),
                ApplyComp = record.ApplyComp,
                ApplyPerson = record.ApplyPerson,
                Telphone = record.Telphone,
                ApplyCausation = record.ApplyCausation,
                CertificateType = record.CertificateType,
                CertificateNo = record.CertificateNo,
                PlateNo = record.PlateNo,
                CardId = record.CardId,
                NumNo = record.NumNo,
                LinkType = record.LinkType,
                CheckPressNo = record.CheckPressNo,
                CheckPass = record.CheckPass,
                Remark = record.Remark,
                Driver = record.Driver,
                Destination = record.Destination,
                SendHRSms = record.SendHRSms,
                OrderClose = record.OrderClose,
                AutoId = record.AutoId,
                InCheckCode = record.InCheckCode,
                InCheckResult = record.InCheckCode == 0 ? BasePage.T("正常") : BasePage.T("审核未通过"),
                InCheckRemark = record.InCheckRemark,
                OutCheckCode = record.OutCheckCode,
                OutCheckResult = record.OutCheckCode == 0 ? BasePage.T("正常") : BasePage.T("审核未通过"),
                OutCheckRemark = record.OutCheckRemark,
                InControlNo = record.InControlNo,
                InControlNoDisplay = record.InControlNoDisplay,
                InDateTime = record.InDateTime.ToString("yyyy-MM-dd HH:mm"),
                OutControlNo = record.OutControlNo,
                OutControlNoDisplay = record.OutControlNoDisplay,
                OutDateTime = record.OutDateTime.ToString("yyyy-MM-dd HH:mm"),
                InOperName = record.InOperName,
                OutOperName = record.OutOperName,
                Checks = GetChecks(record.AudioNo)
            };
        }

        /// <summary>
        /// Loads whole check, operator and check-port lists and filters them in memory, then
        /// left-joins each check to its operator by CheckPerson and to its port by CheckPortNo.
        /// </summary>
        public object GetChecks(string audioNo)
        {
            var records1 = Pub_AudioCheck.Instance().GetList()
                                         .ProcessNull()
                                         .Where(i => i.AudioNo == audioNo);

            var records = Pub_Operator.Instance().GetList()
                                      .ProcessNull();

            var records2 = Pub_AuditCheckPort.Instance().GetList()
                                             .ProcessNull();

            // GroupJoin followed by SelectMany with DefaultIfEmpty gives left-join behaviour: a
            // check with no matching operator or port is still returned, with an empty OperName or
            // CheckPortName. Matches multiply, so one check with 2 operators sharing its OperID
            // and 3 ports sharing its CheckPortNo yields 2 × 3 = 6 rows.
            return records1.GroupJoin(records, @record => @record.CheckPerson, 
                                          oper => oper.OperID,
                                          (@record, g) => new { record = @record, g})
                           .GroupJoin(records2, a => a.record.CheckPortNo, 
                                                act => act.CheckPortNo, 
                                                (a, g1) => new { a, g1 })
                           .SelectMany(a => a.a.g.DefaultIfEmpty(), 
                                       (a, oper) => new { a, oper })
                           .SelectMany(a => a.a.g1.DefaultIfEmpty(), 
                                       (a, act) => 
                                       new {
                                           a.a.a.record.AutoId,
                                           a.a.a.record.AudioNo,
                                           a.a.a.record.CheckPortNo,
                                           CheckPortName = act == null ? string.Empty : act.CheckPortName,
                                           a.a.a.record.CheckPerson,
                                           OperName = a.oper == null ? string.Empty : a.oper.OperName,
                                           a.a.a.record.CheckMemo,
                                           a.a.a.record.HasChecked,
                                           a.a.a.record.CheckPass,
                                           a.a.a.record.HasSendSms,
                                           a.a.a.record.HasGetSms,
                                           a.a.a.record.Sms,
                                           a.a.a.record.SmsTime
                                       }
                                       );
        }

    }
}
