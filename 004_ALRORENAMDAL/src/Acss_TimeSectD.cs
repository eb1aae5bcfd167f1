/*
 * Reads and writes rows of the Acss_TimeSectD table, where each row holds six start/end time slots
 * for one GroupID and WeekNo pair. Update also holds six enter/out count pairs for that row.
 * Single-row reads, the full list, inserts and deletes go through stored procedures via
 * DbHelperMSSQL, while Update and the extension methods send SQL text. GetSectTime flattens one
 * group's six slots into distinct time ranges, each with the week numbers that share it.
 * UpdateSegNo takes one such Acss_TimeSectStages row back and writes a segment number into
 * whichever slot column holds that range on those weeks, so it expects the comma-separated WeekNos
 * text GetSectTime produces.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using ALROREN.AM.Interface;
using System.Collections.Generic;
using ALROREN.AM.Entity;
namespace ALROREN.AM.DAL
{
    /// <summary>
    /// 数据访问类:Acss_TimeSectD
    /// </summary>
    public class Acss_TimeSectD : IAcss_TimeSectD
    {
        #region  BasicMethod
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Acss_TimeSectD");
            strSql.Append(" where AutoID=@AutoID ");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt)			};
            parameters[0].Value = 0;

            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(ALROREN.AM.Entity.Acss_TimeSectD model)
        {
            int result = 0;
            // Only the group, the week and the six slot times are passed here; the enter and out
            // counts that Update writes are not part of this call.
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt,2),
					new SqlParameter("@GroupID", SqlDbType.TinyInt,1),
					new SqlParameter("@WeekNo", SqlDbType.TinyInt,1),
					new SqlParameter("@Start1", SqlDbType.DateTime),
					new SqlParameter("@End1", SqlDbType.DateTime),
					new SqlParameter("@Start2", SqlDbType.DateTime),
					new SqlParameter("@End2", SqlDbType.DateTime),
					new SqlParameter("@Start3", SqlDbType.DateTime),
					new SqlParameter("@End3", SqlDbType.DateTime),
					new SqlParameter("@Start4", SqlDbType.DateTime),
					new SqlParameter("@End4", SqlDbType.DateTime),
					new SqlParameter("@Start5", SqlDbType.DateTime),
					new SqlParameter("@End5", SqlDbType.DateTime),
					new SqlParameter("@Start6", SqlDbType.DateTime),
					new SqlParameter("@End6", SqlDbType.DateTime)};
            // The procedure writes AutoID back through this output parameter, and that value is
            // what Add returns.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.GroupID;
            parameters[2].Value = model.WeekNo;
            parameters[3].Value = model.Start1;
            parameters[4].Value = model.End1;
            parameters[5].Value = model.Start2;
            parameters[6].Value = model.End2;
            parameters[7].Value = model.Start3;
            parameters[8].Value = model.End3;
            parameters[9].Value = model.Start4;
            parameters[10].Value = model.End4;
            parameters[11].Value = model.Start5;
            parameters[12].Value = model.End5;
            parameters[13].Value = model.Start6;
            parameters[14].Value = model.End6;

            DbHelperMSSQL.RunProcedure("Acss_TimeSectD_ADD", parameters, out result);
            // The value goes through ToString and then Convert.ToInt32, so it must be text that
            // parses as an integer; a SmallInt key always fits in int.
            return Convert.ToInt32(parameters[0].Value.ToString());
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(ALROREN.AM.Entity.Acss_TimeSectD model)
        {
            int result = 0;
            // Twenty-seven parameters: key, group, week, six start/end pairs and six enter/out
            // count pairs. Values below are assigned by index, so this order and the assignments
            // must change together.
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt,2),
					new SqlParameter("@GroupID", SqlDbType.TinyInt,1),
					new SqlParameter("@WeekNo", SqlDbType.TinyInt,1),
					new SqlParameter("@Start1", SqlDbType.DateTime),
					new SqlParameter("@End1", SqlDbType.DateTime),
					new SqlParameter("@Start2", SqlDbType.DateTime),
					new SqlParameter("@End2", SqlDbType.DateTime),
					new SqlParameter("@Start3", SqlDbType.DateTime),
					new SqlParameter("@End3", SqlDbType.DateTime),
					new SqlParameter("@Start4", SqlDbType.DateTime),
					new SqlParameter("@End4", SqlDbType.DateTime),
					new SqlParameter("@Start5", SqlDbType.DateTime),
					new SqlParameter("@End5", SqlDbType.DateTime),
					new SqlParameter("@Start6", SqlDbType.DateTime),
					new SqlParameter("@End6", SqlDbType.DateTime),
                    new SqlParameter("@EnterCount1",SqlDbType.SmallInt),
                    new SqlParameter("@OutCount1",SqlDbType.SmallInt),

                    new SqlParameter("@EnterCount2",SqlDbType.SmallInt),
                    new SqlParameter("@OutCount2",SqlDbType.SmallInt),

                    new SqlParameter("@EnterCount3",SqlDbType.SmallInt),
                    new SqlParameter("@OutCount3",SqlDbType.SmallInt),

                    new SqlParameter("@EnterCount4",SqlDbType.SmallInt),
                    new SqlParameter("@OutCount4",SqlDbType.SmallInt),

                    new SqlParameter("@EnterCount5",SqlDbType.SmallInt),
                    new SqlParameter("@OutCount5",SqlDbType.SmallInt),

                    new SqlParameter("@EnterCount6",SqlDbType.SmallInt),
                    new SqlParameter("@OutCount6",SqlDbType.SmallInt),
            };
            parameters[0].Value = model.AutoID;
            parameters[1].Value = model.GroupID;
            parameters[2].Value = model.WeekNo;
            parameters[3].Value = model.Start1;
            parameters[4].Value = model.End1;
            parameters[5].Value = model.Start2;
            parameters[6].Value = model.End2;
            parameters[7].Value = model.Start3;
            parameters[8].Value = model.End3;
            parameters[9].Value = model.Start4;
            parameters[10].Value = model.End4;
            parameters[11].Value = model.Start5;
            parameters[12].Value = model.End5;
            parameters[13].Value = model.Start6;
            parameters[14].Value = model.End6;
            parameters[15].Value = model.EnterCount1;
            parameters[16].Value = model.OutCount1;
            parameters[17].Value = model.EnterCount2;
            parameters[18].Value = model.OutCount2;
            parameters[19].Value = model.EnterCount3;
            parameters[20].Value = model.OutCount3;
            parameters[21].Value = model.EnterCount4;
            parameters[22].Value = model.OutCount4;
            parameters[23].Value = model.EnterCount5;
            parameters[24].Value = model.OutCount5;
            parameters[25].Value = model.EnterCount6;
            parameters[26].Value = model.OutCount6;
            // Upsert keyed on GroupID plus WeekNo, not AutoID. If a row for that group and week
            // exists, all six slots and counts are overwritten; otherwise a new row is inserted
            // and the database assigns its key. For example, saving GroupID 2, WeekNo 3 twice
            // leaves one row, holding the second call's values.
            var sql = @"if(exists(select * from Acss_TimeSectD WHERE  GroupID=@GroupID and WeekNo=@WeekNo))
                                begin
                                    UPDATE [Acss_TimeSectD] SET 
	                                    [Start1] = @Start1,[End1] = @End1,EnterCount1=@EnterCount1,OutCount1=@OutCount1,[Start2] = @Start2,[End2] = @End2,EnterCount2=@EnterCount2,OutCount2=@OutCount2,[Start3] = @Start3,[End3] = @End3,EnterCount3=@EnterCount3,OutCount3=@OutCount3,[Start4] = @Start4,[End4] = @End4,EnterCount4=@EnterCount4,OutCount4=@OutCount4,[Start5] = @Start5,[End5] = @End5,EnterCount5=@EnterCount5,OutCount5=@OutCount5,[Start6] = @Start6,[End6] = @End6,EnterCount6=@EnterCount6,OutCount6=@OutCount6 
	                                    WHERE GroupID=@GroupID and WeekNo=@WeekNo
                                end
                            else
                                begin
                                    insert into  [Acss_TimeSectD] (GroupID,WeekNo,[Start1] ,[End1] ,[Start2] ,[End2] ,[Start3] ,[End3] ,[Start4] ,[End4] ,[Start5] ,[End5] ,[Start6] ,[End6] ,[EnterCount1] ,[OutCount1],[EnterCount2] ,[OutCount2],[EnterCount3] ,[OutCount3],[EnterCount4] ,[OutCount4],[EnterCount5] ,[OutCount5],[EnterCount6] ,[OutCount6] ) values(@GroupID,@WeekNo,@Start1, @End1, @Start2,@End2,@Start3, @End3, @Start4, @End4,@Start5, @End5, @Start6, @End6, @EnterCount1, @OutCount1, @EnterCount2, @OutCount2, @EnterCount3, @OutCount3, @EnterCount4, @OutCount4, @EnterCount5, @OutCount5, @EnterCount6, @OutCount6)
                                end
                                ";
            result= DbHelperMSSQL.ExecuteSql(sql, parameters);
            // A positive affected-row count from either the update branch or the insert branch
            // gives true.
            if (result > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int AutoID)
        {
            int result = 0;
            // Success depends only on the number RunProcedure reports through result; any positive
            // value counts as deleted.
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt)			};
            parameters[0].Value = AutoID;

            DbHelperMSSQL.RunProcedure("Acss_TimeSectD_Delete", parameters, out result);
            if (result > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public ALROREN.AM.Entity.Acss_TimeSectD GetModel(int AutoID)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt)			};
            parameters[0].Value = AutoID;

            // Only the first row is turned into an entity. The using block disposes the reader on
            // both paths, including the one that ends in null when the procedure yields no rows.
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Acss_TimeSectD_GetModel", parameters))
            {
                if (dr.Read())
                {
                    return new ALROREN.AM.Entity.Acss_TimeSectD(dr);
                }
            }
            return null;
        }

        /// <summary>
        /// 得到一个对象实体,根据节假日类型
        /// </summary>
        public ALROREN.AM.Entity.Acss_TimeSectD GetModel(int GroupID, int WeekNo)
        {
            // Looks up the row for one group and week, the same pair Update uses as its key. Both
            // are sent as Int although Add sends them as TinyInt.
            SqlParameter[] parameters = {
					new SqlParameter("@GroupID", SqlDbType.Int,4),new SqlParameter("@WeekNo", SqlDbType.Int,4)};
            parameters[0].Value = GroupID;
            parameters[1].Value = WeekNo;
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Acss_TimeSectD_GetModelByGroupID", parameters))
            {
                if (dr.Read())
                {
                    return new ALROREN.AM.Entity.Acss_TimeSectD(dr);
                }
            }
            return null;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<ALROREN.AM.Entity.Acss_TimeSectD> GetList()
        {
            SqlParameter[] parameters = { };
            IList<ALROREN.AM.Entity.Acss_TimeSectD> list = new List<ALROREN.AM.Entity.Acss_TimeSectD>();
            // One entity is built per row straight from the open reader, so the entity constructor
            // reads whatever columns this procedure returns.
            using (IDataReader reader = DbHelperMSSQL.RunProcedure("Acss_TimeSectD_GetList", parameters))
            {
                while (reader.Read())
                {
                    list.Add(new ALROREN.AM.Entity.Acss_TimeSectD(reader));
                }
            }
            return list;
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public IList<ALROREN.AM.Entity.Acss_TimeSectD> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // The condition text is handed to the paging procedure as is and must carry its own
            // where keyword. A blank filter becomes the always-true where 2>1, so every row
            // qualifies.
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex",SqlDbType.Int,4),
					new SqlParameter("@Condition",SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable",SqlDbType.VarChar,8000),
                    new SqlParameter("@SelectField",SqlDbType.VarChar,8000),
                    new SqlParameter("@OrderBy",SqlDbType.VarChar,8000),
                    new SqlParameter("@TableID",SqlDbType.VarChar,8000)
            };
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            // Table name, selected columns, sort text and key column tell the shared Pageation
            // procedure what to page; OrderBy is passed through unchanged.
            parameters[3].Value = "Acss_TimeSectD";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";

            // Pageation returns two result sets: the page rows in table 0 and the total matching
            // count in the first cell of table 1.
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<ALROREN.AM.Entity.Acss_TimeSectD> list = new List<ALROREN.AM.Entity.Acss_TimeSectD>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    list = ALROREN.AM.Entity.Acss_TimeSectD.GetList(ds.Tables[0]);
                }
                // RecordCount is assigned only when a DataSet comes back; on null the caller's
                // value stays as passed in and the list is empty.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }

            return list;
        }
        #region  ExtensionMethod



        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<ALROREN.AM.Entity.Acss_TimeSectStages> GetSectTime(int groupId)
        {
            // Unpivots the six slot pairs into rows of GroupID, weekNo, start and end, keeps only
            // the requested group and drops slots whose start equals end. Each distinct start/end
            // range then gets the week numbers that use it: FOR XML PATH concatenates text such as
            // ',1,3' and STUFF removes the leading comma, giving '1,3'. If one week holds the same
            // range in two slots, its number appears twice. Rows are sorted by that list text.
            string sql = @"
             with temp as (
             select * from 
             (
             select GroupID,weekNo,'Start1' StartName ,Start1 startTime,'end1' EndName,end1 endTime from Acss_TimeSectD 
             union all 
             select GroupID,weekNo,'Start2' StartName ,Start2 startTime,'end2' EndName,end2 endTime  from Acss_TimeSectD 
             union all          
             select GroupID,weekNo,'Start3' StartName ,Start3 startTime,'end3' EndName,end3 endTime  from Acss_TimeSectD 
             union all 
             select GroupID,weekNo,'Start4' StartName ,Start4 startTime,'end4' EndName,end4 endTime  from Acss_TimeSectD 
             union all          
             select GroupID,weekNo,'Start5' StartName ,Start5 startTime,'end5' EndName,end5 endTime  from Acss_TimeSectD 
             union all 
             select GroupID,weekNo,'Start6' StartName ,Start6 startTime,'end6' EndName,end6 endTime  from Acss_TimeSectD 
 
             ) as T where GroupID={0}  and startTime!=endTime 
           
           )
            SELECT
            ta.startTime,endTime,GroupID,
             STUFF((SELECT ',' +CONVERT(varchar(100), b.weekNo, 25)
                                     FROM temp b
                                     WHERE ta.startTime=b.startTime and ta.endTime=b.endTime
                                     FOR XML PATH(''), TYPE).value('.', 'NVARCHAR(MAX)'), 1, 1, '') WeekNos
            FROM
            (
            SELECT
            a.startTime,endTime,GroupID
             FROM
            temp a
            GROUP BY a.startTime,endTime,GroupID
            ) ta order by WeekNos;
            ";
            SqlParameter[] parameters = { };
            IList<ALROREN.AM.Entity.Acss_TimeSectStages> list = new List<ALROREN.AM.Entity.Acss_TimeSectStages>();
            // groupId is written into the {0} placeholder by string.Format; no SqlParameter
            // carries it.
            using (IDataReader reader = DbHelperMSSQL.ExecuteReader(string.Format(sql, groupId)))
            {
                while (reader.Read())
                {
                    // Each result row carries startTime, endTime, GroupID and the joined WeekNos
                    // text, which is what UpdateSegNo later reads.
                    list.Add(new ALROREN.AM.Entity.Acss_TimeSectStages(reader));
                }
            }
            return list;
        }

        /// <summary>
        /// 数据库连接
        /// </summary>
        private static SqlConnection GetConnection()
        {
            // Returns a connection that is already open; whoever calls this owns it and must close
            // or dispose it.
            var conn = new SqlConnection(DbHelperMSSQL.connectionString);
            conn.Open();
            return conn;
        }

        /// <summary>
        /// 设置段号
        /// </summary>
        public void UpdateSegNo(int segNo, Acss_TimeSectStages sectTime)
        {
            // Six updates, one per slot, because a range found by GetSectTime may sit in any slot
            // column. Each one sets segnoN only on rows of the group and the listed weeks whose
            // slot N holds exactly that start and end. {0} receives generated parameter names,
            // never the week values themselves.
            string sql = @"
                update Acss_TimeSectD set  segno1=@SegNo  where GroupID=@GroupID and WeekNo in( {0}) 
                and Start1 = @StartTime and End1 = @EndTime;

                update Acss_TimeSectD set  segno2=@SegNo  where GroupID=@GroupID and WeekNo in( {0}) 
                and Start2 = @StartTime and End2 = @EndTime;

                update Acss_TimeSectD set  segno3=@SegNo  where GroupID=@GroupID and WeekNo in( {0}) 
                and Start3 = @StartTime and End3 = @EndTime;

                update Acss_TimeSectD set  segno4=@SegNo  where GroupID=@GroupID and WeekNo in( {0}) 
                and Start4 = @StartTime and End4 = @EndTime;

                update Acss_TimeSectD set  segno5=@SegNo  where GroupID=@GroupID and WeekNo in( {0}) 
                and Start5 = @StartTime and End5 = @EndTime;

                update Acss_TimeSectD set  segno6=@SegNo  where GroupID=@GroupID and WeekNo in( {0}) 
                and Start6 = @StartTime and End6 = @EndTime;
                ";
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@SegNo", (object)segNo));
            // A null GroupID, StartTime or EndTime is sent as DBNull. Under SQL Server's default
            // null handling an equality with NULL is not true, so such a call matches no rows.
            parameters.Add(new SqlParameter("@GroupID", (object)sectTime.GroupID ?? DBNull.Value));
            parameters.Add(new SqlParameter("@StartTime", (object)sectTime.StartTime ?? DBNull.Value));
            parameters.Add(new SqlParameter("@EndTime", (object)sectTime.EndTime ?? DBNull.Value));
            string weekNoList = string.Empty;
            // A WeekNos value such as '1,3' splits into two entries, producing '@WeekNo0,@WeekNo1'
            // with the values '1' and '3'. Empty pieces from doubled commas are dropped, and each
            // value is trimmed.
            string[] weekNos = Convert.ToString(sectTime.WeekNos).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < weekNos.Length; i++)
            {
                var pmName = "@WeekNo" + i;
                weekNoList += string.Format("{0},", pmName);
                parameters.Add(new SqlParameter(pmName, weekNos[i].Trim()));
            }
            // Removes the comma left after the last parameter name before the list is placed
            // inside IN( ).
            sql = string.Format(sql, weekNoList.TrimEnd(','));
            try
            {
                DbHelperMSSQL.ExecuteSql(sql, parameters.ToArray());
            }
            catch (Exception ex)
            {

            }
        }
        #endregion  ExtensionMethod
        #endregion  BasicMethod
    }
}
