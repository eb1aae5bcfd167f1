/*
 * Serves JSON-page endpoints for kiosk records: a list, a single record, save, delete, and a site
 * list. Gets left-joins kiosks to sites, so a kiosk whose site is missing still appears, with an
 * empty site name. Save looks up the kiosk number first to choose between insert and update,
 * copies request fields through ArgsToModel in both cases, and stamps operator and time fields
 * from pageMember. ModelType reports Park_Kiosk to the JsonPage base.
 */
using PELVOTO.Business;
using PELVOTO.Entity;
using PELVOTO.WebUI.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace PELVOTO.WebUI.Business.ParkKiosk
{
    /// <summary>
    /// 数据层接口
    /// </summary>
    public class Service : JsonPage
    {

        /// <summary>
        /// 首页列表接口
        /// </summary>
        /// <returns></returns>
        public object Gets()
        {
            // Starting from an empty sequence means a null or empty kiosk list returns an empty
            // enumeration rather than null.
            IEnumerable<dynamic> nulls = Enumerable.Empty<dynamic>();
            var records = BLL.Park_Kiosk.Instance().GetList();
            if (records != null && records.Count > 0)
            {
                var sites = BLL.Pub_Site.Instance().GetList().ProcessNull();
                // The query is lazy and runs when the result is enumerated; two sites with the
                // same SiteID would produce two rows for one kiosk.
                nulls = from @record in records
                        join site in sites on @record.SiteID equals site.SiteID into g
                        from site in g.DefaultIfEmpty()
                        select new
                        {
                            KioskNo = @record.KioskNo,
                            SiteID = @record.SiteID,
                            SiteName = site == null ? string.Empty : site.SiteName,
                            KioskName = @record.KioskName,
                            Remark = @record.Remark
                        };
            }
            return nulls;
        }

        /// <summary>
        /// 编辑页的接口
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public object Get(string id)
        {
            Park_Kiosk model = null;
            // A null or empty id returns a new blank Park_Kiosk rather than querying.
            if (!string.IsNullOrEmpty(id))
            {
                model = BLL.Park_Kiosk.Instance().GetModel(id);

            }
            else
            {
                model = new Park_Kiosk();
            }
            return model;
        }

        /// <summary>
        /// 页面异步提交保存的接口
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public bool Save(dynamic args)
        {
            bool result = false;
            // The kiosk number decides the path: an unknown number inserts a new record and a
            // known one updates it.
            Park_Kiosk model = BLL.Park_Kiosk.Instance().GetModel(args.KioskNo);
            if (model == null)
            {
                model = new Park_Kiosk();
                ArgsToModel(args, model);
                // On insert both creator and last-modifier fields are set; the update path only
                // touches the last-modifier fields, keeping the original creator.
                model.COperID = pageMember.OperID;
                model.CDateTime = DateTime.Now;
                model.LMOperID = pageMember.OperID;
                model.LMDateTime = DateTime.Now;
                result = BLL.Park_Kiosk.Instance().Add(model);
            }
            else
            {
                ArgsToModel(args, model);
                model.LMOperID = pageMember.OperID;
                model.LMDateTime = DateTime.Now;
                result = BLL.Park_Kiosk.Instance().Update(model);
            }
            return result;
        }

        /// <summary>
        /// 删除列表某一行的接口
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool Delete(string id)
        {
            // A missing record returns false without calling Delete.
            var model = BLL.Park_Kiosk.Instance().GetModel(id);
            if (model != null)
                return BLL.Park_Kiosk.Instance().Delete(id);
            return false;
        }

        /// <summary>
        /// 模型类型
        /// </summary>
        protected override Type ModelType
        {
            get
            {
                return typeof(Park_Kiosk);
            }
        }

        /// <summary>
        /// 获取站点
        /// </summary>
        /// <returns></returns>
        public object GetSites()
        {
            // Each site becomes a pair of SiteID and SiteName; the sequence is evaluated lazily.
            IEnumerable<KeyValue<int, string>> site = BLL.Pub_Site.Instance().GetList().ProcessNull().Select(i => new KeyValue<int, string>(i.SiteID, i.SiteName));
            return site;
        }

        /// <summary>
        /// Copies exactly four fields from the request arguments, overwriting whatever the model
        /// held, and is virtual so a subclass can change the mapping.
        /// </summary>
        protected virtual void ArgsToModel(dynamic args, Park_Kiosk model)
        {
            model.KioskNo = args.KioskNo;
            model.SiteID = args.SiteID;
            model.KioskName = args.KioskName;
            model.Remark = args.Remark;
        }
    }
}
