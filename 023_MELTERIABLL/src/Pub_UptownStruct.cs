/*
 * Static helpers for the residential structure table, which is a tree. Each row has an AutoID, a
 * parent PID that is 0 at the top level, a FullName and a PIDS list of ancestor ids separated by
 * commas. The tree queries and GetFullRoom(int) filter the whole table, which List() loads in
 * memory. GetModel and Exists build text where clauses whose names are escaped by SqlText, and
 * GetList pages rows through the "Pageation" stored procedure. The remaining helpers build id
 * strings from a list the caller passes in: GetPIDForEach and GetPIDS walk up through the parents,
 * and GetPID walks down through the children.
 */
using System;
using System.Data;
using System.Collections;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using TordeNia.CardSystem.Function;
using MELTERIA.Entity;

namespace MELTERIA.BLL
{
    /// <summary>
    /// 社区住宅结构表 业务处理类
    /// </summary>		
    public class Pub_UptownStruct
    {
        /// <summary>
        /// 获取楼层信息
        /// </summary>
        /// <param name="cellID">单元id</param>
        public static int GetMinObject(int cellID)
        {
            // Takes the smallest objectid among the rows whose parent is cellID, and returns 0
            // when the helper gives back null.
            string sql = string.Format("select min(objectid) from Pub_UptownStruct where pid = {0}", cellID);
            object minObjectId = DbHelperMSSQL.GetSingle(sql);
            return null != minObjectId ? Convert.ToInt32(minObjectId) : 0;
        }

        public static MELTERIA.Entity.Pub_UptownStruct GetModel(string fullName)
        {
            // The Common query fills totalcount; only page 1 with a page size of 1 is asked for,
            // so at most the first matching row is returned, and null is returned when nothing
            // matches.
            int totalcount = 0;
            string where = string.Format(" where FullName='{0}' ", SqlText(fullName));
            var resultlist = Common.Instance().GetList(new MELTERIA.Entity.Pub_UptownStruct(), "Pub_UptownStruct", "AutoID", 1, 1, where, "", ref totalcount) as List<MELTERIA.Entity.Pub_UptownStruct>;
            if (totalcount > 0)
            {
                return resultlist[0];
            }
            else
            {
                return null;
            }
        }

        #region 获取【村/小区】列表
        /// <summary>
        /// 获取【村/小区】列表
        /// </summary>
        public static IEnumerable<MELTERIA.Entity.Pub_UptownStruct> GetVillages()
        {
            // Rows with PID 0 have no parent and are treated as the top level.
            return List().Where(p => p.PID == 0);
        }
        #endregion

        #region 获取【楼宇】列表
        /// <summary>
        /// 获取【楼宇】列表
        /// </summary>
        public static IEnumerable<MELTERIA.Entity.Pub_UptownStruct> GetBuildslist()
        {
            // Every row that has a parent, at any depth below the top level.
            return List().Where(p => p.PID != 0);
        }
        #endregion

        #region 获取指定【小区】下【楼宇】列表
        /// <summary>
        /// 获取指定【小区】下【楼宇】列表
        /// </summary>
        public static IEnumerable<MELTERIA.Entity.Pub_UptownStruct> GetBuilds(int villageId)
        {
            // The filter is the same as in GetFloors: it returns the direct children of the given
            // id, and the level of those children depends only on which id is passed.
            return List().Where(p => p.PID == villageId);
        }
        #endregion

        #region 获取指定【楼宇】下【单元】列表
        /// <summary>
        /// 获取指定【楼宇】下【单元】列表
        /// </summary>
        public static IEnumerable<MELTERIA.Entity.Pub_UptownStruct> GetFloors(int buildId)
        {
            return List().Where(p => p.PID == buildId);
        }
        #endregion

