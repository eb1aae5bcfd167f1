/*
 * Reads and writes rows of the Acss_VIORecord table through DbHelperMSSQL, each method building
 * its own parameterized SQL or calling a stored procedure. Single-row reads and paged reads both
 * pass their rows through ConvertRowToEntity, so the column names and types that method expects
 * must match what the select and the Pageation procedure return. Add returns the new identity
 * value, while Update, Delete and DeleteList report true only when at least one row changed.
 * Export and bulk copy work on raw DataTables rather than entities. The class holds no state, so
 * its methods can be called in any order.
 */
using Dapper;
using TordeNia.CardSystem.Function;
using ALROREN.AM.Entity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using ALROREN.AM.Interface;

namespace ALROREN.AM.DAL
{
    /// <summary>
    /// 数据访问类:Acss_VIORecord
    /// </summary>
    public class Acss_VIORecord: IAcss_VIORecord
    {
        public Acss_VIORecord()
        { }

        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(long AutoID)
        {
            // Counts rows with the given key, passed as a BigInt parameter; turning the count into
            // true or false is left to DbHelperMSSQL.Exists.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Acss_VIORecord");
            strSql.Append(" where AutoID=@AutoID");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt)			};
            parameters[0].Value = AutoID;

            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public long Add(Entity.Acss_VIORecord model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Acss_VIORecord(");
            strSql.Append("ControllerNo,RecordID,CompareType,UUID,UserName,CardType,CardID,Location,CapturedImg,CompareImg,Similarity,Threshold,FaceContrast,CompareDateTime)");
            strSql.Append(" values (");
            strSql.Append("@ControllerNo,@RecordID,@CompareType,@UUID,@UserName,@CardType,@CardID,@Location,@CapturedImg,@CompareImg,@Similarity,@Threshold,@FaceContrast,@CompareDateTime)");
            // The select runs in the same batch as the insert, so GetSingle reads back an identity
            // value instead of an affected-row count.
            strSql.Append(";select @@IDENTITY");
            // The Value assignments below address this array by index, so adding or reordering a
            // parameter here means shifting every index that follows; size -1 on the two image
            // columns declares varchar(max).
            SqlParameter[] parameters = {
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20),
					new SqlParameter("@RecordID", SqlDbType.SmallInt,2),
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
					new SqlParameter("@CompareDateTime", SqlDbType.DateTime)};
            parameters[0].Value = model.ControllerNo;
            parameters[1].Value = model.RecordID;
            parameters[2].Value = model.CompareType;
            parameters[3].Value = model.UUID;
            parameters[4].Value = model.UserName;
            parameters[5].Value = model.CardType;
            parameters[6].Value = model.CardID;
            parameters[7].Value = model.Location;
            parameters[8].Value = model.CapturedImg;
            parameters[9].Value = model.CompareImg;
            parameters[10].Value = model.Similarity;
            parameters[11].Value = model.Threshold;
            parameters[12].Value = model.FaceContrast;
            parameters[13].Value = model.CompareDateTime;

            object newId = DbHelperMSSQL.GetSingle(strSql.ToString(), parameters);
            // A null scalar means no id came back, and the method signals that with 0.
            if (newId == null)
            {
                return 0;
            }
            else
            {
                // @@IDENTITY comes back as a numeric value, which Convert.ToInt64 turns into the
                // long this method returns.
                return Convert.ToInt64(newId);
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Entity.Acss_VIORecord model)
        {
            // Overwrites every column of the row chosen by AutoID, so any field left unset on the
            // model is written with whatever default value the model holds.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Acss_VIORecord set ");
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
            strSql.Append("CompareDateTime=@CompareDateTime");
            strSql.Append(" where AutoID=@AutoID");
            SqlParameter[] parameters = {
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20),
					new SqlParameter("@RecordID", SqlDbType.SmallInt,2),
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
					new SqlParameter("@AutoID", SqlDbType.BigInt,8)};
            parameters[0].Value = model.ControllerNo;
            parameters[1].Value = model.RecordID;
            parameters[2].Value = model.CompareType;
            parameters[3].Value = model.UUID;
            parameters[4].Value = model.UserName;
            parameters[5].Value = model.CardType;
            parameters[6].Value = model.CardID;
            parameters[7].Value = model.Location;
            parameters[8].Value = model.CapturedImg;
            parameters[9].Value = model.CompareImg;
            parameters[10].Value = model.Similarity;
            parameters[11].Value = model.Threshold;
            parameters[12].Value = model.FaceContrast;
            parameters[13].Value = model.CompareDateTime;
            // AutoID is the last parameter and only selects the row; it is never itself changed.
            parameters[14].Value = model.AutoID;

            int rows = DbHelperMSSQL.ExecuteSql(strSql.ToString(), parameters);
            // True only when the key matched a row; a missing AutoID gives false rather than an
            // exception.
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
            strSql.Append("delete from Acss_VIORecord ");
            strSql.Append(" where AutoID=@AutoID");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt)			};
            parameters[0].Value = AutoID;

            // Same rule as Update: false when no row had that AutoID.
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
            // Accepts a comma-separated list such as "12, '34', x, 56": each piece is trimmed of
            // spaces and then of single quotes and is kept only if it parses as a long, so this
            // example keeps 12, 34 and 56 and drops x.
            List<string> ids = new List<string>();
            if (!string.IsNullOrWhiteSpace(AutoIDlist))
            {
                foreach (string item in AutoIDlist.Split(','))
                {
                    long id;
                    if (long.TryParse(item.Trim().Trim('\''), out id))
                    {
                        // Storing the parsed number rather than the raw piece normalizes text like
                        // "007" to 7 before it joins the IN list.
                        ids.Add(id.ToString());
                    }
                }
            }
            // When nothing parses, the method returns false without touching the database, which
            // also avoids building an empty IN ().
            if (ids.Count == 0)
            {
                return false;
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from Acss_VIORecord ");
            // The ids are written into the SQL text rather than passed as parameters; for the
            // example above the clause reads where AutoID in (12,34,56).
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
        public Entity.Acss_VIORecord GetModel(long AutoID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 AutoID,ControllerNo,RecordID,CompareType,UUID,UserName,CardType,CardID,Location,CapturedImg,CompareImg,Similarity,Threshold,FaceContrast,CompareDateTime from Acss_VIORecord ");
            strSql.Append(" where AutoID=@AutoID");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt)			};
            parameters[0].Value = AutoID;


            Entity.Acss_VIORecord model = new Entity.Acss_VIORecord();
            DataSet ds = DbHelperMSSQL.Query(strSql.ToString(), parameters);
            // top 1 means at most one row comes back; with none the method returns null, otherwise
            // that row is mapped by ConvertRowToEntity.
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
        /// 获得数据列表
        /// </summary>
        public List<Entity.Acss_VIORecord> GetListByPage(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // An empty filter becomes the always-true clause " where 2>1 " so Pageation always
            // receives a condition; a caller's Where is passed through unchanged and so must be a
            // complete clause in the same form.
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition", SqlDbType.VarChar, 8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar, 8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar, 8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar, 8000),
					new SqlParameter("@TableID", SqlDbType.VarChar, 8000)
                                         };
            // Only page size, page number, filter and order come from the caller; the table name,
            // the column list "*" and the key column CompareDateTime are fixed for this table.
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            parameters[3].Value = "Acss_VIORecord";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "CompareDateTime";
            // Pageation is read as returning two result sets: the page rows in table 0 and the
            // total number of matches in the first cell of table 1.
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            List<Entity.Acss_VIORecord> lst = new List<Entity.Acss_VIORecord>();
            // If no DataSet comes back, the list stays empty and RecordCount keeps the value the
            // caller passed in.
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    lst = this.ConvertDtToList(ds.Tables[0]);
                }
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return lst;
        }

        /// <summary>
        /// 得到导出的记录
        /// </summary>
        /// <returns></returns>
        public DataTable GetExportData(string @where)
        {
            // Builds the export with display column aliases: FaceContrast 1 maps to the success
            // label and any other value to the failure label, and CompareType values 1 to 4 each
            // map to a label, with any other value giving an empty string. The closing where 1=1
            // lets a caller's fragment that starts with "and", such as " and FaceContrast=1", be
            // appended directly.
            string strSql = "select \r\n\t                        [UserName] as 用户姓名,\r\n\t                        [CompareImg] as 比对图片,\r\n\t                        [CapturedImg] as 抓拍图片,\r\n\t                        [CardID] as 卡号,\r\n\t                        [ControllerNo] as 设备编号,\r\n\t                        case when [FaceContrast]=1 then '成功' else '失败' end as 比对结果,\r\n                            case when [CompareType]=1 then '人脸' \r\n\t\t\t\t\t\t\t     when [CompareType]=2 then '卡' \r\n\t\t\t\t\t\t\t     when [CompareType]=3 then '人脸+卡' \r\n\t\t\t\t\t\t\t     when [CompareType]=4 then '身份证' \r\n\t\t\t\t\t\t\t\t else '' end as 比对类型,\r\n\t                        [CompareDateTime] as 比对时间,\r\n\t                        [Similarity] as 相似度,\r\n                            [Threshold] as 阀值\r\n                          from Acss_VIORecord \r\n                          where 1=1 ";
            if (!string.IsNullOrWhiteSpace(where))
            {
                strSql += where;
            }
            // Rows come newest first, ordered by CompareDateTime.
            strSql += " order by CompareDateTime desc ";
            DataSet ds = DbHelperMSSQL.Query(strSql);
            // Returns null rather than an empty table when the helper gives no DataSet.
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    return ds.Tables[0];
                }
            }
            return null;
        }

        #endregion

        /// <summary>
        /// Copies every row of dt into Acss_VIORecord as one batch, because BatchSize equals the
        /// row count.
        /// </summary>
        public int BulkCopyRecord(DataTable dt)
        {
            using (SqlBulkCopy bulkCopy = new SqlBulkCopy(DbHelperMSSQL.connectionString))
            {
                bulkCopy.BatchSize = dt.Rows.Count;
                bulkCopy.DestinationTableName = "Acss_VIORecord";
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    // Each source column is mapped by name to the destination column at the same
                    // position, so dt's column order, not just its column names, decides where
                    // each value lands.
                    bulkCopy.ColumnMappings.Add(dt.Columns[i].ColumnName, i);
                }

                bulkCopy.WriteToServer(dt);
            }
            // Returns the number of source rows without asking the server how many it stored; a
            // failed copy surfaces as an exception from WriteToServer.
            return dt.Rows.Count;
        }

        #region 私有方法
        private List<Entity.Acss_VIORecord> ConvertDtToList(DataTable dt)
        {
            // Maps the rows in table order through ConvertRowToEntity; an empty table gives an
            // empty list.
            List<DataRow> rows = dt.AsEnumerable().ToList();
            List<Entity.Acss_VIORecord> InfoList = new List<Entity.Acss_VIORecord>();//初始化泛型集合对象
            foreach (DataRow dr in rows)
            {
                Entity.Acss_VIORecord cf = ConvertRowToEntity(dr);
                InfoList.Add(cf);
            }
            return InfoList;
        }

        /// <summary>
        /// DataRow.Field&lt;T&gt; requires the stored value's runtime type to match T exactly, so a
        /// change to a column type in the table or in the paging output surfaces here as an
        /// InvalidCastException. CardType is the only value-type column read as nullable; a DBNull
        /// in any other value-type column throws, while DBNull in a string column becomes null.
        /// </summary>
        private Entity.Acss_VIORecord ConvertRowToEntity(DataRow row)
        {
            Entity.Acss_VIORecord modle = new Entity.Acss_VIORecord();
            modle.AutoID = row.Field<long>("AutoID");
            modle.RecordID = row.Field<long>("RecordID");
            modle.UUID = row.Field<string>("UUID");
            modle.ControllerNo = row.Field<string>("ControllerNo");
            modle.UserName = row.Field<string>("UserName");
            modle.CardType = row.Field<short?>("CardType");
            modle.CardID = row.Field<string>("CardID");
            modle.Location = row.Field<string>("Location");
            modle.CompareType = row.Field<short>("CompareType");
            modle.CapturedImg = row.Field<string>("CapturedImg");
            modle.CompareImg = row.Field<string>("CompareImg");
            modle.Similarity = row.Field<decimal>("Similarity");
            modle.Threshold = row.Field<decimal>("Threshold");
            modle.FaceContrast = row.Field<bool>("FaceContrast");
            modle.CompareDateTime = row.Field<DateTime>("CompareDateTime");
            return modle;
        }
        #endregion


    }
}
