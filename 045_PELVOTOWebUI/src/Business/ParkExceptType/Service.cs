/*
 * Lists, loads, saves and deletes release-type records in the Park_ExceptType table and returns
 * every result wrapped in a JsonResult. Gets pages through the table; Get builds the edit-form
 * object that carries the record's original ID and name; Save uses those original values to tell
 * an insert from an update and to leave the edited row out of its duplicate checks. Each query is
 * SQL text built with string formatting, and text values pass through SqlEscape before they are
 * placed in quotes.
 */
namespace PELVOTO.WebUI.Business.ParkExceptType
{
    using PELVOTO.Business;
    using PELVOTO.Entity;
    using PELVOTO.BLL;
    using ALROREN.Report;
    using System;
    using System.Linq;
    using System.Web;
    using System.Data;
    using System.Web.UI.DataVisualization.Charting;
    using System.Collections;
    using TordeNia.Web.Handlers;
    using TordeNia.Web.Result;
    using TordeNia.Common.Ajax;

    public class Service : DefaultHandler
    {
        #region 查询
        /// <summary>
        /// 放行类型列表
        /// </summary>
        public JsonResult Gets(int? pageIndex, int? pageSize)
        {
            // With no paging arguments the first 25 rows are returned; if only one of the two
            // arguments is given, this default also applies.
            var start = 0;
            var end = 25;
            if (pageSize != null && pageIndex != null)
            {
                // pageIndex counts from zero: pageIndex 2 with pageSize 10 gives start 20 and end
                // 30, so the rowId filter below picks rows 21 to 30.
                start = pageIndex.Value * pageSize.Value;
                end = start + pageSize.Value;
            }
            string countSql = "select count(TypeID) from Park_ExceptType ";
            // The total counts the whole table, not the current page, so the client can work out
            // how many pages there are.
            var total = Service.GetSingle<int>(countSql);

            // ROW_NUMBER numbers the rows from 1 in descending TypeID order, so the highest IDs
            // come first.
            string sql = @"select * from (select *,
                 ROW_NUMBER() over (order by TypeID desc) as rowId
                 from Park_ExceptType ) b";
            sql += " where rowId > {0} and rowid<= {1}";
            sql = string.Format(sql, start, end);
            var logs = Service.Query<Park_ExceptType>(sql).ToList();

            Hashtable list = new Hashtable();
            list.Add("data", logs);
            list.Add("total", total);
            return new JsonResult
            {
                Data = list
            };
        }


        #endregion

        #region 录入
        public ActionResult Get(int id)
        {
            object typeData = null;
            // An id with no matching row makes GetExceptTypeById return null, and reading model's
            // properties then throws a NullReferenceException.
            if (id > 0)
            {
                Park_ExceptType model = new Park_ExceptType();
                model = GetExceptTypeById(id);
                // Type 1 marks an edit. TypeIDOld and TypeNameOld keep the stored values so Save
                // can find the row and leave it out of its duplicate checks.
                typeData = new { TypeID = model.TypeID, TypeName = model.TypeName, Remark = model.Remark, Type = 1, TypeIDOld = model.TypeID, TypeNameOld = model.TypeName };
            }
            else
            {
                // An id of zero or below returns an empty form marked with Type 0.
                typeData = new { TypeID = 0, TypeName = "", Remark = "", Type = 0, TypeIDOld = 0, TypeNameOld = "" };
            }
            return new JsonResult
            {
                Data = typeData
            };
        }

        public ActionResult Save([Bind(Format = Format.Json)]dynamic json)
        {
            var modelBind = new ModelBinder();
            Park_ExceptType model = new Park_ExceptType();
            modelBind.BindModel(json, model);
            // Trim is called on TypeName directly, so a null name throws instead of raising this
            // message.
            if (String.IsNullOrEmpty(model.TypeName.Trim()))
            {
                throw new Exception("放行类型名称不能为空！");
            }
            string sql;
            // An AutoID of 0 means insert; any other value means update the row found by
            // typeIDOld.
            if (json.AutoID == 0)
            {
                // On insert, any existing row with the same ID or the same name blocks the save.
                if (ExistTyepID(false, model.TypeID))
                {
                    throw new Exception("新增失败！放行类型编号已存在！");
                }

                if (ExistExceptType(false, model.TypeName))
                {
                    throw new Exception("新增失败！放行类型名称已存在！");
                }

                sql = @"
                insert into Park_ExceptType(TypeID,TypeName,Remark)
                values({0},'{1}','{2}')";
                sql = string.Format(sql, model.TypeID, SqlEscape(model.TypeName), SqlEscape(model.Remark));

                // Any database error is replaced by a generic message, and the original exception
                // is dropped.
                try
                {
                    Service.Excute(sql);
                }
                catch
                {
                    throw new Exception("新增失败！");
                }
            }
            else
            {
                // The row is found by its old ID, so an update can also change TypeID itself.
                int oldTypeID = json.typeIDOld;
                // Editing ID 5 to 7 counts rows where TypeID=7 and TypeID<>5, so keeping ID 5
                // unchanged never reports a clash with the row itself.
                if (ExistTyepID(true, model.TypeID, oldTypeID))
                {
                    throw new Exception("修改失败！放行类型编号已存在！");
                }

                if (ExistExceptType(true, model.TypeName, json.typeNameOld))
                {
                    throw new Exception("修改失败！放行类型名称已存在！");
                }

                sql = @"
                                update Park_ExceptType set TypeID='{1}', TypeName='{2}' , Remark='{3}' 
                                where TypeID={0}";
                sql = string.Format(sql, oldTypeID, model.TypeID, SqlEscape(model.TypeName), SqlEscape(model.Remark));

                try
                {
                    Service.Excute(sql);
                }
                catch
                {
                    throw new Exception("修改失败！");
                }

            }

            return new JsonResult
            {
                Data = true
            };
        }

