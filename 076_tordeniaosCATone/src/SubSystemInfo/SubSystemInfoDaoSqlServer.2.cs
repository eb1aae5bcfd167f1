using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using tordenia.os.Util;

namespace tordenia.os.CATone.SubSystemInfo
{
    /// <summary>
    /// 子系统操作接口的实现
    /// </summary>
    public partial class SubSystemInfoDaoSqlServer : DaoBase, SubSystemInfoDao, DBResultSetProcessor
    {
        #region SQL

        /// <summary>
        /// Column list for single-row reads. CheckOrderBy also uses it as the whitelist of sortable
        /// column names.
        /// </summary>
        private const String SQL_SUBSYSTEM_PROPERTIES = " t1.AutoID,t1.Guid,t1.Code,t1.Name,t1.SiteAddress,t1.TcpAddress,t1.ConnectMode,t1.DBAccessorType," +
                                                        "t1.ComPassword,t1.PhysicsType,t1.DataVersion,t1.SubVersion,t1.ValidFlag,t1.CreateOperID,t1.CreateDateTime," +
                                                        "t1.UpdateOperID,t1.UpdateDatetime,t1.CheckOperID,t1.CheckDateTime,t1.Extend";
        /// <summary>
        /// Returns 1 or 0 as a scalar. ExistsSubSystemInfo converts that to bool.
        /// </summary>
        private const String SQL_EXISTS_SUBSYSTEM_BY_CODE = @"
            IF EXISTS(SELECT AutoID FROM Cat_SubSystemInfo WHERE Code = @Code )
              SELECT 1
            ELSE
              SELECT 0";
        private const String SQL_EXISTS_SUBSYSTEM_BY_NAME = @"
            IF EXISTS(SELECT AutoID FROM Cat_SubSystemInfo WHERE AutoID != @AutoID AND Name = @Name)
              SELECT 1
            ELSE
              SELECT 0";
        private const String SQL_GET_SUBSYSTEM_BY_AUTOID = @"
            SELECT {0} FROM Cat_SubSystemInfo t1 WHERE t1.AutoID = @AutoID";
        private const String SQL_GET_SUBSYSTEM_BY_CODE = @"
            SELECT {0} FROM Cat_SubSystemInfo t1 WHERE t1.Code = @Code";
        private const String SQL_GET_SUBSYSTEM_LIST_COUNT = @"
            SELECT Count(*) FROM Cat_SubSystemInfo t1 {0}";
        /// <summary>
        /// {0} is extra columns, {1} the ORDER BY, {2} the WHERE, and {3} and {4} the page bounds.
        /// Rows with RowNum in ({3}, {4}] are returned. The date columns are converted to text in
        /// style 20 inside the CTE.
        /// </summary>
        private const String SQL_GET_SUBSYSTEM_LIST = @"
            WITH TEMP_DATA AS			
            (
				SELECT  t1.AutoID,t1.Guid,t1.Code,t1.Name,t1.SiteAddress,t1.TcpAddress,t1.ConnectMode,t1.DBAccessorType,
                        t1.ComPassword,t1.PhysicsType,t1.DataVersion,t1.SubVersion,t1.ValidFlag,
                        t1.CreateOperID,CONVERT(nvarchar(20),t1.CreateDateTime,20) AS CreateDateTime,
                        t1.UpdateOperID,CONVERT(nvarchar(20),t1.UpdateDatetime,20) AS UpdateDatetime,
                        t1.CheckOperID,CONVERT(nvarchar(20),t1.CheckDateTime,20) AS CheckDateTime,t1.Extend {0}
				FROM Cat_SubSystemInfo t1 {2}
            )
            SELECT TEMP_DATA.* FROM (SELECT ROW_NUMBER() OVER (ORDER BY {1}) AS RowNum,* FROM TEMP_DATA) TEMP_DATA WHERE RowNum > {3} AND RowNum <= {4} ORDER BY {1}";
        private const String SQL_INSERT_SUBSYSTEM_INFO = @"
            INSERT INTO Cat_SubSystemInfo(Guid,Code,Name,SiteAddress,TcpAddress,ConnectMode,ComPassword,PhysicsType,DataVersion,
                                            SubVersion,ValidFlag,CreateOperID,CreateDateTime)
                 VALUES(@Guid,@Code,@Name,@SiteAddress,@TcpAddress,@ConnectMode,@ComPassword,@PhysicsType,@DataVersion,
                                            @SubVersion,@ValidFlag,@CreateOperID,GETDATE());Select @@IDENTITY";
        private const String SQL_UPDATE_SUBSYSTEM_INFO = @"
            UPDATE Cat_SubSystemInfo
               SET Guid = @Guid,Code = @Code,Name = @Name,SiteAddress = @SiteAddress,TcpAddress = @TcpAddress,
                   ConnectMode = @ConnectMode,ComPassword = @ComPassword,PhysicsType = @PhysicsType,
                   DataVersion = @DataVersion,SubVersion = @SubVersion,
                   UpdateOperID = @UpdateOperID,UpdateDatetime = getdate() 
             WHERE AutoID = @AutoID";
        private const String SQL_DELET_SUBSYSTEM_INFO = "DELETE FROM Cat_SubSystemInfo WHERE AutoID = @AutoID";        

