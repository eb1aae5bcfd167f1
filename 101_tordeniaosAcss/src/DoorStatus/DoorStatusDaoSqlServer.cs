/*
 * Reads door status from SQL Server by joining Acss_DoorStatus to Acss_DoorSet on controller
 * number and door number. Each public method reuses SQL_GET and may append a WHERE clause. It
 * passes the SQL with this object to DBAccessor.Query, which calls ProcessResultSet for each row
 * to build DoorStatusModel objects.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using tordenia.os.Util;

namespace tordenia.os.Acss.DoorStatus
{
    /// <summary>
    /// 门状态DAO(SqlServer实现)
    /// <para>模块名：门状态</para>
    /// </summary>
    public class DoorStatusDaoSqlServer : DaoBase, DoorStatusDao, DBResultSetProcessor
    {
        /// <summary>
        /// 查询门状态信息
        /// </summary>
        private const string SQL_GET = @"
                        select b.AutoID,b.ControllerNo,b.DoorNo,b.DoorName,b.OtherID
                            ,a.OpenMode,a.UpdateTime,a.Connected,a.ConnectedChangeTime,a.OpenedTimeout,a.OpenedTimeoutChangeTime
                            ,a.Broken,a.BrokenChangeTime,Opened,OpenedChangeTime
                        from Acss_DoorStatus a inner join Acss_DoorSet b on a.ControllerNo=b.ControllerNo and a.DoorNo=b.DoorNo ";
        
        #region DoorStatusDao 成员
        #region DBResultSetProcessor 成员处理返回结果集并生成实体类
        /// <summary>
        /// 处理返回结果集并生成实体类
        /// </summary>
        /// <param name="row">结果集的当前行</param>
        /// <returns>门状态对象</returns>
        public object ProcessResultSet(DataRow row)
        {
            // The three string columns are read with no DBNull check, and Convert.ToString turns a
            // database null into an empty string, not null.
            DoorStatusModel info = new DoorStatusModel();
            
             
            //控制器编号
            info.ControllerNo = Convert.ToString(row["ControllerNo"]);
             
            //门名称
            info.DoorName = Convert.ToString(row["DoorName"]);

            //其他系统ID
            info.OtherID = Convert.ToString(row["OtherID"]);
            

            //自动ID
            if (DBNull.Value != row["AutoID"])
            {
                // Each remaining column is checked for DBNull first, so a missing value leaves the
                // model's default in place instead of making Convert throw.
                info.AutoID = Convert.ToInt64(row["AutoID"]);
            }
            //门号
            if (DBNull.Value != row["DoorNo"])
            {
                info.DoorNo = Convert.ToInt32(row["DoorNo"]);
            }
            //开门方式
            if (DBNull.Value != row["OpenMode"])
            {
                info.OpenMode = Convert.ToInt32(row["OpenMode"]);
            }
            //更新时间
            if (DBNull.Value != row["UpdateTime"])
            {
                info.UpdateTime = Convert.ToDateTime(row["UpdateTime"]);
            }
            //是否断线0/1
            if (DBNull.Value != row["Connected"])
            {
                // Connected, OpenedTimeout, Broken and Opened are copied as plain ints, with no
                // mapping to a bool or an enum here.
                info.Connected = Convert.ToInt32(row["Connected"]);
            }
           
            //断线状态的最近改变时间
            if (DBNull.Value != row["ConnectedChangeTime"])
            {
                info.ConnectedChangeTime = Convert.ToDateTime(row["ConnectedChangeTime"]);
            }

            if (DBNull.Value != row["OpenedTimeout"])
            {
                info.OpenedTimeout = Convert.ToInt32(row["OpenedTimeout"]);
            }
            
            if (DBNull.Value != row["OpenedTimeoutChangeTime"])
            {
                info.OpenedTimeoutChangeTime = Convert.ToDateTime(row["OpenedTimeoutChangeTime"]);
            }
            //破坏状态
            if (DBNull.Value != row["Broken"])
            {
                info.Broken = Convert.ToInt32(row["Broken"]);
            }

            if (DBNull.Value != row["BrokenChangeTime"])
            {
                info.BrokenChangeTime = Convert.ToDateTime(row["BrokenChangeTime"]);
            }
            if (DBNull.Value != row["Opened"])
            {
                info.Opened = Convert.ToInt32(row["Opened"]);
            }
            //开门状态的最近改变时间
            if (DBNull.Value != row["OpenedChangeTime"])
            {
                info.OpenedChangeTime = Convert.ToDateTime(row["OpenedChangeTime"]);
            }

            return info;
        }
        #endregion
        #region 得到门状态列表
        /// <summary>
        /// 得到门状态列表
        /// </summary>
        /// <returns>门状态结果集</returns>
        public List<DoorStatusModel> GetDoorStatusList()
        {
            // The inner join drops status rows that have no Acss_DoorSet row and doors that have
            // no status row. There is no ORDER BY, so SQL Server decides the row order.
            return DBAccessor.Query<DoorStatusModel>(SQL_GET, this);
        }

        public List<DoorStatusModel> GetDoorStatusListWithOtherID()
        {
            // isnull(b.OtherID,'')<>'' keeps only doors whose OtherID is neither null nor empty.
            return DBAccessor.Query<DoorStatusModel>(string.Format("{0} where isnull(b.OtherID,'')<>''",SQL_GET)
                , this);
        }

        public DoorStatusModel GetDoorStatus(string controllerNo,int doorNo)
        {
            // The filter uses the status table's columns. The join is on this same pair, so they
            // equal the door set's values in every returned row.
            List<DoorStatusModel> ls = DBAccessor.Query<DoorStatusModel>(string.Format("{0} where a.ControllerNo='{1}' and a.DoorNo={2}",SQL_GET,SqlUtil.GetValue4SqlServer(controllerNo),doorNo), this);
            // Null is returned when there is no list or the list is empty. Otherwise the first row
            // is returned.
            return ls == null ? null : ls.Count == 0 ? null : ls[0];
        }

        #endregion 
        #endregion
    }
}
