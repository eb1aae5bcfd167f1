/*
 * Reads and writes video controller records in the Pub_VideoCtrl table on SQL Server, plus a few
 * related lookups on grant, elevator, parking and notice tables. Most methods build parameterised
 * SQL and run it through DbHelperMSSQL, which returns a DataSet; ConvertDtToList and
 * ConvertRowToEntity then turn the rows into entities. A few methods use Dapper on a connection
 * from GetConnection, or from Common.GetConnection in Add, and Dapper maps columns to properties
 * by name. No state is kept between calls: each method opens its own connection or helper call, so
 * methods can be called in any order. Enrollment is tracked in the IsEnroll flag, which
 * GetEnrollCtrl reads and ClearEnrollStatus resets per module type.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using MELTERIA.Interface;
using MELTERIA.Entity;
using System.Collections.Generic;
using System.Linq;
using Dapper;

namespace MELTERIA.DAL
{
    /// <summary>
    /// 数据访问类:Pub_VideoCtrl
    /// </summary>
    public partial class Pub_VideoCtrl : IPub_VideoCtrl
    {		
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Add(MELTERIA.Entity.Pub_VideoCtrl model)
		{
			// Dapper binds each @name in this statement to the model property of the same name, so
			// every listed placeholder needs a matching readable property on the entity. This is
			// the only method that writes ModuleType, COperID and CDateTime, because Update leaves
			// them out.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Pub_VideoCtrl(");
			strSql.Append("ControllerNo,Address,PortNo,Location,IsEnroll,IsBind,SerialNo,Mac,OtherKey,IOFlag,Remark,COperID,CDateTime,LMOperID,LMDateTime,ModuleType,Vendor,Netmask,Gateway,Password,DeviceID,FullName,Longitude,Latitude,CallElevAfterPass,EnableQRCode,InstallAddress,BindControllerNo,BindSelectorNo,ElevCtrlDeviceType,Dns)");
			strSql.Append(" values (");
			strSql.Append("@ControllerNo,@Address,@PortNo,@Location,@IsEnroll,@IsBind,@SerialNo,@Mac,@OtherKey,@IOFlag,@Remark,@COperID,@CDateTime,@LMOperID,@LMDateTime,@ModuleType,@Vendor,@Netmask,@Gateway,@Password,@DeviceID,@FullName,@Longitude,@Latitude,@CallElevAfterPass,@EnableQRCode,@InstallAddress,@BindControllerNo,@BindSelectorNo,@ElevCtrlDeviceType,@Dns)");
         

            // The connection is disposed when the using block ends, even if Execute throws, so a
            // failed insert surfaces as an exception rather than a false return.
            using(IDbConnection conn= Common.GetConnection())
            {
                // A plain single-row insert reports 1 on success, so true means the row was
                // written.
                int rows = conn.Execute(strSql.ToString(), model);
                return rows>0;
            }
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
        public bool Update(MELTERIA.Entity.Pub_VideoCtrl model)
		{
			// ControllerNo is only the key in the WHERE clause and is never changed. ModuleType,
			// COperID, CDateTime, the LR/LD timestamps and the AutoUserSync columns are not in the
			// SET list, so they keep their stored values.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Pub_VideoCtrl set ");
			strSql.Append("Address=@Address,");
			strSql.Append("PortNo=@PortNo,");
			strSql.Append("Location=@Location,");
			strSql.Append("IsEnroll=@IsEnroll,");
			strSql.Append("IsBind=@IsBind,");
			strSql.Append("SerialNo=@SerialNo,");
			strSql.Append("Mac=@Mac,");
			strSql.Append("OtherKey=@OtherKey,");
			strSql.Append("IOFlag=@IOFlag,");
			strSql.Append("Remark=@Remark,");
			strSql.Append("LMOperID=@LMOperID,");
			strSql.Append("LMDateTime=@LMDateTime,");
			strSql.Append("Vendor=@Vendor,");
			strSql.Append("Netmask=@Netmask,");
			strSql.Append("Gateway=@Gateway,");
			strSql.Append("Password=@Password,");
			strSql.Append("FullName=@FullName,");
			strSql.Append("Longitude=@Longitude,");
			strSql.Append("Latitude=@Latitude,");
			strSql.Append("CallElevAfterPass=@CallElevAfterPass,");
			strSql.Append("EnableQRCode=@EnableQRCode,");	
            strSql.Append("InstallAddress=@InstallAddress,");
            strSql.Append("BindControllerNo=@BindControllerNo,");
            strSql.Append("BindSelectorNo=@BindSelectorNo,");
            strSql.Append("ElevCtrlDeviceType=@ElevCtrlDeviceType,");
            strSql.Append("DeviceID=@DeviceID, ");
            strSql.Append("Dns=@Dns ");
            strSql.Append(" where ControllerNo=@ControllerNo ");
			// Parameters are matched to placeholders by name, so their order here need not follow
			// the SQL. Every @name in the statement still needs an entry, or the command fails.
			SqlParameter[] parameters = {
					new SqlParameter("@Address", model.Address),
					new SqlParameter("@PortNo", model.PortNo),
					new SqlParameter("@Location", model.Location),
					new SqlParameter("@IsEnroll", model.IsEnroll),
					new SqlParameter("@IsBind", model.IsBind),
					new SqlParameter("@SerialNo", model.SerialNo),
					new SqlParameter("@Mac", model.Mac),
					new SqlParameter("@OtherKey", model.OtherKey),
					new SqlParameter("@IOFlag", model.IOFlag),
					new SqlParameter("@Remark", model.Remark),
					new SqlParameter("@LMOperID", model.LMOperID),
					new SqlParameter("@LMDateTime", model.LMDateTime),
					new SqlParameter("@Vendor", model.Vendor),
					new SqlParameter("@Netmask", model.Netmask),
					new SqlParameter("@Gateway", model.Gateway),
					new SqlParameter("@Password", model.Password),
					new SqlParameter("@DeviceID", model.DeviceID),
					new SqlParameter("@ControllerNo", model.ControllerNo),
                    new SqlParameter("@Longitude", model.Longitude),
                    new SqlParameter("@Latitude", model.Latitude),
                    new SqlParameter("@CallElevAfterPass", model.CallElevAfterPass),
                    new SqlParameter("@FullName", model.FullName),
                    new SqlParameter("@EnableQRCode", model.EnableQRCode),
                    new SqlParameter("@InstallAddress", model.InstallAddress),
                    new SqlParameter("@BindControllerNo", model.BindControllerNo),
                    new SqlParameter("@BindSelectorNo", model.BindSelectorNo),
                    new SqlParameter("@ElevCtrlDeviceType", model.ElevCtrlDeviceType),
                    new SqlParameter("@Dns", model.Dns)
                    
                    
                    };
			
			// A ControllerNo with no matching row updates 0 rows, so the method returns false
			// instead of throwing.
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
        /// Counts rows that use the same address within one module type. When controllerNo is
        /// given, that controller's own row is left out, so an edited controller can keep its
        /// current address without counting as a duplicate.
        /// </summary>
        public bool IsExistsIP(string ipAddress, string moduleType, string controllerNo = null)
        {
            int result = 0;
            List<SqlParameter> parasList = new List<SqlParameter>();
            parasList.Add(new SqlParameter("Address", ipAddress));
            parasList.Add(new SqlParameter("ModuleType", moduleType));
            string sql;
            // Null and empty controllerNo are treated the same and take the check that covers
            // every row.
            if (string.IsNullOrEmpty(controllerNo))
            {
                sql = @"select count(0) from Pub_VideoCtrl where Address=@Address and ModuleType=@ModuleType ";
                result = Convert.ToInt32(DbHelperMSSQL.GetSingle(sql, parasList.ToArray()));
            }
            else
            {
                // Example: if controller 0005 already uses the address and controllerNo is 0005,
                // the count is 0 and the result is false. With any other controllerNo the count is
                // 1 and the result is true.
                sql = @"select count(0) from Pub_VideoCtrl where Address=@Address and ControllerNo !=@ControllerNo and ModuleType=@ModuleType ";
                parasList.Add(new SqlParameter("ControllerNo", controllerNo));
                result = Convert.ToInt32(DbHelperMSSQL.GetSingle(sql, parasList.ToArray()));
            }

            // Convert.ToInt32 turns the scalar count into an int, and any count above zero counts
            // as a clash.
            return result > 0;
        }
        /// <summary>
        /// 更新数据时间
        /// </summary>
        /// <param name="controllerNo"></param>
        /// <returns></returns>
        public bool UpdateLRFaceDateTime(string controllerNo)
        {
            // The timestamp comes from DateTime.Now on the application machine, not from the
            // database clock. UpdateAutoUserSync, by contrast, uses getdate().
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Pub_VideoCtrl set ");
            strSql.Append("LRFaceDateTime=@LRFaceDateTime");
            strSql.Append(" where ControllerNo=@ControllerNo ");
            SqlParameter[] parameters = {
					new SqlParameter("@LRFaceDateTime", DateTime.Now),
					new SqlParameter("@ControllerNo", controllerNo)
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
        /// 更新数据时间
        /// </summary>
        /// <param name="controllerNo"></param>
        /// <returns></returns>
        public bool UpdateLRIORecordDateTime(string controllerNo)
        {
            // Same pattern as UpdateLRFaceDateTime but stamps LRIORecordDateTime. It returns false
            // when no row has the given ControllerNo.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Pub_VideoCtrl set ");
            strSql.Append("LRIORecordDateTime=@LRIORecordDateTime");
            strSql.Append(" where ControllerNo=@ControllerNo ");
            SqlParameter[] parameters = {
					new SqlParameter("@LRIORecordDateTime", DateTime.Now),
					new SqlParameter("@ControllerNo", controllerNo)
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
        /// Stamps LDFaceDateTime with the application clock for one controller. It returns false
        /// when the ControllerNo matches no row.
        /// </summary>
        public bool UpdateLDFaceDateTime(string controllerNo)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Pub_VideoCtrl set ");
            strSql.Append("LDFaceDateTime=@LDFaceDateTime");
            strSql.Append(" where ControllerNo=@ControllerNo ");
            SqlParameter[] parameters = {
					new SqlParameter("@LDFaceDateTime", DateTime.Now),
					new SqlParameter("@ControllerNo", controllerNo)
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
        /// 用户列表标记准备自动用户数据同步
        /// </summary>
        /// <param name="controllerNo"></param>
        /// <returns></returns>
        public bool UpdateAutoUserSync(string controllerNo, bool isUserSync)
        {
            // Sets the sync flag and stamps AutoUserSyncTime with the database clock in one
            // statement, but only when the last stamp is missing or more than 300 seconds old.
            // This limits how often the flag can be changed.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Pub_VideoCtrl set ");
            strSql.Append("AutoUserSync=@AutoUserSync,AutoUserSyncTime=getdate()");
            // Example: a stamp set 120 seconds ago gives DATEDIFF 120, which is not above 300, so
            // no row changes and the method returns false. After 301 seconds the update goes
            // through and restarts the window.
            strSql.Append(" where ControllerNo=@ControllerNo and (AutoUserSyncTime is null or DATEDIFF(SS,AutoUserSyncTime,GETDATE())>300)");
            SqlParameter[] parameters = {
                    new SqlParameter("@AutoUserSync", isUserSync),
					new SqlParameter("@ControllerNo", controllerNo)
					};
            int rows = DbHelperMSSQL.ExecuteSql(strSql.ToString(), parameters);
            return rows > 0;
        }

        /// <summary>
        /// 设置更新QRCode边缘计算设备的时间
        /// </summary>
        /// <param name="serialNo">序列号</param>
        /// <param name="setQRCodeDate">二维码设置时间</param>
        /// <returns></returns>
        public bool UpdateSetQRCodeDate(string serialNo, DateTime setQRCodeDate)
        {
            // Matches on serial number rather than ControllerNo, so every row sharing that serial
            // gets the same UpdateQRCodeDate. The method returns true if at least one row changed.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Pub_VideoCtrl set ");
            strSql.Append("UpdateQRCodeDate=@UpdateQRCodeDate");
            strSql.Append(" where serialNo=@serialNo ");
            SqlParameter[] parameters = {
                    new SqlParameter("@UpdateQRCodeDate", setQRCodeDate),
					new SqlParameter("@serialNo", serialNo)
					};
            int rows = DbHelperMSSQL.ExecuteSql(strSql.ToString(), parameters);
            return rows > 0;
        }

        /// <summary>
        /// 清除录入标识（录入状态释放）
        /// </summary>
        /// <returns></returns>
        public bool ClearEnrollStatus(string moduleType)
        {
            // Resets IsEnroll for every row of the given module type that is currently enrolling,
            // so afterwards GetEnrollCtrl for that module type finds nothing. Rows of other module
            // types are untouched.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" update Pub_VideoCtrl set ");
            strSql.Append(" IsEnroll=@IsEnrollNew ");
            // Only rows with IsEnroll true are rewritten, so the method returns false when nothing
            // was enrolling, not only when it failed.
            strSql.Append(" where IsEnroll=@IsEnrollOld and @ModuleType=ModuleType ");
            SqlParameter[] parameters = {
					new SqlParameter("@IsEnrollNew",false),
					new SqlParameter("@IsEnrollOld",true),
                    new SqlParameter("@ModuleType",moduleType)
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
			
			// Removes the row with the given ControllerNo and returns false when no such row
			// existed.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Pub_VideoCtrl ");
			strSql.Append(" where ControllerNo=@ControllerNo ");
			// The parameter is declared explicitly as VarChar of size 20 instead of being inferred
			// from the .NET string.
			SqlParameter[] parameters = {
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20)			};
			parameters[0].Value = ControllerNo;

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
		/// 得到一个对象实体
		/// </summary>
        public MELTERIA.Entity.Pub_VideoCtrl GetModel(string ControllerNo)
		{
			
			// Loads one controller by ControllerNo, or null when none matches. With TOP 1 and no
			// ORDER BY, the row chosen among duplicates is not fixed.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  top 1 * from Pub_VideoCtrl ");
			strSql.Append(" where ControllerNo=@ControllerNo ");
			SqlParameter[] parameters = {
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20)			};
			parameters[0].Value = ControllerNo;

			DataSet ds=DbHelperMSSQL.Query(strSql.ToString(),parameters);
			// The code reads Tables[0] without checking ds for null, so it relies on Query always
			// returning a DataSet with at least one table.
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
        /// Finds a controller by serial number regardless of module type, taking the first match or
        /// null. The parameter is typed VarChar(20).
        /// </summary>
        public MELTERIA.Entity.Pub_VideoCtrl GetModelBySerialNo(string serialNo)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 * from Pub_VideoCtrl ");
            strSql.Append(" where SerialNo=@SerialNo ");
            SqlParameter[] parameters = {
					new SqlParameter("@SerialNo", SqlDbType.VarChar,20)			};
            parameters[0].Value = serialNo;

            DataSet ds = DbHelperMSSQL.Query(strSql.ToString(), parameters);
            return ds.Tables[0].Rows.Count > 0 ? ConvertRowToEntity(ds.Tables[0].Rows[0]) : null;
        }

        /// <summary>
        /// Same lookup by FullName. The parameter is declared VarChar(20), like the ControllerNo
        /// and SerialNo lookups.
        /// </summary>
        public MELTERIA.Entity.Pub_VideoCtrl GetModelByFullName(string fullName)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 * from Pub_VideoCtrl ");
            strSql.Append(" where FullName=@FullName ");
            SqlParameter[] parameters = {
					new SqlParameter("@FullName", SqlDbType.VarChar,20)			};
            parameters[0].Value = fullName;

            DataSet ds = DbHelperMSSQL.Query(strSql.ToString(), parameters);
            return ds.Tables[0].Rows.Count > 0 ? ConvertRowToEntity(ds.Tables[0].Rows[0]) : null;
        }

        /// <summary>
        /// 获取当前正在录入控制器
        /// </summary>
        /// <returns></returns>
        public MELTERIA.Entity.Pub_VideoCtrl GetEnrollCtrl(string moduleType)
        {
            // Returns the first row of the module type with IsEnroll set, or null.
            // ClearEnrollStatus is what turns these flags off.
            string sql = @"select  top 1 * from Pub_VideoCtrl where IsEnroll=@IsEnroll and ModuleType=@ModuleType ";
            SqlParameter[] parameters = {
					new SqlParameter("@IsEnroll", true),
                    new SqlParameter("@ModuleType", moduleType)};


            DataSet ds = DbHelperMSSQL.Query(sql.ToString(), parameters);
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
        /// Narrows the serial-number lookup to one module type. Here both parameter types are
        /// inferred from the values, not declared.
        /// </summary>
        public MELTERIA.Entity.Pub_VideoCtrl GetModelBySerialNo(string serialNo, string moduleType)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 * from Pub_VideoCtrl ");
            strSql.Append(" where SerialNo=@SerialNo and ModuleType=@ModuleType ");
            SqlParameter[] parameters = {
					new SqlParameter("@SerialNo", serialNo), new SqlParameter("@ModuleType", moduleType)};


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
        /// 获得数据列表
        /// </summary>
        public List<MELTERIA.Entity.Pub_VideoCtrl> GetAll(string moduleType)
        {
            // Returns every controller of one module type in no set order, or an empty list when
            // none match.
            string sql = @"select * FROM Pub_VideoCtrl where ModuleType=@ModuleType";
            SqlParameter[] parameters = {
					new SqlParameter("@ModuleType", moduleType)};
            DataSet ds = DbHelperMSSQL.Query(sql, parameters);
            var list = new List<MELTERIA.Entity.Pub_VideoCtrl>();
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
        /// 获得所有的数据列表
        /// </summary>
        public List<MELTERIA.Entity.Pub_VideoCtrl> GetAll()
		{
			// Returns all controllers across module types, ordered by AutoID, so the list comes
			// back in the same order each call.
			string sql=@"select * FROM Pub_VideoCtrl  order by AutoID  ";
			DataSet ds = DbHelperMSSQL.Query(sql);
			var list = new List<MELTERIA.Entity.Pub_VideoCtrl>();
			if(ds!=null)
			{
				if(ds.Tables[0]!=null)
				{
					list= ConvertDtToList(ds.Tables[0]); ;
				}
			}
            return list;
        }

        /// <summary>
        /// 根据查询条件返回数据
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns></returns>
        public List<MELTERIA.Entity.Pub_VideoCtrl> GetListByCondition(ConditionPubVideoCtrl condition)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            // GetWhere runs inside string.Format before the next line, so it has already filled
            // the parameters list by the time ToArray copies it.
            string sql = string.Format(@"select * FROM Pub_VideoCtrl {0}", GetWhere(condition, parameters));
            DataSet ds = DbHelperMSSQL.Query(sql, parameters.ToArray());
            var list = new List<MELTERIA.Entity.Pub_VideoCtrl>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    list = ConvertDtToList(ds.Tables[0]); ;
                }
            }
            return list;
        }

        /// <summary>
        /// 获取 where
        /// </summary>
        /// <param name="condition">条件</param>
        /// <param name="parameters">查询参数</param>
        /// <returns></returns>
        private string GetWhere(ConditionPubVideoCtrl condition, List<SqlParameter> parameters)
        {
            // The always-true 1=1 lets every optional filter start with "and". With no filters
            // set, the query returns all rows.
            StringBuilder builder = new StringBuilder(" where 1=1 ");
            // ModuleType is read after casting the condition to the entity type, and an empty
            // value adds no filter.
            if (!string.IsNullOrEmpty(((MELTERIA.Entity.Pub_VideoCtrl)condition).ModuleType))
            {
                builder.Append(" and ModuleType=@ModuleType ");
                parameters.Add(new SqlParameter("@ModuleType", ((MELTERIA.Entity.Pub_VideoCtrl)condition).ModuleType));
            }

            // EnableQRCode has three states: null adds no filter, false matches rows with NULL or
            // 0, and true matches only 1. The value is written into the SQL as the literal 0 or 1,
            // not as a parameter.
            if (condition.EnableQRCode != null)
            {
                if (condition.EnableQRCode == false)
                {
                    // 未设置 或者设置false
                    builder.AppendFormat(" and (EnableQRCode is null or EnableQRCode={0}) ", condition.EnableQRCode == true ? 1 : 0);
                }
                else
                {
                    // In this branch the ternary always gives 1, because EnableQRCode is known to
                    // be true.
                    builder.AppendFormat(" and EnableQRCode={0} ", condition.EnableQRCode == true ? 1 : 0);
                }
            }

            return builder.ToString();
        }

        public List<Acss_VideoCtrlGrantStatus> GetVCGrantStatus(int grantId, string moduleType, int elevGrantId)
        {
            // For each controller of the module type, the correlated subquery yields bit 1 when
            // the grant's detail rows in Pub_VGrantD list that ControllerNo and 0 otherwise. So
            // every controller is returned, with IsGrant telling whether it is in grant @GrantID.
            string sql = @" select c.FullName,c.ControllerNo,c.Address,c.PortNo,
                                  c.Location,c.SerialNo,c.Mac,
	                              c.OtherKey,c.BindControllerNo,
	                              (select cast((case when count(d.ControllerNo)>0 then 1 else 0 end) as bit)  from Pub_VGrantM m
	                              inner join Pub_VGrantD d
	                              on m.AutoID=d.GrantID
	                              where c.ControllerNo=d.ControllerNo and d.GrantID=@GrantID) as IsGrant
                              FROM Pub_VideoCtrl c 
                              where c.ModuleType=@ModuleType ";

            SqlParameter[] parasList = new SqlParameter[]{
                    new SqlParameter("@GrantID",grantId),
                    new SqlParameter("@ModuleType",moduleType)
                    };
            // 梯控无权限的时候需要找到楼层权限中的控制器
            if (moduleType == "177" && elevGrantId > 0)
            {
                // Taken only when moduleType is "177" and elevGrantId is positive. Controllers are
                // kept when they reach elevator grant @ElevGrantID in one of two ways: directly
                // through BindControllerNo to Elev_Controller, or through a floor selector whose
                // AutoID text equals BindSelectorNo and whose controller is granted. IsGrant is
                // worked out the same way as in the default query.
                sql = @" select c.FullName,c.ControllerNo,c.Address,c.PortNo,
                                  c.Location,c.SerialNo,c.Mac,
	                              c.OtherKey,c.BindControllerNo,
	                              (select cast((case when count(d.ControllerNo)>0 then 1 else 0 end) as bit)  from Pub_VGrantM m
	                              inner join Pub_VGrantD d
	                              on m.AutoID=d.GrantID
	                              where c.ControllerNo=d.ControllerNo and d.GrantID=@GrantID) as IsGrant
                              FROM Pub_VideoCtrl c 
                         left join Elev_Controller a on a.ControllerNo=c.BindControllerNo
                         left join Elev_GrantD b on a.ControllerNo=b.ControllerNo
                         left join Elev_FloorSelector e on cast(e.AutoID as varchar) in (c.BindSelectorNo)
                         left join Elev_Controller aa on aa.ControllerNo=e.ControllerNo
                         left join Elev_GrantD bb on aa.ControllerNo=bb.ControllerNo
                              where c.ModuleType=@ModuleType and (b.GrantID=@ElevGrantID or bb.GrantID=@ElevGrantID)";

                // The parameter array is replaced as a whole because the elevator query adds
                // @ElevGrantID, which the default array lacks.
                parasList = new SqlParameter[]{
                    new SqlParameter("@GrantID",grantId),
                    new SqlParameter("@ModuleType",moduleType),
                    new SqlParameter("@ElevGrantID",elevGrantId)
                    };
            }
            // Both branches end here, so the mapping below must only read columns that both SELECT
            // lists return.
            DataSet ds = DbHelperMSSQL.Query(sql, parasList);
            List<Acss_VideoCtrlGrantStatus> list = new List<Acss_VideoCtrlGrantStatus>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {

                    List<DataRow> rows = ds.Tables[0].AsEnumerable().ToList();

                    foreach (var row in rows)
                    {
                        Acss_VideoCtrlGrantStatus status = new Acss_VideoCtrlGrantStatus();
                        status.FullName = row.Field<string>("FullName");
                        status.ControllerNo = row.Field<string>("ControllerNo");
                        status.Address = row.Field<string>("Address");
                        // Field<int> throws when PortNo is NULL, so one such row makes the whole
                        // call fail.
                        status.PortNo = row.Field<int>("PortNo");
                        status.SerialNo = row.Field<string>("SerialNo");
                        status.Mac = row.Field<string>("Mac");
                        status.OtherKey = row.Field<string>("OtherKey");
                        status.Location = row.Field<string>("Location");
                        // IsGrant can never be NULL, because the CASE always yields 0 or 1, so
                        // reading it as a plain bool holds for every row.
                        status.IsGrant = row.Field<bool>("IsGrant");
                        status.BindControllerNo = row.Field<string>("BindControllerNo");
                        list.Add(status);
                    }
                }
            }
            return list;
        }
        
        public List<MELTERIA.Entity.Pub_VideoCtrl> GetByGrantID(int grantID)
        {
            // Returns only the controllers listed in the detail rows of grant @GrantID. The inner
            // joins drop controllers with no detail row, and give an empty list for a grant with
            // no details.
            string sql = @"select 
                                c.* 
                            from Pub_VGrantM m
                            inner join Pub_VGrantD d
                            on m.AutoID=d.GrantID
                            inner join Pub_VideoCtrl c
                            on d.ControllerNo=c.ControllerNo where m.AutoID=@GrantID ";
            SqlParameter[] parasList = new SqlParameter[]{
                    new SqlParameter("@GrantID",grantID)};
            DataSet ds = DbHelperMSSQL.Query(sql, parasList);
            var list = new List<MELTERIA.Entity.Pub_VideoCtrl>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    list = ConvertDtToList(ds.Tables[0]); ;
                }
            }
            return list;
        }

        /// <summary>
        /// 获得最大的编号
        /// </summary>
        /// <returns></returns>
        public string GetMaxControllerNo(string moduleType)
        {
            // MAX over no rows gives NULL, and a null from GetSingle becomes an empty string, so
            // callers must handle "" for a module type with no controllers.
            string sql = @"select max(ControllerNo) FROM Pub_VideoCtrl where ModuleType=@ModuleType ";
            object maxControllerNo =  DbHelperMSSQL.GetSingle(sql, new SqlParameter[]{new SqlParameter("@ModuleType",moduleType)});
            if (maxControllerNo == null)
            {
                return string.Empty; ;
            }
            else
            {
                return maxControllerNo.ToString();
            }
        }
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public List<MELTERIA.Entity.Pub_VideoCtrl> GetListByPage(Pub_PageVM pageVM, ref int RecordCount)
		{
            // A blank filter is replaced with the always-true clause. This writes into the
            // caller's pageVM, so the caller sees the changed Where afterwards.
            if (string.IsNullOrWhiteSpace(pageVM.Where))
            {
                pageVM.Where = " where 1=1 ";
            }
            // Paging is done by the stored procedure "Pageation". This side passes the page size
            // and index, the filter and order text, the table name, a "*" field list and
            // ControllerNo as the key column.
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition", SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
					new SqlParameter("@TableID", SqlDbType.VarChar,8000)				};
                    parameters[0].Value = pageVM.PageSize;
                    parameters[1].Value = pageVM.PageIndex;
                    parameters[2].Value = pageVM.Where;
                    parameters[3].Value = "Pub_VideoCtrl";
                    parameters[4].Value = "*";
                    parameters[5].Value = pageVM.OrderByString;
                    parameters[6].Value = "ControllerNo";
			// The procedure is expected to return two tables: the page of rows first, then a table
			// whose first cell holds the total record count.
			DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
			var list = new List<MELTERIA.Entity.Pub_VideoCtrl>();
			if(ds!=null)
			{
				if(ds.Tables[0]!=null)
				{
					list= ConvertDtToList(ds.Tables[0]); ;
				}
				// RecordCount is only assigned when a DataSet came back. Otherwise the caller's
				// value stays as it was.
				RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
			}
			return list;
		}
        /// <summary>
        /// 查询所有完成绑定的控制器
        /// </summary>
        /// <param name="keyWord">模糊的关键字</param>
        /// <returns></returns>
        public List<MELTERIA.Entity.Pub_VideoCtrl> Search(string keyWord, string moduleType)
        {
            // Searches only controllers with IsBind set and of the given module type, ordered by
            // ControllerNo.
            string sql = @"select * FROM Pub_VideoCtrl where IsBind=1 ";

            List<SqlParameter> paras = new List<SqlParameter>();

            sql += " and ModuleType=@ModuleType ";
            paras.Add(new SqlParameter("@ModuleType", moduleType));


            if (!string.IsNullOrWhiteSpace(keyWord))
            {
                sql += " and (ControllerNO like @keyWord or Address like @keyWord or FullName like @keyWord ) ";
                // The keyword is wrapped for a contains match. For example, "12" becomes "%12%"
                // and matches ControllerNo, Address or FullName containing 12. Any % or _ inside
                // the keyword also acts as a LIKE wildcard.
                paras.Add(new SqlParameter("@keyWord", string.Format("%{0}%", keyWord)));
            }
            sql += " order by ControllerNO ";
            DataSet ds = DbHelperMSSQL.Query(sql, paras.ToArray());
            var list = new List<MELTERIA.Entity.Pub_VideoCtrl>();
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
        /// 获得数据列表
        /// </summary>
        public List<MELTERIA.Entity.Pub_VideoCtrl> GetList(List<string> controllerNos)
        {
            // Dapper expands the list after "in @controllerNos" into one parameter per element, so
            // the SQL has no parentheses of its own.
            string sql = @" select * FROM Pub_VideoCtrl where ControllerNo in @controllerNos ";
            List<MELTERIA.Entity.Pub_VideoCtrl> list = new List<MELTERIA.Entity.Pub_VideoCtrl>();
            using (IDbConnection conn = GetConnection())
            {
                // Rows are mapped by Dapper from column names to properties, not by
                // ConvertRowToEntity. The ModuleType check, the EnableQRCode false default and the
                // VGroupID fallback therefore do not apply to these results.
                list = conn.Query<MELTERIA.Entity.Pub_VideoCtrl>(sql, new { controllerNos = controllerNos }).ToList();
            }
            return list;
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<MELTERIA.Entity.Pub_VideoCtrl> GetList()
        {
            // Returns every controller through Dapper mapping, in no set order and without the
            // defaults applied in ConvertRowToEntity.
            string sql = @" select * FROM Pub_VideoCtrl ";
            List<MELTERIA.Entity.Pub_VideoCtrl> list = new List<MELTERIA.Entity.Pub_VideoCtrl>();
            using (IDbConnection conn = GetConnection())
            {
                list = conn.Query<MELTERIA.Entity.Pub_VideoCtrl>(sql, null).ToList();
            }
            return list;
        }

        public List<MELTERIA.Entity.Pub_VideoCtrl> GetListByModuleType(string moduleType)
        {
            // Dapper version of the module-type filter. Like GetAll(moduleType) it returns all
            // matching rows, but built by Dapper's mapping instead of ConvertRowToEntity.
            string sql = @" select * from Pub_VideoCtrl where ModuleType = @ModuleType ";
            List<MELTERIA.Entity.Pub_VideoCtrl> list = new List<MELTERIA.Entity.Pub_VideoCtrl>();
            using (IDbConnection conn = GetConnection())
            {
                list = conn.Query<MELTERIA.Entity.Pub_VideoCtrl>(sql, new { ModuleType = moduleType }).ToList();
            }
            return list;
        }
        #endregion  BasicMethod

			/// <summary>
			/// Converts every row through ConvertRowToEntity in table order. Any row that throws
			/// there, such as one with an empty ModuleType, aborts the whole list.
			/// </summary>
			private List<MELTERIA.Entity.Pub_VideoCtrl> ConvertDtToList(DataTable dt)
			{
			var rows = dt.AsEnumerable().ToList();
			List<MELTERIA.Entity.Pub_VideoCtrl> list = new List<MELTERIA.Entity.Pub_VideoCtrl>();
            MELTERIA.Entity.Pub_VideoCtrl model;
			foreach (DataRow row in rows)
			{
                model = ConvertRowToEntity(row);
				list.Add(model);

			}
			return list;
			}

        /// <summary>
        /// 将 row 转换成实体
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private MELTERIA.Entity.Pub_VideoCtrl ConvertRowToEntity(DataRow row)
        {
            // The entity is built with its module type, so a NULL or empty ModuleType throws
            // ArgumentNullException instead of producing a partly filled entity.
            var moduleType = row.Field<string>("ModuleType");
            if (string.IsNullOrEmpty(moduleType)) throw new ArgumentNullException("ModuleType");
			MELTERIA.Entity.Pub_VideoCtrl model=new MELTERIA.Entity.Pub_VideoCtrl(moduleType);
				model.ControllerNo=row.Field<string>("ControllerNo");
				model.FullName=row.Field<string>("FullName");
				model.Vendor=row.Field<string>("Vendor");
				model.DeviceID=row.Field<string>("DeviceID");
				model.Address=row.Field<string>("Address");
				model.Netmask=row.Field<string>("Netmask");
				model.Gateway=row.Field<string>("Gateway");
				// Non-nullable reads such as PortNo, IsBind, IsEnroll and IOFlag throw on a NULL
				// column, while the Nullable<> reads just below give null.
				model.PortNo=row.Field<int>("PortNo");
				model.Password=row.Field<string>("Password");
				model.IsBind=row.Field<bool>("IsBind");
				model.IsEnroll=row.Field<bool>("IsEnroll");
				model.Location=row.Field<string>("Location");
				model.SerialNo=row.Field<string>("SerialNo");
				model.Mac=row.Field<string>("Mac");
				model.OtherKey=row.Field<string>("OtherKey");
				model.IOFlag=row.Field<Int16>("IOFlag");
				model.Remark=row.Field<string>("Remark");
				model.COperID=row.Field<Nullable<Int16>>("COperID");
				model.LMOperID=row.Field<Nullable<Int16>>("LMOperID");
				model.CDateTime=row.Field<Nullable<DateTime>>("CDateTime");
				model.LMDateTime=row.Field<Nullable<DateTime>>("LMDateTime");
                model.LRFaceDateTime = row.Field<Nullable<DateTime>>("LRFaceDateTime");
                model.LRIORecordDateTime = row.Field<Nullable<DateTime>>("LRIORecordDateTime");
                model.LDFaceDateTime = row.Field<Nullable<DateTime>>("LDFaceDateTime");
                model.InstallAddress = row.Field<string>("InstallAddress");
                model.BindControllerNo = row.Field<string>("BindControllerNo");
                model.BindSelectorNo = row.Field<string>("BindSelectorNo");

                // These columns are copied only when not NULL. For a NULL, the entity keeps
                // whatever its constructor set.
                if (row["ElevCtrlDeviceType"] != DBNull.Value)
                {
                    model.ElevCtrlDeviceType = Convert.ToInt32(row["ElevCtrlDeviceType"]);
                }

                if (row["Longitude"] != DBNull.Value)
                {
                    model.Longitude = Convert.ToDecimal(row["Longitude"]);
                }

                if (row["Latitude"] != DBNull.Value)
                {
                    model.Latitude = Convert.ToDecimal(row["Latitude"]);
                }

                if (row["CallElevAfterPass"] != DBNull.Value)
                {
                    model.CallElevAfterPass = Convert.ToBoolean(row["CallElevAfterPass"]);
                }

                if (row["Dns"] != DBNull.Value)
                {
                    model.Dns = Convert.ToString(row["Dns"]);
                }

                // The stored value is converted to an int and compared with 1, and NULL maps to
                // false, so the entity always ends up with true or false.
                if (row["EnableQRCode"] != DBNull.Value)
                {
                    model.EnableQRCode = Convert.ToInt32(row["EnableQRCode"]) == 1;
                }
                else
                {
                    model.EnableQRCode = false;
                }

                // Any failure reading VGroupID, such as a missing column or a NULL value, leaves
                // VGroupID as 0 instead of failing the row.
                try
                {
                    model.VGroupID = row.Field<int>("VGroupID");
                }
                catch (Exception)
                {
                    model.VGroupID = 0;
                }

				return model;
		}

        /// <summary>
        /// 获取数据库链接
        /// </summary>
        /// <returns></returns>
        private static SqlConnection GetConnection()
        {
            // The connection is returned already open, and the caller owns it and must dispose it,
            // as the using blocks here do.
            SqlConnection conn = new SqlConnection(DbHelperMSSQL.connectionString);
            conn.Open();
            return conn;
        }
    }

    public partial class Pub_VideoCtrl
    {
        /// <summary>
        /// 获取数据库中保存的FaceRecognition设备
        /// </summary>
        /// <returns></returns>
        public List<MELTERIA.Entity.Park_VideoCtrl> GetParkVCtrl()
        {
            // Reads parking controllers that have face-recognition IP, port and password all set,
            // and maps the four selected columns by name onto Park_VideoCtrl.
            string sql = @" select FaceRecognitionIP,FaceRecognitionPort,FaceRecognitionPwd,DeviceID  from Park_Controller  
                            where FaceRecognitionIP is not null and FaceRecognitionPort  is not  null and FaceRecognitionPwd  is not  null    ";
            List<MELTERIA.Entity.Park_VideoCtrl> list = new List<MELTERIA.Entity.Park_VideoCtrl>();
            using (IDbConnection conn = GetConnection())
            {
                list = conn.Query<MELTERIA.Entity.Park_VideoCtrl>(sql, null).ToList();
            }
            return list;
        }

        /// <summary>
        /// 获取当前正在录入控制器
        /// </summary>
        /// <returns></returns>
        public MELTERIA.Entity.Pub_VideoCtrl GetEnrollCtrl()
        {
            // Unlike the overload with moduleType, this returns the first enrolling controller of
            // any module type, or null when none is enrolling.
            string sql = @"select  top 1 * from Pub_VideoCtrl where IsEnroll=@IsEnroll  ";
            SqlParameter[] parameters = {
					new SqlParameter("@IsEnroll", true)};


            DataSet ds = DbHelperMSSQL.Query(sql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0)
            {
                return ConvertRowToEntity(ds.Tables[0].Rows[0]);
            }
            else
            {
                return null;
            }
        }

        public bool AddMonNotice(string devNo, string description, DateTime cDateTime)
        {
            StringBuilder strSql = new StringBuilder();
            // Adds one notice row. Flag is always written as 0 and SourceType as 1, and only the
            // device number, description and time come from the caller.
            strSql.Append("INSERT INTO Pub_MonNotice (");
            strSql.Append("DevNo,Description,Flag,CDateTime,SourceType) VALUES(");
            strSql.Append("@DevNo,@Description,0,@CDateTime,1)");

            // DevNo is declared VarChar(10) and Description VarChar(500), so the parameter types
            // are fixed here rather than inferred.
            SqlParameter[] parameters = {
					new SqlParameter("@DevNo", SqlDbType.VarChar,10),
					new SqlParameter("@Description", SqlDbType.VarChar,500),
					new SqlParameter("@CDateTime", SqlDbType.DateTime)};
            parameters[0].Value = devNo;
            parameters[1].Value = description;
            parameters[2].Value = cDateTime;

            int rows = DbHelperMSSQL.ExecuteSql(strSql.ToString(), parameters);
            return rows > 0;
        }
    }
}
