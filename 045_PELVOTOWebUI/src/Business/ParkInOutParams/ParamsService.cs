/*
 * Reads and saves a park's entry/exit parameters and its audit settings for web requests. Each
 * action first builds a V1ParkParameters object when the park's WorkMode is 1 and a
 * V2ParkParameters object otherwise, so all actions work on the parameter class for the current
 * mode. Get returns that object as JSON. Save fills it from posted JSON, persists it, refreshes
 * the tariff menu and then calls SaveKey. SaveAudit copies only the audit fields before
 * persisting.
 */
using Newtonsoft.Json.Linq;
using TordeNia.Web.Handlers;
using TordeNia.Web.Result;
using PELVOTO.BLL;
using PELVOTO.Charge;
using PELVOTO.Recharge;
using PELVOTO.Common;
using PELVOTO.Entity;
using PELVOTO.Parameters;
using PELVOTO.DeviceDeploy;
using PELVOTO.WebUI.Base;
using TordeNia.Common;
using TordeNia.Web.Handlers;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using ALROREN.Report;
using TordeNia.CardSystem.Function;
using TordeNia.CardSystem.Server;

namespace PELVOTO.WebUI.Business.ParkInOutParams
{
    /// <summary>
    /// 出入场参数设置
    /// </summary>
    public partial class ParamsService : DefaultService
    {
        /// <summary>
        /// 获取出入场参数
        /// </summary>
        /// <returns></returns>
        public ActionResult Get()
        {
            ParkParameters model;
            // Only WorkMode 1 selects the V1 class; any other value, including 0, falls through to
            // V2.
            if (ParkContext.Current.WorkMode == 1)
            {
                model = new V1ParkParameters();
            }
            else
            {
                model = new V2ParkParameters();
            }                                    
            // The object is serialized as constructed, so the client sees whatever state the
            // constructor gives it.
            return new JsonResult { Data = model };
        }

        /// <summary>
        /// 保存出入场参数
        /// </summary>
        /// <param name="json">参数集合</param>
        /// <returns></returns>
        public ActionResult Save([Bind(Format = Format.Json)]dynamic json)
        {
            ParkParameters model;
            if (ParkContext.Current.WorkMode == 1)
            {
                model = new V1ParkParameters();
            }
            else
            {
                model = new V2ParkParameters();
            }
            // Posted fields are copied onto the model before Save, so Save persists the client's
            // values rather than the constructed defaults.
            ArgsToModel(json, model);
            model.Save();
            // The tariff menu update runs after saving and takes the segment-fee flag just copied
            // from the posted JSON.
            model.UpdateTariffMenu(model.EnableSegmentFee);
            // SaveKey runs last, after both the parameters and the tariff menu have been written.
            SaveKey();
            return new JsonResult { Data = true };
        }

        /// <summary>
        /// 保存审核方式
        /// </summary>
        /// <param name="json">参数集合</param>
        /// <returns></returns>
        public ActionResult SaveAudit([Bind(Format = Format.Json)]dynamic json)
        {
            ParkParameters model;
            if (ParkContext.Current.WorkMode == 1)
            {
                model = new V1ParkParameters();
            }
            else
            {
                model = new V2ParkParameters();
            }
            // Only the audit fields are copied here, with each converted to bool, int or string,
            // and this action neither updates the tariff menu nor calls SaveKey.
            ArgsToAudit(json, model);
            model.Save();
            return new JsonResult { Data = true };
        }

        /// <summary>
        /// 参数对象转成新的对象
        /// </summary>
        /// <param name="args">参数对象</param>
        /// <param name="model">存放参数的对象</param>
        protected virtual void ArgsToAudit(dynamic args, ParkParameters model)
        {
            //是否开启审核功能
            model.UseAudit = ((object)args.UseAudit).To<bool>();            
            //小时车入场审核
            model.HourInAudit = ((object)args.HourInAudit).To<bool>();
            //月租车入场审核
            model.MonthInAudit = ((object)args.MonthInAudit).To<bool>();
            //小时车出场审核
            model.HourOutAudit = ((object)args.HourOutAudit).To<bool>();
            //月租车出场审核
            model.MonthOutAudit = ((object)args.MonthOutAudit).To<bool>();
            //一出二入检测
            model.CheckFirstOutSecondIn = ((object)args.CheckFirstOutSecondIn).To<int>();
            //入场审核处理
            model.InAuditProcess = ((object)args.InAuditProcess).To<int>();
            //出场审核处理
            model.OutAuditProcess = ((object)args.OutAuditProcess).To<int>();
            //审核通道号列表
            model.AuditControllerNos = ((object)args.AuditControllerNos).To<string>();
        }
    }
}
