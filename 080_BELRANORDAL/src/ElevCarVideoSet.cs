/*
 * Implements IElevCarVideoSet over the ElevCar_VideoSet table, which ties a workstation, elevator
 * and floor to network camera settings. Reads return ElevCar_VideoSet entities built from a
 * DataRow or a data reader. GetDto instead returns a flat VideoSetDto joined with the workstation,
 * elevator and floor names. Add, Update and Delete each pack one parameterised statement into a
 * single-entry Hashtable for DbHelperMSSQL.ExecuteSqlTran and report true once it comes back.
 * GetList hands paging to the Pageation stored procedure. The class keeps no state between calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using TordeNia.CardSystem.Function;
using BELRANOR.Entity;
using BELRANOR.Interface;
using BELRANOR.Dto;

namespace BELRANOR.DAL
{
    public class ElevCarVideoSet : IElevCarVideoSet
    {
        /// <summary>
        /// Looks up by primary key through a typed Int parameter; only the first row is mapped, and
        /// no row yields null.
        /// </summary>
        public BELRANOR.Entity.ElevCar_VideoSet Get(int id)
        {
            StringBuilder strSql = new StringBuilder("select * from ElevCar_VideoSet");
            strSql.Append(" where AutoId=@AutoId ");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoId", SqlDbType.Int)
			};
            parameters[0].Value = id;

            DataSet ds = DbHelperMSSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0)
            {
                return new BELRANOR.Entity.ElevCar_VideoSet(ds.Tables[0].Rows[0]);
            }
            else
            {
                return null;
            }
        }

        public BELRANOR.Dto.VideoSetDto GetDto(int id)
        {
            // The three left joins keep the setting even when its workstation, elevator or floor
            // row is missing; those name columns then arrive as DBNull and take the fallbacks
            // below.
            var sql = $"select A.AutoId,A.WorkStationNo,A.FloorId,B.FullName as WorkStationName,A.ElevId,C.ElevNo,C.ElevName,C.CellId,D.FullName as FloorName,A.NetCamType,NetCamIp,A.NetCamPort,A.NetCamUserName,A.NetCamPassword,A.LicensePlate,A.DisableVideo from ElevCar_VideoSet A left join ElevCar_WorkStation B on A.WorkStationNo=B.WorkStationNo left join ElevCar_Elev C on A.ElevId=C.AutoId left join Pub_UptownStruct D on A.FloorId=D.AutoId where A.AutoId = {id}";
            DataSet ds = TordeNia.CardSystem.Function.DbHelperMSSQL.Query(sql);
            // There is no row check here, so an id without a match makes Rows[0] throw instead of
            // returning null.
            DataRow r = ds.Tables[0].Rows[0];
            // Each DBNull column gets a fixed default: 1 for CellId and ElevId, 0 for FloorId,
            // LicensePlate and DisableVideo, 8 for NetCamType, 80 for NetCamPort, and an empty
            // string for text. For example, a setting whose elevator row is missing keeps its own
            // ElevId but reports CellId 1 and an empty ElevNo and ElevName.
            return new VideoSetDto()
            {
                AutoId = Convert.ToInt32(r["AutoId"]),
                WorkStationName = r["WorkStationName"] is DBNull ? "" : r["WorkStationName"].ToString(),
                WorkStationNo = r["WorkStationNo"] is DBNull ? "" : r["WorkStationNo"].ToString(),
                CellId = r["CellId"] is DBNull ? 1 :  Convert.ToInt32(r["CellId"].ToString()),
                ElevId = r["ElevId"] is DBNull ? 1 : Convert.ToInt32(r["ElevId"].ToString()),
                ElevNo = r["ElevNo"] is DBNull ? "" : r["ElevNo"].ToString(),
                ElevName = r["ElevName"] is DBNull ? "" : r["ElevName"].ToString(),
                FloorId = r["FloorId"] is DBNull ? 0 : Convert.ToInt32(r["FloorId"].ToString()),
                FloorName = r["FloorName"] is DBNull ? "" : r["FloorName"].ToString(),
                NetCamType = r["NetCamType"] is DBNull ? 8 : Convert.ToInt32(r["NetCamType"].ToString()),
                NetCamIp = r["NetCamIp"] is DBNull ? "" : r["NetCamIp"].ToString(),
                NetCamPort = r["NetCamPort"] is DBNull ? 80 : Convert.ToInt32(r["NetCamPort"].ToString()),
                NetCamUserName = r["NetCamUserName"] is DBNull ? "" : r["NetCamUserName"].ToString(),
                NetCamPassword = r["NetCamPassword"] is DBNull ? "" : r["NetCamPassword"].ToString(),
                LicensePlate = r["LicensePlate"] is DBNull ? 0 : Convert.ToInt32(r["LicensePlate"]),
                DisableVideo = r["DisableVideo"] is DBNull ? 0 : Convert.ToInt32(r["DisableVideo"])
            };
        }

        /// <summary>
        /// Inserts a new setting; AutoId is left out of the column list and model.AutoId is never
        /// read here.
        /// </summary>
        public bool Add(BELRANOR.Entity.ElevCar_VideoSet model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into ElevCar_VideoSet(");
            strSql.Append(
                "WorkStationNo,ElevId,FloorId,NetCamType,NetCamIp,NetCamPort,NetCamUserName,NetCamPassword,LicensePlate,DisableVideo,COperID,CDateTime,LMOperID,LMDateTime");
            strSql.Append(") values (");
            strSql.Append(
                "@WorkStationNo,@ElevId,@FloorId,@NetCamType,@NetCamIp,@NetCamPort,@NetCamUserName,@NetCamPassword,@LicensePlate,@DisableVideo,@COperID,@CDateTime,@LMOperID,@LMDateTime");
            strSql.Append(") ");

            // Values are assigned below by array index, so adding or removing an entry here shifts
            // every later assignment; the order must match the placeholder list above.
            SqlParameter[] parameters = {
					new SqlParameter("@WorkStationNo", SqlDbType.VarChar,20),
					new SqlParameter("@ElevId", SqlDbType.Int),
					new SqlParameter("@FloorId", SqlDbType.Int),
					new SqlParameter("@NetCamType", SqlDbType.Int),
					new SqlParameter("@NetCamIp", SqlDbType.VarChar,50),
					new SqlParameter("@NetCamPort", SqlDbType.Int),
					new SqlParameter("@NetCamUserName", SqlDbType.VarChar,20),
					new SqlParameter("@NetCamPassword", SqlDbType.VarChar,20),
					new SqlParameter("@LicensePlate", SqlDbType.Bit),
					new SqlParameter("@DisableVideo", SqlDbType.Bit),
					new SqlParameter("@COperID", SqlDbType.Int),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.Int),
                    new SqlParameter("@LMDateTime", SqlDbType.DateTime)
            };
            parameters[0].Value = model.WorkStationNo;
            parameters[1].Value = model.ElevId;
            parameters[2].Value = model.FloorId;
            parameters[3].Value = model.NetCamType;
            parameters[4].Value = model.NetCamIp;
            parameters[5].Value = model.NetCamPort;
            parameters[6].Value = model.NetCamUserName;
            parameters[7].Value = model.NetCamPassword;
            // The boolean IsLicensePlate and IsDisableVideo properties feed Bit parameters, while
            // GetDto reads the same columns back as 0 or 1 integers.
            parameters[8].Value = model.IsLicensePlate;
            parameters[9].Value = model.IsDisableVideo;
            parameters[10].Value = model.COperID;
            parameters[11].Value = model.CDateTime;
            parameters[12].Value = model.LMOperID;
            parameters[13].Value = model.LMDateTime;
            // The helper's outcome is not inspected, so true is returned whenever ExecuteSqlTran
            // comes back without throwing.
            Hashtable ht = new Hashtable();
            ht.Add(strSql.ToString(), parameters);
            DbHelperMSSQL.ExecuteSqlTran(ht);
            return true;
        }

        /// <summary>
        /// Removes the setting with the given AutoId through the same one-entry Hashtable call; an
        /// id with no row still returns true, since no affected count is checked.
        /// </summary>
        public bool Delete(int id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from ElevCar_VideoSet ");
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
        public bool Update(BELRANOR.Entity.ElevCar_VideoSet model)
        {
            // Every column is overwritten, including the creation fields COperID and CDateTime, so
            // the model must carry its original creation values or they are replaced.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update ElevCar_VideoSet set ");
            strSql.Append(" WorkStationNo = @WorkStationNo , ");
            strSql.Append(" ElevId = @ElevId , ");
            strSql.Append(" FloorId = @FloorId , ");
            strSql.Append(" NetCamType = @NetCamType , ");
            strSql.Append(" NetCamIp = @NetCamIp , ");
            strSql.Append(" NetCamPort = @NetCamPort , ");
            strSql.Append(" NetCamUserName = @NetCamUserName , ");
            strSql.Append(" NetCamPassword = @NetCamPassword , ");
            strSql.Append(" LicensePlate = @LicensePlate , ");
            strSql.Append(" DisableVideo = @DisableVideo , ");
            strSql.Append(" COperID = @COperID , ");
            strSql.Append(" CDateTime = @CDateTime , ");
            strSql.Append(" LMOperID = @LMOperID , ");
            strSql.Append(" LMDateTime = @LMDateTime  ");
            strSql.Append(" where AutoId=@AutoId  ");
            SqlParameter[] parameters = {
					new SqlParameter("@WorkStationNo", SqlDbType.VarChar,20),
					new SqlParameter("@ElevId", SqlDbType.Int),
					new SqlParameter("@FloorId", SqlDbType.Int),
					new SqlParameter("@NetCamType", SqlDbType.Int),
					new SqlParameter("@NetCamIp", SqlDbType.VarChar,50),
					new SqlParameter("@NetCamPort", SqlDbType.Int),
					new SqlParameter("@NetCamUserName", SqlDbType.VarChar,20),
					new SqlParameter("@NetCamPassword", SqlDbType.VarChar,20),
					new SqlParameter("@LicensePlate", SqlDbType.Bit),
					new SqlParameter("@DisableVideo", SqlDbType.Bit),
					new SqlParameter("@COperID", SqlDbType.Int),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.Int),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@AutoId", SqlDbType.Int)};
            parameters[0].Value = model.WorkStationNo;
            parameters[1].Value = model.ElevId;
            parameters[2].Value = model.FloorId;
            parameters[3].Value = model.NetCamType;
            parameters[4].Value = model.NetCamIp;
            parameters[5].Value = model.NetCamPort;
            parameters[6].Value = model.NetCamUserName;
            parameters[7].Value = model.NetCamPassword;
            parameters[8].Value = model.IsLicensePlate;
            parameters[9].Value = model.IsDisableVideo;
            parameters[10].Value = model.COperID;
            parameters[11].Value = model.CDateTime;
            parameters[12].Value = model.LMOperID;
            parameters[13].Value = model.LMDateTime;
            // @AutoId is the last parameter, index 14, and selects the row; the other fourteen
            // mirror Add in the same order.
            parameters[14].Value = model.AutoId;
            Hashtable ht = new Hashtable();
            ht.Add(strSql.ToString(), parameters);
            DbHelperMSSQL.ExecuteSqlTran(ht);
            return true;
        }

        public bool IsExist(int id)
        {
            StringBuilder strSql = new StringBuilder();
            // Counts rows with the given AutoId and leaves the true or false decision to
            // DbHelperMSSQL.Exists.
            strSql.Append("select count(1) from ElevCar_VideoSet");
            strSql.Append(" where ");
            strSql.Append(" AutoId = @AutoId  ");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoId", SqlDbType.Int)			};
            parameters[0].Value = id;

            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }

        public IEnumerable<BELRANOR.Entity.ElevCar_VideoSet> GetAll()
        {
            var list = new List<BELRANOR.Entity.ElevCar_VideoSet>();
            // Streams the whole table through a data reader and builds one entity per row. The
            // using block disposes the reader even if a constructor throws, and an empty table
            // yields an empty list.
            using (var reader = DbHelperMSSQL.ExecuteReader("select * from ElevCar_VideoSet"))
            {
                while (reader.Read())
                {
                    list.Add(new BELRANOR.Entity.ElevCar_VideoSet(reader));
                }
            }
            return list;
        }

        public IEnumerable<BELRANOR.Entity.ElevCar_VideoSet> GetList(int pageSize, int pageIndex, string strWhere, string orderBy, ref int recordCount)
        {
            // The always-true condition stands in for a missing filter, so the procedure always
            // receives a where clause; a caller's strWhere is passed exactly as given.
            if (string.IsNullOrWhiteSpace(strWhere))
            {
                strWhere = " where 2>1 ";
            }
            IDataParameter[] paramters =  {
                    new SqlParameter("@PageSize",SqlDbType.Int,4),
                    new SqlParameter("@PageIndex", SqlDbType.Int,4),
                    new SqlParameter("@Condition", SqlDbType.VarChar ,8000),
                    new SqlParameter("@TheTable", SqlDbType.VarChar , 8000),
                    new SqlParameter("@SelectField", SqlDbType.VarChar, 8000),
                    new SqlParameter("@OrderBy", SqlDbType.VarChar, 8000),
                    new SqlParameter("@TableID", SqlDbType.VarChar, 8000)
                                 };
            // Page size, page index, filter and ordering come from the caller; the table name, the
            // * field list and NetCamIp as @TableID are fixed.
            paramters[0].Value = pageSize;
            paramters[1].Value = pageIndex;
            paramters[2].Value = strWhere;
            paramters[3].Value = "ElevCar_VideoSet";
            paramters[4].Value = "*";
            paramters[5].Value = orderBy;
            paramters[6].Value = "NetCamIp";
            // The result is read as the page's rows in the first table and the total record count
            // in the first cell of the second table.
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", paramters, "ds");
            IList<BELRANOR.Entity.ElevCar_VideoSet> list = new List<BELRANOR.Entity.ElevCar_VideoSet>();
            // A null DataSet returns an empty list and leaves recordCount as the caller passed it.
            if (ds == null) return list;
            if (ds.Tables[0] != null)
            {
                list = BELRANOR.Entity.ElevCar_VideoSet.DtToList(ds.Tables[0]);
            }
            // The total does not depend on the page; for example, a second table holding 37 gives
            // recordCount 37 whatever pageSize is.
            recordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            return list;
        }
    }
}
