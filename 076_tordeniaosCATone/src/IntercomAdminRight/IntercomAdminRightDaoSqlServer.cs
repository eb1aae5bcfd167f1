/*
 * Model and data access for intercom administrator rights, where each row of
 * Cat_IntercomAdminRight grants one user one area. Reads join Cat_AreaParams to add the area name
 * and map each row through ProcessResultSet. Writes bind every value as a named parameter on
 * DBAccessor: they create the slots, run the statement and clear them afterwards. The MySQL class
 * inherits the SQL Server class without changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using tordenia.os.Util;
using System.Data;
using tordenia.os.Park.Area;

using System.Runtime.Serialization;

namespace tordenia.os.CATone.IntercomAdminRight
{
    /// <summary>
    /// Serializable record of one user-area right that can also be placed in ResultData lists;
    /// every property is a DataMember.
    /// </summary>
    [DataContract]
    public class IntercomAdminRightModel : ResultData  
    {
        ///<summary>
        ///用户ID
        ///</summary>
        [DataMember]
        public int UserID  { get; set; } 
        ///<summary>
        ///区域ID
        ///</summary>
        [DataMember]
        public int AreaID  { get; set; } 
        ///<summary>
        ///最后修改人ID
        ///</summary>
        [DataMember]
        public int LMUserID { get; set; } 
        ///<summary>
        ///最后修改时间
        ///</summary>
        [DataMember]
        public DateTime? LMDateTime { get; set; }

        /// <summary>
        /// 分区名称
        /// </summary>
        [DataMember]
        public string AreaName { get; set; }
        public IntercomAdminRightModel()
        {
        }

        /// <summary>
        /// Sets the three ids only. LMDateTime and AreaName stay null until the record is read back
        /// from the database.
        /// </summary>
        public IntercomAdminRightModel(int userID, int areaID, int lmUserID)
        {
            UserID = userID;
            AreaID = areaID;
            LMUserID = lmUserID;
        }
    }

    public class IntercomAdminRightDaoSqlServer : DaoBase, IntercomAdminRightDao, DBResultSetProcessor
    {
        #region 数据字符串

        /// <summary>
        /// The LEFT JOIN keeps rights whose area has no Cat_AreaParams row. Their AreaName is NULL,
        /// which Convert.ToString maps to an empty string.
        /// </summary>
        private const string SQL_GET = @"
                SELECT a.UserID,a.AreaID,a.LMUserID,a.LMDateTime,b.AreaName
                  FROM Cat_IntercomAdminRight a 
             LEFT JOIN Cat_AreaParams b ON a.AreaID=b.AreaID";

        private const string SQL_INSERT = "INSERT INTO Cat_IntercomAdminRight " +
                                    "(UserID,AreaID,LMUserID,LMDateTime)" +
                                    " VALUES" +
                                     "(@UserID,@AreaID,@LMUserID,@LMDateTime)";
        #endregion

        #region DBResultSetProcessor 接口实现
        /// <summary>
        /// Explicit interface implementation, so it is reached only through the
        /// DBResultSetProcessor that DBAccessor.Query receives. UserID, AreaID, LMUserID and
        /// LMDateTime are converted without DBNull checks, so a NULL in any of them makes the
        /// conversion throw.
        /// </summary>
        object DBResultSetProcessor.ProcessResultSet(DataRow row)
        {
            return new IntercomAdminRightModel { 
                UserID = Convert.ToInt32(row["UserID"]),
                AreaID = Convert.ToInt32(row["AreaID"]),
                LMUserID = Convert.ToInt32(row["LMUserID"]),
                LMDateTime = Convert.ToDateTime(row["LMDateTime"]),
                AreaName=Convert.ToString(row["AreaName"])
            };
        }
        #endregion

        #region IntercomAdminRightDao 接口实现

        /// <summary>
        /// 查询通道管理员权限列表
        /// </summary>
        /// <returns>分区权限列表</returns>
        public virtual List<IntercomAdminRightModel> GetIntercomAdminRightList(int userId)
        {
           
            // The WHERE clause uses the alias a from SQL_GET, so it depends on that alias staying
            // the same.
            string sql = string.Format("{0} WHERE a.UserID=@UserID", SQL_GET);
            DBAccessor.CreateParameters(1);
            DBAccessor.AddParameters(0, "@UserID", userId);
            List<IntercomAdminRightModel> list =
                DBAccessor.Query<IntercomAdminRightModel>(sql, this);
            DBAccessor.ClearParameters();

            return list;
        }
        public virtual int AddIntercomAdminRight(IntercomAdminRightModel model)
        {
            //生成参数
            DBAccessor.CreateParameters(4);
            DBAccessor.AddParameters(0, "@AreaID", model.AreaID);
            DBAccessor.AddParameters(1, "@UserID", model.UserID);
            DBAccessor.AddParameters(2, "@LMUserID", model.LMUserID);
            // LMDateTime is stamped with the current time; the model's own LMDateTime is not used.
            DBAccessor.AddParameters(3, "@LMDateTime", DateTime.Now);
            // Returns the inserted row count from ExecuteNonQuery.
            int i = DBAccessor.ExecuteNonQuery(SQL_INSERT);
            //清空参数
            DBAccessor.ClearParameters();

            return i;
        }
        /// <summary>
        /// 删除通道管理员所有通道权限
        /// </summary>
        /// <param name="userId">用户Id</param>
        /// <returns></returns>
        public virtual int DeleteIntercomAdminRight(int userId)
        {
            // Removes every area right of the user in one statement and returns the count, 0 when
            // the user had none.
            string sql = "delete from Cat_IntercomAdminRight where UserID=@UserID";
            DBAccessor.CreateParameters(1);
            DBAccessor.AddParameters(0, "@UserID", userId);
            int i = DBAccessor.ExecuteNonQuery(sql);
            //清空参数
            DBAccessor.ClearParameters();
            return i;
        }
        /// <summary>
        /// 删除通道管理员指定的通道权限
        /// </summary>
        /// <param name="userId">用户Id</param>
        /// <param name="areaId">分区Id</param>
        /// <returns></returns>
        public virtual int DeleteIntercomAdminRight(int userId,int areaId)
        {
            // Removes only the right for this user and area and returns the number of rows
            // deleted.
            string sql = "delete from Cat_IntercomAdminRight where UserID=@UserID and AreaID=@AreaID";
            DBAccessor.CreateParameters(2);
            DBAccessor.AddParameters(0, "@UserID", userId);
            DBAccessor.AddParameters(1, "@AreaID", areaId);
            int i = DBAccessor.ExecuteNonQuery(sql);
            //清空参数
            DBAccessor.ClearParameters();
            return i;
        }

        #endregion
    }

    /// <summary>
    /// Adds nothing, so MySQL uses the same SQL text and row mapping as the SQL Server class.
    /// </summary>
    public class IntercomAdminRightDaoMySql : IntercomAdminRightDaoSqlServer
    {
    }
}