        private int typeIDOld = 0;
        private string typeNameOld = "";

        /// <summary>
        /// 删除放行类型
        /// </summary>
        /// <returns></returns>
        public ActionResult Delete(int id)
        {
            // Delete reports failure as false rather than throwing, so the client has to check the
            // returned value.
            try
            {
                string sql = "delete Park_ExceptType where TypeID={0}";
                string newSql = string.Format(sql, id);
                Service.Excute(newSql);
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

        /// <summary>
        /// 放行类型编号是否存在
        /// </summary>
        /// <param name="edit"></param>
        /// <param name="typeID"></param>
        /// <param name="oldTypeID"></param>
        /// <returns></returns>
        private bool ExistTyepID(bool edit, int typeID, int oldTypeID = 0)
        {
            string sql = @"select COUNT(TypeID) from Park_ExceptType where TypeID={0}";
            sql = String.Format(sql, typeID);
            if (edit)
            {
                // In edit mode the row holding the old ID is excluded from the count.
                sql += "  and TypeID<>  " + oldTypeID;
            }
            var count = Service.GetSingle<int>(sql);
            return count > 0;
        }


        private bool ExistExceptType(bool edit, string typeName, string oldTypeName = "")
        {
            string sql = @"select COUNT(TypeID) from Park_ExceptType where TypeName='{0}'  ";
            sql = String.Format(sql, SqlEscape(typeName));
            if (edit)
            {
                // In edit mode the old name is excluded in the same way, so keeping the name
                // unchanged passes this check.
                sql += "  and TypeName<>  '" + SqlEscape(oldTypeName) + "'  ";
            }
            var count = Service.GetSingle<int>(sql);
            return count > 0;
        }

        private Park_ExceptType GetExceptTypeById(int id)
        {
            string sql = "select * from Park_ExceptType where TypeID=" + id + "  order by TypeID ";


            // Only the first row is read; TypeID is taken from the argument and not from the row.
            DataTable dt = Service.QueryTable(sql);
            if (dt.Rows.Count < 1)
                return null;
            DataRow dr = dt.Rows[0];
            Park_ExceptType p = new Park_ExceptType();
            p.TypeID = id;

            try
            {
                // A database NULL turns into an empty string through DBNull.ToString. A missing
                // column throws, is ignored here, and leaves the property null.
                p.TypeName = dr["TypeName"].ToString();
            }
            catch
            { }
            try
            {
                p.Remark = dr["Remark"].ToString();
            }
            catch
            { }

            return p;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlEscape(string value)
        {
            // Each single quote is doubled, so O'Neil becomes O''Neil and stays inside the SQL
            // literal. A null value is returned as null, and string.Format writes it as empty
            // text.
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion
    }

    /// <summary>
    /// 动态方法的返回
    /// </summary>
    public class Result
    {
        public Result()
        { }

        /// <summary>
        /// A new instance holds failure with an empty message and empty data until the caller sets
        /// these fields.
        /// </summary>
        public bool IsSuccess = false;
        public string Msg = "";
        public string Data = "";
    }

    /// <summary>
    /// 放行类型
    /// </summary>
    public class Park_ExceptType
    {
        /// <summary>
        /// 放行类型Id
        /// </summary>
        private int _typeID;
        /// <summary>
        /// 放行类型名称
        /// </summary>
        private string _typeName;
        /// <summary>
        /// 备注
        /// </summary>
        private string _remark;

        /// <summary>
        /// 放行类型Id
        /// </summary>
        public int TypeID
        {
            get { return _typeID; }
            set { _typeID = value; }
        }
        /// <summary>
        /// 放行类型名称
        /// </summary>
        public string TypeName
        {
            get { return _typeName; }
            set { _typeName = value; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }

    }

}
