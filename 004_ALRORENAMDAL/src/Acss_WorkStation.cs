/*
 * Manages Acss_WorkStation rows mostly through named stored procedures, sending the same
 * fourteen-field parameter list for both add and update. Exists checks whether a COMIP value is
 * already taken, optionally leaving out one workstation so an edit can keep its own value. Update,
 * Delete and DeleteCheck turn a procedure's output into true or false, while the read methods
 * build entities through a data reader or a DataSet using Entity.Acss_WorkStation's constructor or
 * its static GetList. The class holds no state.
 */
using TordeNia.CardSystem.Function;
using ALROREN.AM.Entity;
using ALROREN.AM.Interface;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace ALROREN.AM.DAL
{
    #region Acss_WorkStation
    /// <summary>
    /// 数据访问类:Acss_WorkStation
    /// </summary>
    public class Acss_WorkStation: IAcss_WorkStation
    {
        /// <summary>
        /// 是都存在该记录
        /// </summary>
        public bool Exists(string WorkStationNo ,  string COMIP)
        {
            StringBuilder strSql=new StringBuilder();
            strSql.Append("select count(1) from Acss_WorkStation");
            strSql.Append(" where " );
            strSql.Append(" COMIP = @COMIP  ");
            // When WorkStationNo is given, that station's own row is left out: editing WS01 with
            // COMIP X finds only other stations that use X, while a new station with no number is
            // checked against every row.
            if (!string.IsNullOrWhiteSpace(WorkStationNo))
            {
                strSql.Append(" and WorkStationNo<>@WorkStationNo");
            }         
            SqlParameter[] parameters = {
					new SqlParameter("@COMIP", SqlDbType.VarChar,30),
					new SqlParameter("@WorkStationNo", SqlDbType.VarChar,20)			};
            parameters[0].Value = COMIP;
            // The @WorkStationNo parameter is always sent, even when the SQL leaves it out, as for
            // a whitespace-only number; a null number is bound as DBNull.
            parameters[1].Value = (object)WorkStationNo ?? DBNull.Value;

            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// Inserts through the Acss_WorkStation_ADD procedure and returns nothing, unlike Update
        /// and Delete, which check Result.
        /// </summary>
        public void Add(Entity.Acss_WorkStation model)
        {
            int Result = 0;
            // Order and types match the list in Update; the index-based assignments below depend
            // on this order.
            SqlParameter[] parameters = {
					new SqlParameter("@WorkStationNo", SqlDbType.VarChar,20),
					new SqlParameter("@DeviceID", SqlDbType.SmallInt,2),
					new SqlParameter("@HostName", SqlDbType.VarChar,30),
					new SqlParameter("@IPAddress", SqlDbType.VarChar,16),
					new SqlParameter("@PortNo", SqlDbType.SmallInt,2),
					new SqlParameter("@Location", SqlDbType.SmallInt,2),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@PCNo", SqlDbType.VarChar,20),
					new SqlParameter("@COMIP", SqlDbType.VarChar,30),
					new SqlParameter("@COMPortNo", SqlDbType.SmallInt,2)};
            parameters[0].Value = model.WorkStationNo;
            parameters[1].Value = model.DeviceID;
            parameters[2].Value = model.HostName;
            parameters[3].Value = model.IPAddress;
            parameters[4].Value = model.PortNo;
            parameters[5].Value = model.Location;
            parameters[6].Value = model.Remark;
            parameters[7].Value = model.COperID;
            parameters[8].Value = model.CDateTime;
            parameters[9].Value = model.LMOperID;
            parameters[10].Value = model.LMDateTime;
            parameters[11].Value = model.PCNo;
            parameters[12].Value = model.COMIP;
            parameters[13].Value = model.COMPortNo;
            DbHelperMSSQL.RunProcedure("Acss_WorkStation_ADD", parameters, ref Result);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Entity.Acss_WorkStation model)
        {
            int Result=0;
            SqlParameter[] parameters = {
					new SqlParameter("@WorkStationNo", SqlDbType.VarChar,20),
					new SqlParameter("@DeviceID", SqlDbType.SmallInt,2),
					new SqlParameter("@HostName", SqlDbType.VarChar,30),
					new SqlParameter("@IPAddress", SqlDbType.VarChar,16),
					new SqlParameter("@PortNo", SqlDbType.SmallInt,2),
					new SqlParameter("@Location", SqlDbType.SmallInt,2),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@PCNo", SqlDbType.VarChar,20),
					new SqlParameter("@COMIP", SqlDbType.VarChar,30),
					new SqlParameter("@COMPortNo", SqlDbType.SmallInt,2)};
            parameters[0].Value = model.WorkStationNo;
            parameters[1].Value = model.DeviceID;
            parameters[2].Value = model.HostName;
            parameters[3].Value = model.IPAddress;
            parameters[4].Value = model.PortNo;
            parameters[5].Value = model.Location;
            parameters[6].Value = model.Remark;
            parameters[7].Value = model.COperID;
            parameters[8].Value = model.CDateTime;
            parameters[9].Value = model.LMOperID;
            parameters[10].Value = model.LMDateTime;
            parameters[11].Value = model.PCNo;
            parameters[12].Value = model.COMIP;
            parameters[13].Value = model.COMPortNo;
            DbHelperMSSQL.RunProcedure("Acss_WorkStation_Update", parameters, ref Result);
            // Success depends on the value the helper writes into Result for
            // Acss_WorkStation_Update; zero or below gives false.
            if (Result > 0)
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
        public bool Delete(string WorkStationNo)
        {
            int Result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@WorkStationNo", SqlDbType.VarChar,20)			};
            parameters[0].Value = WorkStationNo;
            DbHelperMSSQL.RunProcedure("Acss_WorkStation_Delete", parameters, ref Result);
            // Same rule as Update: only a positive Result from Acss_WorkStation_Delete counts as
            // deleted.
            if (Result > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 删除前检测
        /// </summary>
        public bool DeleteCheck(string WorkStationNo)
        {
            int Result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@WorkStationNo", SqlDbType.VarChar,20)			};
            parameters[0].Value = WorkStationNo;
            DataSet ds= DbHelperMSSQL.RunProcedure("Acss_WorkStation_DeleteCheck", parameters, "ds");
            // True as soon as the first result set of Acss_WorkStation_DeleteCheck has a row; a
            // null DataSet or an empty first table gives false.
            if (ds!=null&&ds.Tables[0].Rows.Count>0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public Entity.Acss_WorkStation GetModel(string WorkStationNo)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@WorkStationNo", SqlDbType.VarChar,20)			};
            parameters[0].Value = WorkStationNo;
            // The using block disposes the reader on every path, including the early return; only
            // the first row is read, and null means no matching station.
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Acss_WorkStation_GetModel", parameters))
            {
                if (dr.Read())
                {
                    return new Entity.Acss_WorkStation(dr);
                }
                return null;
            }
        }

        public IList<Entity.Acss_WorkStation> GetList()
        {
            // The array is empty because Acss_WorkStation_GetList is called with no arguments;
            // each reader row becomes an entity through the constructor that reads from the
            // reader.
            SqlParameter[] parameters ={
					};
            IList<Entity.Acss_WorkStation> lst = new List<Entity.Acss_WorkStation>();
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Acss_WorkStation_GetList", parameters))
            {
                while (dr.Read())
                {
                    lst.Add(new Entity.Acss_WorkStation(dr));
                }
            }
            return lst;
        }

        /// <summary>
        /// 获得分页数据列表
        /// </summary>
        public IList<Entity.Acss_WorkStation> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // Same paging flow as the record table: an empty filter becomes " where 2>1 ", the key
            // column is WorkStationNo, rows come from table 0 through
            // Entity.Acss_WorkStation.GetList, and the total comes from the first cell of table 1.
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
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            parameters[3].Value = "Acss_WorkStation";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "WorkStationNo";
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<Entity.Acss_WorkStation> lst = new List<Entity.Acss_WorkStation>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    lst = Entity.Acss_WorkStation.GetList(ds.Tables[0]);
                }
                // RecordCount changes only when a DataSet comes back; otherwise the caller's value
                // is left as it was.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return lst;
        }
        #endregion
    }
}
