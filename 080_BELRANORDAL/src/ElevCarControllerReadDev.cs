/*
 * Reads and writes rows of the ElevCar_ControllerReadDev table on SQL Server through the static
 * DbHelperMSSQL helper. Single-row lookups by AutoId, ReadNo, or controller number plus channel
 * fill an ElevCar_ControllerReadDev from the first DataRow. List queries build entities straight
 * from a data reader. GetDto and GetWorkStationFromController join related tables into display
 * DTOs. Inserts, updates and deletes each hand one SQL-text-to-parameters pair to ExecuteSqlTran,
 * and paging is left to the Pageation stored procedure. The class keeps no state between calls, so
 * its methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BELRANOR.Interface;
using BELRANOR.Entity;
using TordeNia.CardSystem.Function;
using BELRANOR.Dto;
namespace BELRANOR.DAL
{
	/// <summary>
	/// 数据访问类:ElevCar_ControllerReadDev
	/// </summary>
	public class ElevCarControllerReadDev:IElevCarControllerReadDev
	{
		public ElevCarControllerReadDev()
		{}
				
		#region ExtMethod

        /// <summary>
        /// Returns the row whose AutoId equals id, or null when no row matches; the first result
        /// table is read directly, without checking how many tables came back.
        /// </summary>
        public ElevCar_ControllerReadDev Get(int id)
        {
            StringBuilder strSql = new StringBuilder("select * from ElevCar_ControllerReadDev");
            strSql.Append(" where AutoId=@AutoId ");
            SqlParameter[] parameters ={
					new SqlParameter("@AutoId", SqlDbType.Int)};
            parameters[0].Value = id;

            DataSet ds = DbHelperMSSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0)
            {
                return new ElevCar_ControllerReadDev(ds.Tables[0].Rows[0]);
            }
            else
            {
                return null;
            }
        }
        public ControllerReadDevDto GetDto(int id)
        {
            // Left joins keep the reader row even when its controller, floor or elevator row is
            // missing; those names then arrive as DBNull and are turned into "" below. The int id
            // is formatted directly into the SQL text rather than bound as a parameter.
            string strSql = string.Format(@"select A.AutoId,A.ReadNo,A.ReadName,B.ControllerNo,B.FullName as ControllerName,A.ControllerReadId,A.FloorId,
                                C.FullName as FloorName,A.ElevId,D.ElevName,A.ReadPlace,A.COperID,A.CDateTime,A.LMOperID,A.LMDateTime 
                                from ElevCar_ControllerReadDev A 
                                left join ElevCar_Controller B on A.ControllerNo = B.ControllerNo
                                left join Pub_UptownStruct C on A.FloorId = C.AutoId
                                left join ElevCar_Elev D on A.ElevId = D.AutoId
                                where A.AutoId={0}", id);
            DataSet ds = DbHelperMSSQL.Query(strSql);
            // Null is returned both when the query yields no table and when no reader has this
            // AutoId.
            if (ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
            {
                return null;
            }
            DataRow row = ds.Tables[0].Rows[0];
            // Every nullable column maps DBNull to "" for text or 0 for ids, so the DTO never
            // carries a null from the database. For example, a reader whose FloorId is NULL comes
            // back with FloorId 0 and FloorName "". AutoId is converted without a check because it
            // is the matched key.
            return new ControllerReadDevDto
            {
                AutoId = Convert.ToInt32(row["AutoId"]),
                ReadNo = row["ReadNo"] is DBNull ? "" : row["ReadNo"].ToString(),
                ReadName = row["ReadName"] is DBNull ? "" : row["ReadName"].ToString(),
                ControllerReadId = row["ControllerReadId"] is DBNull ? 0 : Convert.ToInt32(row["ControllerReadId"].ToString()),
                ControllerNo = row["ControllerNo"] is DBNull ? "" : row["ControllerNo"].ToString(),
                ControllerName = row["ControllerName"] is DBNull ? "" : row["ControllerName"].ToString(),
                FloorId = row["FloorId"] is DBNull ? 0 : Convert.ToInt32(row["FloorId"].ToString()),
                FloorName = row["FloorName"] is DBNull ? "" : row["FloorName"].ToString(),
                ElevId = row["ElevId"] is DBNull ? 0 : Convert.ToInt32(row["ElevId"].ToString()),
                ElevName = row["ElevName"] is DBNull ? "" : row["ElevName"].ToString(),
                ReadPlace = row["ReadPlace"] is DBNull ? "" : row["ReadPlace"].ToString(),
            };
        }

        /// <summary>
        /// Looks a reader up by its ReadNo and returns null when none exists. If several rows share
        /// the number, the first row the server returns is used, because the query sets no order.
        /// </summary>
        public ElevCar_ControllerReadDev Get(string readNo)
        {
            StringBuilder strSql = new StringBuilder("select * from ElevCar_ControllerReadDev");
            strSql.Append(" where ReadNo=@ReadNo ");
            SqlParameter[] parameters ={
					new SqlParameter("@ReadNo", SqlDbType.VarChar)};
            parameters[0].Value = readNo;

            DataSet ds = DbHelperMSSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0)
            {
                return new ElevCar_ControllerReadDev(ds.Tables[0].Rows[0]);
            }
            else
            {
                return null;
            }
        }

        public WorkStationDto GetWorkStationFromController(string controllerNo)
        {
            // Resolves the workstation assigned to a controller. The left join means a controller
            // with no matching workstation still yields a row, so the DTO comes back with empty
            // Name and No. Null is returned only when no controller has this number.
            string strSql = @"select C.WorkStationNO,C.FullName from ElevCar_Controller A 
                        left join ElevCar_WorkStation C on  A.WorkStationNo = C.WorkStationNo
                        where A.ControllerNo = @ControllerNo";
            SqlParameter[] parameters ={
					new SqlParameter("@ControllerNo", SqlDbType.VarChar)};
            // A null controllerNo is bound as "", so the query matches only a controller stored
            // with an empty number instead of binding a null parameter.
            parameters[0].Value = controllerNo ?? "";
            DataSet ds = DbHelperMSSQL.Query(strSql, parameters);
            if (ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
            {
                return null;
            }
            DataRow row = ds.Tables[0].Rows[0];
            return new WorkStationDto()
            {
                Name = row["FullName"] is DBNull ? "" : row["FullName"].ToString(),
		        No = row["WorkStationNO"] is DBNull ? "" : row["WorkStationNO"].ToString(),
            };
        }

        /// <summary>
        /// 根据控制器编号和通道编号查询终端
        /// </summary>
        public ElevCar_ControllerReadDev GetControllerReader(string controllerNo, short channelId)
        {
            StringBuilder strSql = new StringBuilder();
            // The channel number is matched against ControllerReadId and bound as SmallInt, which
            // matches the short channelId argument.
            strSql.Append("select * from ElevCar_ControllerReadDev where controllerNo = @ControllerNo and ControllerReadId =@ControllerReadId ");
            SqlParameter[] parameters ={
					new SqlParameter("@ControllerNo", SqlDbType.VarChar),
					new SqlParameter("@ControllerReadId", SqlDbType.SmallInt)};
            parameters[0].Value = controllerNo ?? "";
            parameters[1].Value = channelId;
            DataSet ds = DbHelperMSSQL.Query(strSql.ToString(), parameters);

            if (ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
            {
                return null;
            }
            // The `as` cast yields null if SetFieldsValue returns an object that is not an
            // ElevCar_ControllerReadDev.
            return new ElevCar_ControllerReadDev().SetFieldsValue(ds.Tables[0].Rows[0]) as ElevCar_ControllerReadDev;
        }
        #endregion  ExtMethod

        /// <summary>
        /// 查询控制器的所有终端
        /// </summary>
        public IEnumerable<ElevCar_ControllerReadDev> Gets(string controllerNo)
        {
            StringBuilder strSql = new StringBuilder("select * from ElevCar_ControllerReadDev");
            strSql.Append(" where ControllerNo=@ControllerNo ");
            SqlParameter[] parameters ={
					new SqlParameter("@ControllerNo", SqlDbType.VarChar)};
            parameters[0].Value = controllerNo;
            var list = new List<ElevCar_ControllerReadDev>();
            // The using block disposes the reader only after every row has been turned into an
            // entity, so the returned list is complete. It is empty when the controller has no
            // readers.
            using (var reader = DbHelperMSSQL.ExecuteReader(strSql.ToString(), parameters))
            {
                while (reader.Read())
                {
                    list.Add(new ElevCar_ControllerReadDev(reader));
                }
            }
            return list;
        }
        #region  BasicMethod

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Add(ElevCar_ControllerReadDev model)
        {
            // AutoId is left out of the column list, so the database supplies the key; the model's
            // AutoId is ignored on insert.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into ElevCar_ControllerReadDev(");
            strSql.Append("ReadNo,ReadName,ControllerNo,ControllerReadId,FloorId,ElevId,ReadPlace,COperID,CDateTime,LMOperID,LMDateTime");
            strSql.Append(") values (");
            strSql.Append("@ReadNo,@ReadName,@ControllerNo,@ControllerReadId,@FloorId,@ElevId,@ReadPlace,@COperID,@CDateTime,@LMOperID,@LMDateTime");
            strSql.Append(") ");
            // The declared sizes of 20, 50, 20 and 60 characters set the length of the ReadNo,
            // ReadName, ControllerNo and ReadPlace values sent to the server.
            SqlParameter[] parameters = {
					new SqlParameter("@ReadNo", SqlDbType.VarChar,20),
					new SqlParameter("@ReadName", SqlDbType.VarChar,50),
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20),
					new SqlParameter("@ControllerReadId", SqlDbType.SmallInt),
					new SqlParameter("@FloorId", SqlDbType.Int),
					new SqlParameter("@ElevId", SqlDbType.Int),
					new SqlParameter("@ReadPlace", SqlDbType.VarChar,60),
					new SqlParameter("@COperID", SqlDbType.Int),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.Int),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
            parameters[0].Value = model.ReadNo;
            parameters[1].Value = model.ReadName;
            parameters[2].Value = model.ControllerNo;
            parameters[3].Value = model.ControllerReadId;
            parameters[4].Value = model.FloorId;
            parameters[5].Value = model.ElevId;
            parameters[6].Value = model.ReadPlace;
            parameters[7].Value = model.COperID;
            parameters[8].Value = model.CDateTime;
            parameters[9].Value = model.LMOperID;
            parameters[10].Value = model.LMDateTime;

            // The Hashtable is keyed by the SQL text, so it holds exactly this one statement and
            // its parameter array for ExecuteSqlTran.
            var _ht = new System.Collections.Hashtable();
            _ht.Add(strSql.ToString(), parameters);
            DbHelperMSSQL.ExecuteSqlTran(_ht);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int id)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from ElevCar_ControllerReadDev ");
            strSql.Append(" where AutoId=@AutoId ");
            SqlParameter[] parameters ={
					new SqlParameter("@AutoId", SqlDbType.Int)};
            parameters[0].Value = id;
            var _ht = new System.Collections.Hashtable();
            _ht.Add(strSql.ToString(), parameters);
            DbHelperMSSQL.ExecuteSqlTran(_ht);
            // True is returned whenever ExecuteSqlTran returns, including when no row had this
            // AutoId.
            return true;
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(ElevCar_ControllerReadDev model)
        {
            // Every column is overwritten, including the creation fields COperID and CDateTime.
            // Callers must therefore fill the model completely, usually from a freshly loaded
            // entity, or those values are replaced.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update ElevCar_ControllerReadDev set ");
            strSql.Append(" ReadNo = @ReadNo , ");
            strSql.Append(" ReadName = @ReadName , ");
            strSql.Append(" ControllerNo = @ControllerNo , ");
            strSql.Append(" ControllerReadId = @ControllerReadId , ");
            strSql.Append(" FloorId = @FloorId , ");
            strSql.Append(" ElevId = @ElevId , ");
            strSql.Append(" ReadPlace = @ReadPlace , ");
            strSql.Append(" COperID = @COperID , ");
            strSql.Append(" CDateTime = @CDateTime , ");
            strSql.Append(" LMOperID = @LMOperID , ");
            strSql.Append(" LMDateTime = @LMDateTime  ");
            strSql.Append(" where AutoId=@AutoId  ");
            SqlParameter[] parameters ={
					new SqlParameter("@ReadNo", SqlDbType.VarChar,20),
					new SqlParameter("@ReadName", SqlDbType.VarChar,50),
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20),
					new SqlParameter("@ControllerReadId", SqlDbType.SmallInt),
					new SqlParameter("@FloorId", SqlDbType.Int),
					new SqlParameter("@ElevId", SqlDbType.Int),
					new SqlParameter("@ReadPlace", SqlDbType.VarChar,60),
					new SqlParameter("@COperID", SqlDbType.Int),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.Int),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@AutoId", SqlDbType.Int)};
            parameters[0].Value = model.ReadNo;
            parameters[1].Value = model.ReadName;
            parameters[2].Value = model.ControllerNo;
            parameters[3].Value = model.ControllerReadId;
            parameters[4].Value = model.FloorId;
            parameters[5].Value = model.ElevId;
            parameters[6].Value = model.ReadPlace;
            parameters[7].Value = model.COperID;
            parameters[8].Value = model.CDateTime;
            parameters[9].Value = model.LMOperID;
            parameters[10].Value = model.LMDateTime;
            // AutoId is bound last and is used only in the where clause, so it picks the row to
            // change and is never itself updated.
            parameters[11].Value = model.AutoId;


            var _ht = new System.Collections.Hashtable();
            _ht.Add(strSql.ToString(), parameters);
            DbHelperMSSQL.ExecuteSqlTran(_ht);
            return true;
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool IsExist(int id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from ElevCar_ControllerReadDev");
            strSql.Append(" where ");
            strSql.Append(" AutoId = @AutoId  ");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoId", SqlDbType.Int)			};
            parameters[0].Value = id;

            // Runs a count(1) query and passes the result to Exists to get a boolean answer about
            // that count.
            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool IsExist(string readNo)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from ElevCar_ControllerReadDev");
            strSql.Append(" where ");
            strSql.Append(" ReadNo = @ReadNo  ");
            SqlParameter[] parameters = {
					new SqlParameter("@ReadNo", SqlDbType.VarChar)			};
            parameters[0].Value = readNo;

            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }

        public bool IsExist(int id, string controllerNo, int controllerReadId)
        {
            // Checks whether some other row already occupies this controller and channel pair,
            // excluding the row with the given AutoId. For example, while editing row 5, a row 7
            // with the same ControllerNo and ControllerReadId counts as a clash, but row 5 itself
            // does not.
            string strSql = "select count(1) from ElevCar_ControllerReadDev where ControllerNo=@ControllerNo and ControllerReadId=@ControllerReadId and AutoId <> @AutoId";
            SqlParameter[] parameters = {
					new SqlParameter("@ControllerNo", SqlDbType.VarChar),
					new SqlParameter("@ControllerReadId", SqlDbType.Int),
					new SqlParameter("@AutoId", SqlDbType.Int)};
            // A null controllerNo is bound as "", the same way as in GetWorkStationFromController.
            parameters[0].Value = controllerNo ?? "";
            parameters[1].Value = controllerReadId;
            parameters[2].Value = id;
            return DbHelperMSSQL.Exists(strSql, parameters);
        }

        /// <summary>
        /// 获取全部
        /// </summary>
        public IEnumerable<ElevCar_ControllerReadDev> GetAll()
        {
            var list = new List<ElevCar_ControllerReadDev>();
            // Reads every reader row in the table with no filter or paging, materializing all of
            // them into the list.
            using(var reader = DbHelperMSSQL.ExecuteReader("select * from ElevCar_ControllerReadDev"))
            {
                while(reader.Read())
                {
                    list.Add(new ElevCar_ControllerReadDev(reader));
                }
            }
            return list;
        }

        public IEnumerable<ElevCar_ControllerReadDev> GetList(int pageSize, int pageIndex, string strWhere, string orderBy, ref int recordCount)
        {

            // Empty or whitespace conditions are replaced with the always-true " where 2>1 ".
            // Because this default carries its own where keyword, a supplied strWhere is passed to
            // the procedure unchanged and must take the same form.
            if (String.IsNullOrWhiteSpace(strWhere))
            {
                strWhere = " where 2>1 ";
            }
            IDataParameter[] parameters ={
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition", SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
					new SqlParameter("@TableID", SqlDbType.VarChar,8000)};
            parameters[0].Value = pageSize;
            parameters[1].Value = pageIndex;
            parameters[2].Value = strWhere;
            // The procedure is told which table to page, to select every column, and to use ReadNo
            // as the key column given in @TableID.
            parameters[3].Value = "ElevCar_ControllerReadDev";
            parameters[4].Value = "*";
            parameters[5].Value = orderBy;
            parameters[6].Value = "ReadNo";
            // Pageation is expected to return two tables: the current page of rows first, then the
            // total count.
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<ElevCar_ControllerReadDev> list = new List<ElevCar_ControllerReadDev>();
            // A null DataSet gives an empty list and leaves recordCount at the caller's value.
            if (ds == null)
            {
                return list;
            }
            if (ds.Tables[0] != null)
            {
                list = ElevCar_ControllerReadDev.DtToList(ds.Tables[0]);
            }
            // The total comes from the first cell of the second table and does not depend on
            // pageSize. For example, 45 matching rows viewed 10 per page still set recordCount to
            // 45.
            recordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            return list;
        }
        #endregion BasicMethod
    }
}
