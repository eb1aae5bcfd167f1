/*
 * Stores and reads face or card comparison records in the Pub_VIORecord table. Single and bulk
 * inserts, updates and deletes are built as parameterized SQL or issued through SqlBulkCopy.
 * Single and paged reads come from the VW_Pub_VIORecord view and all pass through
 * ConvertRowToEntity, which needs the view's extra FullName, ModuleType and IsGuest columns. The
 * export query returns a DataTable with display headings instead of entities. Helper queries give
 * the next RecordID and check whether a person has a comparison after a given time, either
 * anywhere or at one controller. All database access goes through the static DbHelperMSSQL, and
 * the class holds no state.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using Dapper;
using TordeNia.CardSystem.Function;
using MELTERIA.Entity;
using MELTERIA.Interface;

namespace MELTERIA.DAL
{
    /// <summary>
    /// 视频比对记录
    /// </summary>
    public class Pub_VIORecord : IPub_VIORecord
    {
        /// <summary>
        /// The column list must include every column that ConvertRowToEntity reads, because a
        /// missing column makes DataRow.Field throw. Top 1 keeps GetModel to a single row per
        /// AutoID.
        /// </summary>
        const string SQL_SELECT_ONE = @"select top 1 AutoID,ControllerNo,RecordID,CompareType,UUID,UserName,CardType,FullName
                    ,CardID,Location,CapturedImg,CompareImg,Similarity,Threshold,FaceContrast,CompareDateTime,BindControllerNo,IsGuest,ModuleType 
                from VW_Pub_VIORecord";

        public Pub_VIORecord()
        { }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(long AutoID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Pub_VIORecord");
            strSql.Append(" where AutoID=@AutoID");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt)
			};
            parameters[0].Value = AutoID;

            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public long Add(MELTERIA.Entity.Pub_VIORecord model)
        {
            // The insert lists ModuleType and BindControllerNo but no AutoID, so the new key comes
            // from the server.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Pub_VIORecord(");
            strSql.Append("ControllerNo,RecordID,CompareType,UUID,UserName,CardType,CardID,Location,CapturedImg,CompareImg,Similarity,Threshold,FaceContrast,CompareDateTime,ModuleType,BindControllerNo)");
            strSql.Append(" values (");
            strSql.Append("@ControllerNo,@RecordID,@CompareType,@UUID,@UserName,@CardType,@CardID,@Location,@CapturedImg,@CompareImg,@Similarity,@Threshold,@FaceContrast,@CompareDateTime,@ModuleType,@BindControllerNo)");
            // The identity select runs in the same batch as the insert, so GetSingle gets the new
            // AutoID back. A null result is reported as 0.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20),
					new SqlParameter("@RecordID", SqlDbType.BigInt,8),
					new SqlParameter("@CompareType", SqlDbType.SmallInt,2),
					new SqlParameter("@UUID", SqlDbType.VarChar,40),
					new SqlParameter("@UserName", SqlDbType.VarChar,20),
					new SqlParameter("@CardType", SqlDbType.SmallInt,2),
					new SqlParameter("@CardID", SqlDbType.VarChar,20),
					new SqlParameter("@Location", SqlDbType.VarChar,50),
					new SqlParameter("@CapturedImg", SqlDbType.VarChar,-1),
					new SqlParameter("@CompareImg", SqlDbType.VarChar,-1),
					new SqlParameter("@Similarity", SqlDbType.SmallInt,2),
					new SqlParameter("@Threshold", SqlDbType.SmallInt,2),
					new SqlParameter("@FaceContrast", SqlDbType.Bit,1),
					new SqlParameter("@CompareDateTime", SqlDbType.DateTime),
					new SqlParameter("@ModuleType",SqlDbType.VarChar,20),
                    new SqlParameter("@BindControllerNo",SqlDbType.VarChar,20)
                                         
             };
            parameters[0].Value = model.ControllerNo;
            parameters[1].Value = model.RecordID;
            parameters[2].Value = model.CompareType;
            parameters[3].Value = model.UUID;
            parameters[4].Value = model.UserName;
            parameters[5].Value = model.CardType;
            parameters[6].Value = model.CardID;
            parameters[7].Value = model.Location;
            // A non-empty CapturedImgFile wins over CapturedImg, and the same rule applies to
            // CompareImgFile and CompareImg on the next line. For example, CapturedImgFile "" with
            // CapturedImg "abc" stores "abc".
            parameters[8].Value = (!string.IsNullOrEmpty(model.CapturedImgFile) ? model.CapturedImgFile : model.CapturedImg);
            parameters[9].Value = (!string.IsNullOrEmpty(model.CompareImgFile) ? model.CompareImgFile : model.CompareImg);
            parameters[10].Value = model.Similarity;
            parameters[11].Value = model.Threshold;
            parameters[12].Value = model.FaceContrast;
            parameters[13].Value = model.CompareDateTime;
            parameters[14].Value = model.ModuleType;
            parameters[15].Value = model.BindControllerNo;

            object newId = DbHelperMSSQL.GetSingle(strSql.ToString(), parameters);
            if (newId == null)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt64(newId);
            }
            
        }


        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(MELTERIA.Entity.Pub_VIORecord model)
        {
            StringBuilder strSql = new StringBuilder();
            // ModuleType is not in the set list, so an update keeps the stored module type
            // whatever the model holds.
            strSql.Append("update Pub_VIORecord set ");
            strSql.Append("ControllerNo=@ControllerNo,");
            strSql.Append("RecordID=@RecordID,");
            strSql.Append("CompareType=@CompareType,");
            strSql.Append("UUID=@UUID,");
            strSql.Append("UserName=@UserName,");
            strSql.Append("CardType=@CardType,");
            strSql.Append("CardID=@CardID,");
            strSql.Append("Location=@Location,");
            strSql.Append("CapturedImg=@CapturedImg,");
            strSql.Append("CompareImg=@CompareImg,");
            strSql.Append("Similarity=@Similarity,");
            strSql.Append("Threshold=@Threshold,");
            strSql.Append("FaceContrast=@FaceContrast,");
            strSql.Append("BindControllerNo=@BindControllerNo,");
            strSql.Append("CompareDateTime=@CompareDateTime");
            strSql.Append(" where AutoID=@AutoID");
            SqlParameter[] parameters = {
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20),
					new SqlParameter("@RecordID", SqlDbType.BigInt,8),
					new SqlParameter("@CompareType", SqlDbType.SmallInt,2),
					new SqlParameter("@UUID", SqlDbType.VarChar,40),
					new SqlParameter("@UserName", SqlDbType.VarChar,20),
					new SqlParameter("@CardType", SqlDbType.SmallInt,2),
					new SqlParameter("@CardID", SqlDbType.VarChar,20),
					new SqlParameter("@Location", SqlDbType.VarChar,50),
					new SqlParameter("@CapturedImg", SqlDbType.VarChar,-1),
					new SqlParameter("@CompareImg", SqlDbType.VarChar,-1),
					new SqlParameter("@Similarity", SqlDbType.SmallInt,2),
					new SqlParameter("@Threshold", SqlDbType.SmallInt,2),
					new SqlParameter("@FaceContrast", SqlDbType.Bit,1),
					new SqlParameter("@CompareDateTime", SqlDbType.DateTime),
					new SqlParameter("@AutoID", SqlDbType.BigInt,8),
                    new SqlParameter("@BindControllerNo",SqlDbType.VarChar,20)
             };
            // Indexes 14 and 15 hold AutoID and BindControllerNo, the reverse of the Add layout.
            // This is harmless because SqlClient matches parameters by name, but new fields must
            // be assigned to the index where they are declared.
            parameters[0].Value = model.ControllerNo;
            parameters[1].Value = model.RecordID;
            parameters[2].Value = model.CompareType;
            parameters[3].Value = model.UUID;
            parameters[4].Value = model.UserName;
            parameters[5].Value = model.CardType;
            parameters[6].Value = model.CardID;
            parameters[7].Value = model.Location;
            parameters[8].Value = (!string.IsNullOrEmpty(model.CapturedImgFile) ? model.CapturedImgFile : model.CapturedImg);
            parameters[9].Value = (!string.IsNullOrEmpty(model.CompareImgFile) ? model.CompareImgFile : model.CompareImg);
            parameters[10].Value = model.Similarity;
            parameters[11].Value = model.Threshold;
            parameters[12].Value = model.FaceContrast;
            parameters[13].Value = model.CompareDateTime;
            parameters[14].Value = model.AutoID;
            parameters[15].Value = model.BindControllerNo;

            // True only when at least one row had the given AutoID. A missing row gives false, not
            // an exception.
            int rows = DbHelperMSSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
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
        public bool Delete(long AutoID)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from Pub_VIORecord ");
            strSql.Append(" where AutoID=@AutoID");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt)			};
            parameters[0].Value = AutoID;

            int rows = DbHelperMSSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public bool DeleteList(string AutoIDlist)
        {
            List<string> ids = new List<string>();
            // The list is comma separated, and each piece has spaces and then single quotes
            // trimmed before parsing. For example, "'12', 7" becomes "12,7". A null or empty list
            // splits into one empty piece, fails parsing and returns false. Any bad piece stops
            // the method before anything is deleted.
            foreach (string item in (AutoIDlist ?? string.Empty).Split(','))
            {
                long id;
                if (!long.TryParse(item.Trim().Trim('\''), out id))
                {
                    return false;
                }
                ids.Add(id.ToString());
            }

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from Pub_VIORecord ");
            // The IN list is rebuilt from the parsed long values, not from the caller's text, so
            // only numbers reach the statement.
            strSql.Append(" where AutoID in (" + string.Join(",", ids) + ")  ");
            int rows = DbHelperMSSQL.ExecuteSql(strSql.ToString());
            if (rows > 0)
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
        public MELTERIA.Entity.Pub_VIORecord GetModel(long AutoID)
        {

            StringBuilder strSql = new StringBuilder(SQL_SELECT_ONE);
            strSql.Append(" where AutoID=@AutoID");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt)			};
            parameters[0].Value = AutoID;

            DataSet ds = DbHelperMSSQL.Query(strSql.ToString(), parameters);
            
            // Only table 0 is inspected. A row there goes through ConvertRowToEntity, which throws
            // if its ModuleType is empty.
            if (ds.Tables[0].Rows.Count > 0)
            {
                return ConvertRowToEntity(ds.Tables[0].Rows[0]);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public List<MELTERIA.Entity.Pub_VIORecord> GetListByPage(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            if (string.IsNullOrWhiteSpace(Where))
            {
                // Callers supply the full clause including "where". The always-true default keeps
                // the condition argument non-empty when no filter is given.
                Where = " where 2>1 ";
            }

            SqlParameter[] parameters = 
            {
				new SqlParameter("@PageSize", SqlDbType.Int, 4),
				new SqlParameter("@PageIndex", SqlDbType.Int, 4),
				new SqlParameter("@Condition", SqlDbType.VarChar,8000),
				new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
				new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
				new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
				new SqlParameter("@TableID", SqlDbType.VarChar,8000)
            };

            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where; //Where条件语句
            // The view is paged, not the base table, so FullName and IsGuest are present for
            // ConvertDtToList, and CompareDateTime is given as the key column.
            parameters[3].Value = "VW_Pub_VIORecord"; //表名或多个表的连接语句----**********表名**********   
            parameters[4].Value = "*"; //返回的列名字符串,*代表所有
            parameters[5].Value = OrderBy;     //排序方式
            parameters[6].Value = "CompareDateTime";   //唯一键字段名  如：ID

            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            List<MELTERIA.Entity.Pub_VIORecord> items = new List<MELTERIA.Entity.Pub_VIORecord>();

            // Table 0 holds the page rows and table 1 holds the total count in its first cell. If
            // ds is null, an empty list is returned and RecordCount keeps the caller's value.
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    items = ConvertDtToList(ds.Tables[0]);
                }

                //总数量数据中的第一行第一列
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }

            return items;
        }

        /// <summary>
        /// 获取记录列表，然后可用于ToExcel的方法生成Excel文件
        /// </summary>
        public System.Data.DataTable GetExportData(string where, string moduleType)
        {
            // Columns get display headings. The device name is looked up from Pub_VideoCtrl by
            // ControllerNo, and FaceContrast 1 maps to success. CompareType 1 to 4 map to their
            // labels and any other value maps to an empty string. A guest flag comes from
            // Pub_FaceEnroll by UUID, with a missing or 0 IsGuest reading as no. Only when
            // moduleType equals "177" is the BindControllerNo column added through {0}.
            string strSql = string.Format( @"select 
	                        [UserName] as 用户姓名,
	                        [CompareImg] as 比对图片,
	                        [CapturedImg] as 抓拍图片,
	                        [CardID] as 卡号,
	                        [ControllerNo] as 设备编号,
	                        (select FullName from Pub_VideoCtrl where Pub_VideoCtrl.ControllerNo=Pub_VIORecord.ControllerNo) as 设备名称,
	                        case when [FaceContrast]=1 then '成功' else '失败' end as 比对结果,
                            case when [CompareType]=1 then '人脸' 
							     when [CompareType]=2 then '卡' 
							     when [CompareType]=3 then '人脸+卡' 
							     when [CompareType]=4 then '身份证' 
								 else '' end as 比对类型,
	                        [CompareDateTime] as 比对时间,
	                        [Similarity] as 相似度,
                            [Threshold] as 阀值,
	                        (case when isnull((select IsGuest from Pub_FaceEnroll where Pub_FaceEnroll.UUID=Pub_VIORecord.UUID),0)=0 then '否' else '是' end) as 是否访客
	                        {0}
                          from Pub_VIORecord 
                          where 1=1 ", moduleType == "177" ? ",BindControllerNo as 梯控控制器" : "");

            // The caller's text is appended after "where 1=1", so it must start with a connector
            // such as " and ...".
            if (!string.IsNullOrWhiteSpace(where))
            {
                strSql += where;
            }

            strSql += " order by CompareDateTime desc ";

            // Rows are sorted newest first. Null is returned when the helper gives no DataSet or
            // no first table.
            DataSet ds = DbHelperMSSQL.Query(strSql);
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
            // The copier opens its own connection from DbHelperMSSQL.connectionString rather than
            // going through the helper's query methods.
            using (SqlBulkCopy bcp = new SqlBulkCopy(DbHelperMSSQL.connectionString))
            {
                // The batch size equals the row count, so all rows go in one batch. An empty table
                // sets it to 0, which SqlBulkCopy also treats as a single batch.
                bcp.BatchSize = dt.Rows.Count;
                bcp.DestinationTableName = "Pub_VIORecord";

                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    // Each source column is mapped by name to the destination column at the same
                    // position. The DataTable's columns must therefore be in Pub_VIORecord's
                    // column order.
                    bcp.ColumnMappings.Add(dt.Columns[i].ColumnName, i);
                }
                bcp.WriteToServer(dt);
            }

            // The count is the number of rows in the input table, not a figure reported by the
            // server.
            return dt.Rows.Count;
        }

        private List<MELTERIA.Entity.Pub_VIORecord> ConvertDtToList(DataTable dt)
        {
            // Rows are converted in table order, so the page keeps the order that Pageation
            // returned. A row with an empty ModuleType makes the whole call throw.
            List<DataRow> list = dt.AsEnumerable().ToList<DataRow>();
            List<MELTERIA.Entity.Pub_VIORecord> items = new List<MELTERIA.Entity.Pub_VIORecord>();

            foreach (DataRow row in list)
            {
                var ent = ConvertRowToEntity(row); 
                items.Add(ent);
            }

            return items;
        }

        private MELTERIA.Entity.Pub_VIORecord ConvertRowToEntity(DataRow row)
        {
            // ModuleType is required because the entity constructor takes it. A null or empty
            // value throws ArgumentNullException instead of returning a partial entity.
            var moduleType = row.Field<string>("ModuleType");
            if (string.IsNullOrEmpty(moduleType))
            {
                throw new ArgumentNullException("ModuleType");
            }

            var ent = new MELTERIA.Entity.Pub_VIORecord(moduleType);

            // Field with a non-nullable type throws on DBNull. Of the typed reads, only CardType
            // tolerates a null, being read as short?.
            ent.AutoID = row.Field<long>("AutoID");
            ent.RecordID = row.Field<long>("RecordID");
            ent.UUID = row.Field<string>("UUID");
            ent.ControllerNo = row.Field<string>("ControllerNo");
            ent.FullName = row.Field<string>("FullName");
            ent.UserName = row.Field<string>("UserName");
            ent.CardType = row.Field<short?>("CardType");
            ent.CardID = row.Field<string>("CardID");
            ent.Location = row.Field<string>("Location");
            ent.CompareType = row.Field<short>("CompareType");
            ent.CapturedImg = row.Field<string>("CapturedImg");
            ent.CompareImg = row.Field<string>("CompareImg");
            ent.Similarity = row.Field<decimal>("Similarity");
            ent.Threshold = row.Field<decimal>("Threshold");
            ent.FaceContrast = row.Field<bool>("FaceContrast");
            ent.CompareDateTime = row.Field<DateTime>("CompareDateTime");
            // The indexer with ToString turns a DBNull BindControllerNo into an empty string
            // instead of throwing.
            ent.BindControllerNo = row["BindControllerNo"].ToString();

            // IsGuest is set only when the column has a value, so otherwise it keeps the entity's
            // default.
            if (row["IsGuest"] != DBNull.Value)
            {
                ent.IsGuest = Convert.ToBoolean(row["IsGuest"]);
            }

            return ent;
        }

        /// <summary>   
        /// 获取表中的虚拟ID   
        /// </summary>   
        /// <returns></returns>   
        public long GetRecordTemporaryId()
        {
            long id = 0;
            // The next id is the largest RecordID plus 1, or 1 for an empty table because ISNULL
            // turns the null maximum into 0. For example, a maximum of 41 gives 42. The aggregate
            // always yields one row, which is why the Read result is not checked.
            string sql_search = " select ISNULL(MAX(RecordID),0) + 1 currentId from Pub_VIORecord ";
            using (SqlDataReader reader = DbHelperMSSQL.ExecuteReader(sql_search))
            {
                reader.Read();
                id = Convert.ToInt64(reader["currentId"]);
                reader.Close();
            }    
                
            return id;
        }

        /// <summary>
        /// 判断数据库中，某人员在某时间点后是否存在识别记录
        /// </summary>
        public bool ExistRecordRecently(string uuid, DateTime dtCompareDateTime)
        {
            // The count is handed to DbHelperMSSQL.Exists, which decides the boolean from it.
            string strSql = @"
            select COUNT(*) from Pub_VIORecord 
            where UUID=@UUID and CompareDateTime>@CompareDateTime ";
            SqlParameter[] parameters = {
					new SqlParameter("@UUID", SqlDbType.VarChar,40),
					new SqlParameter("@CompareDateTime", SqlDbType.VarChar,20)
             };
            // A null uuid is sent as an empty string. The time goes as text in yyyy-MM-dd HH:mm:ss
            // form, so fractions of a second are dropped before the server compares it with
            // CompareDateTime.
            parameters[0].Value = uuid ?? string.Empty;
            parameters[1].Value = dtCompareDateTime.ToString("yyyy-MM-dd HH:mm:ss");

            return DbHelperMSSQL.Exists(strSql, parameters);
        }

        /// <summary>
        /// 判断数据库中，某人员在某时间点后是否存在识别记录
        /// </summary>
        public bool ExistRecordRecently(string uuid, string controllerNo, DateTime dtCompareDateTime)
        {
            // A match must be at this controller, after the given time, and also after the newest
            // record of the same person at any other controller since that time. With no record
            // elsewhere, the fallback 2000-1-1 leaves only the first rule. For example, with a
            // time of 10:00 and records at A 10:05, B 10:10 and A 10:15, asking about A gives true
            // because 10:15 is after 10:10. Without the A 10:15 record the answer is false.
            string strSql = @"
            select COUNT(*) from Pub_VIORecord 
            where UUID=@UUID and CompareDateTime>@CompareDateTime and ControllerNo=@ControllerNo
              and CompareDateTime>isnull( (select top 1 CompareDateTime from Pub_VIORecord 
                  where UUID=@UUID and CompareDateTime>@CompareDateTime and ControllerNo<>@ControllerNo order by CompareDateTime desc), CAST('2000-1-1' as datetime) )";
            SqlParameter[] parameters = {
					new SqlParameter("@UUID", SqlDbType.VarChar,40),
					new SqlParameter("@CompareDateTime", SqlDbType.VarChar,20),
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20)
             };
            // A null uuid or controllerNo becomes an empty string. The time is sent as
            // seconds-precision text, the same as in the two-argument overload.
            parameters[0].Value = uuid ?? string.Empty;
            parameters[1].Value = dtCompareDateTime.ToString("yyyy-MM-dd HH:mm:ss");
            parameters[2].Value = controllerNo ?? string.Empty;

            return DbHelperMSSQL.Exists(strSql, parameters);
        }
        #endregion  BasicMethod
    }
}
