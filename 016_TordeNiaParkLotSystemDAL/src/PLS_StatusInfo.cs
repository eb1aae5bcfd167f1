/*
 * Maps rows of the PLS_StatusInfo table to and from the Entity.PLS_StatusInfo model, implementing
 * IPLS_StatusInfo with parameterized SQL run through DbHelperSQL. Exists looks rows up by
 * StatusNo, while update, delete and single-row reads key on the AutoID identity. Add returns the
 * new identity or 0, and writes report success as an affected-row count above zero. Reads return
 * null or an empty list when nothing matches. The paged list relies on UP_GetRecordByPage
 * returning the page rows first and the total count second.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using TordeNia.ParkLotSystem.Interface;
namespace TordeNia.ParkLotSystem.DAL
{
    /// <summary>
    /// 数据访问类:PLS_StatusInfo
    /// </summary>
    public class PLS_StatusInfo : IPLS_StatusInfo
    {
        /// <summary>
        /// No state is kept; each method builds and runs its own command.
        /// </summary>
        public PLS_StatusInfo()
        { }
        #region BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string StatusNo)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from PLS_StatusInfo");
            strSql.Append(" where ");
            // No AutoID is excluded here, so an existing row's own StatusNo also counts as a
            // match.
            strSql.Append(" StatusNo = @StatusNo  ");
            SqlParameter[] parameters = {
					new SqlParameter("@StatusNo", SqlDbType.VarChar,20)			};
            parameters[0].Value = StatusNo;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(TordeNia.ParkLotSystem.Entity.PLS_StatusInfo model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into PLS_StatusInfo(");
            strSql.Append("StatusNo,StatusPath,Remark");
            strSql.Append(") values (");
            strSql.Append("@StatusNo,@StatusPath,@Remark");
            strSql.Append(") ");
            // The identity select runs in the same batch as the insert, so GetSingle returns the
            // new row's AutoID.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@StatusNo", SqlDbType.VarChar,20),
					new SqlParameter("@StatusPath", SqlDbType.VarChar,256),
					new SqlParameter("@Remark", SqlDbType.VarChar,100)};
            parameters[0].Value = model.StatusNo;
            parameters[1].Value = model.StatusPath;
            parameters[2].Value = model.Remark;
            object newId = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            // A null scalar is reported as 0 rather than throwing.
            if (newId == null)
            {
                return 0;
            }
            else
            {
                // @@IDENTITY comes back as a numeric value, so it is converted to int.
                return Convert.ToInt32(newId);
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(TordeNia.ParkLotSystem.Entity.PLS_StatusInfo model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update PLS_StatusInfo set ");
            // Because the row is found by AutoID, StatusNo itself can be changed by this update.
            // The model's AutoID must be set, or no row matches.
            strSql.Append(" StatusNo = @StatusNo , ");
            strSql.Append(" StatusPath = @StatusPath , ");
            strSql.Append(" Remark = @Remark  ");
            strSql.Append(" where AutoID=@AutoID ");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4) ,      
					new SqlParameter("@StatusNo", SqlDbType.VarChar,20) ,            
					new SqlParameter("@StatusPath", SqlDbType.VarChar,256) ,            
					new SqlParameter("@Remark", SqlDbType.VarChar,100)             };
            parameters[0].Value = model.AutoID;
            parameters[1].Value = model.StatusNo;
            parameters[2].Value = model.StatusPath;
            parameters[3].Value = model.Remark;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            // True only when a row with the model's AutoID existed. Otherwise 0 rows are affected
            // and false is returned.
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
        public bool Delete(int AutoID)
        {

            // Removes at most the one row with this identity value.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from PLS_StatusInfo ");
            strSql.Append(" where AutoID=@AutoID");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
            parameters[0].Value = AutoID;

            // An AutoID with no row affects 0 rows and gives false.
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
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
        public TordeNia.ParkLotSystem.Entity.PLS_StatusInfo GetModel(int AutoID)
        {

            StringBuilder strSql = new StringBuilder();
            // Only these four columns are selected, so the reader offers just these fields to the
            // entity constructor.
            strSql.Append("select AutoID, StatusNo, StatusPath, Remark  ");
            strSql.Append("  from PLS_StatusInfo ");
            strSql.Append(" where AutoID=@AutoID");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
            parameters[0].Value = AutoID;

            using (IDataReader dr = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters))
            {
                if (dr.Read())
                {
                    return new TordeNia.ParkLotSystem.Entity.PLS_StatusInfo(dr);
                }
            }
            // Returns null when no row has this AutoID.
            return null;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_StatusInfo> GetList()
        {

            StringBuilder strSql = new StringBuilder();
            // Reads every row unfiltered. An empty table yields an empty list, not null.
            strSql.Append("select  * from  PLS_StatusInfo ");
            IList<TordeNia.ParkLotSystem.Entity.PLS_StatusInfo> list = new List<TordeNia.ParkLotSystem.Entity.PLS_StatusInfo>();
            using (IDataReader idr = DbHelperSQL.ExecuteReader(strSql.ToString(), null))
            {
                while (idr.Read())
                {
                    list.Add(new TordeNia.ParkLotSystem.Entity.PLS_StatusInfo(idr));
                }
            }
            return list;
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_StatusInfo> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // Paging is delegated to the UP_GetRecordByPage stored procedure, which receives the
            // table name and key field name as values.
            SqlParameter[] parameters = {
				    new SqlParameter("@tblName", SqlDbType.VarChar, 255),
				    new SqlParameter("@fldName", SqlDbType.VarChar, 255),
				    new SqlParameter("@PageSize", SqlDbType.Int),
				    new SqlParameter("@PageIndex", SqlDbType.Int),
				    new SqlParameter("@IsReCount", SqlDbType.Bit),
				    new SqlParameter("@OrderType", SqlDbType.Bit),
				    new SqlParameter("@strWhere", SqlDbType.VarChar,1000)};
            parameters[0].Value = "PLS_StatusInfo";
            // AutoID is the key field name handed to the procedure for this table.
            parameters[1].Value = "AutoID";
            parameters[2].Value = PageSize;
            parameters[3].Value = PageIndex;
            parameters[4].Value = 0;
            parameters[5].Value = 0;
            // The Where text is passed to the procedure as its filter, within a 1000-character
            // parameter.
            parameters[6].Value = Where;

            DataSet ds = DbHelperSQL.RunProcedure("UP_GetRecordByPage", parameters, "ds");
            IList<TordeNia.ParkLotSystem.Entity.PLS_StatusInfo> list = new List<TordeNia.ParkLotSystem.Entity.PLS_StatusInfo>();
            // A null DataSet leaves the list empty and RecordCount unchanged from what the caller
            // passed.
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        list.Add(new TordeNia.ParkLotSystem.Entity.PLS_StatusInfo(ds.Tables[0].Rows[i]));
                    }
                    // The second result table's first cell holds the total number of matching
                    // rows. For example, 23 rows at PageSize 10 means callers can show 3 pages.
                    RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
                }
            }
            return list;
        }

        #endregion  BasicMethod
    }
}
