/*
 * Supplies option lists and small table reads as JSON for the park in/out parameter pages, and
 * saves edits to the Park_Similitude table. Most methods return a fixed array of
 * KeyValuePair<string,string> whose key is the code a setting stores and whose value is a label
 * passed through T.T. The rest read rows through the inherited Service.Query. SaveSimilitudes
 * turns a client batch of row changes into one SQL string and runs it in a single call. The
 * methods share no state, so they can be called in any order.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Services;

using TordeNia.Web.Result;
using TordeNia.Web.Providers;
using TordeNia.Web.Handlers;
using PELVOTO.WebUI.Base;


namespace PELVOTO.WebUI.Business.ParkInOutParams
{
    /// <summary>
    /// Service1 的摘要说明
    /// </summary>
    public class Service1 : DefaultService
    {
        public ActionResult GetControllers()
        {
            // Reads every controller row, unfiltered and unsorted, keeping only ControllerNo and
            // FullName.
            IEnumerable<object> controllers = Service.Query(@"Select ControllerNo,FullName From Park_Controller");

            return new JsonResult() { Data = controllers };
        }

        public ActionResult GetGroupCardFullSettings()
        {
            // Key "0" and key "1" are the codes that get stored; the array order is the order in
            // which the client receives the options.
            return new JsonResult() { Data = new KeyValuePair<string,string>[]{
                       new KeyValuePair<string,string>("0",T.T("按临时卡入场收费")),
                    new KeyValuePair<string,string>("1",T.T("禁止入场"))
                    } };
        }

        public ActionResult GroupFullBerthInHandleTypes()
        {
            // Code 0 handles the entry under monthly-card rights; code 1 handles it under
            // temporary-vehicle rights.
            return new JsonResult()
            {
                Data = new KeyValuePair<string, string>[]
                    {
                        new KeyValuePair<string,string>("0",T.T("按月卡权限处理")),
                        new KeyValuePair<string,string>("1",T.T("按临时车权限处理"))
                    }
            };
        }
        /// <summary>
        /// 车位已满车场确认车辆排序方式
        /// </summary>    
        /// <returns></returns>
        public ActionResult WaitInConfirmSortTypes()
        {
            // Code 0 puts the earliest recognised plate first; code 1 puts the latest recognised
            // plate first.
            return new JsonResult()
            {
                Data = new KeyValuePair<string, string>[]
                    {
                        new KeyValuePair<string,string>("0",T.T("先识别到的车牌排前面")),
                        new KeyValuePair<string,string>("1",T.T("后识别到的车牌排前面"))
                    }
            };
        }
        /// <summary>
        /// 黑名单处理方式
        /// </summary>
        /// <returns></returns>
        public ActionResult BlackPlateProcessType()
        {
            // Codes 0, 1 and 2 block blacklisted plates on entry and exit, on entry only, or on
            // exit only.
            return new JsonResult()
            {
                Data = new KeyValuePair<string, string>[]
                    {
                        new KeyValuePair<string,string>("0",T.T("黑名单禁止出入场")),
                        new KeyValuePair<string,string>("1",T.T("黑名单禁止入场")),
                         new KeyValuePair<string,string>("2",T.T("黑名单禁止出场")),
                    }
            };
        }

        /// <summary>
        /// 手机确认后入场选择方式
        /// </summary>
        /// <returns></returns>
        public ActionResult GetHandsetConfirmTypeList()
        {
            // Code 0 confirms the charge and lets the vehicle out; code 1 lets it out free.
            return new JsonResult()
            {
                Data = new KeyValuePair<string, string>[]
                    {
                        new KeyValuePair<string,string>("0",T.T("确认收费并出场")),
                        new KeyValuePair<string,string>("1",T.T("免费出场"))
                    }
            };
        }

        public ActionResult GetGroupcardNeedConfigInTypes()
        {
            // Code 0 admits the vehicle directly; code 1 requires confirmation before entry.
            return new JsonResult()
            {
                Data = new KeyValuePair<string, string>[]
                    {
                        new KeyValuePair<string,string>("0",T.T("直接入场")),
                        new KeyValuePair<string,string>("1",T.T("需确认后入场"))
                    }
            };
        }

        public ActionResult GetFreeCycleTypes()
        {
            // Code 0 means none, code 1 means every time, and code 2 means monthly.
            return new JsonResult()
            {
                Data = new KeyValuePair<string, string>[]
                    {
                        new KeyValuePair<string,string>("0",T.T("无")),
                        new KeyValuePair<string,string>("1",T.T("每次")),
                        new KeyValuePair<string,string>("2",T.T("每月"))
                    }
            };
        }

        /// <summary>
        /// 再入场记录处理
        /// </summary>
        /// <returns></returns>
        public ActionResult GetReInRecords()
        {
            // Code 0 keeps the previous record and marks it as exited; code 1 deletes the previous
            // record outright.
            return new JsonResult()
            {
                Data = new KeyValuePair<string, string>[]
                    {
                        new KeyValuePair<string,string>("0",T.T("将上一次记录保留并设为已出场")),
                        new KeyValuePair<string,string>("1",T.T("将上一次记录不保留直接删除"))
                    }
            };
        }
        /// <summary>
        /// 快速通道小屏默认模式
        /// </summary>
        /// <returns></returns>
        public ActionResult GetFastPassLine4DisplayTypes()
        {
            // These codes start at 1, not 0: code 1 shows the number of free spaces and code 2
            // shows a prompt message.
            return new JsonResult()
            {
                Data = new KeyValuePair<string, string>[]
                    {
                        new KeyValuePair<string,string>("1",T.T("显示空余车位数")),
                        new KeyValuePair<string,string>("2",T.T("显示提示信息"))
                    }
            };

        }

        /// <summary>
        /// 副机识别记录处理方式
        /// </summary>
        /// <returns></returns> 
        public ActionResult GetSecondaryRecords()
        {
            // Code 0 only marks the entry record made by the other recogniser, and the record must
            // then be deleted by hand; code 1 deletes that record automatically at exit.
            return new JsonResult()
            {
                Data = new KeyValuePair<string, string>[]
                    {
                        new KeyValuePair<string,string>("0",T.T("出场时自动将同一车辆的另外一个识别器识别的入场记录作标记,由人工在场内车辆中删除")),
                        new KeyValuePair<string,string>("1",T.T("出场时自动将同一车辆的另外一个识别器识别的入场记录删除"))
                    }
            };

        }

        /// <summary>
        /// 混合分时段收费的首小时计算方式
        /// </summary>
        /// <returns></returns>
        public ActionResult GetHourIterationPays() {
            // The codes offered depend on ParkContext.Current.WorkMode. When it is 1, the list is
            // 1, 2 and 3; for any other value, the list is 1 and 4. Codes 2 and 3 appear only in
            // mode 1, and code 4 appears only outside it.
            if (ParkContext.Current.WorkMode == 1)
            {
                return new JsonResult()
                {
                    Data = new KeyValuePair<string, string>[]
                    {
                        new KeyValuePair<string,string>("1",T.T("重新收费")),
                        new KeyValuePair<string,string>("2",T.T("收费后不再收费")),
                        new KeyValuePair<string,string>("3",T.T("按每日最高金额"))
                    }
                };
            }
            else
            {
                return new JsonResult()
                {
                    Data = new KeyValuePair<string, string>[]
                    {
                        new KeyValuePair<string,string>("1",T.T("重新收费")),
                        new KeyValuePair<string,string>("4",T.T("有车牌按24H之内最高金额"))
                    }
                };
            }
        }

        /// <summary>
        /// 优惠金额处理方式
        /// </summary>
        /// <returns></returns>
        public ActionResult GetDeductionSets()
        {
            // Unlike the fixed lists above, these entries come from SysTypeProvider under the type
            // name "DeductionSet" rather than from code.
            var provider = new SysTypeProvider();
            var deductionSets = provider.GetSysTypes("DeductionSet");

            return new JsonResult() { Data = deductionSets };
        }

        public ActionResult GetAreaParams()
        {
            // AreaNo is aliased as both Value and Text, so each row fits a value/text option list
            // without further mapping.
            var areas= Service.Query("select AreaNo as Value, AreaNo as Text from Park_AreaParams");
            return new JsonResult() { Data = areas };
        }

        public ActionResult GetSimilitudes()
        {
            // Ordering by Character returns the rows grouped by that column.
            var sql = @"select AutoID,Character,Numbers from Park_Similitude order by Character";
            var ls= Service.Query(sql);
            return new JsonResult() { Data = ls };
        }

        /// <summary>
        /// Each element is a row sent by the client with a _state marker. Rows whose _state is not
        /// "added", "modified" or "removed" produce no SQL.
        /// </summary>
        public ActionResult SaveSimilitudes([Bind(Format=Format.Json)]IEnumerable<dynamic>json)
        {
            var sql = new StringBuilder();

            foreach (var m in json) {
                // Copying only AutoID, Character and Numbers into a new object means the SQL
                // builders see just these three columns, not _state or any other client field.
                var d = new
                        {
                            AutoID = m.AutoID,
                            Character = m.Character,
                            Numbers = m.Numbers
                        };
                if (m._state == "added")
                {
                    // The insert names only Character and Numbers, so AutoID is left out of it.
                    var i = Service.BuildInsertSql(d, new[] { "Character", "Numbers" }, false, "Park_Similitude");
                    // Statements are joined with semicolons into one batch. For example, one added
                    // row and one removed row give an insert followed by a delete, each ending in
                    // ";".
                    sql.Append(i + ";");
                }
                else if (m._state == "modified")
                {
                    // AutoID is passed as the key column, so it identifies the row that Character
                    // and Numbers are written to.
                    var u = Service.BuildUpdateSql(d, new[] { "AutoID" }, null, false, "Park_Similitude");
                    sql.Append(u + ";");
                }
                else if (m._state == "removed")
                {
                    // The delete also matches the row by AutoID alone.
                    var de = Service.BuildDeleteSql(d, new[] { "AutoID" }, "Park_Similitude");
                    sql.Append(de + ";");
                }
            }
            var query = sql.ToString();
            // An empty batch, from no rows or only unmarked ones, skips the database call. True is
            // returned in both cases.
            if (!string.IsNullOrWhiteSpace(query))
            {
                Service.Excute(query);
            }
            return new JsonResult() { Data = true };
        }

        public ActionResult GetPeakModelFreeList()
        {
            // Builds a value/text option list from Park_OutRemark, using OutRemID as the value and
            // Remark as the label.
            var data= Service.Query(@"select OutRemID as Value,Remark  as Text from Park_OutRemark");
            return new JsonResult() { Data = data };
        }

        public ActionResult GetDiscountSetList()
        {
            // Builds a value/text option list from Park_DiscountSet, using AutoID as the value and
            // DiscountName as the label.
            var data = Service.Query(@"select AutoID as Value, DiscountName as Text from Park_DiscountSet");
            return new JsonResult() { Data = data };
        }

    }
}
