/*
 * Works on a tree of nodes stored in table Pub_UptownStruct, where each row has an AutoID, a
 * parent id PID and a comma-separated PIDS list of ancestor ids. Most static helpers take the
 * whole table from List and walk it in memory. They move upward along PID to collect ancestors,
 * downward by matching PID to collect descendants, or along PIDS to build a "->" joined path.
 * Duplicate checks use a hand-built SQL query, and the room and floor listings are handed to the
 * data-access object from the factory.
 */
using TordeNia.CardSystem.Role.Factory;
using TordeNia.CardSystem.Role.Interface;
using TordeNia.CardSystem.Role.Entity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;

namespace TordeNia.CardSystem.Role.BLL
{
    /// <summary>
    /// Pub_UptownStruct服务接口实现
    /// </summary>	
    public class Pub_UptownStruct
    {
        /// <summary>
        /// 判断是否存在
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public static bool Exists(Entity.Pub_UptownStruct entity)
        {
            // Single quotes are doubled so a name like O'Neil stays inside the SQL literal; a null
            // name is treated as "".
            string fullName = (entity.FullName ?? "").Replace("'", "''");
            string sql = string.Format(@" select * from Pub_UptownStruct where FullName='{0}' and  PID={1} and ModuleID={2} ",fullName,entity.PID,entity.ModuleID);
            // For an existing row, the row itself is excluded, so saving a node under its own
            // unchanged name is not reported as a duplicate.
            if (entity.AutoID>0)
            {
                sql += string.Format("  and AutoID<>{0} ",entity.AutoID);
            }
            return Common.Instance().Exists(sql);
        }
        public static PubUptownStructNum GetUptownStructNum(int AutoID)
        {
            PubUptownStructNum result = new PubUptownStructNum();
            // The whole table is loaded on every call.
            var listStruct = List();
            // Only children whose Remark is exactly "+" count toward FloorUpNum, and only those
            // with "-" toward FloorDownNum. Children with any other remark are counted in neither.
            result.FloorUpNum = listStruct.Where(a => a.PID == AutoID && "+".Equals(a.Remark)).ToList().Count;
            result.FloorDownNum = listStruct.Where(a => a.PID == AutoID && "-".Equals(a.Remark)).ToList().Count;
            return result;
        }
        public static string GetFullRoom(IList<Entity.Pub_UptownStruct> allList, int RoomID)
        {
            string res = "";
            // SingleOrDefault throws if two rows share the same AutoID.
            Entity.Pub_UptownStruct uptown = allList.SingleOrDefault(a => a.AutoID == RoomID);
            if (uptown != null && uptown.AutoID > 0)
            {
                string[] arr = uptown.PIDS.Split(',');
                // PIDS is walked from its last entry to its first. For example, PIDS "3,7," with
                // node 3 named A, node 7 named B and room R yields "B->A->R"; the trailing empty
                // entry is skipped.
                for (int i = arr.Length - 1; i >= 0; i--)
                {
                    string temp = arr[i];
                    if (!string.IsNullOrWhiteSpace(temp))
                    {
                        // Ids missing from the list are skipped silently. A non-numeric entry
                        // makes Convert.ToInt32 throw.
                        Entity.Pub_UptownStruct pu = allList.SingleOrDefault(a => a.AutoID == Convert.ToInt32(temp));
                        if (pu != null && pu.AutoID > 0)
                        {
                            res += pu.FullName + "->";
                        }
                    }
                }
                res += uptown.FullName;
            }
            // Returns "" when the room id is not in the list.
            return res;
        }

        /// <summary>
        /// 获取全部资料
        /// </summary>
        /// <returns></returns>
        public static IList<Entity.Pub_UptownStruct> List()
        {
            int recordCount = 0;
            // Asks for every row in a single page of size int.MaxValue. The `as` cast yields null
            // if the returned object is not a List<Entity.Pub_UptownStruct>.
            return Common.Instance().GetList(new Entity.Pub_UptownStruct(), "Pub_UptownStruct", "AutoID", int.MaxValue, 1, "", "", ref recordCount) as List<Entity.Pub_UptownStruct>;
        }

        /// <summary>
        /// 获取房间的名称
        /// </summary>
        /// <param name="RoomID"></param>
        /// <returns></returns>
        public static string GetFullRoom(int RoomID)
        {
            // Works the same as the overload above, but loads the whole table itself, so repeated
            // calls query repeatedly.
            IList<Entity.Pub_UptownStruct> allList = List();
            string res = "";
            Entity.Pub_UptownStruct uptown = allList.SingleOrDefault(a => a.AutoID == RoomID);
            if (uptown != null && uptown.AutoID > 0)
            {
                string[] arr = uptown.PIDS.Split(',');
                for (int i = arr.Length - 1; i >= 0; i--)
                {
                    string temp = arr[i];
                    if (!string.IsNullOrWhiteSpace(temp))
                    {
                        Entity.Pub_UptownStruct pu = allList.SingleOrDefault(a => a.AutoID == Convert.ToInt32(temp));
                        if (pu != null && pu.AutoID > 0)
                        {
                            res += pu.FullName + "->";
                        }
                    }
                }
                res += uptown.FullName;
            }
            return res;
        }
        /// <summary>
        /// 获取我的ID，和我儿子的ID
        /// </summary>
        /// <param name="RoomID"></param>
        /// <returns></returns>
        public static string GetPID(IList<Entity.Pub_UptownStruct> allList, int RoomID)
        {
            // Returns the room's own id followed by all its descendants in depth-first order. For
            // example, room 5 with children 8 and 9, where 8 has child 12, gives "5,8,12,9". An
            // unknown room gives "".
            string strPID = "";
            Entity.Pub_UptownStruct uptown = allList.SingleOrDefault(a => a.AutoID == RoomID);
            if (uptown != null && uptown.AutoID > 0)
            {
                GetSonIDForEach(allList, uptown, ref strPID);
            }
            return strPID;
        }

