/*
 * Serves park business settings as a JSON endpoint, with list, single-record fetch, save and
 * delete operations all going through the Park_BusinessSet BLL instance. Save copies the incoming
 * args onto a model with ArgsToModel, then rejects a duplicate business name in ValidModel, then
 * stamps operator and time fields before adding or updating. ModelToArgs copies a model back into
 * args, including its audit fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.SessionState;
using PELVOTO.Entity;
using PELVOTO.WebUI.Base;
using PELVOTO.Business;
namespace PELVOTO.WebUI.Business.ParkToll.ParkBusinessSet
{
    /// <summary>
    /// Service 的摘要说明
    /// </summary>
    public class Service : JsonPage
    {
        /// <summary>
        /// Returns an empty sequence, never null, when the BLL list is null or has no items.
        /// </summary>
        public object Gets()
        {
            IEnumerable<object> result = Enumerable.Empty<object>();
            IList<Park_BusinessSet> list = PELVOTO.BLL.Park_BusinessSet.Instance().GetList();
            if (list != null && list.Count > 0)
            {
                result = list;
            }
            return result;
        }
        /// <summary>
        /// An id of zero or less returns a new blank model, such as for a create form; otherwise it
        /// returns GetModel's result, which may be null.
        /// </summary>
        public object Get(int id)
        {
            Park_BusinessSet model = null;
            if (id > 0)
            {
                model = PELVOTO.BLL.Park_BusinessSet.Instance().GetModel(id);
            }
            else
            {
                model = new Park_BusinessSet();
            }
            return model;
        }
        /// <summary>
        /// A BusinessID of 0 means create, and any other value means update. If the record to
        /// update is not found, nothing is written and false is returned.
        /// </summary>
        public bool Save(dynamic args)
        {
            bool result = false;
            Park_BusinessSet model = null;
            if (args.BusinessID == 0)
            {
                model = new Park_BusinessSet();
                ArgsToModel(args, model);
                // Runs after ArgsToModel so that the new name is the one checked; the exception
                // stops the save before anything is stored.
                ValidModel(model);
                model.COperID = pageMember.OperID;
                model.CDateTime = DateTime.Now;
                model.LMOperID = pageMember.OperID;
                model.LMDateTime = DateTime.Now;
                result = PELVOTO.BLL.Park_BusinessSet.Instance().Add(model) > 0;
            }
            else
            {
                model = PELVOTO.BLL.Park_BusinessSet.Instance().GetModel(args.BusinessID);
                if (model != null)
                {
                    ArgsToModel(args, model);
                    ValidModel(model);
                    model.LMOperID = pageMember.OperID;
                    model.LMDateTime = DateTime.Now;
                    result = PELVOTO.BLL.Park_BusinessSet.Instance().Update(model);
                }
            }
            return result;
        }

        /// <summary>
        /// Skipping records with the same ID lets an update keep its own name. For example, saving
        /// "A" as record 5 throws if record 7 is also named "A". Names are compared with exact
        /// string equality.
        /// </summary>
        private void ValidModel(Park_BusinessSet model)
        {
            IEnumerable<Park_BusinessSet>
                list = PELVOTO.BLL.Park_BusinessSet.Instance().GetList().ProcessNull();
            foreach (Park_BusinessSet p in list)
            {
                if (p.BusinessID != model.BusinessID && p.BusinessName == model.BusinessName)
                    throw new Exception("商家名称不能重复");
            }
        }
        public bool Delete(int id)
        {
            Park_BusinessSet model = PELVOTO.BLL.Park_BusinessSet.Instance().GetModel(id);
            if (model != null)
                return PELVOTO.BLL.Park_BusinessSet.Instance().Delete(id);
            else
                return false;
        }
        protected override Type ModelType
        {
            get { return typeof(Park_BusinessSet); }
        }
        /// <summary>
        /// Copies only the editable fields; Save sets the audit fields itself.
        /// </summary>
        protected virtual void ArgsToModel(dynamic args, Park_BusinessSet model)
        {
            model.BusinessID = args.BusinessID;
            model.BusinessName = args.BusinessName;
            model.IfConsume = args.IfConsume;
            model.IfScore = args.IfScore;
            model.Remark = args.Remark;
        }
        protected virtual void ModelToArgs(Park_BusinessSet model, dynamic args)
        {
            args.BusinessID = model.BusinessID;
            args.BusinessName = model.BusinessName;
            args.IfConsume = model.IfConsume;
            args.IfScore = model.IfScore;
            args.Remark = model.Remark;
            args.COperID = model.COperID;
            args.CDateTime = model.CDateTime;
            args.LMOperID = model.LMOperID;
            args.LMDateTime = model.LMDateTime;
        }
    }
}
