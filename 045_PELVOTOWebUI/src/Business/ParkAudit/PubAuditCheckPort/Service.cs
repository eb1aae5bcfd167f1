/*
 * JSON endpoints for audit check points (审批点), each delegating to the BLL.Pub_AuditCheckPort
 * singleton. Save looks the record up by args.CheckPortNo. When no record matches, it builds a new
 * one numbered by GenNo, stamps the creator and modifier, runs the duplicate-number check and adds
 * it. Otherwise it copies the posted fields and updates the modifier stamp. GenNo and CheckSave
 * each reload the full list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using PELVOTO.Entity;
using PELVOTO.WebUI.Base;

namespace PELVOTO.WebUI.Business.ParkAudit.PubAuditCheckPort
{
    /// <summary>
    /// 审批点
    /// </summary>
    public class Service : JsonPage
    {
        /// <summary>
        /// Returns an empty sequence, not null, when there are no records.
        /// </summary>
        public object Gets()
        {
            IEnumerable<object> result = Enumerable.Empty<object>();

            IList<Pub_AuditCheckPort> list = BLL.Pub_AuditCheckPort.Instance().GetList();

            if (list != null && list.Count > 0)
            {
                result = list;
            }

            return result;
        }

        /// <summary>
        /// A blank id gives a new, unsaved model instead of a lookup.
        /// </summary>
        public object Get(string id)
        {
            Pub_AuditCheckPort model = null;

            if (!string.IsNullOrWhiteSpace(id))
            {
                model = BLL.Pub_AuditCheckPort.Instance().GetModel(id);
            }
            else
            {
                model = new Pub_AuditCheckPort();
            }

            return model;
        }

        /// <summary>
        /// Every CheckPortNo must be integer text or int.Parse throws. For example, numbers "3",
        /// "7" and "12" give 13, and no records give 1.
        /// </summary>
        public int GenNo()
        {
            int result = 0;
            IList<Pub_AuditCheckPort> list = BLL.Pub_AuditCheckPort.Instance().GetList();

            if (list != null && list.Count > 0)
            {
                result = list.Max(i => int.Parse(i.CheckPortNo));
            }

            //init 1
            return result + 1;
        }

        /// <summary>
        /// Returns true after an add, otherwise whatever Update returns.
        /// </summary>
        public bool Save(dynamic args)
        {
            bool bNew = false;

            Pub_AuditCheckPort model = BLL.Pub_AuditCheckPort.Instance().GetModel(args.CheckPortNo);

            if (model == null)
            {
                model = new Pub_AuditCheckPort();
                ArgsToModel(args, model);
                // For new records this replaces the number copied from args, so CheckSave tests
                // the generated number.
                model.CheckPortNo = GenNo().ToString();
                //add
                model.COperID = (int)pageMember.OperID;
                model.CDateTime = DateTime.Now;
                //update
                model.LMOperID = (int)pageMember.OperID;
                model.LMDateTime = DateTime.Now;

                CheckSave(model);

                BLL.Pub_AuditCheckPort.Instance().Add(model);

                bNew = true;
            }
            else
            {
                ArgsToModel(args, model);

                model.LMOperID = (int)pageMember.OperID;
                model.LMDateTime = DateTime.Now;

                bNew = BLL.Pub_AuditCheckPort.Instance().Update(model);
            }

            return bNew;
        }

        private void CheckSave(Pub_AuditCheckPort model)
        {
            var list = BLL.Pub_AuditCheckPort.Instance().GetList();
            if (list != null && list.Count > 0)
            {
                var rs = list.Any(i => i.CheckPortNo == model.CheckPortNo);
                if (rs) throw new Exception("审批点编号不能重复");
            }
        }

        /// <summary>
        /// When the id is not found, Delete is not called and false is returned.
        /// </summary>
        public bool Delete(string id)
        {
            var model = BLL.Pub_AuditCheckPort.Instance().GetModel(id);

            if (model != null)
                return BLL.Pub_AuditCheckPort.Instance().Delete(id);

            return false;
        }

        protected override Type ModelType
        {
            get { return typeof(Pub_AuditCheckPort); }
        }

        /// <summary>
        /// Only CheckPortNo and CheckPortName are copied. The audit fields are set by Save.
        /// </summary>
        protected virtual void ArgsToModel(dynamic args,Pub_AuditCheckPort model)
        {
            model.CheckPortNo = args.CheckPortNo;

            model.CheckPortName = args.CheckPortName;
        }
    }
}
