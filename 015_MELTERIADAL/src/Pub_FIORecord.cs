/*
 * Reads and writes access records in the Pub_FIORecord table, each holding a controller, door,
 * enrollment number, pass time and mode. Lookups by AutoID, checks for existing pass times, paged
 * listing and list inserts go through Dapper on a connection from Common.GetConnection that is
 * opened and disposed inside each call. The export query and the bulk copy use DbHelperMSSQL
 * instead. Paged listing and export join each record to its fingerprint enrollment and user, so
 * results carry user numbers and names. The class keeps no state, so its methods can be called in
 * any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using MELTERIA.Interface;
using System.Data.SqlTypes;
using MELTERIA.Entity;
using TordeNia.CardSystem.Function;
using Dapper;

namespace MELTERIA.DAL
{
    /// <summary>
    /// 数据访问类:Pub_FIORecord
    /// </summary>
    public class Pub_FIORecord : IPub_FIORecord
    {
        public Pub_FIORecord()
        { }

        /// <summary>
        /// Returns the row whose AutoID matches, or null when none does; top 1 means
        /// SingleOrDefault never sees two rows and so never throws for duplicates.
        /// </summary>
        public MELTERIA.Entity.Pub_FIORecord GetModel(long AutoID)
        {

            string strSql = " select  top 1 * from Pub_FIORecord  where AutoID=@AutoID ";
            using (var conn = Common.GetConnection())
            {
                var query = conn.Query<Entity.Pub_FIORecord>(strSql, new
                {
                    AutoID = AutoID
                }).SingleOrDefault();

                return query;
            }
        }

        /// <summary>
        /// 一个指定控制器下在这些时间点的记录是否存在
        /// </summary>
        /// <param name="controllerNo">控制器编号</param>
        /// <param name="times">时间点列表</param>
        /// <returns>时间点列表</returns>
        public List<DateTime> GetExistsDateTime(string controllerNo, List<DateTime> times)
        {
            // Dapper expands the Times list into one parameter per element inside IN, so three
            // times become three parameters. Only the times already stored for this controller
            // come back, and a time appears once for each row that holds it, since nothing makes
            // them distinct.
            string strSql = " select  IODateTime from Pub_FIORecord  where ControllerNo=@ControllerNo and IODateTime in @Times ";
            using (var conn = Common.GetConnection())
            {
                var query = conn.Query<DateTime>(strSql, new
                {
                    ControllerNo = controllerNo,
                    Times = times
                });

                return query.ToList();
            }
        }

        /// <summary>
        /// 查询台账信息
        /// </summary>
        /// <param name="PageSize"></param>
        /// <param name="PageIndex"></param>
        /// <param name="Where"></param>
        /// <param name="OrderBy"></param>
        /// <param name="RecordCount"></param>
        /// <returns></returns>
        public List<MELTERIA.Entity.Pub_FIORecord> GetListByPage(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {

            //直接显示记录
            string strSql = string.Format(@"select *,ROW_NUMBER() OVER({0}) AS RowNumber from (SELECT 
			                                            u.[UserNo]
			                                            ,u.FstName as UserName
			                                            ,fr.*
			                                            ,v.FullName as ControllerName
		                                            FROM Pub_FIORecord fr
			                                        inner join Pub_FingerEnroll f
			                                        on fr.[EnrollNo]=f.EnrollNo
		                                            inner join Pub_HR_User u
		                                            on u.UserNo=f.UserNo
                                                    left join Pub_FingerCtrl v on fr.ControllerNo=v.ControllerNo
                                                    where {1}) dd ", OrderBy, Where);
            //分页
            string sqlPage = " select * from(" + strSql + ") as FUData" + "  WHERE RowNumber BETWEEN @BeginNum and @EndNum ";
            // OrderBy goes straight into OVER(), so it must be a whole clause such as "order by
            // IODateTime desc", and Where fills the text after the inner where keyword, so it
            // can't be empty. The count wraps the same unpaged query, so RecordCount is the total
            // of all matching rows, not of the page.
            string sqlCount = "select count(*) from(" + strSql + ") as FUData";
            // Row numbers start at 1, so PageIndex 3 with PageSize 20 gives BeginNum 41 and EndNum
            // 60; PageIndex 1 gives 1 to PageSize, and a PageIndex of 0 or less returns no rows
            // because EndNum falls below 1.
            int BeginNum = ((PageIndex - 1) * PageSize) + 1;
            int EndNum = PageIndex * PageSize;
            List<Entity.Pub_FIORecord> list = new List<Entity.Pub_FIORecord>();

            using (var conn = Common.GetConnection())
            {
                // The inner joins drop records whose EnrollNo has no enrollment or user row.
                // Records from a controller missing in Pub_FingerCtrl stay in the result with a
                // null ControllerName.
                var query = conn.Query<Entity.Pub_FIORecord>(sqlPage, new
                {
                    BeginNum = BeginNum,
                    EndNum = EndNum
                });
                list = query.ToList();

                // The count runs on the same open connection after ToList has read the whole page.
                // It takes no parameters because it ignores the page bounds.
                RecordCount = conn.ExecuteScalar<int>(sqlCount);
            }
            return list;
        }

        /// <summary>
        /// 查询导出结果集
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public DataTable GetExportData(string where)
        {
            //直接显示记录
            string strSql = @" SELECT 
	                            u.[UserNo] as 用户编号
	                            ,u.FstName as 用户姓名
	                            ,fr.EnrollNo as 指纹注册号
	                            ,fr.ControllerNo as 设备编号
	                            ,case when fr.Mode=1 then '指纹' 
		                            when fr.Mode=2 then '密码' 
		                            when fr.Mode=3 then '卡' 
		                            else '' end as 通行方式
	                            ,fr.IODateTime as 通行时间
                            FROM Pub_FIORecord fr
                            inner join Pub_FingerEnroll f
                            on fr.[EnrollNo]=f.EnrollNo
                            inner join Pub_HR_User u
                            on u.UserNo=f.UserNo
                          where 1=1 ";
            // The filter is appended after "where 1=1 ", so it must begin with a connector such as
            // " and "; a blank filter exports every joined record.
            if (!string.IsNullOrWhiteSpace(where))
            {
                strSql += where;
            }
            // Newest passes come first. In the select, Mode 1, 2 and 3 become their labels and any
            // other value an empty string, and the column aliases become the DataTable's headers.
            strSql += " order by fr.IODateTime desc ";
            DataSet ds = DbHelperMSSQL.Query(strSql);
            // Null comes back when the helper yields no DataSet or no first table, so callers must
            // check for it.
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    return ds.Tables[0];
                }
            }
            return null;
        }

        public int BulkCopyRecord(DataTable dt)
        {   
            using (SqlBulkCopy bulkCopy = new SqlBulkCopy(DbHelperMSSQL.connectionString))
            {
                // Setting BatchSize to the row count sends every row in one batch; an empty table
                // gives 0, which SqlBulkCopy also treats as a single batch.
                bulkCopy.BatchSize = dt.Rows.Count;//批次大小
                bulkCopy.DestinationTableName = "Pub_FIORecord";
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    // Each source column is mapped by name to the destination column at the same
                    // ordinal, so the DataTable's columns must follow the table's column order
                    // from its first column on.
                    bulkCopy.ColumnMappings.Add(dt.Columns[i].ColumnName, i);
                }
                //若目标表不存在则出错 
                bulkCopy.WriteToServer(dt);
            }
            // The result is the number of rows handed in, not a count reported back by the server.
            return dt.Rows.Count;
        }

        public int Add(List<Entity.Pub_FIORecord> list)
        {
            string sql = @"insert into Pub_FIORecord(ControllerNo,DoorNo,EnrollNo,IODateTime,Mode,CollectDateTime,Event,ModuleType) 
                            values(@ControllerNo,@DoorNo,@EnrollNo,@IODateTime,@Mode,@CollectDateTime,@Event,@ModuleType)";
            using (var conn = Common.GetConnection())
            {
                // Dapper runs the insert once per list element and sums the affected rows, so an
                // empty list returns 0. AutoID is not in the column list and is left to the table.
                return conn.Execute(sql, list);
            }
        }

        private List<Entity.Pub_FIORecord> ConvertDtToList(DataTable dt)
        {
            // Rows are mapped in table order, and one row with an empty ModuleType throws, so no
            // list is returned.
            List<DataRow> rows = dt.AsEnumerable().ToList();
            List<Entity.Pub_FIORecord> list = new List<Entity.Pub_FIORecord>();
            foreach (var row in rows)
            {
                Entity.Pub_FIORecord model = ConvertRowToEntity(row);
                list.Add(model);
            }
            return list;
        }

        private Entity.Pub_FIORecord ConvertRowToEntity(DataRow row)
        {
            // ModuleType is checked first because the entity constructor needs it; a null or empty
            // value throws ArgumentNullException naming that column. In the reads below, Field<T>
            // throws InvalidCastException when a non-nullable field such as AutoID, DoorNo or
            // IODateTime holds DBNull or another type, so DoorNo must arrive as a 16-bit integer.
            string model = row.Field<string>("ModuleType");
            if (string.IsNullOrEmpty(model))
            {
                throw new ArgumentNullException("ModuleType");
            }
            //没用具体的model是因为传递参数指向不同的库
            Entity.Pub_FIORecord item = new Entity.Pub_FIORecord(model)
            {
                AutoID = row.Field<long>("AutoID"),
                EnrollNo = row.Field<string>("EnrollNo"),
                DoorNo = row.Field<Int16>("DoorNo"),
                ControllerNo = row.Field<string>("ControllerNo"),
                IODateTime = row.Field<DateTime>("IODateTime"),
                Mode = row.Field<int>("Mode"),
                Event = row.Field<int>("Event"),
                CollectDateTime = row.Field<DateTime>("CollectDateTime"),
                ModuleType = row.Field<string>("ModuleType")
            };
            return item;
        }
    }            
}    	
