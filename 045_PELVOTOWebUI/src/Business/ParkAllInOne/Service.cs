/*
 * Serves AllInOne device records to JSON clients: listing, fetching, saving and deleting them,
 * plus lookup lists of controllers, network plate cameras and system type items. Get and Save
 * share one convention, where an id of zero or less means a new record. Save copies the submitted
 * fields onto either a fresh model or the stored one, then persists it.
 */
using System;
using PELVOTO.Business.Models;
using PELVOTO.Entity;
using TordeNia.CardSystem.Role.WebUI;

namespace PELVOTO.WebUI.Business.ParkAllInOne
{
    [TordeNia.Web.Handlers.AuthorizeAttribute("11021605")]
    public partial class Service : WebUI.Base.JsonPage
    {
        public object Gets()
        {
            return PELVOTO.BLL.Park_AllInOne.Instance().GetList();
        }

        public object Get(int id)
        {
            // Ids of zero or less return a blank model instead of querying, so a new-record form
            // still gets an object.
            if (id > 0)
            {
                return PELVOTO.Business.Models.AllInOne.Get(id);
            }
            else
                return new PELVOTO.Business.Models.AllInOne();
        }

        /// <summary>
        /// 获取所有控制器
        /// </summary>
        public object GetControllers()
        {
            return PELVOTO.BLL.Park_Controller.Instance().GetList();
        }

        /// <summary>
        /// 获取车牌摄像机配置信息
        /// </summary>
        public object GetPlateDevIps()
        {
            int a = 0;
            // Only video sets with NetCam=1 are returned, ordered by WorkStationNo; the total
            // count written to a is discarded.
            return BLL.Park_VideoSet.Instance().GetList(0, 0, "NetCam=1", "order by WorkStationNo", ref a);
        }

        public object GetSysTypeList(string typeName)
        {
            int totalCount = 0;
            // A null name becomes empty, and each single quote is doubled before the name is
            // spliced into the where clause, e.g. a'b becomes a''b.
            string safeTypeName = (typeName ?? string.Empty).Replace("'", "''");
            var rs = BLL.Sys_TypeList.Instance().GetList(100, 1, " where systype='" + safeTypeName + "'", " order by orderNum asc", ref totalCount);
            // Item names are translated in place only when the current language is en_US.
            if (BasePage.GetLang() == "en_US")
            {
                foreach (Sys_TypeList row in rs)
                {
                    row.ItemName = BasePage.T(row.ItemName);
                }
            }
            return rs;
        }

        /// <summary>
        /// 增加或修改一体机信息
        /// </summary>
        public bool Save(AllInOne args)
        {
            bool res = false;
            AllInOne model = null;
            // Only an ID of exactly 0 inserts; any other ID, negatives included, is an update, and
            // an unknown ID returns false without saving.
            if (args.ID == 0)
            {
                model = new AllInOne();
                ArgsToModel(args, model);
                ValidModel(model);
                res = model.Save();
            }
            else
            {
                model = AllInOne.Get(args.ID);
                if (model != null)
                {
                    ArgsToModel(args, model);
                    ValidModel(model);
                    res = model.Save();
                }
            }
            return res;
        }

        private void ValidModel(AllInOne model)
        {
        }

        public bool Delete(int id)
        {
            AllInOne model = AllInOne.Get(id);
            // Deleting an unknown id returns false rather than throwing.
            if (model != null)
                return model.Delete();
            else
                return false;
        }

        protected override Type ModelType
        {
            get
            {
                return typeof(AllInOne);
            }
        }
    }
}
