/*
 * Loads the detail rows of one grant from VW_Elev_GrantD and turns each row into a GrantDModel.
 * When a row has a positive cell ID, a new PubFactory supplies the room service, and that service
 * looks up the building name. Every call runs a new query, and the DbContext passed to the
 * constructor is used for all of them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TordeNia.Common.Data;
using ALROREN.Pub;
using ALROREN.Pub.Room;

namespace ALROREN.Elev.Grant
{
    public class GrantDaoSqlServer : GrantDao
    {
        #region 基础

        // 数据库操作对象
        private DbContext _db;

        protected DbContext Db { get { return _db; } }

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="db">数据库操作对象</param>
        public GrantDaoSqlServer(DbContext db)
        {
            _db = db;
        }

        #endregion

        #region 查询

        #region 变量

        // 明细查询
        private const string SQL_SELECT_D = @"
            SELECT AutoID,GrantID,ControllerNo,TimeGroupID,GrantFloors,GrantFloors2,CellID,COperID,CDateTime,LMOperID,LMDateTime,WorkStationNo
              FROM VW_Elev_GrantD";

        #endregion

        /// <summary>
        /// 查询明细列表
        /// </summary>
        /// <param name="grantId">授权定义ID</param>
        /// <returns>明细列表</returns>
        public List<GrantDModel> GetGrantDList(int grantId)
        {
            List<GrantDModel> list = new List<GrantDModel>();
            // grantId is an int, so the WHERE clause always holds a plain number, for example
            // "WHERE GrantID=7".
            string sql = string.Format(SQL_SELECT_D + " WHERE GrantID={0}", grantId);
            DataTable dt = Db.QueryTable(sql);
            // A null or empty table gives back an empty list, never null.
            if (dt != null && dt.Rows.Count > 0)
                foreach (DataRow row in dt.Rows)
                    list.Add(ConvertToGrantD(row));
            return list;
        }

        #endregion

        #region 数据转换

        /// <summary>
        /// 转换明细为GrantD对象
        /// </summary>
        private GrantDModel ConvertToGrantD(DataRow row)
        {
            GrantDModel grantD = new GrantDModel();
            // Import values from database
            grantD.AutoID = Convert.ToInt32(row["AutoID"]);
            grantD.GrantID = Convert.ToInt32(row["GrantID"]);
            grantD.ControllerNo = Convert.ToString(row["ControllerNo"]);
            // The display name comes from the WorkStationNo column, not from a separate name
            // column.
            grantD.ControllerName = Convert.ToString(row["WorkStationNo"]);
            grantD.TimeGroupID = Convert.ToInt32(row["TimeGroupID"]);
            grantD.BuildingID = Convert.ToInt32(row["CellID"]);
            // A cell ID of zero or less means no building; BuildingName then stays null and the
            // room service is not called.
            if (grantD.BuildingID > 0)
            {
                // 加载楼栋名称
                PubFactory factory = new PubFactory();
                IRoomService service = factory.GetService<IRoomService>();
                BuildingModel building = service.GetBuildingInfo(grantD.BuildingID);
                // A missing building leaves BuildingName null instead of failing the row.
                if (building != null)
                {
                    grantD.BuildingName = ((UptownStructModel)building).FullName;
                }
            }
            // Convert.ToString turns DBNull into an empty string, so a null floor column becomes
            // "", not null.
            grantD.FloorIDs = Convert.ToString(row["GrantFloors"]);
            grantD.FloorNames = Convert.ToString(row["GrantFloors2"]);
            return grantD;
        }

        #endregion
    }
}
