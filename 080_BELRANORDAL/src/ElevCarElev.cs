/*
 * Reads and writes rows of the ElevCar_Elev table through the DbHelperMSSQL helper. It maps them
 * to three shapes: the ElevCar_Elev entity, the full ElevCarDto, or the short ElevDto id/name
 * pair. Reads go through Query, ExecuteReader, Exists or the Pageation stored procedure. Every
 * write builds one parameterised statement and passes it to ExecuteSqlTran inside a Hashtable
 * keyed by the SQL text. No state is kept between calls, and each method runs its own query; when
 * nothing is found, methods return null, an empty list or an empty string depending on the method,
 * and DBNull columns fall back to 0, "0" or "".
 */
using System;
using System.Data;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using BELRANOR.Entity;
using BELRANOR.Interface;
using BELRANOR.Dto;

namespace BELRANOR.DAL
{
    /// <summary>
    /// 数据访问类:ElevCar_Elev
    /// </summary>
    public class ElevCarElev : IElevCarElev
    {
        /// <summary>
        /// Builds the full DTO for one elevator, with the work station's FullName brought in by a
        /// left join on WorkStationNo. It returns null when no table or no row comes back. Because
        /// the join is a left join, an elevator with no matching work station still yields a DTO,
        /// and its WorkStationName becomes "" through the DBNull fallback.
        /// </summary>
        public ElevCarDto GetDto(int id)
        {
            // The id is an int, so formatting it into the query text puts only digits into the
            // statement.
            var strSql = string.Format("select * from ElevCar_Elev A left join ElevCar_WorkStation B on A.WorkStationNo = B.WorkStationNo where A.AutoId={0}", id);
            var ds = DbHelperMSSQL.Query(strSql);
            if (ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
            {
                return null;
            }

            // Only the first row is used. AutoId is read without a DBNull check, so that column
            // has to be non-null. FloorId falls back to the string "0" because the DTO holds it as
            // text.
            var row = ds.Tables[0].Rows[0];
            return new ElevCarDto()
            {
                AutoId = Convert.ToInt32(row["AutoId"]),
                CellID = row["CellId"] is DBNull ? 0 : Convert.ToInt32(row["CellId"].ToString()),
                ElevNo = row["ElevNo"] is DBNull ? "" : row["ElevNo"].ToString(),
                ElevName = row["ElevName"] is DBNull ? "" : row["ElevName"].ToString(),
                FloorId = row["FloorId"] is DBNull ? "0" : row["FloorId"].ToString(),
                WorkStationName = row["FullName"] is DBNull ? "" : row["FullName"].ToString(),
                WorkStationNo = row["WorkStationNo"] is DBNull ? "" : row["WorkStationNo"].ToString(),
                IsBroken = row["IsBroken"] is DBNull ? 0 : Convert.ToInt32(row["IsBroken"].ToString()),
                RunningStatus = row["RunningStatus"] is DBNull ? 0 : Convert.ToInt32(row["RunningStatus"].ToString()),
                Position = row["Position"] is DBNull ? 0 : Convert.ToInt32(row["Position"].ToString()),
                IsControlled = row["IsControlled"] is DBNull ? 0 : Convert.ToInt32(row["IsControlled"].ToString()),
                IsBackDoor = row["IsBackDoor"] is DBNull ? 0 : Convert.ToInt32(row["IsBackDoor"].ToString()),
            };
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public ElevCar_Elev Get(int id)
        {
            // Looks a row up by AutoId and wraps the first row in the entity through its DataRow
            // constructor, returning null when there is no row. Only the row count is checked, so
            // the result must contain at least one table.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from ElevCar_Elev");
            strSql.Append(" where AutoId=@AutoId ");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoId", SqlDbType.VarChar,60)			};
            parameters[0].Value = id;

            DataSet ds = DbHelperMSSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0)
            {
                return new ElevCar_Elev(ds.Tables[0].Rows[0]);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public ElevCar_Elev Get(string elevNo)
        {
            // Works like the id lookup but is keyed on ElevNo. If several rows share the number,
            // only the first row returned is used.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from ElevCar_Elev");
            strSql.Append(" where ElevNo=@ElevNo ");
            SqlParameter[] parameters = {
					new SqlParameter("@ElevNo", SqlDbType.VarChar,60)			};
            parameters[0].Value = elevNo;

            DataSet ds = DbHelperMSSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0)
            {
                return new ElevCar_Elev(ds.Tables[0].Rows[0]);
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Lists every elevator as an id/name pair. AutoId is aliased as ElevId in the select, so
        /// the mapping below reads the column by that alias. A null DataSet gives an empty list
        /// instead of an exception.
        /// </summary>
        public IEnumerable<ElevDto> GetElevs()
        {
            var list = new List<ElevDto>();
            var strSql = string.Format("select AutoId as ElevId, ElevName from ElevCar_Elev");
            var ds = DbHelperMSSQL.Query(strSql);

            if (ds == null)
            {
                return list;
            }

            foreach (DataRow row in ds.Tables[0].Rows)
            {
                list.Add(new ElevDto()
                {
                    ElevId = row["ElevId"] is DBNull ? 0 : Convert.ToInt32(row["ElevId"].ToString()),
                    ElevName = row["ElevName"] is DBNull ? "" : row["ElevName"].ToString(),
                });
            }
            return list;
        }
        /// <summary>
        /// Builds the same id/name pairs, limited to one work station. Here AutoId is not aliased,
        /// so the loop reads the "AutoId" column. A null workStationNo is sent as an empty string,
        /// which in SQL matches only rows whose WorkStationNo is '' and never rows where it is
        /// NULL.
        /// </summary>
        public IEnumerable<ElevDto> GetElevsFromWorkStation(string workStationNo)
        {
            var list = new List<ElevDto>();
            var strSql = "select AutoId, ElevName from ElevCar_Elev where WorkStationNo=@WorkStationNo";
            SqlParameter[] parameters = {
					new SqlParameter("@WorkStationNo", SqlDbType.VarChar,20)			};
            parameters[0].Value = (object)workStationNo ?? string.Empty;
            var ds = DbHelperMSSQL.Query(strSql, parameters);

            if (ds == null)
            {
                return list;
            }

            foreach (DataRow row in ds.Tables[0].Rows)
            {
                list.Add(new ElevDto()
                {
                    ElevId = row["AutoId"] is DBNull ? 0 : Convert.ToInt32(row["AutoId"].ToString()),
                    ElevName = row["ElevName"] is DBNull ? "" : row["ElevName"].ToString(),
                });
            }
            return list;
        }
        /// <summary>
        /// Returns the name for an elevator number. A missing row gives string.Empty and a NULL
        /// name gives "", so callers get the same empty result in both cases.
        /// </summary>
        public string GetElevName(string elevNo)
        {
            var sb = "select ElevName from ElevCar_Elev where ElevNo=@ElevNo";
            SqlParameter[] parameters = {
					new SqlParameter("@ElevNo", SqlDbType.VarChar,20)			};
            parameters[0].Value = elevNo;
            var ds = DbHelperMSSQL.Query(sb, parameters);

            if (ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
            {
                return string.Empty;
            }

            var row = ds.Tables[0].Rows[0];
            return (row["ElevName"] is DBNull) ? "" : row["ElevName"].ToString();
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Add(ElevCar_Elev model)
        {
            // Inserts one row with every column except AutoId, which is left for the table to
            // supply. The audit fields COperID, CDateTime, LMOperID and LMDateTime are written
            // exactly as the model carries them.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into ElevCar_Elev(");
            strSql.Append("CellId,ElevNo,ElevName,FloorId,WorkStationNo,IsBroken,RunningStatus,Position,IsControlled,IsBackDoor,COperID,CDateTime,LMOperID,LMDateTime");
            strSql.Append(") values (");
            strSql.Append("@CellId,@ElevNo,@ElevName,@FloorId,@WorkStationNo,@IsBroken,@RunningStatus,@Position,@IsControlled,@IsBackDoor,@COperID,@CDateTime,@LMOperID,@LMDateTime");
            strSql.Append(") ");
            SqlParameter[] parameters = {
					new SqlParameter("@CellId", SqlDbType.Int),
					new SqlParameter("@ElevNo", SqlDbType.VarChar,20),
					new SqlParameter("@ElevName", SqlDbType.VarChar,60),
					new SqlParameter("@FloorId", SqlDbType.Int),
					new SqlParameter("@WorkstationNo", SqlDbType.VarChar,20),
					new SqlParameter("@IsBroken", SqlDbType.Int),
					new SqlParameter("@RunningStatus", SqlDbType.Int),
					new SqlParameter("@Position", SqlDbType.Int),
					new SqlParameter("@IsControlled", SqlDbType.Int),
					new SqlParameter("@IsBackDoor", SqlDbType.Int),
                                        new SqlParameter("@COperID", SqlDbType.Int),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.Int),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
            // Values are assigned by array index, so their order must match the parameter
            // declarations above one for one.
            parameters[0].Value = model.CellId;
            parameters[1].Value = model.ElevNo;
            parameters[2].Value = model.ElevName;
            parameters[3].Value = model.FloorId;
            parameters[4].Value = model.WorkStationNo;
            parameters[5].Value = model.IsBroken;
            parameters[6].Value = model.RunningStatus;
            parameters[7].Value = model.Position;
            parameters[8].Value = model.IsControlled;
            parameters[9].Value = model.IsBackDoor;
            parameters[10].Value = model.COperID;
            parameters[11].Value = model.CDateTime;
            parameters[12].Value = model.LMOperID;
            parameters[13].Value = model.LMDateTime;

            // The SQL text is the Hashtable key and its parameter array the value, so
            // ExecuteSqlTran receives exactly one statement.
            Hashtable ht = new Hashtable();
            ht.Add(strSql.ToString(), parameters);
            DbHelperMSSQL.ExecuteSqlTran(ht);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int id)
        {

            // Deletes by AutoId. It returns true as soon as ExecuteSqlTran returns, without
            // checking how many rows were removed, so an unknown id also yields true.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from ElevCar_Elev ");
            strSql.Append(" where AutoId=@AutoId ");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoId", SqlDbType.Int)
			};
            parameters[0].Value = id;

            Hashtable ht = new Hashtable();
            ht.Add(strSql.ToString(), parameters);
            DbHelperMSSQL.ExecuteSqlTran(ht);
            return true;
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(ElevCar_Elev model)
        {
            // Overwrites every column of the row whose AutoId matches, including the creation
            // fields COperID and CDateTime. The caller should therefore pass a fully loaded model,
            // for example one from Get, because unset fields are written as well. It returns true
            // in the same way Delete does.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update ElevCar_Elev set ");
            strSql.Append(" CellId = @CellId , ");
            strSql.Append(" ElevNo = @ElevNo , ");
            strSql.Append(" ElevName = @ElevName , ");
            strSql.Append(" FloorId = @FloorId , ");
            strSql.Append(" WorkStationNo = @WorkStationNo , ");
            strSql.Append(" IsBroken = @IsBroken , ");
            strSql.Append(" RunningStatus = @RunningStatus , ");
            strSql.Append(" Position = @Position , ");
            strSql.Append(" IsControlled = @IsControlled , ");
            strSql.Append(" IsBackDoor = @IsBackDoor , ");
            strSql.Append(" COperID = @COperID , ");
            strSql.Append(" CDateTime = @CDateTime , ");
            strSql.Append(" LMOperID = @LMOperID , ");
            strSql.Append(" LMDateTime = @LMDateTime  ");
            strSql.Append(" where AutoId=@AutoId  ");
            SqlParameter[] parameters = {
					new SqlParameter("@CellId", SqlDbType.Int),
					new SqlParameter("@ElevNo", SqlDbType.VarChar,20),
					new SqlParameter("@ElevName", SqlDbType.VarChar,60),
					new SqlParameter("@FloorId", SqlDbType.Int),
					new SqlParameter("@WorkStationNo", SqlDbType.VarChar,20),
					new SqlParameter("@IsBroken", SqlDbType.Int),
					new SqlParameter("@RunningStatus", SqlDbType.Int),
					new SqlParameter("@Position", SqlDbType.Int),
					new SqlParameter("@IsControlled", SqlDbType.Int),
					new SqlParameter("@IsBackDoor", SqlDbType.Int),
					new SqlParameter("@COperID", SqlDbType.Int),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.Int),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@AutoId", SqlDbType.Int)};
            parameters[0].Value = model.CellId;
            parameters[1].Value = model.ElevNo;
            parameters[2].Value = model.ElevName;
            parameters[3].Value = model.FloorId;
            parameters[4].Value = model.WorkStationNo;
            parameters[5].Value = model.IsBroken;
            parameters[6].Value = model.RunningStatus;
            parameters[7].Value = model.Position;
            parameters[8].Value = model.IsControlled;
            parameters[9].Value = model.IsBackDoor;
            parameters[10].Value = model.COperID;
            parameters[11].Value = model.CDateTime;
            parameters[12].Value = model.LMOperID;
            parameters[13].Value = model.LMDateTime;
            // AutoId is the fifteenth parameter and is used only in the where clause, never in the
            // set list.
            parameters[14].Value = model.AutoId;

            Hashtable ht = new Hashtable();
            ht.Add(strSql.ToString(), parameters);
            DbHelperMSSQL.ExecuteSqlTran(ht);
            return true;

        }

        /// <summary>
        /// 是否已经存在数据
        /// </summary>
        public bool IsExist(int id)
        {
            // Counts the rows with the given AutoId and leaves it to DbHelperMSSQL.Exists to turn
            // that count into a bool.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from ElevCar_Elev");
            strSql.Append(" where ");
            strSql.Append(" AutoId = @AutoId  ");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoId", SqlDbType.Int)			};
            parameters[0].Value = id;
            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 是否已经存在数据
        /// </summary>
        public bool IsExist(string elevNo)
        {
            // Runs the same check keyed on ElevNo, which lets a caller test whether an elevator
            // number is already taken before calling Add.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from ElevCar_Elev");
            strSql.Append(" where ");
            strSql.Append(" ElevNo = @ElevNo  ");
            SqlParameter[] parameters = {
					new SqlParameter("@ElevNo", SqlDbType.VarChar,20)			};
            parameters[0].Value = elevNo;
            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }
        public IEnumerable<ElevCar_Elev> GetAll()
        {
            // Streams every row through a data reader and builds each entity from the reader's
            // current record. The using block disposes the reader whether the loop finishes or
            // throws.
            var list = new List<ElevCar_Elev>();
            var strSql = new StringBuilder();
            strSql.Append("select * from ElevCar_Elev");

            using (IDataReader reader = DbHelperMSSQL.ExecuteReader(strSql.ToString()))
            {
                while (reader.Read())
                {
                    list.Add(new ElevCar_Elev(reader));
                }
            }
            return list;
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public IEnumerable<ElevCarDto> GetList(int pageSize, int pageIndex, string strWhere, string orderBy, ref int recordCount)
        {
            // The stored procedure receives the condition as text, so an empty filter is replaced
            // with an always-true where clause. The default carries its own where keyword, so a
            // filter passed in is expected in the same form, keyword included.
            if (string.IsNullOrWhiteSpace(strWhere))
            {
                strWhere = " where 2>1 ";
            }

            // Paging is done by the Pageation procedure. It receives the page size and index, the
            // condition, the table name, the selected columns, the sort order and the key column
            // as parameters.
            IDataParameter[] parameters = {
                    new SqlParameter("@PageSize", SqlDbType.Int, 4),
                    new SqlParameter("@PageIndex", SqlDbType.Int, 4),
                    new SqlParameter("@Condition", SqlDbType.VarChar,8000),                    
			        new SqlParameter("@TheTable", SqlDbType.VarChar,8000),			
			        new SqlParameter("@SelectField", SqlDbType.VarChar,8000),		
			        new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),			
			        new SqlParameter("@TableID", SqlDbType.VarChar,8000),
			        };
            parameters[0].Value = pageSize;
            parameters[1].Value = pageIndex;
            parameters[2].Value = strWhere;
            parameters[3].Value = "ElevCar_Elev"; //表名
            parameters[4].Value = "*"; //列名
            parameters[5].Value = orderBy;
            parameters[6].Value = "AutoId";

            // The page's rows are read from the first table of the result and the total count from
            // the second.
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");

            var list = new List<ElevCarDto>();
            if (ds == null) { return list; }
            if (ds.Tables[0] != null)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // Rows come from ElevCar_Elev alone with no join, so WorkStationName is left
                    // unset here, unlike in GetDto.
                    list.Add(new ElevCarDto()
                    {
                        AutoId = Convert.ToInt32(dr["AutoId"]),
                        CellID = dr["CellId"] is DBNull ? 0 : Convert.ToInt32(dr["CellId"].ToString()),
                        ElevNo = dr["ElevNo"] is DBNull ? "" : dr["ElevNo"].ToString(),
                        ElevName = dr["ElevName"] is DBNull ? "" : dr["ElevName"].ToString(),
                        FloorId = dr["FloorId"] is DBNull ? "0" : dr["FloorId"].ToString(),
                        WorkStationNo = dr["WorkStationNo"] is DBNull ? "" : dr["WorkStationNo"].ToString(),
                        IsBroken = dr["IsBroken"] is DBNull ? 0 : Convert.ToInt32(dr["IsBroken"].ToString()),
                        RunningStatus = dr["RunningStatus"] is DBNull ? 0 : Convert.ToInt32(dr["RunningStatus"].ToString()),
                        Position = dr["Position"] is DBNull ? 0 : Convert.ToInt32(dr["Position"].ToString()),
                        IsControlled = dr["IsControlled"] is DBNull ? 0 : Convert.ToInt32(dr["IsControlled"].ToString()),
                        IsBackDoor = dr["IsBackDoor"] is DBNull ? 0 : Convert.ToInt32(dr["IsBackDoor"].ToString()),
                    });
                }
            }
            // The total row count is read from the first cell of the second table and returned
            // through the ref parameter. For example, a pageSize of 10 with a recordCount of 23
            // gives the caller three pages.
            recordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            return list;
        }

        /// <summary>
        /// Lists the id/name pairs for one cell. cellId is an int, so formatting it into the text
        /// adds only digits.
        /// </summary>
        public IEnumerable<ElevDto> GetElevsFromCell(int cellId)
        {
            var list = new List<ElevDto>();
            var strSql = string.Format("select AutoId as ElevId, ElevName from ElevCar_Elev where CellId={0}",cellId);
            var ds = DbHelperMSSQL.Query(strSql);

            if (ds == null)
            {
                return list;
            }

            foreach (DataRow row in ds.Tables[0].Rows)
            {
                list.Add(new ElevDto()
                {
                    ElevId = row["ElevId"] is DBNull ? 0 : Convert.ToInt32(row["ElevId"].ToString()),
                    ElevName = row["ElevName"] is DBNull ? "" : row["ElevName"].ToString(),
                });
            }
            return list;
        }
        /// <summary>
        /// 更新梯子的受控状态
        /// </summary>
        /// <param name="model">The model.</param>
        public void UpdateStatus(ElevCar_Elev model)
        {
            // Writes only the four live-status columns and matches on work station number and
            // elevator number instead of AutoId, so every row sharing that pair is updated. As in
            // GetElevsFromWorkStation, null numbers are sent as empty strings and therefore never
            // match rows where those columns are NULL.
            StringBuilder sb = new StringBuilder();

            sb.Append(" update ElevCar_Elev" +
                      " set IsBroken = @IsBroken," +
                      "IsControlled = @IsControlled," +
                      "RunningStatus=@RunningStatus," +
                      "Position=@Position" +
                      " where workstationNo = @WorkStationNo and elevNo = @ElevNo ");
            SqlParameter[] parameters = {
					new SqlParameter("@IsBroken", SqlDbType.Int),
					new SqlParameter("@IsControlled", SqlDbType.Int),
					new SqlParameter("@RunningStatus", SqlDbType.Int),
					new SqlParameter("@Position", SqlDbType.Int),
					new SqlParameter("@WorkStationNo", SqlDbType.VarChar,20),
					new SqlParameter("@ElevNo", SqlDbType.VarChar,20)};
            parameters[0].Value = model.IsBroken;
            parameters[1].Value = model.IsControlled;
            parameters[2].Value = model.RunningStatus;
            parameters[3].Value = model.Position;
            parameters[4].Value = (object)model.WorkStationNo ?? string.Empty;
            parameters[5].Value = (object)model.ElevNo ?? string.Empty;

            Hashtable ht = new Hashtable();
            ht.Add(sb.ToString(), parameters);
            DbHelperMSSQL.ExecuteSqlTran(ht);
        }
    }
}
