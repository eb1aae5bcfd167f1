/*
 * Reads and writes rows of the Acss_CcbDoorSet table, keyed mostly by DeviceNumber and sometimes
 * by ControllerNo. Two data paths are mixed here. The DbHelperMSSQL methods return DataSets whose
 * rows ConvertDtToList and ConvertRowToEntity turn into entities, copying only a fixed set of
 * columns. The Dapper methods (Add and the GetList variants) map every returned column to the
 * property of the same name. Single-row lookups return null when nothing matches, list methods
 * return an empty list, and write methods return true only when at least one row was affected.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Linq;
using MELTERIA.Entity;
using MELTERIA.Interface;
using TordeNia.CardSystem.Function;
using Dapper;
namespace MELTERIA.DAL
{
    public class Acss_CcbDoorSet : IAcss_CcbDoorSet
    {
        /// <summary>
        /// Top 1 without an order by takes whichever matching row the server returns first when
        /// several rows share the device number. The row goes through ConvertRowToEntity, so only
        /// the columns that method copies are filled.
        /// </summary>
        public Entity.Acss_CcbDoorSet GetModelByDeviceNumber(string deviceNumber)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 * from Acss_CcbDoorSet ");
            strSql.Append(" where DeviceNumber=@DeviceNumber ");
            SqlParameter[] parameters = {
					new SqlParameter("@DeviceNumber", SqlDbType.VarChar,64)			};
            parameters[0].Value = deviceNumber;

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
        /// Runs the same lookup as GetModelByDeviceNumber but matches on ControllerNo.
        /// ConvertRowToEntity does not copy ControllerNo or CDateTime, so those properties keep the
        /// entity's defaults in the returned object.
        /// </summary>
        public Entity.Acss_CcbDoorSet GetModelByControllerNo(string controllerNo)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 * from Acss_CcbDoorSet ");
            strSql.Append(" where ControllerNo=@ControllerNo ");
            SqlParameter[] parameters = {
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,64)			};
            parameters[0].Value = controllerNo;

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
        public bool Add(Entity.Acss_CcbDoorSet model)
        {
            // Dapper binds each @name to the model property of the same name, so every name in
            // this list must exist on the entity. All eleven columns are written, including
            // CDateTime and ControllerNo, and the result is true when the insert reports at least
            // one row.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Acss_CcbDoorSet(");
            strSql.Append("ServerAddress,FirmCode,DeviceNumber,MerFlag,MerchantId,PosId,BranchId,SCode,DeviceBindingStatus,CDateTime,ControllerNo)");
            strSql.Append(" values (");
            strSql.Append("@ServerAddress,@FirmCode,@DeviceNumber,@MerFlag,@MerchantId,@PosId,@BranchId,@SCode,@DeviceBindingStatus,@CDateTime,@ControllerNo)");

            // This connection comes from Common.GetConnection, while the query methods below use
            // the private GetConnection. Either way the using block disposes it.
            using (IDbConnection db = Common.GetConnection())
            {
                int rows = db.Execute(strSql.ToString(), model);
                return rows > 0;
            }
        }
        /// <summary>
        /// 更新一条数据  
        /// </summary>
        public bool Update(Entity.Acss_CcbDoorSet model)
        {
            // Rewrites the settings of every row whose DeviceNumber equals model.DeviceNumber.
            // DeviceNumber, ControllerNo and CDateTime are not in the set list and stay unchanged.
            // The method returns false when no row has that device number.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Acss_CcbDoorSet set ");
            strSql.Append("ServerAddress=@ServerAddress,");
            strSql.Append("FirmCode=@FirmCode,");
            strSql.Append("MerFlag=@MerFlag,");
            strSql.Append("MerchantId=@MerchantId,");
            strSql.Append("PosId=@PosId,");
            strSql.Append("BranchId=@BranchId,");
            strSql.Append("SCode=@SCode,");
            strSql.Append("DeviceBindingStatus=@DeviceBindingStatus");
            strSql.Append(" where DeviceNumber=@DeviceNumber ");


            // Parameters are matched to the statement by name, so their order in this array does
            // not matter.
            SqlParameter[] parameters = {
					new SqlParameter("@ServerAddress", model.ServerAddress),
					new SqlParameter("@FirmCode", model.FirmCode),
					new SqlParameter("@DeviceNumber", model.DeviceNumber),
					new SqlParameter("@MerFlag", model.MerFlag),
					new SqlParameter("@MerchantId", model.MerchantId),
					new SqlParameter("@PosId", model.PosId),
					new SqlParameter("@BranchId", model.BranchId),
					new SqlParameter("@SCode", model.SCode),
					new SqlParameter("@DeviceBindingStatus",model.DeviceBindingStatus),
                    new SqlParameter("@LMDateTime",model.LMDateTime)};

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
        public bool Update(string deviceNumber,int status)
        {
            // Changes only the binding status and stamps LMdateTime with DateTime.Now, the local
            // clock of this process. Example: Update("D01", 1) sets DeviceBindingStatus to 1 on
            // every row whose DeviceNumber is D01, and returns true if at least one such row
            // existed.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Acss_CcbDoorSet set ");
            strSql.Append("DeviceBindingStatus=@DeviceBindingStatus,LMdateTime=@LMdateTime");
            strSql.Append(" where DeviceNumber=@DeviceNumber ");


            SqlParameter[] parameters = {
					new SqlParameter("@DeviceNumber", deviceNumber),					
					new SqlParameter("@DeviceBindingStatus",status),
                    new SqlParameter("@LMdateTime",DateTime.Now)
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
        /// 更新一条数据
        /// </summary>
        public bool UpdateScode(string deviceNumber, string sCode)
        {
            // Works the same way as the status overload of Update, but replaces only SCode and
            // refreshes LMdateTime. It returns false when the device number matches no row.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Acss_CcbDoorSet set ");
            strSql.Append("SCode=@SCode,LMdateTime=@LMdateTime");
            strSql.Append(" where DeviceNumber=@DeviceNumber ");


            SqlParameter[] parameters = {
					new SqlParameter("@DeviceNumber", deviceNumber),					
					new SqlParameter("@SCode",sCode),
                    new SqlParameter("@LMdateTime",DateTime.Now)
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
        public bool Delete(string deviceNumber)
        {

            // Removes every row that carries the device number, not just one. The result is true
            // if any row was removed.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from Acss_CcbDoorSet ");
            strSql.Append(" where DeviceNumber=@DeviceNumber ");
            SqlParameter[] parameters = {
					new SqlParameter("@DeviceNumber", SqlDbType.VarChar,64)			};
            parameters[0].Value = deviceNumber;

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
        public Entity.Acss_CcbDoorSet GetModel(string ControllerNo)
        {

            // Matches ControllerNo exactly as GetModelByControllerNo does, except that the
            // parameter is declared with a size of 20 characters instead of 64. It returns null
            // when no row matches.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 * from Acss_CcbDoorSet ");
            strSql.Append(" where ControllerNo=@ControllerNo ");
            SqlParameter[] parameters = {
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20)			};
            parameters[0].Value = ControllerNo;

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
        /// 得到分页数据集
        /// </summary> 
        public List<Entity.Acss_CcbDoorSet> GetListByPage(Entity.Pub_CcbDoorSet pageVM, ref int RecordCount)
        {
            // A blank filter is replaced by an always-true where clause, so the Pageation
            // procedure always receives a condition. The default is written into the caller's
            // pageVM object, so the caller sees the change.
            if (string.IsNullOrWhiteSpace(pageVM.Where))
            {
                pageVM.Where = " where 1=1 ";
            }
            // Arguments for the Pageation procedure, filled in the array order below. The page
            // size, page index, where text and order-by text come from pageVM. The table name, the
            // select list "*" and the key column DeviceNumber are fixed.
            SqlParameter[] prams ={
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition", SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
					new SqlParameter("@TableID", SqlDbType.VarChar,8000)
					};
            prams[0].Value = pageVM.PageSize;
            prams[1].Value = pageVM.PageIndex;
            prams[2].Value = pageVM.Where;
            prams[3].Value = "Acss_CcbDoorSet";
            prams[4].Value = "*";
            prams[5].Value = pageVM.OrderByString;
            prams[6].Value = "DeviceNumber";

            // The same Pageation procedure is called from Pub_ReportFilter.GetList with AutoID as
            // the key column. Both callers read a page from the first result table and a count
            // from the second.
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", prams, "ds");
            List<Entity.Acss_CcbDoorSet> list = new List<Entity.Acss_CcbDoorSet>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    list = ConvertDtToList(ds.Tables[0]);
                }
                // RecordCount is set from the first cell of the second result table. When ds is
                // null, RecordCount keeps whatever value the caller passed in.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }
        public List<Entity.Acss_CcbDoorSet> Search(string keyWord, string moduleType)
        {
            // Returns only rows with IsBind=1 for the given module type, always sorted by
            // ControllerNO. A non-blank keyword narrows the result further, and a blank or null
            // keyword adds no extra condition.
            string sql = "select * FROM Acss_CcbDoorSet where IsBind=1 ";
            List<SqlParameter> pList = new List<SqlParameter>();
            sql += " and ModuleType=@ModuleType ";
            pList.Add(new SqlParameter("@ModuleType", moduleType));
            if (!string.IsNullOrWhiteSpace(keyWord))
            {
                sql += " and (ControllerNO like @keyWord or Address like @keyWord or FullName like @keyWord ) ";
                // The one @keyWord parameter serves all three LIKE tests. Example: keyWord "12"
                // becomes "%12%", so ControllerNO values C120 and X012 both match, as does any
                // Address or FullName containing 12.
                pList.Add(new SqlParameter("@keyWord", string.Format("%{0}%", keyWord)));
            }
            sql += " order by ControllerNO ";
            DataSet ds = DbHelperMSSQL.Query(sql, pList.ToArray());
            List<Entity.Acss_CcbDoorSet> list = new List<Entity.Acss_CcbDoorSet>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    list = ConvertDtToList(ds.Tables[0]);
                }
            }
            return list;
        }

        public List<Entity.Acss_CcbDoorSet> GetList(List<string> controllerNos)
        {
            // Dapper expands "in @controllerNos" into one parameter per list element. Example: a
            // list of three numbers becomes (@controllerNos1,@controllerNos2,@controllerNos3).
            string strSql = " select * FROM Acss_CcbDoorSet where ControllerNo in @controllerNos ";
            List<Entity.Acss_CcbDoorSet> list = new List<Entity.Acss_CcbDoorSet>();
            using (IDbConnection db = GetConnection())
            {
                // Dapper maps columns to properties by name, so unlike ConvertRowToEntity it fills
                // every matching property, ControllerNo included.
                list = db.Query<MELTERIA.Entity.Acss_CcbDoorSet>(strSql, new { controllerNos }).ToList();
            }
            return list;
        }
        public List<Entity.Acss_CcbDoorSet> GetList()
        {
            // Returns every row, with no filter and no order by, so the row order is whatever the
            // server produces.
            string strSql = " select * FROM Acss_CcbDoorSet ";
            List<Entity.Acss_CcbDoorSet> list = new List<Entity.Acss_CcbDoorSet>();
            using (IDbConnection db = GetConnection())
            {
                list = db.Query<MELTERIA.Entity.Acss_CcbDoorSet>(strSql).ToList();
            }
            return list;
        }
        public List<Entity.Acss_CcbDoorSet> GetListByModuleType(string moduleType)
        {
            // Exact match on ModuleType, with no ordering and no IsBind check, unlike Search.
            string strSql = " select * from Acss_CcbDoorSet where ModuleType = @ModuleType ";
            List<Entity.Acss_CcbDoorSet> list = new List<Entity.Acss_CcbDoorSet>();
            using (IDbConnection db = GetConnection())
            {
                list = db.Query<MELTERIA.Entity.Acss_CcbDoorSet>(strSql, new { ModuleType = moduleType }).ToList();
            }
            return list;
        }

        /// <summary>
        /// Keeps the table's row order. An empty table yields an empty list rather than null.
        /// </summary>
        private List<Entity.Acss_CcbDoorSet> ConvertDtToList(DataTable dt)
        {
            List<DataRow> rows = dt.AsEnumerable().ToList();
            List<Entity.Acss_CcbDoorSet> list = new List<Entity.Acss_CcbDoorSet>();
            foreach (var row in rows)
            {
                Entity.Acss_CcbDoorSet model = ConvertRowToEntity(row);
                list.Add(model);
            }
            return list;
        }
        private Entity.Acss_CcbDoorSet ConvertRowToEntity(DataRow row)
        {
            // Each column is copied only when it is not DBNull, so a null column leaves the
            // property at the entity's default. Field<int> and Field<bool> require MerFlag to
            // arrive as an int and DeviceBindingStatus as a bit, or an InvalidCastException is
            // thrown. The row indexer throws ArgumentException if a column is missing, so every
            // select feeding this method must return all nine columns.
            Entity.Acss_CcbDoorSet model = new Entity.Acss_CcbDoorSet();
            if (row["MerchantId"] != DBNull.Value)
            {
                model.MerchantId = row.Field<string>("MerchantId");
            }
            if (row["ServerAddress"] != DBNull.Value)
            {
                model.ServerAddress = row.Field<string>("ServerAddress");
            }
            if (row["FirmCode"] != DBNull.Value)
            {
                model.FirmCode = row.Field<string>("FirmCode");
            }
            if (row["DeviceNumber"] != DBNull.Value)
            {
                model.DeviceNumber = row.Field<string>("DeviceNumber");
            }
            if (row["MerFlag"] != DBNull.Value)
            {
                model.MerFlag = row.Field<int>("MerFlag");
            }
            if (row["PosId"] != DBNull.Value)
            {
                model.PosId = row.Field<string>("PosId");
            }
            if (row["BranchId"] != DBNull.Value)
            {
                model.BranchId = row.Field<string>("BranchId");
            }
            if (row["SCode"] != DBNull.Value)
            {
                model.SCode = row.Field<string>("SCode");
            }
            if (row["DeviceBindingStatus"] != DBNull.Value)
            {
                model.DeviceBindingStatus = row.Field<bool>("DeviceBindingStatus");
            }
            return model;
        }
        /// <summary>
        /// Opens a new connection from DbHelperMSSQL.connectionString and hands ownership to the
        /// caller. Every caller in this class disposes it with a using block.
        /// </summary>
        private static SqlConnection GetConnection()
        {
            
            SqlConnection conn = new SqlConnection(DbHelperMSSQL.connectionString);
            conn.Open();
            return conn;
        }
    }
}
