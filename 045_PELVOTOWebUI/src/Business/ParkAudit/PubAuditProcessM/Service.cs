/*
 * Lists, fetches, numbers, saves and deletes audit process header records, each through the
 * singleton business object for Pub_AuditProcessM. Save fills a model from dynamic arguments with
 * ArgsToModel, stamps operator and time fields, and runs CheckSave before it adds or updates.
 * Delete runs CheckDelete before it deletes. Either check throws an Exception to stop the write.
 */
using System;
using System.Linq;
using System.Web;
using PELVOTO.Entity;
using PELVOTO.WebUI.Base;
using PELVOTO.Business;

namespace PELVOTO.WebUI.Business.ParkAudit.PubAuditProcessM
{
    public class Service : JsonPage
    {
        public object Gets()
        {
            // Starting empty means a null or empty list returns an empty sequence, not null.
            var items = Enumerable.Empty<object>();
            var list = PELVOTO.BLL.Pub_AuditProcessM.Instance().GetList();
            if (list != null && list.Count > 0)
            {
                items = list;
            }
            return items;
        }

        public object Get(int id)
        {
            Pub_AuditProcessM model = null;
            // An id of zero or less gives a new blank model instead of a lookup.
            if (id > 0)
            {
                model = PELVOTO.BLL.Pub_AuditProcessM.Instance().GetModel(id);
            }
            else
            {
                model = new Pub_AuditProcessM();
            }
            return model;
        }

        public int GenNo()
        {
            var code = 0;
            var list = PELVOTO.BLL.Pub_AuditProcessM.Instance().GetList();
            if (list != null && list.Count > 0)
            {
                // Takes the highest CheckProcessNo read as an int, so numbers "3" and "7" give 8,
                // and an empty list gives 1. A stored number that is not an integer makes
                // int.Parse throw.
                code = list.Max(i => int.Parse(i.CheckProcessNo));
            }
            return code + 1;
        }

        public bool Save(dynamic args)
        {
            var result = false;
            Pub_AuditProcessM model = null;
            // A CheckProcessId of 0 marks a new record, and any other value updates an existing
            // one.
            if (0 == args.CheckProcessId)
            {
                model = new Pub_AuditProcessM();
                this.ArgsToModel(args, model);
                // Set after ArgsToModel, so the generated number replaces any CheckProcessNo sent
                // in args.
                model.CheckProcessNo = GenNo().ToString();
                model.COperID = (int)pageMember.OperID;
                model.CDateTime = DateTime.Now;
                model.LMOperID = (int)pageMember.OperID;
                model.LMDateTime = DateTime.Now;
                this.CheckSave(model);
                result = PELVOTO.BLL.Pub_AuditProcessM.Instance().Add(model) > 0;
            }
            else
            {
                model = PELVOTO.BLL.Pub_AuditProcessM.Instance().GetModel(args.CheckProcessId);
                // If no record has that id, nothing is written and false is returned.
                if (null != model)
                {
                    this.ArgsToModel(args, model);
                    model.LMOperID = (int)pageMember.OperID;
                    model.LMDateTime = DateTime.Now;
                    this.CheckSave(model);
                    result = PELVOTO.BLL.Pub_AuditProcessM.Instance().Update(model);
                }
            }
            return result;
        }

        private void CheckSave(Pub_AuditProcessM model)
        {

            var pro = PELVOTO.BLL.Pub_AuditProcessM.Instance().GetList();
            if (pro != null && pro.Count > 0)
            {
                // For a new record (id 0), any record with the same number is a clash. For an
                // update, the record's own row is excluded from the check.
                if (pro.Any(i => i.CheckProcessNo == model.CheckProcessNo && (model.CheckProcessId == 0 || i.CheckProcessId != model.CheckProcessId))) throw new Exception("流程编号不能重复");
            }
        }

        public bool Delete(int id)
        {
            var model = PELVOTO.BLL.Pub_AuditProcessM.Instance().GetModel(id);
            if (null != model)
            {
                this.CheckDelete(model);
                return PELVOTO.BLL.Pub_AuditProcessM.Instance().Delete(id);
            }
            return false;
        }

        private void CheckDelete(Pub_AuditProcessM model)
        {
            // Counts the Pub_AuditProcessD detail rows linked to this process, and any match
            // blocks the delete.
            var count = PELVOTO.BLL.Pub_AuditProcessD.Instance().GetList().ProcessNull().Count(i => i.CheckProcessId == model.CheckProcessId);
            if (count > 0) throw new Exception("请先删除流程的审批项目");
        }

        #region 实现基类操作
        protected override Type ModelType
        {
            get
            {
                return typeof(Pub_AuditProcessM);
            }
        }
        /// <summary>
        /// 转换实体
        /// </summary>
        protected virtual void ArgsToModel(dynamic args, Pub_AuditProcessM model)
        {
            // The id is copied too, so the model carries the id sent in args.
            model.CheckProcessId = args.CheckProcessId;
            model.CheckProcessNo = args.CheckProcessNo;
            model.CheckProcessName = args.CheckProcessName;
            model.DefProcess = args.DefProcess;
        }
        #endregion
    }
}
