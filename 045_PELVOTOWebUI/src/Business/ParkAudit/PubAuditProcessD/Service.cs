/*
 * Serves create, read, update and delete calls for audit process detail rows, where each row ties
 * a checkpoint (PrjNo) and an operator to a parent process given by CheckProcessId. Reads go
 * through the BLL singletons' GetList and GetModel, and GetsByID joins detail rows with the
 * checkpoint and operator lists to add display names. Save copies request fields onto a new or
 * loaded model with ArgsToModel, stamps creator and modifier fields from pageMember, and then
 * calls CheckSave, which throws before Add or Update when the same checkpoint already appears in
 * that process.
 */
using System;
using System.Collections.Generic;
using System.Linq;


using System.Web;
using PELVOTO.Entity;
using PELVOTO.WebUI.Base;

namespace PELVOTO.WebUI.Business.ParkAudit.PubAuditProcessD
{
    public class Service : JsonPage
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        public IEnumerable<object> Gets()
        {
            // An empty sequence, not null, is returned when the BLL list is null or empty, so
            // callers can enumerate the result directly.
            IEnumerable<object> result = Enumerable.Empty<object>();
            IList<Pub_AuditProcessD> recordList = PELVOTO.BLL.Pub_AuditProcessD.Instance().GetList();
            if (recordList != null && recordList.Count > 0)
                result = recordList;
            return result;


        }
        public object GetsByID(int id)
        {
            var recordObjectList = Gets();
            // No detail rows at all gives null here, rather than an empty sequence.
            if (recordObjectList.Count() == 0)
                return null;
            var recordList = recordObjectList.Cast<Pub_AuditProcessD>();
            var checkPort = PELVOTO.BLL.Pub_AuditCheckPort.Instance().GetList();
            var poper = PELVOTO.BLL.Pub_Operator.Instance().GetList();
            // The id filters on the parent CheckProcessId, not AutoId. The group joins with
            // DefaultIfEmpty are left outer joins, so a row with no matching checkpoint or
            // operator is kept with an empty name. A row is repeated once per match if several
            // checkpoints share its PrjNo.
            var list = from record in recordList
                       where record.CheckProcessId == id
                       join port in checkPort on record.PrjNo equals port.CheckPortNo into g
                       join oper in poper on record.OperId equals oper.OperID into g1
                       from port in g.DefaultIfEmpty()
                       from oper in g1.DefaultIfEmpty()
                       select new
                       {
                           AutoId = record.AutoId,
                           CheckProcessId = record.CheckProcessId,
                           CheckPortNo = record.PrjNo,
                           CheckPortName = port==null?string.Empty:port.CheckPortName,
                           CheckOrder = record.CheckOrder,
                           OperId = record.OperId,
                           OperName = oper == null ? string.Empty : oper.OperName,
                           HRMobile = record.HRMobile,
                           SystemId = record.SystemId,
                           Remark = record.Remark,
                           COperID = record.COperID,
                           CDateTime = record.CDateTime,
                           LMOperID = record.LMOperID,
                           LMDateTime = record.LMDateTime,
                       };
            return list;


        }

        /// <summary>
        /// js端调用此方法获取一条记录
        /// </summary>
        public object Get(dynamic args)
        {
            Pub_AuditProcessD record = null;
            int id = args.AutoId;
            int mid = args.CheckProcessId;

            // A CheckProcessId of 0 means no parent process was chosen.
            if (mid == 0)
                throw new Exception("没有选择审批流程");
            var list = PELVOTO.BLL.Pub_AuditProcessM.Instance().GetList();
            // The parent must exist in the Pub_AuditProcessM list, or the call throws.
            if (list == null || !list.Any(i => i.CheckProcessId == mid))
            {
                throw new Exception("没有对应的审批流程");
            }

            if (id > 0)
            {
                record = PELVOTO.BLL.Pub_AuditProcessD.Instance().GetModel(id);
                // A row that belongs to a different process is returned as null instead.
                if (record != null && record.CheckProcessId != mid)
                    record = null;
            }
            else
            {
                // When AutoId is not positive, a blank record is returned with only the parent id
                // set, for a new entry.
                record = new Pub_AuditProcessD();
                record.CheckProcessId = mid;
            }
            return record;
        }

        /// <summary>
        /// js端调用此方法保存表单数据到数据库
        /// </summary>
        public bool Save(dynamic args)
        {
            bool result = false;
            Pub_AuditProcessD record = null;
            // AutoId 0 means insert; any other value loads the existing row, and if it is not
            // found the result stays false.
            if (args.AutoId == 0)
            {
                record = new Pub_AuditProcessD();

                ArgsToModel(args, record);
                // The operator id is narrowed to Int16 for both the creator and modifier fields.
                record.COperID = (Int16)pageMember.OperID;
                record.CDateTime = DateTime.Now;
                record.LMOperID = (Int16)pageMember.OperID;
                record.LMDateTime = DateTime.Now;
                // Validation runs after the fields are copied, so it checks the values about to be
                // written.
                CheckSave(record);

                result = PELVOTO.BLL.Pub_AuditProcessD.Instance().Add(record) > 0;
            }
            else
            {
                record = PELVOTO.BLL.Pub_AuditProcessD.Instance().GetModel(args.AutoId);
                if (record != null)
                {
                    ArgsToModel(args, record);
                    record.LMOperID = (Int16)pageMember.OperID;
                    record.LMDateTime = DateTime.Now;
                    CheckSave(record);

                    result = PELVOTO.BLL.Pub_AuditProcessD.Instance().Update(record);
                }
            }
            return result;
        }

        private void CheckSave(Pub_AuditProcessD model)
        {
            var list = PELVOTO.BLL.Pub_AuditProcessD.Instance().GetList();
            if (list != null && list.Count > 0)
            {
                // A duplicate is another row with the same CheckProcessId and PrjNo. For a new
                // record any match counts; for an existing one its own row is excluded. For
                // example, editing AutoId 5 with process 3 and PrjNo A passes if only row 5 holds
                // that pair, and throws if row 7 holds it too.
                var flag = list.Any(i=>i.CheckProcessId==model.CheckProcessId && i.PrjNo==model.PrjNo && (model.AutoId == 0 || i.AutoId!=model.AutoId));
                if (flag)
                    throw new Exception("审批点不能重复");
            }
        }

        /// <summary>
        /// js端调用此方法删除记录
        /// </summary>
        public bool Delete(int id)
        {
            // The row is looked up first, so an unknown id returns false without calling Delete.
            Pub_AuditProcessD record = PELVOTO.BLL.Pub_AuditProcessD.Instance().GetModel(id);
            if (record != null)
                return PELVOTO.BLL.Pub_AuditProcessD.Instance().Delete(id);
            return false;
        }

        protected override Type ModelType
        {
            get
            {
                return typeof(Pub_AuditProcessD);
            }
        }

        public object GetOperators()
        {
            var list = PELVOTO.BLL.Pub_Operator.Instance().GetList();
            // Only the id, number and name of each operator are sent to the client.
            return list.Select(i => new { OperId = i.OperID, OperNo = i.OperNo, OperName = i.OperName });
        }
        protected virtual void ArgsToModel(dynamic args, Pub_AuditProcessD model)
        {
            // AutoId is copied as well; on update it equals the id used to load the row.
            model.AutoId = args.AutoId;
            model.CheckProcessId = args.CheckProcessId;
            model.PrjNo = args.PrjNo;
            model.CheckOrder = args.CheckOrder;
            model.OperId = args.OperId;
            model.Remark = args.Remark;
            model.HRMobile = args.HRMobile;
        }
    }
}
