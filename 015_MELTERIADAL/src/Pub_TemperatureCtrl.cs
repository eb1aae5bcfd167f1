/*
 * Keeps the records of temperature controllers and related modules in Pub_TemperatureCtrl, sending
 * parameterised SQL through DbHelperMSSQL. Writes go to the table, while every read goes through
 * the view VW_Pub_TemperatureCtrl, which also supplies PControllerName, a column
 * ConvertRowToEntity requires and the insert never sets. All reads funnel rows through
 * ConvertDtToList and ConvertRowToEntity, so a column added to the view must also be mapped there.
 * ControllerNo is the key for update, delete and paging. ModuleType partitions the records, so
 * address checks, search and the maximum-number lookup stay within one module kind.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using MELTERIA.Entity;

using TordeNia.CardSystem.Function;
using MELTERIA.Interface;
using System.Text;
namespace MELTERIA.DAL
{	
    /// <summary>
	/// 温控控制器档案
	/// </summary>
	public class Pub_TemperatureCtrl : IPub_TemperatureCtrl
	{	   
		#region  BasicMethod
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Add(MELTERIA.Entity.Pub_TemperatureCtrl model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Pub_TemperatureCtrl(");
            // The column list and the values list must stay in the same order; COperID and
            // CDateTime are written only here, since Update never touches them.
            strSql.Append("ControllerNo,PControllerNo,FullName,Address,PortNo,LoginUserNo,LoginPassword,Vendor,SerialNo,CtrlType,AlarmTip,PhotoPath,ModuleType,IOFlag,Remark,COperID,CDateTime,LMOperID,LMDateTime)");
			strSql.Append(" values (");
            strSql.Append("@ControllerNo,@PControllerNo,@FullName,@Address,@PortNo,@LoginUserNo,@LoginPassword,@Vendor,@SerialNo,@CtrlType,@AlarmTip,@PhotoPath,@ModuleType,@IOFlag,@Remark,@COperID,@CDateTime,@LMOperID,@LMDateTime)");
			SqlParameter[] parameters = {
					new SqlParameter("@ControllerNo", model.ControllerNo),
					new SqlParameter("@PControllerNo", model.PControllerNo),
					new SqlParameter("@FullName",model.FullName),
					new SqlParameter("@Address",model.Address),
					new SqlParameter("@PortNo",model.PortNo),
					new SqlParameter("@LoginUserNo",model.LoginUserNo),
					new SqlParameter("@LoginPassword",model.LoginPassword),
					new SqlParameter("@Vendor",model.Vendor),
                    new SqlParameter("@SerialNo",model.SerialNo),
                    new SqlParameter("@CtrlType",model.CtrlType),
                    new SqlParameter("@AlarmTip",model.AlarmTip),
                    new SqlParameter("@PhotoPath",model.PhotoPath),
                    new SqlParameter("@ModuleType",model.ModuleType),
                    new SqlParameter("@IOFlag",model.IOFlag),
                    new SqlParameter("@Remark",model.Remark),
					new SqlParameter("@COperID",model.COperID),
					new SqlParameter("@CDateTime",model.CDateTime),
					new SqlParameter("@LMOperID",model.LMOperID),
					new SqlParameter("@LMDateTime",model.LMDateTime)};
			// Returns true only if the helper reports at least one affected row.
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
		/// 更新一条数据
		/// </summary>
		public bool Update(MELTERIA.Entity.Pub_TemperatureCtrl model)
		{
			StringBuilder strSql=new StringBuilder();
			// Every descriptive column is overwritten with the model's values, while the creator
			// fields stay as first inserted and only LMOperID and LMDateTime record this change.
			strSql.Append("update Pub_TemperatureCtrl set ");
			strSql.Append("PControllerNo=@PControllerNo,");
			strSql.Append("FullName=@FullName,");
			strSql.Append("Address=@Address,");
			strSql.Append("PortNo=@PortNo,");
			strSql.Append("LoginUserNo=@LoginUserNo,");
			strSql.Append("LoginPassword=@LoginPassword,");
			strSql.Append("Vendor=@Vendor,");
			strSql.Append("SerialNo=@SerialNo,");
            strSql.Append("CtrlType=@CtrlType,");
			strSql.Append("AlarmTip=@AlarmTip,");
            strSql.Append("PhotoPath=@PhotoPath,");
            strSql.Append("ModuleType=@ModuleType,");
			strSql.Append("IOFlag=@IOFlag,");
			strSql.Append("Remark=@Remark,");
			strSql.Append("LMOperID=@LMOperID,");
			strSql.Append("LMDateTime=@LMDateTime");
			// ControllerNo identifies the row and is never changed here; an unknown ControllerNo
			// updates nothing and the method returns false.
			strSql.Append(" where ControllerNo=@ControllerNo ");
			SqlParameter[] parameters = {
					new SqlParameter("@ControllerNo",model.ControllerNo),
					new SqlParameter("@PControllerNo", model.PControllerNo),
					new SqlParameter("@FullName",model.FullName),
					new SqlParameter("@Address",model.Address),
					new SqlParameter("@PortNo",model.PortNo),
					new SqlParameter("@LoginUserNo",model.LoginUserNo),
					new SqlParameter("@LoginPassword",model.LoginPassword),
					new SqlParameter("@Vendor",model.Vendor),
                    new SqlParameter("@SerialNo",model.SerialNo),
                    new SqlParameter("@CtrlType",model.CtrlType),
                    new SqlParameter("@AlarmTip",model.AlarmTip),
                    new SqlParameter("@PhotoPath",model.PhotoPath),
                    new SqlParameter("@ModuleType",model.ModuleType),
                    new SqlParameter("@IOFlag",model.IOFlag),
                    new SqlParameter("@Remark",model.Remark),
					new SqlParameter("@LMOperID",model.LMOperID),
					new SqlParameter("@LMDateTime",model.LMDateTime)};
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
        /// Reports whether a controller of the same ModuleType already uses the given address.
        /// Passing controllerNo leaves that record out, so a controller that keeps its own address
        /// while being edited does not clash with itself. For example, if only controller A holds
        /// an address, checking that address with A's number gives false, and checking without it
        /// gives true.
        /// </summary>
        public bool IsExistsIP(string ipAddress, int moduleType, string controllerNo = null)
        {
            int count = 0;
            var paramList = new List<SqlParameter>();
            paramList.Add(new SqlParameter("Address", ipAddress));
            paramList.Add(new SqlParameter("ModuleType", moduleType));
            string sql="";
            
            // An empty string is treated like null, so no record is excluded.
            if (string.IsNullOrEmpty(controllerNo))
            {
                 sql = "select count(0) from Pub_TemperatureCtrl where Address=@Address and ModuleType=@ModuleType ";
            // count(0) returns a single integer row even when nothing matches, so the result is 0
            // rather than null.
            count = Convert.ToInt32(DbHelperMSSQL.GetSingle(sql, paramList.ToArray()));
            }
            else
            {
                sql = "select count(0) from Pub_TemperatureCtrl where Address=@Address and ControllerNo !=@ControllerNo and ModuleType=@ModuleType ";
                paramList.Add(new SqlParameter("ControllerNo", controllerNo));
            count = Convert.ToInt32(DbHelperMSSQL.GetSingle(sql, paramList.ToArray()));
            }
            
            return count > 0;
        }

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(string controllerNo)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Pub_TemperatureCtrl ");
			strSql.Append(" where ControllerNo=@ControllerNo ");
		   // The key is sent as varchar of size 20, the same as the other single-key lookups in
		   // this class.
		   SqlParameter[] parameters = {
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20)			};
			parameters[0].Value = controllerNo;
			int rows=DbHelperMSSQL.ExecuteSql(strSql.ToString(),parameters);
			// False means no row had this ControllerNo.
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
		public MELTERIA.Entity.Pub_TemperatureCtrl GetModel(string controllerNo)
		{
			
			StringBuilder strSql=new StringBuilder();
			// Reads the view rather than the table because ConvertRowToEntity also reads
			// PControllerName, which the table insert never writes.
			strSql.Append("select top 1 * from VW_Pub_TemperatureCtrl ");
			strSql.Append(" where ControllerNo=@ControllerNo ");
			SqlParameter[] parameters = {
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20)			};
			parameters[0].Value = controllerNo;

			DataSet ds=DbHelperMSSQL.Query(strSql.ToString(),parameters);
			// Only the first row is mapped; null means no controller has this number.
			if (ds.Tables[0].Rows.Count>0)
			{
				return ConvertRowToEntity(ds.Tables[0].Rows[0]);
			}
			else
			{
				return null;
			}
		}


        /// <summary>
        /// Looks up a controller under the given parent whose IOFlag matches, which the mapping
        /// comments mark as entry or exit. Top 1 has no ORDER BY, so if several children share the
        /// flag, which one comes back is not fixed.
        /// </summary>
        public MELTERIA.Entity.Pub_TemperatureCtrl GetModelByPControllerNo(string pControllerNo, int ioFlag)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select top 1 * from VW_Pub_TemperatureCtrl ");
            strSql.Append(" where PControllerNo=@PControllerNo and IOFlag=@IOFlag ");
            SqlParameter[] parameters = {
					new SqlParameter("@PControllerNo", SqlDbType.VarChar,20),
                    new SqlParameter("@IOFlag", SqlDbType.SmallInt)			
                                        };
            parameters[0].Value = pControllerNo;
            // IOFlag is sent as SmallInt, so its value must fit in -32768 to 32767.
            parameters[1].Value = ioFlag;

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
        /// 通过序列号获取实体
        /// </summary>
        public MELTERIA.Entity.Pub_TemperatureCtrl GetModelBySerialNo(string serialNo)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select top 1 * from VW_Pub_TemperatureCtrl ");
            strSql.Append(" where SerialNo=@SerialNo ");
            SqlParameter[] parameters = {
					new SqlParameter("@SerialNo", SqlDbType.VarChar,20)			};
            parameters[0].Value = serialNo;

            DataSet ds = DbHelperMSSQL.Query(strSql.ToString(), parameters);
            // Same view lookup as GetModel but by device serial number, returning null when none
            // matches.
            return ds.Tables[0].Rows.Count > 0 ? ConvertRowToEntity(ds.Tables[0].Rows[0]) : null;
        }

        /// <summary>
        /// Narrows the serial-number lookup to one ModuleType, so a matching serial recorded under
        /// another module kind is not returned.
        /// </summary>
        public MELTERIA.Entity.Pub_TemperatureCtrl GetModelBySerialNo(string serialNo, int moduleType)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select top 1 * from VW_Pub_TemperatureCtrl ");
            strSql.Append(" where SerialNo=@SerialNo and ModuleType=@ModuleType ");
            // These parameters take their SQL types from the values: the string becomes nvarchar
            // and the int becomes int, unlike the fixed varchar(20) of the one-argument overload.
            SqlParameter[] parameters = {
					new SqlParameter("@SerialNo", serialNo),
                                        new SqlParameter("@ModuleType", moduleType)			};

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
        /// 分页获取数据列表
        /// </summary>
        public List<MELTERIA.Entity.Pub_TemperatureCtrl> GetListByPage(MELTERIA.Entity.Pub_PageVM pageVM, ref int recordCount)
        {
            // The stored procedure always gets a WHERE clause; the default is written back into
            // the caller's pageVM, so later use of that object sees it too.
            if (string.IsNullOrWhiteSpace(pageVM.Where))
            {
                pageVM.Where = " where 1=1 ";
            }
            // Pageation receives the view name, the column list, the order and the key column as
            // text and builds the page itself, so Condition must be a complete SQL WHERE fragment
            // that includes the keyword where.
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition", SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
                    new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
                    new SqlParameter("@TableID", SqlDbType.VarChar,8000)
			};
            parameters[0].Value = pageVM.PageSize;
            parameters[1].Value = pageVM.PageIndex;
            parameters[2].Value = pageVM.Where;
            parameters[3].Value = "VW_Pub_TemperatureCtrl";
            parameters[4].Value = "*";
            parameters[5].Value = pageVM.OrderByString;
            parameters[6].Value = "ControllerNo";
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            List<MELTERIA.Entity.Pub_TemperatureCtrl> entityList = new List<MELTERIA.Entity.Pub_TemperatureCtrl>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    entityList = ConvertDtToList(ds.Tables[0]);
                }
                // The count comes from the first cell of the procedure's second result set; when
                // ds is null, recordCount keeps the value the caller passed in.
                recordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return entityList;
        }

        /// <summary>
        /// 获取列表
        /// </summary>  
        public List<MELTERIA.Entity.Pub_TemperatureCtrl> GetList(MELTERIA.Entity.Pub_TemperatureCtrl condition)
        {
            // Lists every controller, optionally narrowed to one Vendor; condition must not be
            // null, but a blank Vendor just means no filter.
            string sql = "select * FROM VW_Pub_TemperatureCtrl";
            var paramList = new List<SqlParameter>();
            // The constant where 1=1 lets each optional filter be appended with a leading and.
            sql += " where 1=1 ";
            if (!string.IsNullOrWhiteSpace(condition.Vendor))
            {
                sql += " and Vendor=@Vendor ";
                paramList.Add(new SqlParameter("@Vendor", condition.Vendor));
            }
            // ControllerNo is read as text, so the order is by string, for example 10 sorts before
            // 9 unless numbers are padded to equal length.
            sql += " order by ControllerNO ";

            DataSet ds = DbHelperMSSQL.Query(sql, paramList.ToArray());
            List<MELTERIA.Entity.Pub_TemperatureCtrl> entityList = new List<MELTERIA.Entity.Pub_TemperatureCtrl>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    entityList = ConvertDtToList(ds.Tables[0]);
                }
            }

            return entityList;
        }



        /// <summary>
        /// 根据关键字搜索
        /// </summary>  
        public List<MELTERIA.Entity.Pub_TemperatureCtrl> Search(string keyWord, int moduleType)
        {
            string sql = "select * FROM VW_Pub_TemperatureCtrl";
            var paramList = new List<SqlParameter>();
            sql += " where ModuleType=@ModuleType ";
            paramList.Add(new SqlParameter("@ModuleType", moduleType));
            // ModuleType is always applied; the keyword filter is added only when the keyword has
            // visible characters, so a blank keyword lists the whole module kind.
            if (!string.IsNullOrWhiteSpace(keyWord))
            {
                sql += " and (ControllerNO like @keyWord or SerialNo like @keyWord or Address like @keyWord or FullName like @keyWord ) ";
                // The keyword is wrapped for a substring match, e.g. 12 becomes %12% and matches
                // ControllerNO C120; a % or _ in the keyword still acts as a LIKE wildcard.
                paramList.Add(new SqlParameter("@keyWord", string.Format("%{0}%", keyWord)));
            }

            sql += " order by ControllerNO ";

            DataSet ds = DbHelperMSSQL.Query(sql, paramList.ToArray());
            List<MELTERIA.Entity.Pub_TemperatureCtrl> entityList = new List<MELTERIA.Entity.Pub_TemperatureCtrl>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    entityList = ConvertDtToList(ds.Tables[0]);
                }
            }

            return entityList;
        }

        /// <summary>
        /// Returns the highest ControllerNo of one module kind; max on a text column picks the
        /// greatest string, so 9 beats 10 unless numbers are padded to equal length.
        /// </summary>
        public string GetMaxControllerNo(int moduleType)
        {
            string sql = "select max(ControllerNo) FROM Pub_TemperatureCtrl where ModuleType=@ModuleType ";
            var obj = DbHelperMSSQL.GetSingle(sql, new SqlParameter("@ModuleType", moduleType));
            // An empty module kind yields an empty string either way: null is mapped here, and a
            // database NULL arriving as DBNull also gives empty from ToString().
            if (obj == null)
            {
                return string.Empty;
            }
            else
            {
                return obj.ToString();
            }

        }


        #endregion  BasicMethod
       
        
		
		#region 转换到实体
		/// <summary>
		/// Maps every row of a result table in order; an empty table gives an empty list, never
		/// null.
		/// </summary>
		private List<MELTERIA.Entity.Pub_TemperatureCtrl> ConvertDtToList(DataTable dt)
		{
			List<DataRow> drArray = dt.AsEnumerable().ToList();
			List<MELTERIA.Entity.Pub_TemperatureCtrl> entityList = new List<MELTERIA.Entity.Pub_TemperatureCtrl>();
			foreach (DataRow row in drArray)
			{
				MELTERIA.Entity.Pub_TemperatureCtrl entity = ConvertRowToEntity(row);
				entityList.Add(entity);
			}
			return entityList;
		}
		/// <summary>
		/// Builds one entity from a row of VW_Pub_TemperatureCtrl; every named column must exist in
		/// the row or the indexer throws, so rows must come from that view or a result with the
		/// same columns.
		/// </summary>
		private MELTERIA.Entity.Pub_TemperatureCtrl ConvertRowToEntity(DataRow row)
		{
			MELTERIA.Entity.Pub_TemperatureCtrl entity = new MELTERIA.Entity.Pub_TemperatureCtrl();
			// Field<string> turns a database NULL into null, so text columns need no DBNull check.
			entity.ControllerNo = row.Field<string>("ControllerNo");//代码
            entity.PControllerNo = row.Field<string>("PControllerNo");//父控制器编号 
			entity.FullName = row.Field<string>("FullName");//控制器名称
			entity.PControllerName = row.Field<string>("PControllerName");//上级控制器
			entity.Address = row.Field<string>("Address");//地址
			// Numeric columns are checked for DBNull first because Convert.ToInt32 throws on it; a
			// NULL leaves the property at its default, and Convert.ToInt32 also accepts smallint
			// or other integer column types.
			if (DBNull.Value != row["PortNo"]) //端口
			{
				entity.PortNo = Convert.ToInt32(row["PortNo"]);
			}
			entity.LoginUserNo = row.Field<string>("LoginUserNo");//用户名
			entity.LoginPassword = row.Field<string>("LoginPassword");//密码
			entity.Vendor = row.Field<string>("Vendor");//供应商
			entity.SerialNo = row.Field<string>("SerialNo");//设备序列号

            if (DBNull.Value != row["CtrlType"]) //温湿度控制器类型
            {
                entity.CtrlType = Convert.ToInt32(row["CtrlType"]);//温湿度控制器类型
            }
            entity.AlarmTip = row.Field<string>("AlarmTip");//告警提示
            entity.PhotoPath = row.Field<string>("PhotoPath");//图片

            if (DBNull.Value != row["ModuleType"]) //模块类别（温控或ARC400）
            {
                entity.ModuleType = Convert.ToInt32(row["ModuleType"]);
            }

            if (DBNull.Value != row["IOFlag"]) //入口或出口
            {
                entity.IOFlag = Convert.ToInt32(row["IOFlag"]);
            }
            
			entity.Remark = row.Field<string>("Remark");//备注

			if (DBNull.Value != row["COperID"]) //创建人
			{
				entity.COperID = Convert.ToInt32(row["COperID"]);
			}

			if (DBNull.Value != row["LMOperID"]) //修改人
			{
				entity.LMOperID = Convert.ToInt32(row["LMOperID"]);
			}
			// Field<DateTime?> maps NULL to null, so both dates may be absent on returned
			// entities.
			entity.CDateTime = row.Field<DateTime?>("CDateTime");//创建日期
			entity.LMDateTime = row.Field<DateTime?>("LMDateTime");//修改日期
			return entity;
		}
		#endregion
    }
}
