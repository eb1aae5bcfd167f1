/*
 * Serves the web actions behind the park entry-charge period screen: paged search over
 * Park_EntryCharge, loading one row for editing, listing entry controllers, enabling or disabling
 * a row, saving new or changed rows, and deleting. Every action builds its SQL text with
 * string.Format and runs it through the static Service query helpers, with apostrophes in user
 * text doubled first. Rows are keyed by EntryChargeName, so Save checks name uniqueness through
 * ExistEntryChargeName before an insert or a rename. Get returns the loaded name next to the
 * editable fields. The status and delete actions report failure as a false result, while Save logs
 * and rethrows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using PELVOTO.BLL;
using PELVOTO.Common;
using TordeNia.Common;
using PELVOTO.Entity;
using PELVOTO.Parameters;
using TordeNia.CardSystem.Role.BLL;
using TordeNia.CardSystem.Role.Entity;
using TordeNia.Web.Handlers;
using TordeNia.Web.Result;
using TordeNia.CardSystem.Function;
using Utils = TordeNia.CardSystem.Function.Utils;

namespace PELVOTO.WebUI.Business.ParkEntryCharge
{
    public class Service : DefaultHandler
    {   
          public string _entryChargeNameOld = "";
          #region  获取数据
        /// <summary>
        /// 根据pageIndex和pageSize获取数据
        /// </summary>
        public TordeNia.Web.Result.JsonResult Gets(int? pageIndex, int? pageSize)
        {
            // Without both paging values the first 25 rows are returned. With them, pageIndex is
            // zero-based, so pageIndex 2 and pageSize 10 give start 20 and end 30, which selects
            // rowId 21 through 30.
            int start = 0, end = 25;
            string data = System.Web.HttpContext.Current.Request.Form["data"];
            string search = null;

            if (pageSize != null && pageIndex != null)
            {
                start = pageIndex.Value * pageSize.Value;
                end = start + pageSize.Value;
            }

            //用于搜索
            if (!string.IsNullOrEmpty(data))
            {
                // The posted data is a JSON array of objects. Each non-blank searchKey adds one
                // more AND clause, so two keys must both match. Apostrophes are doubled so the key
                // stays inside the quoted LIKE pattern.
                ArrayList args = Utils.JSON.Decode(data) as ArrayList;
                foreach (Hashtable item in args)
                {
                    if (item["searchKey"] != null && item["searchKey"].ToString().Trim().Length > 0)
                    {
                        search += string.Format(" and (EntryChargeName like '%{0}%' or Charge like '%{0}%') ", item["searchKey"].ToString().Trim().Replace("'","''"));
                    }
                }
            }

            //根据搜索条件获取记录数
            string query = string.Format(@"select count(EntryChargeName) from Park_EntryCharge where 1=1 {0}", search);
            // The count uses the same filter as the page query, so total reflects every matching
            // row, not only the page that is returned.
            int total = Service.GetSingle<int>(query);

            //获取要显示的记录
            query = string.Format(@"select * from (select *,
                 ROW_NUMBER() over (order by StartDateTime desc) as rowId
                 from Park_EntryCharge where 1=1 {0}) b  where 1=1", search);
            // rowId comes from ROW_NUMBER ordered by StartDateTime descending and starts at 1. The
            // exclusive lower bound and inclusive upper bound therefore select exactly one page of
            // the newest-first order.
            query += " and rowId > {0} and rowid<= {1}";
            query = string.Format(query, start, end);
            List<Park_EntryCharge> parkEntryCharge = Service.Query<Park_EntryCharge>(query).ToList();
            // The client receives data (the page rows) and total (the full match count) together
            // in one object.
            Hashtable hashTable = new Hashtable();
            hashTable.Add("data", parkEntryCharge);
            hashTable.Add("total", total);
            
            return new JsonResult
            {
                Data = hashTable
            };       
        }
        #endregion

        #region  根据入场收费制定名获取数据
        /// <summary>
        /// 根据入场收费制定名获取数据
        /// </summary>
        public ActionResult Get(string entryChargeName)
        {
            object ret = null;
            // A blank or whitespace name skips the lookup and falls through to the empty result.
            // The dates are sent as yyyy-MM-dd HH:mm:ss text.
            var entryCharge = string.IsNullOrWhiteSpace(entryChargeName) ? null : GetEntryChargeByEntryChargeName(entryChargeName);
            if (entryCharge != null)
            {


                // entryChargeNameOld echoes the requested name, which is the key of the row as
                // loaded. It is kept separate from the editable entryChargeName.
                ret = new
                {
                    entryChargeNameOld = entryChargeName,
                    entryChargeName = entryCharge.EntryChargeName,
                    startDateTime = entryCharge.StartDateTime.ToString("yyyy-MM-dd HH:mm:ss"),
                    endDateTime = entryCharge.EndDateTime.ToString("yyyy-MM-dd HH:mm:ss"),
                    charge = entryCharge.Charge,
                    statusFlag = entryCharge.StatusFlag,
                    remark = entryCharge.Remark,
                    capeationID = entryCharge.COperID,
                    createDateTime = entryCharge.CDateTime.ToString("yyyy-MM-dd HH:mm:ss"),
                    lastModifyOperID =entryCharge.LMOperID,
                    lastModifyDateTime = entryCharge.LMDateTime.ToString("yyyy-MM-dd HH:mm:ss"),
                    createOperatorName = entryCharge.COperName,
                    lastModifyOperatorName = entryCharge.LMOperName,
                    controllerNoCombination = entryCharge.ControllerNoCombination,
                    controllerNoCombinationName = entryCharge.ControllerNoCombinationName,
                }; 
              
            }
            else
            {
                // When nothing is found, every field is an empty string. This shape carries no
                // controller fields.
                ret = new
                {
                    entryChargeNameOld="",
                    entryChargeName = "",
                    startDateTime = "",
                    endDateTime = "",
                    charge = "",
                    statusFlag = "",
                    remark = "",
                    capeationID = "",
                    createDateTime = "",
                    lastModifyOperID = "",
                    lastModifyDateTime = "",
                    createOperatorName = "",
                    lastModifyOperatorName = "",
                };
            }
            return new JsonResult
            {
                Data = ret
            };
        }
        #endregion

        #region  获取所有在场也进行收费控制器名与ControllerNo
        /// <summary>
        /// 获取所有在场也进行收费控制器名与ControllerNo
        /// </summary>
        public ActionResult GetControllerNoCombination()
        {
           
            object ret = null;
            // The list of controllers with InOutFlag 1 is encoded to JSON text here, and that text
            // becomes the result Data.
            ret =Utils.JSON.Encode( getParkController());
            return new JsonResult
            {
                Data = ret
            };
        }
        #endregion

        #region  通过入场收费名获取ControllerNoCombination	
        /// <summary>
        /// 通过入场收费名获取ControllerNoCombination	
        /// </summary>
        public ActionResult GetControllerNo(string id)
        {
            // Returns the stored comma-separated ControllerNoCombination of the row with this
            // EntryChargeName.
            return new JsonResult
            {
                Data =GetController(id)
            };
        }
        #endregion

        #region  设置状态为禁用

        /// <summary>
        /// 设置状态为禁用
        /// </summary>
        public ActionResult SetStatusUnWork(string entryChargeName)
        {
            try
            {

                // Operators whose LoginRoleID is 1 skip the check. Any other role must be linked
                // to the resource with code 16010709, or the update is refused.
                var operModel = PELVOTO.BLL.Pub_Operator.Instance().GetModel((int)base.OperID);
                if (operModel.LoginRoleID != 1)
                {
                    var resModel = TordeNia.CardSystem.Role.BLL.Pub_Role_Resource.Instance().GetModel("16010709");
                    if (!TordeNia.CardSystem.Role.BLL.Pub_Role_Resource_Relation.Instance().Exists(operModel.LoginRoleID, resModel.AutoID))
                        throw new Exception("您没有编辑的权限！");
                }
                // StatusFlag 1 is written here and 0 in SetStatusWork. Both also set the
                // last-modified operator ID, name and time, and both match the name exactly.
                string query = string.Format(@"update Park_EntryCharge set StatusFlag = 1,LMOperID = {1},LMDateTime = '{2}',LMOperName = '{3}' where EntryChargeName = '{0}'",
                    SqlText(entryChargeName),base.OperID,DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),SqlText(operModel.OperName));

                Service.Excute(query);

            }
            catch
            {
                // Any failure, including the permission refusal, is reported only as false, and
                // the exception message does not reach the client. An update that matches no row
                // still returns true, because the outcome of Excute is not checked.
                return new JsonResult
                {
                    Data = false
                };

            }
            return new JsonResult
            {
                Data = true

            };
        }
        #endregion

        #region  设置状态为正常
        /// <summary>
        /// 设置状态为正常
        /// </summary>
        public ActionResult SetStatusWork(string entryChargeName)
        {
            try
            {
                // The permission rule is the same as in SetStatusUnWork: role 1 bypasses it, and
                // other roles need that resource linked to them.
                var operModel = PELVOTO.BLL.Pub_Operator.Instance().GetModel((int)base.OperID);
                if (operModel.LoginRoleID != 1)
                {
                    var resModel = TordeNia.CardSystem.Role.BLL.Pub_Role_Resource.Instance().GetModel("16010709");
                    if (!TordeNia.CardSystem.Role.BLL.Pub_Role_Resource_Relation.Instance().Exists(operModel.LoginRoleID, resModel.AutoID))
                        throw new Exception("您没有编辑的权限！");
                }
                string query = string.Format(@"update Park_EntryCharge set StatusFlag = 0 ,LMOperID = {1},LMDateTime = '{2}' ,LMOperName = '{3}' where EntryChargeName = '{0}'",
                    SqlText(entryChargeName), base.OperID, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), SqlText(operModel.OperName));
                Service.Excute(query);

            }
            catch
            {
                return new JsonResult
                {
                    Data = false
                };

            }
            return new JsonResult
            {
                Data = true

            };
        }
        #endregion

        #region  添加或修改数据
        /// <summary>
        /// 添加或修改数据
        /// </summary>
        public ActionResult Save([Bind(Format = Format.Json)] dynamic json)
        {
            Park_EntryCharge paramObj = new Park_EntryCharge();
            bool success = true;
            try
            {

                paramObj.ControllerNoCombination = json.ControllerNoCombination;
                paramObj.EntryChargeName = json.EntryChargeName;
                // DateTime.Parse throws on empty or unparseable text, and that failure ends in the
                // catch below like any validation error.
                paramObj.StartDateTime = DateTime.Parse(json.StartDateTime);
                paramObj.EndDateTime = DateTime.Parse(json.EndDateTime);
                paramObj.Charge =json.Charge;
                // The period must run forward and must end in the future. Equal times, a start
                // after the end, or an end already passed are each rejected with their own
                // message; for example, 10:00 to 10:00 fails the first check.
                if (paramObj.StartDateTime == paramObj.EndDateTime)
                {
                    throw new Exception("入场收费开始时间不能等于入场收费结束时间");
                }
                if (paramObj.StartDateTime.CompareTo(paramObj.EndDateTime) > 0)
                {
                    throw new Exception("入场收费开始时间不能大于入场收费结束时间");

                }
                if (paramObj.EndDateTime.CompareTo(DateTime.Now) < 0)
                {
                    throw new Exception("入场收费结束时间不能小于当前时间");

                }

                // The display names are built in the same order as the comma-separated controller
                // numbers. For example, "3,7" becomes the FullName of controller 3, a comma, then
                // the FullName of controller 7. A single number takes the else branch and yields
                // just its own name, and empty input leaves the name list empty.
                var controllerNoCombinationName = "";

                if (!string.IsNullOrWhiteSpace(paramObj.ControllerNoCombination))
                {
                    string[] cons = paramObj.ControllerNoCombination.Split(',');
                    if (cons.Count() > 1)
                    {

                        for (int i = 0; i < cons.Count(); i++)
                        {
                            if (i == 0)
                            {
                                controllerNoCombinationName =PELVOTO.BLL.Park_Controller.Instance().GetModel(cons[i]).FullName;
                            }
                            else
                            {
                                controllerNoCombinationName= controllerNoCombinationName + string.Format(",{0}",PELVOTO.BLL.Park_Controller.Instance().GetModel(cons[i]).FullName);
                            }

                        }
                    }
                    else
                    {
                        controllerNoCombinationName =PELVOTO.BLL.Park_Controller.Instance().GetModel(paramObj.ControllerNoCombination).FullName;
                    }
                    
                }
                var operModel =PELVOTO.BLL.Pub_Operator.Instance().GetModel((int)base.OperID);
                // An empty _entryChargeNameOld means a new row. Otherwise it names the row being
                // edited, and it may differ from the new EntryChargeName when the row is renamed.
                if (string.IsNullOrWhiteSpace(json._entryChargeNameOld))
                {
                    // Uniqueness counts only rows with StatusFlag 0 or 1, so rows with any other
                    // status do not block reuse of a name.
                    if (ExistEntryChargeName(paramObj.EntryChargeName))
                    {
                        throw new Exception("新增失败！重复的入场收费时段！");
                    }
                    // New rows start with StatusFlag 0, and both the creation time and the
                    // last-modified time are set to now. The start and end times are written in
                    // their default string form under the current culture.
                    string query = @"
                    insert into Park_EntryCharge([EntryChargeName],[StartDateTime],[EndDateTime],[Charge],[StatusFlag],[COperID],[CDateTime],[LMDateTime],[COperName],[ControllerNoCombination],[ControllerNoCombinationName])
                    values('{0}','{1}','{2}',{3},{4},{5},'{6}','{7}','{8}','{9}','{10}')";
                    query =string.Format(query,SqlText(paramObj.EntryChargeName), paramObj.StartDateTime,
                        paramObj.EndDateTime, paramObj.Charge, 0,  base.OperID,DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), SqlText(operModel.OperName),SqlText(paramObj.ControllerNoCombination),SqlText(controllerNoCombinationName));
                    Service.Excute(query);

                }

                else
                {
                    string entryChargeNameOld = json._entryChargeNameOld;
                    if (!ExistEntryChargeName(entryChargeNameOld))
                    {
                        throw new Exception("修改失败！不存在该入场收费时段！");
                    }
                    // A rename is refused only when the new name is already taken. Keeping the
                    // same name skips this check, since the row would otherwise collide with
                    // itself.
                    if (entryChargeNameOld != paramObj.EntryChargeName && ExistEntryChargeName(paramObj.EntryChargeName))
                    {
                        throw new Exception("修改失败！重复的入场收费时段！");
                    }
                    // Placeholder {5} is the old name in the WHERE clause and {9} is the new name,
                    // so one statement both renames the row and updates its other fields.
                    string query = "update Park_EntryCharge set EntryChargeName='{9}',StartDateTime='{0}',EndDateTime='{1}',Charge={2},LMOperID={3},LMDateTime= '{4}',LMOperName = '{6}',ControllerNoCombination = '{7}',ControllerNoCombinationName = '{8}' where EntryChargeName = '{5}' ";

                    query = string.Format(query, paramObj.StartDateTime,
                        paramObj.EndDateTime, paramObj.Charge,  base.OperID, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), SqlText(entryChargeNameOld), SqlText(operModel.OperName),SqlText(paramObj.ControllerNoCombination),SqlText(controllerNoCombinationName), SqlText(paramObj.EntryChargeName));
                    Service.Excute(query);

                }

            }
            catch (Exception ex)
            {
                // Save logs and rethrows instead of returning false, so validation messages travel
                // as the inner exception. When the method does reach its return, Data is always
                // true.
                PELVOTO.Common.Log.Error(string.Format("入场收费时段保存时出现错误：{0}", paramObj.EntryChargeName), ex);
                throw new Exception("入场收费时段保存失败.", ex);
            }
            return new JsonResult
            {
                Data = success

            };
        }
        #endregion

        #region  删除入场收费时段
        /// <summary>
        /// 删除入场收费时段
        /// </summary>
        public ActionResult Delete(string entryChargeName)
        {
            // The delete runs inside a transaction, so a failure is rolled back before it is
            // logged. The result is false on any exception and true otherwise, even when no row
            // had that name.
            Service.BeginTransaction();
            try
            {
                string sql = @"DELETE Park_EntryCharge WHERE EntryChargeName='{0}'";
                string query = string.Format(sql, SqlText(entryChargeName));
                Service.Excute(query);



                Service.Commit();
            }
            catch (Exception ex)
            {
                Service.Rollback();

                PELVOTO.Common.Log.Error(string.Format("删除访客车辆登记记录时出现错误：{0}:", entryChargeName), ex);
                return new JsonResult
                 {
                     Data = false
                 };
            }

            return new JsonResult
            {
                Data = true

            };
        }
        #endregion

        #region

        /// <summary>
        /// Doubles each apostrophe so the value stays inside a single-quoted SQL literal; for
        /// example, a'b becomes a''b. A null passes through as null, which string.Format writes as
        /// empty text.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        private bool ExistEntryChargeName(string entryChargeName)
        {
            // Counts rows with this exact name whose StatusFlag is 0 or 1. Any count above zero
            // means the name is in use.
            string query = @"select COUNT(EntryChargeName) from Park_EntryCharge where EntryChargeName ='{0}' and StatusFlag in (0,1)";
            query = string.Format(query, SqlText(entryChargeName));
            int val = Service.GetSingle<int>(query);
            return val > 0;
        }


        private string GetController(string id)
        {
            string query = string.Format(@"select ControllerNoCombination from Park_EntryCharge where EntryChargeName = '{0}' ", SqlText(id));
            return Service.GetSingle<string>(query);
        }

        /// <summary>
        /// Builds one ParkController per reader row for every controller with InOutFlag 1. The
        /// using block disposes the reader once all rows have been read.
        /// </summary>
        private IList<ParkController> getParkController()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(@"select ControllerNo,FullName from Park_Controller where InOutFlag=1 ");
            IList<ParkController> lisPC = new List<ParkController>();

            using (IDataReader dr = DbHelperMSSQL.ExecuteReader(strSql.ToString()))
            {
                while (dr.Read())
                {
                    lisPC.Add(
                        new ParkController(dr));
                }
            }
            return lisPC;
        }
        #region  根据入场收费名获取入场收费信息
        /// <summary>
        /// 根据入场收费名获取入场收费信息
        /// </summary>
        private Park_EntryCharge GetEntryChargeByEntryChargeName(string entryChargeName)
        {
            // Only the first matching row is used. No row gives null, which Get turns into its
            // empty result.
            string query ="select * from Park_EntryCharge where EntryChargeName='"+SqlText(entryChargeName)+"'";
            DataTable dataTable = Service.QueryTable(query);
            if (dataTable.Rows.Count < 1)
                return null;
            System.Data.DataRow dataRow = dataTable.Rows[0];

            // EntryChargeName is copied from the argument rather than read from the row.
            Park_EntryCharge pc = new Park_EntryCharge();
            //获取公用字段
            pc.EntryChargeName =entryChargeName;
            

            try
            {

                // These core fields must parse. A NULL or malformed value in any of them aborts
                // the whole load with a wrapped exception.
                pc.StartDateTime =DateTime.Parse(dataRow["StartDateTime"].ToString());
                pc.EndDateTime = DateTime.Parse(dataRow["EndDateTime"].ToString());
                pc.Charge = Convert.ToDecimal(dataRow["Charge"]);
                pc.StatusFlag = Convert.ToInt32(dataRow["StatusFlag"]);
                pc.Remark = Convert.ToString(dataRow["Remark"]);

                // Each audit field is read in its own try, so a NULL leaves only that property at
                // its default while the rest still load. For example, a row inserted by Save has
                // no LMOperID, so Convert.ToInt32 throws on DBNull and LMOperID stays at its
                // default.
                try
                {
                    pc.COperID = Convert.ToInt32(dataRow["COperID"]);
                }
                catch (Exception)
                {
                }
                try
                {
                    pc.CDateTime = DateTime.Parse(dataRow["CDateTime"].ToString());
                }
                catch (Exception)
                {
                }
                try
                {
                    pc.LMOperID = Convert.ToInt32(dataRow["LMOperID"]);
                }
                catch (Exception)
                {
                }
                try
                {
                    pc.LMDateTime = DateTime.Parse(dataRow["LMDateTime"].ToString());
                }
                catch (Exception)
                {
                }
                try
                {
                    pc.ControllerNoCombination = Convert.ToString(dataRow["ControllerNoCombination"]);
                }
                catch (Exception)
                {
                }
                try
                {
                    pc.COperName = Convert.ToString(dataRow["COperName"]);
                }
                catch (Exception)
                {
                }
                try
                {
                    pc.LMOperName = Convert.ToString(dataRow["LMOperName"]);
                }
                catch (Exception)
                {
                }

            }
            catch (Exception ex)
            {
                throw new Exception("获取入场收费时段信息失败", ex);
            }

            return pc;
        }
        #endregion
        #endregion
    }
}
