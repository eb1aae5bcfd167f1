/*
 * Handles JSON requests for monthly parking preferential records, gated by the Authorize attribute
 * code. Gets, Get, Save and Delete go through the BLL.Park_MonthPreferential instance, and Save
 * relies on ArgsToModel from the other part of the class. GetParams and SaveParams read and write
 * one park-wide PreferentialType setting. Get pairs a record with that setting, looked up among
 * the PreferentialType entries from Sys_TypeList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using TordeNia.Web.Handlers;
using PELVOTO.Entity;
using PELVOTO.WebUI.Base;
using PELVOTO.Parameters;
using PELVOTO.Common;

namespace PELVOTO.WebUI.Business.ParkMonthPreferential
{
    /// <summary>
    /// 停车场月缴优惠
    /// </summary>
    [Authorize("11020600")]
    public partial class Service : JsonPage
    {
        /// <summary>
        /// 取得列表
        /// </summary>
        /// <returns></returns>
        public object Gets()
        {
            // Starts as an empty sequence, so a null or empty list from the BLL still returns an
            // empty JSON array rather than null.
            IEnumerable<object> result = Enumerable.Empty<object>();
            IList<Park_MonthPreferential> dataList = BLL.Park_MonthPreferential.Instance().GetList();
            if (dataList != null && dataList.Count > 0)
            {
                result = dataList;
            }
            return result;
        }
        /// <summary>
        /// 取得实体信息
        /// </summary>
        /// <param name="id">主键ID</param>
        /// <returns></returns>
        public object Get(int id)
        {
            Park_MonthPreferential data = null;
            // An id of zero or less returns a blank entity with default values, which serves as
            // the starting point for a new record.
            if (id > 0)
            {
                data = BLL.Park_MonthPreferential.Instance().GetModel(id);
            }
            else
            {
                data = new Park_MonthPreferential();
            }

            // This reads the park-wide setting through GetParams' anonymous object, not the
            // record's own PreferentialType. If no type entry has that key, FirstOrDefault yields
            // Key 0 and Value null.
            int temp = (int)((dynamic)GetParams()).PreferentialType;
            KeyValuePair<int, string> preferential = GetPreferentialTypes().FirstOrDefault(i => i.Key == temp);

            return new
            {
                id = data.AutoID,
                PreferentialType = data.PreferentialType,
                Months = data.Months,
                Preferential = data.Preferential,
                Remark = data.Remark,
                PreferentialTypeKey = preferential.Key,
                PreferentialTypeValue = preferential.Value
            };
        }
        /// <summary>
        /// 保存记录
        /// </summary>
        /// <param name="args">数据参数</param>
        /// <returns></returns>
        public bool Save(dynamic args)
        {
            bool result = false;

            Park_MonthPreferential model = null;
            // An AutoID of 0 means insert. Creator and last-modifier are both set to the current
            // operator at the same moment, and Add counts as success only when it returns a
            // positive value.
            if (args.AutoID == 0)
            {
                model = new Park_MonthPreferential();
                ArgsToModel(args, model);

                model.COperID = pageMember.OperID;
                model.CDateTime = DateTime.Now;
                model.LMOperID = pageMember.OperID;
                model.LMDateTime = DateTime.Now;
                result = BLL.Park_MonthPreferential.Instance().Add(model) > 0;
            }
            else
            {
                // The update path loads the stored row first, so the creator audit fields survive.
                // If the row no longer exists, nothing is written and false is returned.
                model = BLL.Park_MonthPreferential.Instance().GetModel(args.AutoID);
                if (model != null)
                {
                    ArgsToModel(args, model);
                    model.LMOperID = pageMember.OperID;
                    model.LMDateTime = DateTime.Now;
                    result = BLL.Park_MonthPreferential.Instance().Update(model);
                }
            }

            return result;
        }
        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="id">主键ID</param>
        /// <returns></returns>
        public bool Delete(int id)
        {
            // The existence check means an unknown id returns false without calling Delete.
            var info = BLL.Park_MonthPreferential.Instance().GetModel(id);
            if (info != null)
                return BLL.Park_MonthPreferential.Instance().Delete(id);
            return false;
        }
        /// <summary>
        /// 取得参数
        /// </summary>
        /// <returns></returns>
        public object GetParams()
        {
            ParkParameters parameter = new ParkParameters();
            return new
            {
                PreferentialType = parameter.PreferentialType
            };
        }
        /// <summary>
        /// 保存参数
        /// </summary>
        /// <param name="args">数据参数</param>
        /// <returns></returns>
        public bool SaveParams(dynamic args)
        {
            bool result = false;

            // Going through ToString before int.Parse accepts both a number and a numeric string,
            // so 2 and "2" both give 2. Non-numeric text throws FormatException.
            string preferentialType = args.PreferentialType.ToString();

            // Only PreferentialType is assigned on this fresh ParkParameters before Save persists
            // it.
            ParkParameters parameter = new ParkParameters()
            {
                PreferentialType = int.Parse(preferentialType)
            };
            result = parameter.Save();

            return result;
        }
        /// <summary>
        /// 获取优惠类型
        /// </summary>
        /// <returns></returns>
        public IEnumerable<KeyValuePair<int, String>> GetPreferentialTypes()
        {
            IEnumerable<KeyValuePair<int, String>> result = Enumerable.Empty<KeyValuePair<int, String>>();

                // Keeps only Sys_TypeList rows whose SysType is "PreferentialType" in the
                // LangIds.GB language. Where is lazy, so the filter runs again each time the
                // result is enumerated, as in Get's FirstOrDefault.
                var dataList = BLL.Sys_TypeList.Instance().GetList().Where(i=>i.SysType== "PreferentialType" && i.LangID== (int)LangIds.GB);
                if (dataList != null)
                    result = dataList.Select(b => new KeyValuePair<int, String>(b.ItemID, b.ItemName));

            return result;

        }
    }
}
