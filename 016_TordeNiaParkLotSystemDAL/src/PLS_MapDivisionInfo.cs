/*
 * Stores and fetches map division records in the PLS_MapDivisionInfo table, each record pairing a
 * map number with a map path and image data. Add, update and delete go through stored procedures.
 * Single-record and by-map lookups run parameterised select statements and build entities straight
 * from the data reader. Paged listing hands the table name, key column, filter and ordering to a
 * shared paging procedure, which returns one table of rows and one table holding the total count.
 * All database access goes through DbHelperSQL, and no state is kept between calls.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using TordeNia.ParkLotSystem.Interface;
using TordeNia.ParkLotSystem.Entity;
namespace TordeNia.ParkLotSystem.DAL {
    /// <summary>
    /// 数据访问类:PLS_MapDivisionInfo
    /// </summary>
    public class PLS_MapDivisionInfo :IPLS_MapDivisionInfo {
        /// <summary>
        ///增加一条数据
        /// </summary>
        public int Add(  TordeNia.ParkLotSystem.Entity.PLS_MapDivisionInfo  model)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@MapNo", SqlDbType.VarChar,20),
					new SqlParameter("@MapPath", SqlDbType.VarChar,256),
					new SqlParameter("@ImgData", SqlDbType.Image)};
            // The procedure produces the new key, so AutoID is sent with no value and marked as
            // output, then read back after the call.
            parameters[0].Direction = ParameterDirection.Output;

            parameters[1].Value = model.MapNo;
            parameters[2].Value = model.MapPath;
            parameters[3].Value = model.ImgData;

            int result;
            // result is not used here; the return value comes only from the output parameter, so
            // Add returns the generated AutoID rather than a count.
            DbHelperSQL.RunProcedure("PLS_MapDivisionInfo_ADD", parameters, out result);
            return (int)parameters[0].Value;

            
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(TordeNia.ParkLotSystem.Entity.PLS_MapDivisionInfo model)
        {
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@MapNo", SqlDbType.VarChar,20),
					new SqlParameter("@MapPath", SqlDbType.VarChar,256),
					new SqlParameter("@ImgData", SqlDbType.Image)};
            // Unlike Add, AutoID goes in as an input and picks which row the procedure changes.
            parameters[0].Value = model.AutoID;
            parameters[1].Value = model.MapNo;
            parameters[2].Value = model.MapPath;
            parameters[3].Value = model.ImgData;

            DbHelperSQL.RunProcedure("PLS_MapDivisionInfo_Update", parameters, out result);
            // True only when the integer RunProcedure reports through result is positive, so zero
            // or a negative value yields false.
            return result > 0;
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(string mapNo)
        {
            int result = 0;

            SqlParameter[] parameters = {
					new SqlParameter("@MapNo", SqlDbType.VarChar,20)};
            // Deletion is keyed by map number rather than AutoID; MapNo is the only value the
            // procedure receives.
            parameters[0].Value = mapNo;

            DbHelperSQL.RunProcedure("PLS_MapDivisionInfo_Delete", parameters, out result);
            return result > 0;
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public TordeNia.ParkLotSystem.Entity.PLS_MapDivisionInfo GetModel(int autoID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" from PLS_MapDivisionInfo ");
            strSql.Append(" where AutoID=@AutoID");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
            parameters[0].Value = autoID;

            using (IDataReader dr = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters)) {
                // Only the first row is read. Returning inside the using block still disposes the
                // reader, and a missing row falls through to null.
                if (dr.Read()) {
                    return new TordeNia.ParkLotSystem.Entity.PLS_MapDivisionInfo(dr);
                }
            }
            return null;
        }

        public TordeNia.ParkLotSystem.Entity.PLS_MapDivisionInfo GetModel(String mapNo, String mapPath)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" from PLS_MapDivisionInfo ");
            // Both columns must match, so a record is found only for the exact pairing of map
            // number and path.
            strSql.Append(" where MapNo=@MapNo and MapPath=@MapPath");
            SqlParameter[] parameters = {
					new SqlParameter("@MapNo", SqlDbType.VarChar,20),
					new SqlParameter("@MapPath", SqlDbType.VarChar,256)
                                        };
            parameters[0].Value = mapNo;
            parameters[1].Value = mapPath;

            using (IDataReader dr = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters))
            {
                if (dr.Read())
                {
                    return new TordeNia.ParkLotSystem.Entity.PLS_MapDivisionInfo(dr);
                }
            }
            return null;
        }
        
        #region  ExtensionMethod

        public IList<TordeNia.ParkLotSystem.Entity.PLS_MapDivisionInfo> GetList(string mapNo)
        {
            StringBuilder strSql = new StringBuilder();
            // Rows come newest first by descending autoid, and no match gives an empty list rather
            // than null.
            strSql.Append("select  * from  PLS_MapDivisionInfo where MapNo=@MapNo order by autoid desc");
            SqlParameter[] parameters = {
					new SqlParameter("@MapNo", SqlDbType.VarChar,20)};
            parameters[0].Value = mapNo;
            IList<TordeNia.ParkLotSystem.Entity.PLS_MapDivisionInfo> Entity = new List<TordeNia.ParkLotSystem.Entity.PLS_MapDivisionInfo>();
            using (IDataReader dr = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters))
            {
                while (dr.Read())
                {
                    Entity.Add(new TordeNia.ParkLotSystem.Entity.PLS_MapDivisionInfo(dr));
                }
            }
            return Entity;
        }

        #endregion  ExtensionMethod

        #region  BasicMethod
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_MapDivisionInfo> GetList(Int32 PageSize, Int32 PageIndex, String Where, String OrderBy, ref Int32 RecordCount) {
            if (String.IsNullOrWhiteSpace(Where))
            {
                // A condition that always holds stands in for an empty filter, so the paging
                // procedure always receives a where clause and returns every row.
                Where = " where 2>1 ";
            }
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition", SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
					new SqlParameter("@TableID", SqlDbType.VarChar,8000)
					
            };
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            // The table, column list and key column are fixed here, so callers control only the
            // filter, ordering and page position.
            parameters[3].Value = "PLS_MapDivisionInfo";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";
            DataSet ds = DbHelperSQL.RunProcedure("Pageation", parameters, "ds");
            IList<TordeNia.ParkLotSystem.Entity.PLS_MapDivisionInfo> Entity = new List<TordeNia.ParkLotSystem.Entity.PLS_MapDivisionInfo>();
            // When no DataSet comes back, an empty list is returned and RecordCount keeps whatever
            // value the caller passed in.
            if (ds != null) {
                if (ds.Tables[0] != null) {
                    Entity = TordeNia.ParkLotSystem.Entity.PLS_MapDivisionInfo.GetList(ds.Tables[0]);
                }
                // The second table carries the total row count in its first cell. For example, a
                // value of 45 with PageSize 10 gives the caller five pages to move through.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return Entity;
        }
        #endregion  BasicMethod
    }
}
