/*
 * Reads names and child lists from Pub_UptownStruct, a self-referencing table in which each row's
 * pid points to its parent row and top-level rows have pid 0. Each method formats one SQL text,
 * runs it through DbHelperMSSQL.Query, and maps the first table of the result to a string,
 * FloorDto or ItemDto. No state is kept between calls. Ids from GetVillages can be passed to
 * GetBuildsFromVillage, and ids at the next level down can be passed to GetFloorsFromCell.
 */
using BELRANOR.Dto;
using BELRANOR.Entity;
using TordeNia.CardSystem.Function;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BELRANOR.Interface;

namespace BELRANOR.DAL
{
    public class ElevCarFloor : IElevCarFloor
    {
        #region IElevCarFloor 成员
        /// <summary>
        /// 读取并返回小区名称与楼栋名称
        /// </summary>
        public string GetBuildFullName(int cellId)
        {
            // Joins the parent's fullname in front of the row's own fullname, so a parent "A" and
            // a cell "3" give "A3". If the cell or its parent row is missing, no row comes back
            // and null is returned, not the empty string the other name lookups return. If either
            // fullname is NULL, SQL Server's + normally gives NULL, which ends up as "".
            string cmdText = string.Format("select fullname + (select fullname from Pub_UptownStruct where autoid={0}) as Name from Pub_UptownStruct where autoid=(select pid from Pub_UptownStruct where autoid = {1})", cellId, cellId);
            DataSet ds = DbHelperMSSQL.Query(cmdText);
            if (ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
                return null;
            DataRow item = ds.Tables[0].Rows[0];
            return item["Name"] is DBNull ? "" : item["Name"].ToString();
        }

        /// <summary>
        /// 读取并返回楼栋名称
        /// </summary>
        public string GetBuildName(int buildId)
        {
            string cmdText = string.Format("select fullname from Pub_UptownStruct where autoid={0}", buildId);
            DataSet ds = DbHelperMSSQL.Query(cmdText);
            if (ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
                return string.Empty;
            DataRow item = ds.Tables[0].Rows[0];
            // The query selects lower-case fullname; DataRow column lookup ignores case, so
            // "FullName" still finds it.
            return item["FullName"] is DBNull ? "" : item["FullName"].ToString();
        }

        /// <summary>
        /// 读取并返回楼层的名称
        /// </summary>
        public string GetFloorName(int floorId)
        {
            // Runs the same query as GetBuildName. Neither method checks which level of the
            // hierarchy the id belongs to.
            string cmdText = string.Format("select fullname from Pub_UptownStruct where autoid={0}", floorId);
            DataSet ds = DbHelperMSSQL.Query(cmdText);
            if (ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
                return string.Empty;
            DataRow item = ds.Tables[0].Rows[0];
            return item["FullName"] is DBNull ? "" : item["FullName"].ToString();
        }

        /// <summary>
        /// 从楼栋读取全部楼层
        /// </summary>
        public IEnumerable<FloorDto> GetFloorsFromCell(int cellId)
        {
            IList<FloorDto> floorList = new List<FloorDto>();
            string cmdText = string.Format("select AutoId, FullName from Pub_UptownStruct where pid={0};", cellId);
            DataSet ds = DbHelperMSSQL.Query(cmdText);
            // Only a null DataSet returns early. A result with no rows skips the loop and also
            // gives an empty list.
            if (ds == null)
                return floorList;

            foreach (DataRow item in ds.Tables[0].Rows)
            {
                // FloorId is kept as a string, and "0" stands in for a NULL AutoId.
                floorList.Add(new FloorDto()
                {
                    FloorId = item["AutoId"] is DBNull ? "0" : item["AutoId"].ToString(),
                    FloorName = item["FullName"] is DBNull ? "" : item["FullName"].ToString()
                });
            }

            return floorList;
        }

        public IEnumerable<FloorDto> GetFloorsFromFloor(int floorId)
        {
            IList<FloorDto> floorList = new List<FloorDto>();
            // Returns every row that shares floorId's parent, floorId itself included. If floorId
            // does not exist, the subquery yields NULL, pid = NULL matches nothing, and the list
            // is empty. Only AutoId and FullName are read from the * columns.
            string cmdText = string.Format("select * from  Pub_UptownStruct where pid = (select pid from Pub_UptownStruct where autoid={0});", floorId);
            DataSet ds = DbHelperMSSQL.Query(cmdText);
            if (ds == null)
                return floorList;

            foreach (DataRow item in ds.Tables[0].Rows)
            {
                floorList.Add(new FloorDto()
                {
                    FloorId = item["AutoId"] is DBNull ? "0" : item["AutoId"].ToString(),
                    FloorName = item["FullName"] is DBNull ? "" : item["FullName"].ToString()
                });
            }

            return floorList;
        }

        /// <summary>
        /// 从电梯获取全部楼层
        /// </summary>
        public IEnumerable<FloorDto> GetFloorsFromElev(int elevId)
        {
            IList<FloorDto> floorList = new List<FloorDto>();
            // The elevator's CellId from ElevCar_Elev is used as the parent id, so this lists the
            // children of the building the elevator serves.
            string cmdText = string.Format("select AutoId, FullName from Pub_UptownStruct where pid = (select CellId from ElevCar_Elev where AutoId='{0}');", elevId);
            DataSet ds = DbHelperMSSQL.Query(cmdText);
            if (ds == null)
                return floorList;

            foreach (DataRow item in ds.Tables[0].Rows)
            {
                floorList.Add(new FloorDto()
                {
                    FloorId = item["AutoId"] is DBNull ? "0" : item["AutoId"].ToString(),
                    FloorName = item["FullName"] is DBNull ? "" : item["FullName"].ToString()
                });
            }

            return floorList;
        }

        public IEnumerable<ItemDto> GetVillages()
        {
            IList<ItemDto> list = new List<ItemDto>();
            // pid=0 selects the top-level rows only.
            string cmdText = string.Format("select AutoId, FullName from Pub_UptownStruct where pid=0");
            DataSet ds = DbHelperMSSQL.Query(cmdText);
            if (ds == null)
                return list;

            foreach (DataRow item in ds.Tables[0].Rows)
            {
                // AutoId goes through its string form into Convert.ToInt32. A NULL AutoId becomes
                // 0 and a NULL name becomes "".
                list.Add(new ItemDto(item["AutoId"] is DBNull ? 0 : Convert.ToInt32(item["AutoId"].ToString()), item["FullName"] is DBNull ? "" : item["FullName"].ToString()));
            }

            return list;
        }

        public IEnumerable<ItemDto> GetBuildsFromVillage(int villageId)
        {
            IList<ItemDto> list = new List<ItemDto>();
            string cmdText = string.Format("select AutoId, FullName from Pub_UptownStruct where pid={0}", villageId);
            DataSet ds = DbHelperMSSQL.Query(cmdText);
            if (ds == null)
                return list;

            foreach (DataRow item in ds.Tables[0].Rows)
            {
                list.Add(new ItemDto(item["AutoId"] is DBNull ? 0 : Convert.ToInt32(item["AutoId"].ToString()), item["FullName"] is DBNull ? "" : item["FullName"].ToString()));
            }

            return list;
        }
        #endregion
    }
}