        #region 判断是否存在该记录
        /// <summary>
        /// 判断是否存在该记录
        /// </summary>
        public static bool Exists(MELTERIA.Entity.Pub_UptownStruct entity)
        {
            // Checks for a duplicate with the same name under the same parent and module.
            string sql = string.Format(" select * from Pub_UptownStruct where FullName='{0}' and  PID={1} and ModuleID={2} ", SqlText(entity.FullName), entity.PID, entity.ModuleID);
            // When an existing row is being checked (AutoID above 0), that row is left out so it
            // does not count as its own duplicate.
            if (entity.AutoID > 0)
            {
                sql += string.Format("  and AutoID<>{0} ", entity.AutoID);
            }
            return Common.Instance().Exists(sql);
        }
        #endregion

        #region 获取房间具体信息
        /// <summary>
        /// 获取房间具体信息
        /// </summary>
        public static string GetFullRoom(IList<MELTERIA.Entity.Pub_UptownStruct> allList, int RoomID)
        {
            string result = "";
            // AutoID must be unique in allList, because SingleOrDefault throws when more than one
            // element matches.
            var room = allList.SingleOrDefault(a => a.AutoID == RoomID);
            if (room != null && room.AutoID > 0)
            {

                string[] temps = room.PIDS.Split(',');

                for (int i = temps.Length - 1; i >= 0; i--)
                {
                    string temp = temps[i];
                    // Blank entries, such as those left by a trailing comma, are skipped. Other
                    // entries must be numeric or Convert.ToInt32 throws, and ids that are not
                    // found in the list add nothing.
                    if (!string.IsNullOrWhiteSpace(temp))
                    {
                        var ret = allList.SingleOrDefault(a => a.AutoID == Convert.ToInt32(temp));
                        if (ret != null && ret.AutoID > 0)
                        {
                            result = ret.FullName + "->" + result;
                        }
                    }
                }
                result += room.FullName;
            }
            return result;
        }
        #endregion

        #region 获取结构列表
        /// <summary>
        /// 获取结构列表
        /// </summary>
        public static IList<MELTERIA.Entity.Pub_UptownStruct> List()
        {
            int RecordCount = 0;
            // Asking for page 1 with a page size of int.MaxValue fetches every row in one call.
            // The as cast gives null if the returned object is not a List of this entity.
            var List = Common.Instance().GetList(new MELTERIA.Entity.Pub_UptownStruct(), "Pub_UptownStruct", "AutoID", int.MaxValue, 1, "", "", ref RecordCount) as List<MELTERIA.Entity.Pub_UptownStruct>;
            return List;
        }
        #endregion

        #region 得到一个对象实体
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public static MELTERIA.Entity.Pub_UptownStruct GetModel(int AutoID)
        {
            // Same page-of-one lookup as GetModel(string), keyed on the numeric AutoID.
            int totalcount = 0;
            string where = string.Format(" where AutoID={0} ", AutoID);
            var resultlist = Common.Instance().GetList(new MELTERIA.Entity.Pub_UptownStruct(), "Pub_UptownStruct", "AutoID", 1, 1, where, "", ref totalcount) as List<MELTERIA.Entity.Pub_UptownStruct>;
            if (totalcount > 0)
            {
                return resultlist[0];
            }
            else
            {
                return null;
            }
        }
        #endregion

        #region 根据房间ID 获取从属
        /// <summary>
        /// 获取从属
        /// </summary>
        public static string GetFullRoom(int RoomID)
        {
            // Loads the table again on each call, then builds the same "A->B->C->Room" text as the
            // list overload, but by appending in PIDS order instead of prepending.
            var List = Pub_UptownStruct.List();
            string result = "";
            var room = List.SingleOrDefault(a => a.AutoID == RoomID);
            if (room != null && room.AutoID > 0)
            {
                string[] temps = room.PIDS.Split(',');
                foreach (string temp in temps)
                {
                    if (!string.IsNullOrWhiteSpace(temp))
                    {
                        var ret = List.SingleOrDefault(a => a.AutoID == Convert.ToInt32(temp));
                        if (ret != null && ret.AutoID > 0)
                        {
                            result += ret.FullName + "->";
                        }
                    }
                }
                result += room.FullName;
            }
            return result;
        }
        #endregion