        #endregion       

        #region DBResultSetProcessor

        /// <summary>
        /// ConnectMode and DBAccessorType may be missing from the result set. A missing or NULL
        /// DBAccessorType falls back to this DAO's own accessor type. PhysicsType, ValidFlag,
        /// CreateOperID and CreateDateTime must be non-NULL, or Convert throws.
        /// </summary>
        public virtual object ProcessResultSet(DataRow row)
        {
            SubSystemInfoModel subSys = new SubSystemInfoModel();
            subSys.AutoID = Convert.ToInt32(row["AutoID"]);
            subSys.Guid = row["Guid"] == DBNull.Value ? null:row["Guid"].ToString();
            subSys.Code = row["Code"]==DBNull.Value ? null : row["Code"].ToString();
            subSys.Name = row["Name"]==DBNull.Value ? null : row["Name"].ToString();
            subSys.SiteAddress = row["SiteAddress"]==DBNull.Value ? null : row["SiteAddress"].ToString();
            subSys.TcpAddress = row["TcpAddress"] == DBNull.Value ? null : row["TcpAddress"].ToString();
            if (row.Table.Columns.Contains("ConnectMode") && row["ConnectMode"]!=DBNull.Value)
                subSys.ConnectMode = Convert.ToInt32(row["ConnectMode"]);
            if (row.Table.Columns.Contains("DBAccessorType") && row["DBAccessorType"] != DBNull.Value)
                subSys.DBAccessorType = row["DBAccessorType"].ToString();
            else
                subSys.DBAccessorType = this.DBAccessor.AccessorType;
            subSys.ComPassword = row["ComPassword"]==DBNull.Value ? null : row["ComPassword"].ToString();
            subSys.PhysicsType = Convert.ToInt32(row["PhysicsType"]);            
            subSys.DataVersion = row["DataVersion"]==DBNull.Value ? null : row["DataVersion"].ToString();
            subSys.SubVersion = row["SubVersion"]==DBNull.Value ? null : row["SubVersion"].ToString();
            subSys.ValidFlag = Convert.ToInt32(row["ValidFlag"]);            
            subSys.CreateOperID = Convert.ToInt32(row["CreateOperID"]);
            // In the list query this column arrives as text from CONVERT(...,20), so
            // Convert.ToDateTime parses it.
            subSys.CreateDateTime = Convert.ToDateTime(row["CreateDateTime"]);
            if (DBNull.Value != row["UpdateOperID"])
                subSys.UpdateOperID = Convert.ToInt32(row["UpdateOperID"]);
            if (DBNull.Value != row["UpdateDatetime"])
                subSys.UpdateDatetime = Convert.ToDateTime(row["UpdateDatetime"]);
            if (DBNull.Value != row["CheckOperID"])
                subSys.CheckOperID = Convert.ToInt32(row["CheckOperID"]);
            if (DBNull.Value != row["CheckDateTime"])
                subSys.CheckDateTime = Convert.ToDateTime(row["CheckDateTime"]);
            subSys.Extend = row["Extend"] == DBNull.Value ? null : row["Extend"].ToString();
            return subSys;
        }
        #endregion

