/*
 * Serves JSON calls that list, fetch, save and delete Park_OutRemark records through the shared
 * business-layer instance, guarded by the 11020700 permission. Get with a non-positive id prefills
 * a blank record with the next OutRemark number. Save copies request fields onto a new or loaded
 * record, stamps the current operator and time, and runs ValidModel before writing. ValidModel
 * enforces that no two records share an OutRemark.
 */
using PELVOTO.BLL;
using PELVOTO.Business;
using PELVOTO.Entity;
using PELVOTO.WebUI.Base;
using TordeNia.Web.Handlers;
using System;
using System.Linq;
using System.Web;

namespace PELVOTO.WebUI.Business.ParkOutRemark
{
    [Authorize("11020700")]
    public class Service : JsonPage
    {

        public object Gets()
        {
            // Starts empty, so a null or empty list from the business layer is returned as an
            // empty sequence.
            var vs = Enumerable.Empty<object>();
            var ms = PELVOTO.BLL.Park_OutRemark.Instance().GetList();
            if (ms != null && ms.Count > 0)
            {
                vs = ms;
            }
            return vs;
        }

        public object Get(int id)
        {
            PELVOTO.Entity.Park_OutRemark m = null;

            if (id > 0)
            {
                m = PELVOTO.BLL.Park_OutRemark.Instance().GetModel(id);
            }
            else
            {
                var ms = PELVOTO.BLL.Park_OutRemark.Instance().GetList();
                // Yields "1" when no records exist; if the largest OutRemark does not parse,
                // TryParse sets last to 0, so the result is also "1".
                var last = 1;
                if (ms.Count > 0)
                {
                    // Max compares OutRemark as strings, then parses the winner; with "3" and "7"
                    // this gives 7, so the suggestion is "8".
                    int.TryParse(ms.Max(i => i.OutRemark), out last);
                    last++;
                }
                m = new PELVOTO.Entity.Park_OutRemark();
                m.OutRemark = last.ToString();
            }
            return m;
        }

        public bool Save(dynamic args)
        {
            var flag = false;
            PELVOTO.Entity.Park_OutRemark m = null;
            // An OutRemID of 0 means a new record; any other value updates an existing one, and
            // false is returned if it is not found.
            if (args.OutRemID == 0)
            {
                m = new PELVOTO.Entity.Park_OutRemark();
                ArgsToModel(args, m);
                m.COperID = (int)this.pageMember.OperID;
                m.CDateTime = DateTime.Now;
                m.LMOperID = (int)this.pageMember.OperID;
                m.LMDateTime = DateTime.Now;
                // Throws on a duplicate OutRemark before Add runs, so nothing is written.
                ValidModel(m);
                flag = PELVOTO.BLL.Park_OutRemark.Instance().Add(m) > 0;
            }
            else
            {
                m = PELVOTO.BLL.Park_OutRemark.Instance().GetModel(args.OutRemID);
                if (m != null)
                {
                    ArgsToModel(args, m);
                    m.LMOperID = (int)this.pageMember.OperID;
                    m.LMDateTime = DateTime.Now;
                    ValidModel(m);
                    flag = PELVOTO.BLL.Park_OutRemark.Instance().Update(m);
                }
            }
            return flag;
        }

        void ValidModel(PELVOTO.Entity.Park_OutRemark model)
        {
            var list = PELVOTO.BLL.Park_OutRemark.Instance().GetList().ProcessNull();
            foreach (var item in list)
            {
                // Skipping the record's own ID lets an update keep its unchanged OutRemark.
                if (item.OutRemID != model.OutRemID && item.OutRemark == model.OutRemark)
                    throw new Exception("出场编号不能重复");
            }
        }

        public bool Delete(int id)
        {
            var business = PELVOTO.BLL.Park_OutRemark.Instance().GetModel(id);
            // Returns false without deleting when no record has this id.
            if (business != null)
                return PELVOTO.BLL.Park_OutRemark.Instance().Delete(id);
            return false;
        }

        protected override Type ModelType
        {
            get { return typeof(PELVOTO.Entity.Park_OutRemark); }
        }

        /// <summary>
        /// Copies only the editable fields; the audit fields are set in Save.
        /// </summary>
        protected virtual void ArgsToModel(dynamic args, PELVOTO.Entity.Park_OutRemark model)
        {
            model.OutRemID = args.OutRemID;
            model.OutRemark = args.OutRemark;
            model.Remark = args.Remark;
        }

        protected virtual void ModelToArgs(PELVOTO.Entity.Park_OutRemark model, dynamic args)
        {
            args.OutRemID = model.OutRemID;
            args.OutRemark = model.OutRemark;
            args.Remark = model.Remark;
            args.COperID = model.COperID;
            args.CDateTime = model.CDateTime;
            args.LMOperID = model.LMOperID;
            args.LMDateTime = model.LMDateTime;
        }
    }
}
