/*
 * Reads and writes face enrollment rows in Acss_FaceEnroll, keyed by UUID, through two routes.
 * Single-row lookups, updates, deletes and paging go through DbHelperMSSQL with hand-built
 * SqlParameter arrays. Inserts and the controller and UUID queries go through Dapper, on
 * connections from GetConnection or built from DbHelperMSSQL.connectionString. Rows read into
 * DataSets become entities through ConvertRowToEntity, either alone or through ConvertDtToList, so
 * every select that feeds it must return all the columns it reads. Bulk import comes in two forms:
 * a per-row Dapper insert, and a SqlBulkCopy from a DataTable whose columns follow the table's
 * column order.
 */
using TordeNia.CardSystem.Function;
using Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace ALROREN.AM.DAL
{
    /// <summary>
    /// 人脸数据 Acss_FaceEnroll
    /// </summary>
    public class Acss_FaceEnroll : ALROREN.AM.Interface.IAcss_FaceEnroll
    {
        public Acss_FaceEnroll()
        { }
        #region  BasicMethod
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string UUID)
        {
            // Counts rows with the given UUID. The parameter is typed varchar(40), so a longer
            // value is cut to 40 characters before the comparison.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Acss_FaceEnroll");
            strSql.Append(" where UUID=@UUID ");
            SqlParameter[] parameters = {
					new SqlParameter("@UUID", SqlDbType.VarChar,40)			};
            parameters[0].Value = UUID;

            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public ALROREN.AM.Entity.Acss_FaceEnroll GetModelByCardId(string cardId)
        {
            // Does the same lookup as GetModel but on CardID. With top 1 and no order by, several
            // faces sharing a card number yield one of them in no fixed order. Returns null when
            // nothing matches.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 * from Acss_FaceEnroll ");
            strSql.Append(" where CardID=@CardID ");
            SqlParameter[] parameters = {
					new SqlParameter("@CardID", cardId)			};

            ALROREN.AM.Entity.Acss_FaceEnroll model = new ALROREN.AM.Entity.Acss_FaceEnroll();
            DataSet ds = DbHelperMSSQL.Query(strSql.ToString(), parameters);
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
        /// 增加一条数据
        /// </summary>
        public bool Add(ALROREN.AM.Entity.Acss_FaceEnroll model)
        {
            // Dapper binds each @name to the model property of that name. A new column therefore
            // needs the column list, the values list and a matching entity property to agree.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Acss_FaceEnroll(");
            strSql.Append("UUID,UserName,RegisterTime,ExpiryTime,CardType,CardID,CertificationType,Gender,FaceImgData,FaceFeature,STATUS,AllGrant,GrantID,Remark,COperID,CDateTime,LMOperID,LMDateTime)");
            strSql.Append(" values (");
            strSql.Append("@UUID,@UserName,@RegisterTime,@ExpiryTime,@CardType,@CardID,@CertificationType,@Gender,@FaceImgData,@FaceFeature,@STATUS,@AllGrant,@GrantID,@Remark,@COperID,@CDateTime,@LMOperID,@LMDateTime)");
            int result = 0;
            using (SqlConnection conn = GetConnection())
            {
                result = conn.Execute(strSql.ToString(), model);
            }
            // True when the insert affected a row. A key or constraint violation comes back as an
            // exception from Execute, not as false.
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
        /// dapper做导入，性能不如批量表导入
        /// </summary>
        public bool BatchAdd(List<ALROREN.AM.Entity.Acss_FaceEnroll> list)
        {
            // Uses the same statement as Add. Passing a list makes Dapper run the insert once per
            // element and return the sum of affected rows.
            String sql = @" insert into Acss_FaceEnroll( 
                           UUID
                            ,UserName
                            ,RegisterTime
                            ,ExpiryTime
                            ,CardType
                            ,CardID
                            ,CertificationType
                            ,Gender
                            ,FaceImgData
                            ,FaceFeature
                            ,STATUS
                            ,AllGrant
                            ,GrantID
                            ,Remark
                            ,COperID
                            ,CDateTime
                            ,LMOperID
                            ,LMDateTime)
                          values (@UUID,@UserName,@RegisterTime,@ExpiryTime,@CardType,@CardID,@CertificationType,@Gender,@FaceImgData,@FaceFeature,@STATUS,@AllGrant,@GrantID,@Remark,@COperID,@CDateTime,@LMOperID,@LMDateTime )";
            int result = 0;
            using (IDbConnection conn = new SqlConnection(DbHelperMSSQL.connectionString))
            {
                // No transaction is supplied, so each row commits on its own, and rows written
                // before a failing one remain in the table.
                result = conn.Execute(sql, list);
            }
            // An empty list runs no statement, leaves result at 0 and returns false.
            return result > 0;
        }


        /// <summary>
        /// 批量导入人脸数据
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public bool BulkCopyFace(DataTable dt)
        {
            // Columns are matched by position. DataTable column i goes to the i-th column of
            // Acss_FaceEnroll whatever its name, so the DataTable must list its columns in the
            // table's column order.
            using (SqlBulkCopy sbc = new SqlBulkCopy(DbHelperMSSQL.connectionString))
            {
                //设置每次传输的行数 
                sbc.BatchSize = dt.Rows.Count;
                //服务器上目标表的名称
                sbc.DestinationTableName = "Acss_FaceEnroll";
                //建立字段之间的一一对应关系：datatable的列名对应目标表的列序号
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    sbc.ColumnMappings.Add(dt.Columns[i].ColumnName, i);
                }
                sbc.WriteToServer(dt);
            }
            // Returns true whenever WriteToServer returns. Failures show up only as exceptions.
            return true;
        }


        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(ALROREN.AM.Entity.Acss_FaceEnroll model)
        {
            // Overwrites every editable column of the row with this UUID. RegisterTime, COperID
            // and CDateTime are not in the set list, so the creation data stays as inserted.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Acss_FaceEnroll set ");
            strSql.Append("UserName=@UserName,");
            strSql.Append("ExpiryTime=@ExpiryTime,");
            strSql.Append("CardType=@CardType,");
            strSql.Append("CardID=@CardID,");
            strSql.Append("CertificationType=@CertificationType,");
            strSql.Append("Gender=@Gender,");
            strSql.Append("FaceImgData=@FaceImgData,");
            strSql.Append("FaceFeature=@FaceFeature,");
            strSql.Append("Status=@Status,");
            strSql.Append("AllGrant=@AllGrant,");
            strSql.Append("GrantID=@GrantID,");
            strSql.Append("Remark=@Remark,");
            strSql.Append("LMOperID=@LMOperID,");
            strSql.Append("LMDateTime=@LMDateTime");
            strSql.Append(" where UUID=@UUID ");
            SqlParameter[] parameters = {
					new SqlParameter("@UserName", model.UserName),
					new SqlParameter("@ExpiryTime", model.ExpiryTime),
					new SqlParameter("@CardType", model.CardType),
					new SqlParameter("@CardID", model.CardID),
					new SqlParameter("@CertificationType", model.CertificationType),
					new SqlParameter("@Gender", model.Gender),
					new SqlParameter("@FaceImgData", model.FaceImgData),
					new SqlParameter("@FaceFeature", model.FaceFeature),
					new SqlParameter("@Status", model.Status),
					new SqlParameter("@AllGrant", model.AllGrant),
					new SqlParameter("@GrantID", model.GrantID),
					new SqlParameter("@Remark", model.Remark),
					new SqlParameter("@LMOperID", model.LMOperID),
					new SqlParameter("@LMDateTime", model.LMDateTime),
					new SqlParameter("@UUID", model.UUID)};

            // False when no row has that UUID.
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
        public bool Delete(string UUID)
        {
            // Removes the row with this UUID. Returns false when nothing matched.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from Acss_FaceEnroll ");
            strSql.Append(" where UUID=@UUID ");
            SqlParameter[] parameters = {
					new SqlParameter("@UUID", SqlDbType.VarChar,40)			};
            parameters[0].Value = UUID;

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
        /// 得到一个对象实体
        /// </summary>
        public ALROREN.AM.Entity.Acss_FaceEnroll GetModel(string UUID)
        {
            // Returns the row for the UUID mapped through ConvertRowToEntity, or null when there
            // is none.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 * from Acss_FaceEnroll ");
            strSql.Append(" where UUID=@UUID ");
            SqlParameter[] parameters = {
					new SqlParameter("@UUID", SqlDbType.VarChar,40)			};
            parameters[0].Value = UUID;

            ALROREN.AM.Entity.Acss_FaceEnroll model = new ALROREN.AM.Entity.Acss_FaceEnroll();
            DataSet ds = DbHelperMSSQL.Query(strSql.ToString(), parameters);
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
        /// 获得分页数据列表
        /// </summary>
        public List<ALROREN.AM.Entity.Acss_FaceEnroll> GetListByPage(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // The condition is passed as a whole clause that includes the where keyword. A blank
            // one becomes an always-true clause, so Pageation always receives a condition.
            if (String.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }
            SqlParameter[] parameters = {
                    new SqlParameter("@PageSize", SqlDbType.Int, 4),
					new SqlParameter("@PageIndex", SqlDbType.Int, 4),
					new SqlParameter("@Condition",SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable",SqlDbType.VarChar,8000),
					new SqlParameter("@SelectField",SqlDbType.VarChar,8000),
					new SqlParameter("@OrderBy",SqlDbType.VarChar,8000),
					new SqlParameter("@TableID",SqlDbType.VarChar,8000),
                    };
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            parameters[3].Value = "Acss_FaceEnroll";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            // RegisterTime goes in as the TableID argument, alongside the table name, the select
            // list "*" and the caller's order.
            parameters[6].Value = "RegisterTime";
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            List<ALROREN.AM.Entity.Acss_FaceEnroll> ls = new List<ALROREN.AM.Entity.Acss_FaceEnroll>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    ls = ConvertDtToList(ds.Tables[0]);
                }
                // The second result set's first cell holds the total record count, which is
                // written back through RecordCount. If ds is null, RecordCount keeps the caller's
                // value and the list is empty.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return ls;
        }

        /// <summary>
        /// 根据设备列表获取人脸
        /// </summary>
        public List<ALROREN.AM.Entity.Acss_FaceEnrollVCDto> GetListByControllerNos(List<string> controllerNos)
        {
            // Lists faces that have a specific grant, one row per controller the grant reaches.
            // GrantID leads to Acss_VGrantM, its Acss_VGrantD rows name controllers, and
            // Acss_VideoCtrl keeps those in the requested list. AllGrant faces are excluded here
            // and come from GetAllGrantList. A face granted to two listed controllers appears
            // twice, once with each ControllerNo. Ordering by ControllerNo keeps each controller's
            // faces together.
            String strSql = @" select v.ControllerNo,f.* from [Acss_FaceEnroll] f
                            inner join [Acss_VGrantM] m
                            on f.GrantID=m.AutoID
                            inner join [Acss_VGrantD] d
                            on d.GrantID=m.AutoID
                            inner join [Acss_VideoCtrl] v
                            on v.ControllerNo=d.ControllerNo
                            where f.AllGrant=0 
                                    and f.GrantID is not null 
                                    and v.ControllerNo in @ControllerNos
                            order by v.ControllerNo ";
            List<ALROREN.AM.Entity.Acss_FaceEnrollVCDto> list = new List<ALROREN.AM.Entity.Acss_FaceEnrollVCDto>();
            using (IDbConnection conn = GetConnection())
            {
                // Dapper expands the list into one parameter per element for the in clause. Each
                // row maps by column name onto the DTO, including ControllerNo.
                list = conn.Query<ALROREN.AM.Entity.Acss_FaceEnrollVCDto>(strSql, new { ControllerNos = controllerNos }).ToList();
            }
            return list;
        }

        /// <summary>
        /// 获取所有全通人物
        /// </summary>
        public List<ALROREN.AM.Entity.Acss_FaceEnroll> GetAllGrantList()
        {
            // Reads faces flagged AllGrant=1 with no grant joins, mapped the same way as the paged
            // list.
            String strSql = "select * from Acss_FaceEnroll where AllGrant=1 ";
            DataSet ds = DbHelperMSSQL.Query(strSql.ToString());
            List<ALROREN.AM.Entity.Acss_FaceEnroll> ls = new List<ALROREN.AM.Entity.Acss_FaceEnroll>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    ls = ConvertDtToList(ds.Tables[0]);
                }
            }
            return ls;
        }

        /// <summary>
        /// 获取所有人脸的UUID
        /// </summary>
        public List<string> GetAllFaceUUIDList()
        {
            // Selects only the UUID column, which Dapper reads straight into strings with no
            // entity mapping.
            String strSql = "select UUID from Acss_FaceEnroll ";
            List<string> list = new List<string>();
            using (SqlConnection conn = GetConnection())
            {
                list = conn.Query<string>(strSql).ToList();
            }
            return list;
        }

        #endregion  BasicMethod
        #region ExtensionMethod

        /// <summary>
        /// datatable 转换为实体
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private List<ALROREN.AM.Entity.Acss_FaceEnroll> ConvertDtToList(DataTable dt)
        {
            // Maps rows in table order. An empty table yields an empty list.
            List<DataRow> rowItems = dt.AsEnumerable().ToList();
            var list = new List<ALROREN.AM.Entity.Acss_FaceEnroll>();
            foreach (DataRow row in rowItems)
            {
                ALROREN.AM.Entity.Acss_FaceEnroll model = ConvertRowToEntity(row);
                list.Add(model);
            }
            return list;
        }


        /// <summary>
        /// row 转换为实体
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private ALROREN.AM.Entity.Acss_FaceEnroll ConvertRowToEntity(DataRow row)
        {
            // Field<T> unboxes exactly, so each column must arrive as the matching SQL type, such
            // as smallint for short, bit for bool and int for GrantID. RegisterTime,
            // CertificationType, STATUS and AllGrant are read as non-nullable, so a DBNull in any
            // of them throws InvalidCastException.
            ALROREN.AM.Entity.Acss_FaceEnroll model = new ALROREN.AM.Entity.Acss_FaceEnroll();
            model.UUID = row.Field<string>("UUID");
            model.UserName = row.Field<string>("UserName");
            model.RegisterTime = row.Field<DateTime>("RegisterTime");
            model.ExpiryTime = row.Field<DateTime?>("ExpiryTime");
            model.CardType = row.Field<short?>("CardType");
            model.CardID = row.Field<string>("CardID");
            model.CertificationType = row.Field<Int16>("CertificationType");
            model.Gender = row.Field<short?>("Gender");
            model.FaceImgData = row.Field<string>("FaceImgData");
            model.FaceFeature = row.Field<string>("FaceFeature");
            model.Status = row.Field<Int16>("STATUS");
            model.AllGrant = row.Field<bool>("AllGrant");
            model.GrantID = row.Field<int?>("GrantID");
            model.Remark = row.Field<string>("Remark");
            // COperID and LMOperID come from smallint columns and are widened to int?, with null
            // kept as null.
            model.COperID = row.Field<short?>("COperID") == null ? (int?)null : row.Field<short?>("COperID");
            model.LMOperID = row.Field<short?>("LMOperID") == null ? (int?)null : row.Field<short?>("LMOperID");
            model.CDateTime = row.Field<DateTime?>("CDateTime");
            model.LMDateTime = row.Field<DateTime?>("LMDateTime");
            return model;
        }
        /// <summary>
        /// Returns a connection that is already open. The caller owns it and disposes it with
        /// using.
        /// </summary>
        private static SqlConnection GetConnection()
        {
            SqlConnection conn = new SqlConnection(DbHelperMSSQL.connectionString);
            conn.Open();
            return conn;
        }
        #endregion  ExtensionMethod

    }
}