        /// <summary>
        /// Appends the node's id, then its parent's, and so on upward, giving
        /// "self,parent,...,root". It stops when PID is 0 or less, or when the parent is not in the
        /// list. For a chain 12 → 8 → 5 with PID 0 on node 5, the result is "12,8,5".
        /// </summary>
        public static void GetPIDForEach(IList<Entity.Pub_UptownStruct> allList, Entity.Pub_UptownStruct t, ref string str)
        {
            if (t != null && t.AutoID > 0)
            {
                if (!string.IsNullOrWhiteSpace(str))
                {
                    str += ",";
                }
                str += t.AutoID.ToString();
                if (t.PID > 0)
                {
                    Entity.Pub_UptownStruct uptown = allList.SingleOrDefault(a => a.AutoID == t.PID);
                    if (uptown != null && t.AutoID > 0)
                    {
                        GetPIDForEach(allList, uptown, ref str);
                    }
                }
            }
        }

        public static void GetPIDS(IList<Entity.Pub_UptownStruct> allList, Entity.Pub_UptownStruct t, ref string str)
        {
            GetPIDForEach(allList, t, ref str);
            // Reverses the collected chain into root-first order, so "12,8,5" becomes "5,8,12".
            // Any text already in str is reversed together with it, so pass an empty string to get
            // just the chain.
            string[] arr = str.Split(',');
            str = "";
            for (int i = arr.Length - 1; i >= 0; i--)
            {
                if (!string.IsNullOrWhiteSpace(str))
                {
                    str += ",";
                }
                str += arr[i];
            }
        }

        /// <summary>
        /// Pre-order walk: the node's id is written first, then each child's subtree in turn.
        /// </summary>
        private static void GetSonIDForEach(IList<Entity.Pub_UptownStruct> allList, Entity.Pub_UptownStruct t, ref string str)
        {
            if (t != null && t.AutoID > 0)
            {
                if (!string.IsNullOrWhiteSpace(str))
                {
                    str += ",";
                }
                str += t.AutoID.ToString();
                // Children are visited in the order they appear in allList.
                var listUps = allList.Where(a => a.PID == t.AutoID);
                foreach (Entity.Pub_UptownStruct ups in listUps)
                {
                    GetSonIDForEach(allList, ups, ref str);
                }
            }
        }

        /// <summary>
        /// 获取元素列表
        /// </summary>
        /// <param name="where">多个参数，使用and等组合</param>
        /// <returns>IList<RoomModel>元素列表</RoomModel></returns>
        public IList<RoomModel> GetRoomList(string where)
        {
            int RecordCount = 0;
            // int.MaxValue as page size with page 1 returns every matching row in one page, with
            // no ordering.
            return GetRoomList(int.MaxValue, 1, where, string.Empty, ref RecordCount);
        }

        /// <summary>
        /// 获取元素列表
        /// </summary>
        /// <param name="pageSize">每页个数</param>
        /// <param name="pageIndex">当前页数</param>
        /// <param name="where">多个参数，使用and等组合</param>
        /// <param name="orderBy">排序</param>
        /// <param name="recordCount">返回的总记录数</param>
        /// <returns>IList<RoomModel>元素列表</RoomModel></returns>
        public IList<RoomModel> GetRoomList(int pageSize, int pageIndex, string where, string orderBy, ref int recordCount)
        {
            // A new data-access object is created on every call.
            IPub_UptownStruct dal = DataAccess.CreatePub_UptownStruct();
            return dal.GetRoomList(pageSize, pageIndex, where, orderBy, ref recordCount);
        }
        /// <summary>
        /// 获取元素列表
        /// </summary>
        /// <param name="where">多个参数，使用and等组合</param>
        /// <returns>IList<FloorModel>元素列表</FloorModel></returns>
        public IList<FloorModel> GetFloorList(string where)
        {
            int RecordCount = 0;
            // Like GetRoomList(string), this returns every matching floor in one page with no
            // ordering.
            return GetFloorList(int.MaxValue, 1, where, string.Empty, ref RecordCount);
        }

        /// <summary>
        /// 获取元素列表
        /// </summary>
        /// <param name="pageSize">每页个数</param>
        /// <param name="pageIndex">当前页数</param>
        /// <param name="where">多个参数，使用and等组合</param>
        /// <param name="orderBy">排序</param>
        /// <param name="recordCount">返回的总记录数</param>
        /// <returns>IList<FloorModel>元素列表</FloorModel></returns>
        public IList<FloorModel> GetFloorList(int pageSize, int pageIndex, string where, string orderBy, ref int recordCount)
        {
            IPub_UptownStruct dal = DataAccess.CreatePub_UptownStruct();
            return dal.GetFloorList(pageSize, pageIndex, where, orderBy, ref recordCount);
        }
    }
}
