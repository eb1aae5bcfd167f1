/*
 * Reads and writes rows of the Acss_VideoCtrl table, with each public method building its own
 * parameterized SQL and returning a success flag, one entity or a list. Inserts, updates, deletes
 * and timestamp setters go through DbHelperMSSQL.ExecuteSql and report true only when at least one
 * row was affected. Most reads fill a DataSet and map rows through ConvertRowToEntity, either
 * directly or via ConvertDtToList, so the column-to-property mapping lives in one place.
 * GetVCGrantStatus maps its own narrower projection, and GetList uses Dapper on a connection from
 * GetConnection. The class keeps no fields, so its methods can be called in any order.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using ALROREN.AM.Interface;
using TordeNia.CardSystem.Function;
using ALROREN.AM.Entity;
using System.Collections.Generic;
using System.Linq;

using System.Data.Common;
using Dapper;

namespace ALROREN.AM.DAL
{
    /// <summary>
	/// 数据访问类:Acss_VideoCtrl
	/// </summary>
	public class Acss_VideoCtrl : IAcss_VideoCtrl
	{
		public Acss_VideoCtrl()
		{}

		/// <summary>
		/// 增加一条数据
		/// </summary>
        public bool Add(ALROREN.AM.Entity.Acss_VideoCtrl model)
		{
			// Twelve columns are written from the model; LRFaceDateTime, LRIORecordDateTime and
			// LDFaceDateTime are not in the column list, so a new row gets whatever the table
			// supplies for them.
			StringBuilder strSql=new StringBuilder();
            strSql.Append("insert into Acss_VideoCtrl(");
            strSql.Append("ControllerNo,Address,PortNo,Location,IsEnroll,IsBind,SerialNo,Remark,COperID,CDateTime,LMOperID,LMDateTime)");
			strSql.Append(" values (");
            strSql.Append("@ControllerNo,@Address,@PortNo,@Location,@IsEnroll,@IsBind,@SerialNo,@Remark,@COperID,@CDateTime,@LMOperID,@LMDateTime)");
			// Each parameter has an explicit SQL type and size, and values are assigned by array
			// index below, so the order of this array must match those index assignments.
			SqlParameter[] parameters = {
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20),
					new SqlParameter("@Address", SqlDbType.VarChar,20),
					new SqlParameter("@PortNo", SqlDbType.SmallInt,2),
					new SqlParameter("@Location", SqlDbType.VarChar,50),
					new SqlParameter("@IsEnroll", SqlDbType.Bit,1),
                    new SqlParameter("@IsBind", SqlDbType.Bit,1),
					new SqlParameter("@SerialNo", SqlDbType.VarChar,20),
					new SqlParameter("@Remark", SqlDbType.VarChar,200),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
			parameters[0].Value = model.ControllerNo;
			parameters[1].Value = model.Address;
			parameters[2].Value = model.PortNo;
			parameters[3].Value = model.Location;
			parameters[4].Value = model.IsEnroll;
            parameters[5].Value = model.IsBind;
			parameters[6].Value = model.SerialNo;
			parameters[7].Value = model.Remark;
			parameters[8].Value = model.COperID;
			parameters[9].Value = model.CDateTime;
			parameters[10].Value = model.LMOperID;
			parameters[11].Value = model.LMDateTime;

            // An insert that affects no rows yields false.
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
		/// 更新一条数据
		/// </summary>
        public bool Update(ALROREN.AM.Entity.Acss_VideoCtrl model)
		{
			// Rows are matched on ControllerNo, which is not itself changed, and COperID and
			// CDateTime are left out of the SET list, so the creation data stays as inserted. An
			// unknown ControllerNo affects zero rows and returns false.
			StringBuilder strSql=new StringBuilder();
            strSql.Append("update Acss_VideoCtrl set ");
            strSql.Append("Address=@Address,");
			strSql.Append("PortNo=@PortNo,");
			strSql.Append("Location=@Location,");
			strSql.Append("IsEnroll=@IsEnroll,");
            strSql.Append("IsBind=@IsBind,");
			strSql.Append("SerialNo=@SerialNo,");
			strSql.Append("Remark=@Remark,");
			strSql.Append("LMOperID=@LMOperID,");
			strSql.Append("LMDateTime=@LMDateTime");
			strSql.Append(" where ControllerNo=@ControllerNo ");
            // Unlike Add, these parameters take their SQL types from the .NET values of the model
            // properties.
            SqlParameter[] parameters = {				
					new SqlParameter("@Address", model.Address),
					new SqlParameter("@PortNo",  model.PortNo),
					new SqlParameter("@Location",  model.Location),
					new SqlParameter("@IsEnroll", model.IsEnroll),
                    new SqlParameter("@IsBind", model.IsBind),
					new SqlParameter("@SerialNo", model.SerialNo),
					new SqlParameter("@Remark", model.Remark),
					new SqlParameter("@LMOperID", model.LMOperID),
					new SqlParameter("@LMDateTime", model.LMDateTime),

                    new SqlParameter("@ControllerNo", model.ControllerNo)};
			int rows=DbHelperMSSQL.ExecuteSql(strSql.ToString(),parameters);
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
        /// 校验Ip是否已经存在，存在返回true 不存在返回false
        /// </summary>
        /// <param name="ipAddress"></param>
        /// <param name="controllerNo">修改对应的Ip地址校验</param>
        public bool IsExistsIP(string ipAddress, string controllerNo = null)
        {
            // Without controllerNo, any row with this address counts as a clash. With it, that
            // controller's own row is left out of the count, so editing a controller while keeping
            // its address is not a clash. For example, if only C1 uses address A, IsExistsIP(A) is
            // true but IsExistsIP(A, "C1") is false.
            int cmdresult = 0;
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("Address", ipAddress));
            string sql;
            if (String.IsNullOrEmpty(controllerNo))
            {
                sql = "select count(0) from Acss_VideoCtrl where Address=@Address";
                cmdresult = Convert.ToInt32(DbHelperMSSQL.GetSingle(sql, parameters.ToArray()));
            }
            else
            {
                sql = "select count(0) from Acss_VideoCtrl where Address=@Address and ControllerNo !=@ControllerNo ";
                parameters.Add(new SqlParameter("ControllerNo", controllerNo));
                cmdresult = Convert.ToInt32(DbHelperMSSQL.GetSingle(sql, parameters.ToArray()));
            }

            // The count is read as a number, and any row found means the address is taken.
            return cmdresult > 0;
        }
        /// <summary>
        /// 更新最后下载人脸时间
        /// </summary>
        public bool UpdateLRFaceDateTime(string controllerNo)
        {
            // The time comes from DateTime.Now on the machine running this code, not from the
            // database clock. The result is false when no row has this ControllerNo.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Acss_VideoCtrl set ");
            strSql.Append("LRFaceDateTime=@LRFaceDateTime");            
            strSql.Append(" where ControllerNo=@ControllerNo ");
            SqlParameter[] parameters = {				
					new SqlParameter("@LRFaceDateTime",  DateTime.Now),
					new SqlParameter("@ControllerNo", controllerNo)};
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
        /// 更新最后上传流水记录时间
        /// </summary>
        public bool UpdateLRIORecordDateTime(string controllerNo)
        {
            // This works the same way as the face-download stamp but writes LRIORecordDateTime,
            // again using the local clock of this process.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Acss_VideoCtrl set ");
            strSql.Append("LRIORecordDateTime=@LRIORecordDateTime");    
            strSql.Append(" where ControllerNo=@ControllerNo ");
            SqlParameter[] parameters = {				
					new SqlParameter("@LRIORecordDateTime",  DateTime.Now),
					new SqlParameter("@ControllerNo", controllerNo)};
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
        /// 更新最后删除人脸时间
        /// </summary>
        public bool UpdateLDFaceDateTime(string controllerNo)
        {
            // This sets LDFaceDateTime to the current local time for the one controller named.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Acss_VideoCtrl set ");
            strSql.Append("LDFaceDateTime=@LDFaceDateTime");
            strSql.Append(" where ControllerNo=@ControllerNo ");
            SqlParameter[] parameters = {				
					new SqlParameter("@LDFaceDateTime",  DateTime.Now),
					new SqlParameter("@ControllerNo", controllerNo)};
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
		/// 清空设备注册状态
		/// </summary>
		public bool ClearEnrollStatus()
		{
            // Every row with IsEnroll true is set to false in one statement. A false result only
            // means no row was enrolled beforehand, not that the statement failed.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" update Acss_VideoCtrl set ");
            strSql.Append(" IsEnroll=@IsEnrollNew ");
            strSql.Append(" where IsEnroll=@IsEnrollOld ");
            SqlParameter[] parameters = {				
					new SqlParameter("@IsEnrollNew",  false),
					new SqlParameter("@IsEnrollOld",  true)
                                        };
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
		public bool Delete(string ControllerNo)
		{
			// Removes the row with this ControllerNo; false means no row matched.
			StringBuilder strSql=new StringBuilder();
            strSql.Append("delete from Acss_VideoCtrl ");
            strSql.Append(" where ControllerNo=@ControllerNo ");
			SqlParameter[] parameters = {
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20)			};
			parameters[0].Value = ControllerNo;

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
        public ALROREN.AM.Entity.Acss_VideoCtrl GetModel(string ControllerNo)
		{
			// "top 1" caps the result at one row. When nothing matches, null is returned rather
			// than an empty entity.
			StringBuilder strSql=new StringBuilder();
            strSql.Append("select  top 1 * from Acss_VideoCtrl ");
            strSql.Append(" where ControllerNo=@ControllerNo ");
			SqlParameter[] parameters = {
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20)			};
			parameters[0].Value = ControllerNo;

            ALROREN.AM.Entity.Acss_VideoCtrl model = new ALROREN.AM.Entity.Acss_VideoCtrl();
			DataSet ds=DbHelperMSSQL.Query(strSql.ToString(),parameters);
			if(ds.Tables[0].Rows.Count>0)
			{
				return ConvertRowToEntity(ds.Tables[0].Rows[0]);
			}
			else
			{
				return null;
			}
		}
        /// <summary>
        /// 得到一个对象实体,根据是否有权注册字段
        /// </summary>
        public ALROREN.AM.Entity.Acss_VideoCtrl GetEnrollCtrl()
        {
            // This returns the first enrolled controller. There is no ORDER BY, so if several rows
            // have IsEnroll set, which one comes back is left to the database.
            string strSql = "select  top 1 * from Acss_VideoCtrl where IsEnroll=@IsEnroll ";
            SqlParameter[] parameters = {   new SqlParameter("@IsEnroll", true) };

            ALROREN.AM.Entity.Acss_VideoCtrl model = new ALROREN.AM.Entity.Acss_VideoCtrl();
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
        /// 根据序列号得到一个对象实体
        /// </summary>
        public ALROREN.AM.Entity.Acss_VideoCtrl GetModelBySerialNo(string serialNo)
        {
            // SerialNo is matched exactly. With no match the result is null; with several matches,
            // one unordered row is taken.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 * from Acss_VideoCtrl ");
            strSql.Append(" where SerialNo=@SerialNo ");
            SqlParameter[] parameters = {
					new SqlParameter("@SerialNo", serialNo)};

            ALROREN.AM.Entity.Acss_VideoCtrl model = new ALROREN.AM.Entity.Acss_VideoCtrl();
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
        /// 获取所有数据列表
        /// </summary>
        public List<ALROREN.AM.Entity.Acss_VideoCtrl> GetAll()
        {
            // Returns every row in the order the database chooses; an empty table gives an empty
            // list.
            string strSql = "select * FROM Acss_VideoCtrl ";
            DataSet ds = DbHelperMSSQL.Query(strSql);
            List<ALROREN.AM.Entity.Acss_VideoCtrl> list = new List<ALROREN.AM.Entity.Acss_VideoCtrl>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    list = ConvertDtToList(ds.Tables[0]);
                }
            }
            return list;
        }

        /// <summary>
        /// 根据权限ID获取设备权限列表
        /// </summary>
        public List<ALROREN.AM.Entity.Acss_VideoCtrlGrantStatus> GetVCGrantStatus(int grantId)
        {
            // Every controller appears exactly once. The correlated subquery counts detail rows
            // that link this controller to the given grant through an existing master row, and
            // casts "more than zero" to a bit. For example, a controller with one Acss_VGrantD row
            // for GrantID 7 gets IsGrant true when grantId is 7 and false for any other grant.
            string strSql = @" select 
	                              c.ControllerNo,
	                              c.Address,
	                              c.PortNo,
                                  c.Location,
	                              c.SerialNo,
	                              (select cast((case when count(d.ControllerNo)>0 then 1 else 0 end) as bit)  from Acss_VGrantM m
	                              inner join Acss_VGrantD d
	                              on m.AutoID=d.GrantID
	                              where c.ControllerNo=d.ControllerNo and d.GrantID=@GrantID) as IsGrant
                              FROM Acss_VideoCtrl c ";

            SqlParameter[] parameters = {
					new SqlParameter("@GrantID", grantId)
			};

            DataSet ds = DbHelperMSSQL.Query(strSql, parameters);
            List<ALROREN.AM.Entity.Acss_VideoCtrlGrantStatus> list = new List<ALROREN.AM.Entity.Acss_VideoCtrlGrantStatus>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    // The projection lacks most table columns, so rows are mapped here instead of
                    // through ConvertRowToEntity. PortNo is read as short to match the SmallInt
                    // column.
                    List<DataRow> rows = ds.Tables[0].AsEnumerable().ToList();
                    foreach (var dr in rows)
                    {
                        ALROREN.AM.Entity.Acss_VideoCtrlGrantStatus entity = new ALROREN.AM.Entity.Acss_VideoCtrlGrantStatus();
                        entity.ControllerNo = dr.Field<string>("ControllerNo");
                        entity.Address = dr.Field<string>("Address");
                        entity.PortNo = dr.Field<short>("PortNo");
                        entity.SerialNo = dr.Field<string>("SerialNo");
                        entity.Location = dr.Field<string>("Location");
                        entity.IsGrant = dr.Field<bool>("IsGrant");
                        list.Add(entity);
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// 根据权限ID获取设备权限列表
        /// </summary>
        public List<ALROREN.AM.Entity.Acss_VideoCtrl> GetByGrantID(int grantID)
        {
            // Only controllers linked to the grant are returned. The inner joins drop detail rows
            // whose master or controller row is missing, and a controller listed twice in the
            // detail table appears twice.
            string strSql = @"select 
                                c.* 
                            from Acss_VGrantM m
                            inner join Acss_VGrantD d
                            on m.AutoID=d.GrantID
                            inner join Acss_VideoCtrl c
                            on d.ControllerNo=c.ControllerNo where m.AutoID=@GrantID ";

            SqlParameter[] parameters = {
					new SqlParameter("@GrantID", grantID)
			};

            DataSet ds = DbHelperMSSQL.Query(strSql, parameters);
            List<ALROREN.AM.Entity.Acss_VideoCtrl> list = new List<ALROREN.AM.Entity.Acss_VideoCtrl>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    list = ConvertDtToList(ds.Tables[0]);
                }
            }
            return list;
        }


        /// <summary>
        /// Returns the largest ControllerNo, or an empty string when the helper returns null.
        /// </summary>
        public string GetMaxControllerNo()
        {
            // max on a varchar column compares text, not numbers, so of "9" and "10" it returns
            // "9".
            string strSql = "select max(ControllerNo) FROM Acss_VideoCtrl";
            object maxControllerNo = DbHelperMSSQL.GetSingle(strSql);
            if (maxControllerNo == null)
            {
                return String.Empty;
            }
            else
            {
                return maxControllerNo.ToString();
            }
        }

        /// <summary>
        /// 分页获取数据列表
		/// </summary>
		public List<ALROREN.AM.Entity.Acss_VideoCtrl> GetListByPage(int PageSize, int PageIndex, String Where, string OrderBy, ref int RecordCount)  
		{ 
			// Where is passed to the procedure as a complete clause, including the keyword
			// "where". A blank value becomes " where 1=1 " so the procedure always receives a
			// valid condition.
			if (string.IsNullOrWhiteSpace(Where))
			{
                Where = " where 1=1 ";
			}
			SqlParameter[] parameters = { 
					new SqlParameter("@PageSize", SqlDbType.Int, 4), 
					new SqlParameter("@PageIndex", SqlDbType.Int, 4), 
					new SqlParameter("@Condition", SqlDbType.VarChar, 8000), 
                    new SqlParameter("@TheTable", SqlDbType.VarChar, 8000), 
					new SqlParameter("@SelectField", SqlDbType.VarChar, 8000), 
					new SqlParameter("@OrderBy", SqlDbType.VarChar, 8000), 
					new SqlParameter("@TableID", SqlDbType.VarChar, 8000) 
					}; 
			parameters[0].Value = PageSize; 
			parameters[1].Value = PageIndex; 
			parameters[2].Value = Where; 
			// The procedure is told the table name, the selected fields and the key column, so it
			// can page this table without SQL specific to it.
			parameters[3].Value = "Acss_VideoCtrl";
			parameters[4].Value = "*"; 
			parameters[5].Value = OrderBy; 
			parameters[6].Value = "ControllerNo"; 

            // The procedure's first result table holds the page rows and the second holds the
            // total count.
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");

            List<ALROREN.AM.Entity.Acss_VideoCtrl> list = new List<ALROREN.AM.Entity.Acss_VideoCtrl>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    list = ConvertDtToList(ds.Tables[0]);
                }
                // RecordCount is read from the first cell of the second table. If the DataSet is
                // null, the caller's RecordCount is left unchanged.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
		}

        public List<ALROREN.AM.Entity.Acss_VideoCtrl> Search(string keyWord)
        {
            // Only rows with IsBind = 1 are searched. A blank keyword returns all bound
            // controllers, ordered by ControllerNo.
            string sql = "select * FROM Acss_VideoCtrl where IsBind=1 ";
            List<SqlParameter> parameters = new List<SqlParameter>();
            if (!String.IsNullOrWhiteSpace(keyWord))
            {
                sql += " and (ControllerNO like @keyWord or Address like @keyWord ) ";
                // The keyword is wrapped in % on both sides for a substring match on either
                // column. For example, "12" matches ControllerNo "A123" or an address containing
                // "12".
                parameters.Add(new SqlParameter("@keyWord", string.Format("%{0}%", keyWord)));
            }
            sql += " order by ControllerNO ";
            DataSet ds = DbHelperMSSQL.Query(sql, parameters.ToArray());
            List<ALROREN.AM.Entity.Acss_VideoCtrl> list = new List<ALROREN.AM.Entity.Acss_VideoCtrl>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    list = ConvertDtToList(ds.Tables[0]);
                }
            }

            return list;
        }

        public List<ALROREN.AM.Entity.Acss_VideoCtrl> GetList(List<string> controllerNos)
        {
            // Dapper expands the list parameter after "in" into one SQL parameter per element, and
            // it maps columns to properties by name instead of through ConvertRowToEntity.
            string sql = " select * FROM Acss_VideoCtrl where ControllerNo in @controllerNos ";
            List<ALROREN.AM.Entity.Acss_VideoCtrl> list = new List<ALROREN.AM.Entity.Acss_VideoCtrl>();
            // The connection is already open when GetConnection returns it, and the using block
            // closes it once the query has been read into a list.
            using (IDbConnection conn = GetConnection())
            {
                list = conn.Query<ALROREN.AM.Entity.Acss_VideoCtrl>(sql, new { controllerNos = controllerNos }).ToList();
            }
            return list;
        }

        /// <summary>
        /// Rows are converted in table order, so the list keeps the order the query produced.
        /// </summary>
        private List<ALROREN.AM.Entity.Acss_VideoCtrl> ConvertDtToList(DataTable dt)
        {
            List<DataRow> rows = dt.AsEnumerable().ToList();
            List<ALROREN.AM.Entity.Acss_VideoCtrl> list = new List<ALROREN.AM.Entity.Acss_VideoCtrl>();
            foreach (DataRow dr in rows)
            {
                ALROREN.AM.Entity.Acss_VideoCtrl model = ConvertRowToEntity(dr);
                list.Add(model);
            }
            return list;
        }
        /// <summary>
        /// Every named column must be in the row, which is why the queries that feed this method
        /// select *. PortNo, IsBind and IsEnroll are read as non-nullable types, so a DBNull in
        /// them makes Field throw. The nullable reads turn DBNull into null.
        /// </summary>
        private ALROREN.AM.Entity.Acss_VideoCtrl ConvertRowToEntity(DataRow row)
        {
            ALROREN.AM.Entity.Acss_VideoCtrl entity = new ALROREN.AM.Entity.Acss_VideoCtrl
            {
                ControllerNo = row.Field<string>("ControllerNo"),
                Address = row.Field<string>("Address"),
                PortNo = row.Field<short>("PortNo"),
                IsBind = row.Field<bool>("IsBind"),
                IsEnroll = row.Field<bool>("IsEnroll"),
                Location = row.Field<string>("Location"),
                SerialNo = row.Field<string>("SerialNo"),
                Remark = row.Field<string>("Remark"),
                COperID = row.Field<Int16?>("COperID"),
                LMOperID = row.Field<Int16?>("LMOperID"),
                CDateTime = row.Field<DateTime?>("CDateTime"),
                LMDateTime = row.Field<DateTime?>("LMDateTime"),
                LRFaceDateTime = row.Field<DateTime?>("LRFaceDateTime"),
                LRIORecordDateTime = row.Field<DateTime?>("LRIORecordDateTime"),
                LDFaceDateTime = row.Field<DateTime?>("LDFaceDateTime"),
            };
            return entity;
        }
        /// <summary>
        /// The returned connection is already open, and the caller owns it and must dispose it.
        /// </summary>
        private static SqlConnection GetConnection()
        {
            SqlConnection sqlcon = new SqlConnection(DbHelperMSSQL.connectionString);
            sqlcon.Open();
            return sqlcon;
        }
	}
}