        #region 操作函数实现

        public SubSystemInfoModel GetSubSystemInfo(long autoId)
        {
            StringBuilder comStr = new StringBuilder();
            comStr.AppendFormat(SQL_GET_SUBSYSTEM_BY_AUTOID, SQL_SUBSYSTEM_PROPERTIES);
            DBAccessor.AddCondition("@AutoID", autoId);
            // Returns null when no row has this AutoID.
            List<SubSystemInfoModel> subSysInfoMdlList = DBAccessor.Query<SubSystemInfoModel>(comStr.ToString(), 0, this);
            return subSysInfoMdlList.FirstOrDefault();
        }

        public SubSystemInfoModel GetSubSystemInfo(string code)
        {
            StringBuilder comStr = new StringBuilder();
            comStr.AppendFormat(SQL_GET_SUBSYSTEM_BY_CODE,SQL_SUBSYSTEM_PROPERTIES);
            DBAccessor.AddCondition("@Code", code);
            List<SubSystemInfoModel> subSysInfoMdlList = DBAccessor.Query<SubSystemInfoModel>(comStr.ToString(), 0, this);
            return subSysInfoMdlList.FirstOrDefault();
        }

        /// <summary>
        /// Throws CAException when queryFormat is null or PageRowCount is below 1. The count query
        /// and the page query go out as one batch separated by ";", and QueryPage reads both
        /// results.
        /// </summary>
        public virtual DBQueryResult<SubSystemInfoModel> GetSubSystemInfoList(SubSystemInfoModel condition, DBQueryFormat queryFormat)
        {
            if (null == queryFormat || queryFormat.PageRowCount < 1)
            {
                throw new CAException("分页查询参数错误！");
            }
            String where = this.GetWhere(condition);
            StringBuilder queryStr = new StringBuilder();

            queryStr.AppendFormat(SQL_GET_SUBSYSTEM_LIST_COUNT, where);
            queryStr.AppendLine(";");

            String orderBy = queryFormat.OrderBy;
            if (String.IsNullOrEmpty(orderBy) == true)
            {
                // Default sort gives a stable order over the identity column.
                orderBy = "AutoID ASC";
            }
            else
            {
                // Every order-by item must be a known column, optionally followed by ASC or DESC.
                // Validation happens before anything is concatenated into SQL.
                CheckOrderBy(orderBy, SQL_SUBSYSTEM_PROPERTIES);
                //加入autoid排序，保证排序在被排序字段完全重复的情况下可以得到稳定的顺序
                String[] orderByList = orderBy.Split(',');
                for (int i = 0; i < orderByList.Length; ++i)
                {
                    if (orderByList[i].Substring(0, 6).ToUpper() != "AUTOID")
                    {
                        orderBy += "," + orderByList[i] + " ASC";
                    }
                }
            }

            // Example: PageIndex 2 and PageRowCount 20 give bounds 20 and 40, which selects rows
            // 21 to 40.
            int pageStart = (queryFormat.PageIndex - 1) * queryFormat.PageRowCount;
            int pageEnd = queryFormat.PageIndex * queryFormat.PageRowCount;
            queryStr.AppendFormat(SQL_GET_SUBSYSTEM_LIST, SQL_SUBSYSTEM_PROPERTIES, orderBy, where, pageStart, pageEnd);
            return DBAccessor.QueryPage<SubSystemInfoModel>(queryStr.ToString(), 0, this);
        }