        #region 单结构列表，PIDS-打包为父ID，例如字符串格式为 23,12,5
        /// <summary>
        /// 循环子id
        /// </summary>
        public static string GetPID(IList<MELTERIA.Entity.Pub_UptownStruct> allList, int RoomID)
        {
            // Despite its name, collects the room's own id and the ids of all its descendants. The
            // result is empty when the room is not in allList.
            string result = "";
            var room = allList.SingleOrDefault(a => a.AutoID == RoomID);
            if (room != null && room.AutoID > 0)
            {
                GetSonIDForEach(allList, room, ref result);
            }
            return result;
        }

        /// <summary>
        /// 循环父id
        /// </summary>
        public static void GetPIDForEach(IList<MELTERIA.Entity.Pub_UptownStruct> allList, MELTERIA.Entity.Pub_UptownStruct t, ref string str)
        {

            // Appends t's id and then recurses to its parent. For node 9 under 5 under 3, where 3
            // has PID 0, the result is "9,5,3". The walk stops at PID 0 or when the parent is
            // missing from allList.
            if (t != null && t.AutoID > 0)
            {
                // A comma is added only when str already has text, so a caller may pass in a
                // non-empty string that these ids extend.
                if (!string.IsNullOrWhiteSpace(str))
                {
                    str += ",";
                }
                str += t.AutoID;
                if (t.PID > 0)
                {
                    var a = allList.SingleOrDefault(a1 => a1.AutoID == t.PID);

                    if (a != null && t.AutoID > 0)
                    {
                        GetPIDForEach(allList, a, ref str);
                    }
                }
            }
        }

        /// <summary>
        /// 循环父id
        /// </summary>
        public static void GetPIDS(IList<MELTERIA.Entity.Pub_UptownStruct> allList, MELTERIA.Entity.Pub_UptownStruct t, ref string str)
        {
            // Reverses the upward walk so the root comes first. The example "9,5,3" becomes
            // "3,5,9", the same order as PIDS. Any text already in str is reversed along with the
            // new ids.
            GetPIDForEach(allList, t, ref str);
            string[] ids = str.Split(',');
            str = "";
            for (int i = ids.Length - 1; i >= 0; i--)
            {
                if (!string.IsNullOrWhiteSpace(str))
                {
                    str += ",";
                }
                str += ids[i];
            }
        }

        /// <summary>
        /// 循环子id
        /// </summary>
        private static void GetSonIDForEach(IList<MELTERIA.Entity.Pub_UptownStruct> allList, MELTERIA.Entity.Pub_UptownStruct t, ref string str)
        {
            // Visits a node before its children, so a node 3 with children 5 and 6, where 5 has a
            // child 9, gives "3,5,9,6" when the children appear in that order in allList.
            if (t != null && t.AutoID > 0)
            {
                if (!string.IsNullOrWhiteSpace(str))
                {
                    str += ",";
                }
                str += t.AutoID;
                var list = allList.Where(a => a.PID == t.AutoID);
                foreach (var a in list)
                {
                    GetSonIDForEach(allList, a, ref str);
                }
            }
        }
        #endregion

        #region 分页获取结构列表
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public static IList<MELTERIA.Entity.Pub_UptownStruct> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // An empty condition is replaced with one that is always true, so the procedure still
            // receives a where clause.
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }
            SqlParameter[] parameters = {
					        new SqlParameter("@PageSize", SqlDbType.Int,4),
					        new SqlParameter("@PageIndex", SqlDbType.Int,4),
					        new SqlParameter("@Condition", SqlDbType.VarChar,8000),
					        new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
					        new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
					        new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
					        new SqlParameter("@TableID", SqlDbType.VarChar,8000)};
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            parameters[3].Value = "Pub_UptownStruct";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<MELTERIA.Entity.Pub_UptownStruct> List = new List<MELTERIA.Entity.Pub_UptownStruct>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    List = MELTERIA.Entity.Pub_UptownStruct.GetList(ds.Tables[0]);
                }
                // The total row count is read from the first cell of the second result table, and
                // a Tables[1] is required whenever a DataSet comes back.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return List;
        }
        #endregion

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(string value)
        {
            // Doubles each single quote so a value such as "it's" becomes "it''s" inside a quoted
            // SQL literal. Null is returned as null, which string.Format writes as empty text.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
