/*
 * Exposes park settings whose values are kept as strings in Params. The integer properties parse
 * them on read and store ToString() on write. AuditControllerNos reads its comma-separated list of
 * controller numbers from the Pub_AudioController table. Assigning a new list changes only the
 * rows that differ between the stored list and the new one.
 */
using TordeNia.Common.Data;
using System;
using System.Linq;
using System.Text;

namespace PELVOTO.Parameters
{
    public partial class ParkParameters
    {
        [System.ComponentModel.DataAnnotations.Display(Name = "审批结束")]
        public int CheckFirstOutSecondIn
        {
            get
            {

                // int.Parse throws if the stored string is null or not a whole number, so every
                // integer getter here needs Params to hold a valid number.
                return int.Parse(Params.CheckFirstOutSecondIn);
            }
            set
            {
                Params.CheckFirstOutSecondIn = value.ToString();
            }
        }

        [System.ComponentModel.DataAnnotations.Display(Name = "未在规定时间入场时")]
        public int InAuditProcess
        {
            get
            {

                return int.Parse(Params.InAuditProcess);
            }
            set
            {
                Params.InAuditProcess = value.ToString();
            }
        }

        [System.ComponentModel.DataAnnotations.Display(Name = "未在规定时间出场时")]
        public int OutAuditProcess
        {
            get
            {

                return int.Parse(Params.OutAuditProcess);
            }
            set
            {
                Params.OutAuditProcess = value.ToString();
            }
        }

        [System.ComponentModel.DataAnnotations.Display(Name = "需要检查审批的控制机")]
        public string AuditControllerNos
        {
            get
            {
                // A new connection is opened and disposed on each read or write, so nothing is
                // cached between calls.
                using (var db = new DbContext(_conn))
                {
                    var nos = db.Query("Select ControllerNo from Pub_AudioController").Select(i=>i.ControllerNo);
                    if (nos == null || nos.Count() == 0)
                        return string.Empty;
                    return string.Join(",", nos.ToArray());
                }
            }
            set
            {

                // Blank pieces from extra commas are dropped, but the other entries keep any
                // spaces around them.
                var s = value.Split(',');
                var tmp = s.Where(i => !string.IsNullOrWhiteSpace(i));

                using (var db = new DbContext(_conn))
                {
                    var list = db.Query("Select ControllerNo from Pub_AudioController").Select(i => (string)i.ControllerNo);

                    // Example: the table holds "1,2" and the value is "2,3". Then inter is {2},
                    // nws is {3} and olds is {1}, so one delete and one insert are built.
                    var inter = list.Intersect(tmp).ToList();
                    var nws = tmp.Where(i => !inter.Contains(i));
                    var olds = list.Where(i => !inter.Contains(i));

                    var sb = new StringBuilder();
                    foreach(var no in olds )
                        sb.AppendFormat(SQL_TEMPLATE_AUDIT_DELETE, no == null ? null : no.Replace("'", "''"));
                    foreach (var no in nws)
                        sb.AppendFormat(SQL_TEMPLATE_AUDIT_INSERT, no.Replace("'", "''"));

                    // All statements go to the database as one batch, and nothing runs when the
                    // two lists already match.
                    if (sb.Length > 0)
                    db.Excute(sb.ToString());
                }
            }
        }

        [System.ComponentModel.DataAnnotations.Display(Name = "月卡有效期")]
        public int AllInOneTipDay
        {
            get
            {

                return int.Parse(Params.AllInOneTipDay);
            }
            set
            {
                Params.AllInOneTipDay = value.ToString();
            }
        }

        [System.ComponentModel.DataAnnotations.Display(Name = "停车超过XX小时进出控制报警提示")]
        public int ParkTimeOutValue
        {
            get
            {

                return int.Parse(Params.ParkTimeOutValue);
            }
            set
            {
                Params.ParkTimeOutValue = value.ToString();
            }
        }
    }
}
