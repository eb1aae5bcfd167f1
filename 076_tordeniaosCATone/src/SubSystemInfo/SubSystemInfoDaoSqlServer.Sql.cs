/*
 * SQL Server statements for Cat_SubSystemInfo, plus the ORDER BY check, in a partial DAO class.
 * Templates with {n} slots are completed by string formatting with column lists, WHERE text, an
 * ORDER BY and row bounds, while record values are bound as @ parameters. The insert and update
 * statements set their timestamps on the server with GETDATE().
 */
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
        /// Column list substituted for {0} in the by-id and by-code SELECTs.
        /// </summary>
        private const String SQL_SUBSYSTEM_PROPERTIES = " t1.AutoID,t1.Guid,t1.Code,t1.Name,t1.SiteAddress,t1.TcpAddress,t1.ConnectMode,t1.DBAccessorType," +
                                                        "t1.ComPassword,t1.PhysicsType,t1.DataVersion,t1.SubVersion,t1.ValidFlag,t1.CreateOperID,t1.CreateDateTime," +
                                                        "t1.UpdateOperID,t1.UpdateDatetime,t1.CheckOperID,t1.CheckDateTime,t1.Extend";
        /// <summary>
        /// Returns 1 or 0 as a single scalar and matches any row with the code, excluding none.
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
        /// <summary>
        /// {0} takes the full WHERE text, including its keyword.
        /// </summary>
        private const String SQL_GET_SUBSYSTEM_LIST_COUNT = @"
            SELECT Count(*) FROM Cat_SubSystemInfo t1 {0}";
        /// <summary>
        /// Slot order differs from the dynamic-code template: {0} is extra select text after Extend
        /// (it must start with a comma when used), {1} the ORDER BY, {2} the WHERE, and {3}/{4} the
        /// exclusive and inclusive RowNum bounds. Example: bounds 20 and 30 return rows 21-30. The
        /// three dates come back as nvarchar in style 20, yyyy-mm-dd hh:mi:ss.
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
        /// <summary>
        /// UpdateDatetime comes from getdate(). ValidFlag, DBAccessorType, CreateOperID,
        /// CreateDateTime, the check columns and Extend keep their stored values.
        /// </summary>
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
#endregion
#region 操作函数实现

        /// <summary>
        /// Builds a case-insensitive set of bare names from properties. Each comma-separated ORDER
        /// BY term must be one of those names plus an optional ASC or DESC, or CAException is
        /// thrown. For example, 'Name desc' passes, while 'Name desc,Foo' or an empty term fails.
        /// </summary>
        private static void CheckOrderBy(String orderBy, String properties)
        {
            HashSet<String> columns = new HashSet<String>(StringComparer.OrdinalIgnoreCase);
            foreach (String p in properties.Split(','))
            {
                String c = p.Trim();
                int dot = c.IndexOf('.');
                // 't1.Code' is stored as 'Code', so sort terms use bare column names.
                columns.Add(dot >= 0 ? c.Substring(dot + 1) : c);
            }
            foreach (String item in orderBy.Split(','))
            {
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