        /// <summary>
        /// CreateDateTime is passed but not used, because the SQL stamps GETDATE(). The new
        /// identity is written back into the model's AutoID.
        /// </summary>
        public void AddSubSystemInfo(SubSystemInfoModel subSysInfoInfo)
        {
            DBAccessor.CreateParameters(13);
            DBAccessor.AddParameters(0, "@Guid", subSysInfoInfo.Guid);
            DBAccessor.AddParameters(1, "@Code", subSysInfoInfo.Code);
            DBAccessor.AddParameters(2, "@Name", subSysInfoInfo.Name);
            DBAccessor.AddParameters(3, "@SiteAddress", subSysInfoInfo.SiteAddress);
            DBAccessor.AddParameters(4, "@TcpAddress", subSysInfoInfo.TcpAddress);
            DBAccessor.AddParameters(5, "@ConnectMode", subSysInfoInfo.ConnectMode);
            DBAccessor.AddParameters(6, "@ComPassword", subSysInfoInfo.ComPassword);
            DBAccessor.AddParameters(7, "@PhysicsType", subSysInfoInfo.PhysicsType);
            DBAccessor.AddParameters(8, "@DataVersion", subSysInfoInfo.DataVersion);
            DBAccessor.AddParameters(9, "@SubVersion", subSysInfoInfo.SubVersion);
            DBAccessor.AddParameters(10, "@ValidFlag", subSysInfoInfo.ValidFlag);
            DBAccessor.AddParameters(11, "@CreateOperID", subSysInfoInfo.CreateOperID);
            DBAccessor.AddParameters(12, "@CreateDateTime", subSysInfoInfo.CreateDateTime);

            subSysInfoInfo.AutoID = Convert.ToInt32(DBAccessor.ExecuteScalar(SQL_INSERT_SUBSYSTEM_INFO));
            DBAccessor.ClearParameters();
        }

        /// <summary>
        /// Only the columns listed in SQL_UPDATE_SUBSYSTEM_INFO change. ValidFlag, the create
        /// fields and the check fields keep their stored values, and UpdateDatetime is set by the
        /// server.
        /// </summary>
        public void UpdateSubSystemInfo(SubSystemInfoModel subSysInfoInfo)
        {
            DBAccessor.CreateParameters();

            DBAccessor.AddParameters(0, "@AutoID", subSysInfoInfo.AutoID);
            DBAccessor.AddParameters(1, "@Guid", subSysInfoInfo.Guid);
            DBAccessor.AddParameters(2, "@Code", subSysInfoInfo.Code);
            DBAccessor.AddParameters(3, "@Name", subSysInfoInfo.Name);
            DBAccessor.AddParameters(4, "@SiteAddress", subSysInfoInfo.SiteAddress);
            DBAccessor.AddParameters(5, "@TcpAddress", subSysInfoInfo.TcpAddress);
            DBAccessor.AddParameters(6, "@ConnectMode", subSysInfoInfo.ConnectMode);
            DBAccessor.AddParameters(7, "@ComPassword", subSysInfoInfo.ComPassword);
            DBAccessor.AddParameters(8, "@PhysicsType", subSysInfoInfo.PhysicsType);
            DBAccessor.AddParameters(9, "@DataVersion", subSysInfoInfo.DataVersion);
            DBAccessor.AddParameters(10, "@SubVersion", subSysInfoInfo.SubVersion);
            DBAccessor.AddParameters(11, "@UpdateOperID", subSysInfoInfo.UpdateOperID);

            DBAccessor.ExecuteNonQuery(SQL_UPDATE_SUBSYSTEM_INFO);
            DBAccessor.ClearParameters();
        }

        /// <summary>
        /// Builds a case-insensitive set of bare column names by dropping any "t1." style prefix.
        /// Each comma item must be one or two words: a known column plus an optional ASC or DESC.
        /// Anything else throws the same CAException as bad paging input.
        /// </summary>
        private static void CheckOrderBy(String orderBy, String properties)
        {
            HashSet<String> columns = new HashSet<String>(StringComparer.OrdinalIgnoreCase);
            foreach (String p in properties.Split(','))
            {
                String c = p.Trim();
                int dot = c.IndexOf('.');
                columns.Add(dot >= 0 ? c.Substring(dot + 1) : c);
            }
            foreach (String item in orderBy.Split(','))
            {
                // Splitting on a null separator splits on whitespace, and empty entries are
                // dropped, so extra spaces are tolerated.
                String[] parts = item.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length < 1 || parts.Length > 2 || !columns.Contains(parts[0])
                    || (parts.Length == 2 && !parts[1].Equals("ASC", StringComparison.OrdinalIgnoreCase)
                        && !parts[1].Equals("DESC", StringComparison.OrdinalIgnoreCase)))
                {
                    throw new CAException("分页查询参数错误！");
                }
            }
        }
        #endregion
    }
}
