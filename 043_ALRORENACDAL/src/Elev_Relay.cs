/*
 * Reads and writes Elev_Relay rows, which link a controller number and relay number to a floor
 * number with a remark. Insert, update, delete and single or full reads run through stored
 * procedures via DbHelperMSSQL, with the same key, success-flag and null-on-missing rules used for
 * other tables. Two paged reads share the Pageation procedure, one over the Elev_Relay table and
 * one over the VW_Elev_Relay view, and they differ only in source name and entity type.
 * GetRelayNoByActualFloorNo runs an inline query on Pub_UptownStruct to map a cell and an actual
 * floor label to a ModuleID string. Nothing is cached, so each call hits the database.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Runtime.Remoting.Metadata.W3cXsd2001;
using TordeNia.CardSystem.Function;
using ALROREN.AC.Entity;
using ALROREN.AC.Interface;
using System.Collections.Generic;

namespace ALROREN.AC.DAL
{
    /// <summary>
    /// 数据访问类:Elev_Relay
    /// </summary>
    public class Elev_Relay : ALROREN.AC.Interface.IElev_Relay
    {
        #region  BasicMethod 默认使用存储过程

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists()
        {
            // Exists always binds AutoID 0, so it reports only whether a row with key 0 exists; it
            // takes no argument.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Elev_Relay");
            strSql.Append(" where AutoID=@AutoID ");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
            parameters[0].Value = 0;

            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(ALROREN.AC.Entity.Elev_Relay model)
        {
            int returnValue = 0;
            // For Add the array order must line up with the index-based assignments below: key,
            // controller, relay, floor, remark.
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20),
					new SqlParameter("@RelayNo", SqlDbType.SmallInt,2),
					new SqlParameter("@FloorNo", SqlDbType.SmallInt,2),
					new SqlParameter("@Remark", SqlDbType.VarChar,50)};
            // @AutoID is output only, so the procedure's assigned key can be read back after the
            // call.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.ControllerNo;
            parameters[2].Value = model.RelayNo;
            parameters[3].Value = model.FloorNo;
            parameters[4].Value = model.Remark;

            DbHelperMSSQL.RunProcedure("Elev_Relay_ADD", parameters, out returnValue);
            // The returned key is converted from its string form to int.
            return Convert.ToInt32(parameters[0].Value.ToString());
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(ALROREN.AC.Entity.Elev_Relay model)
        {

            int returnValue = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20),
					new SqlParameter("@RelayNo", SqlDbType.SmallInt,2),
					new SqlParameter("@FloorNo", SqlDbType.SmallInt,2),
					new SqlParameter("@Remark", SqlDbType.VarChar,50)};
            // The row is found by model.AutoID, and every other column is sent, so fields left
            // unset on the model are written as they stand.
            parameters[0].Value = model.AutoID;
            parameters[1].Value = model.ControllerNo;
            parameters[2].Value = model.RelayNo;
            parameters[3].Value = model.FloorNo;
            parameters[4].Value = model.Remark;

            DbHelperMSSQL.RunProcedure("Elev_Relay_Update", parameters, out returnValue);
            // True only when the helper's out value is positive; an AutoID that matches nothing
            // gives false.
            if (returnValue > 0)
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
        public bool Delete(int autoID)
        {

            int returnValue = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
            parameters[0].Value = autoID;

            DbHelperMSSQL.RunProcedure("Elev_Relay_Delete", parameters, out returnValue);
            // Delete uses the same rule, so deleting an already removed row returns false.
            if (returnValue > 0)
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
        public ALROREN.AC.Entity.Elev_Relay GetModel(int autoID)
        {

            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
            parameters[0].Value = autoID;

            // The reader is disposed by using on both the found and not-found paths.
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Elev_Relay_GetModel", parameters))
            {
                // Only the first row is read, and a missing key returns null.
                if (dr.Read())
                {
                    return new ALROREN.AC.Entity.Elev_Relay(dr);
                }
                return null;
            }
        }


        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<ALROREN.AC.Entity.Elev_Relay> GetList()
        {
            // The full-list procedure takes no arguments, so an empty array is passed.
            SqlParameter[] parameters = { };
            IList<ALROREN.AC.Entity.Elev_Relay> list = new List<ALROREN.AC.Entity.Elev_Relay>();
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Elev_Relay_GetList", parameters))
            {
                // Each row becomes an Elev_Relay, and the list is returned only after the reader
                // is closed.
                while (dr.Read())
                {
                    list.Add(new ALROREN.AC.Entity.Elev_Relay(dr));
                }
            }
            return list;
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        /// <param name="pageSize">每页大小</param>
        /// <param name="pageIndex">第几页</param>
        /// <param name="where">条件</param>
        /// <param name="orderBy">排序</param>
        /// <param name="recordCount">数据总数</param>
        /// <returns></returns>
        public IList<ALROREN.AC.Entity.Elev_Relay> GetList(int pageSize, int pageIndex, string where, string orderBy, ref int recordCount)
        {
            //构建查询条件
            if (string.IsNullOrWhiteSpace(where))
            {
                where = " where 2>1 ";
            }
            // The parameters are bound by name to the paging procedure's inputs in the same shape
            // as every other paged list here.
            SqlParameter[] parameters ={
                                           new SqlParameter("@PageSize", SqlDbType.Int,4), 
                                           new SqlParameter("@PageIndex", SqlDbType.Int, 4), 
                                           new SqlParameter("@Condition", SqlDbType.VarChar, 8000),
                                           new SqlParameter("@TheTable", SqlDbType.VarChar, 8000), 
                                           new SqlParameter("@SelectField", SqlDbType.VarChar, 8000), 
                                           new SqlParameter("@OrderBy", SqlDbType.VarChar, 8000), 
                                           new SqlParameter("@TableID", SqlDbType.VarChar, 8000)
                                       };
            parameters[0].Value = pageSize;
            parameters[1].Value = pageIndex;
            parameters[2].Value = where;
            parameters[3].Value = "Elev_Relay";
            parameters[4].Value = "*";
            parameters[5].Value = orderBy;
            parameters[6].Value = "AutoID";
            // The procedure is expected to return page rows in the first table and the total count
            // in the second.
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            // If no DataSet comes back, this empty list is returned and recordCount is left as the
            // caller passed it.
            IList<ALROREN.AC.Entity.Elev_Relay> modelList = new List<Entity.Elev_Relay>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    modelList = ALROREN.AC.Entity.Elev_Relay.GetList(ds.Tables[0]);
                }
                // recordCount is the total across all pages; 23 matches with page size 10 give 3
                // pages but a count of 23.
                recordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return modelList;
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        /// <param name="pageSize">每页大小</param>
        /// <param name="pageIndex">第几页</param>
        /// <param name="where">条件</param>
        /// <param name="orderBy">排序</param>
        /// <param name="recordCount">数据总数</param>
        /// <returns></returns>
        public IList<VW_Elev_Relay> GetListVW(int pageSize, int pageIndex, string where, string orderBy, ref int recordCount)
        {
            //构建查询条件
            if (string.IsNullOrWhiteSpace(where))
            {
                where = " where 2>1 ";
            }
            // This method is the same as the paged GetList except for the source and the entity
            // type built.
            SqlParameter[] parameters ={
                                           new SqlParameter("@PageSize", SqlDbType.Int,4), 
                                           new SqlParameter("@PageIndex", SqlDbType.Int, 4), 
                                           new SqlParameter("@Condition", SqlDbType.VarChar, 8000),
                                           new SqlParameter("@TheTable", SqlDbType.VarChar, 8000), 
                                           new SqlParameter("@SelectField", SqlDbType.VarChar, 8000), 
                                           new SqlParameter("@OrderBy", SqlDbType.VarChar, 8000), 
                                           new SqlParameter("@TableID", SqlDbType.VarChar, 8000)
                                       };
            parameters[0].Value = pageSize;
            parameters[1].Value = pageIndex;
            parameters[2].Value = where;
            // Paging runs over the VW_Elev_Relay view rather than the table, so rows carry the
            // view's columns and become VW_Elev_Relay entities.
            parameters[3].Value = "VW_Elev_Relay";
            parameters[4].Value = "*";
            parameters[5].Value = orderBy;
            // The key column is still AutoID, so the view must expose a column by that name for
            // paging to work.
            parameters[6].Value = "AutoID";
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<ALROREN.AC.Entity.VW_Elev_Relay> modelList = new List<Entity.VW_Elev_Relay>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    modelList = ALROREN.AC.Entity.VW_Elev_Relay.GetList(ds.Tables[0]);
                }
                recordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return modelList;
        }


        /// <summary>
        /// 根据实际层号获取
        /// </summary>
        /// <param name="cellId">单元id</param>
        /// <param name="actualFloorNo">实际层号</param>
        /// <returns></returns>
        public string GetRelayNoByActualFloorNo(int cellId,string actualFloorNo)
        {
            // @ObjectID is declared VarChar without a size, so SqlClient sizes it from the value
            // supplied.
            SqlParameter[] parameters = {
					new SqlParameter("@PID", SqlDbType.Int,4),
					new SqlParameter("@ObjectID", SqlDbType.VarChar) };
            parameters[0].Value = cellId;
            // A null floor label becomes an empty string, so the parameter always carries a value
            // and then only matches rows whose ObjectID is empty.
            parameters[1].Value = actualFloorNo ?? string.Empty;
            // The query finds the Pub_UptownStruct row under parent cellId whose ObjectID equals
            // the floor label, and the method returns that row's ModuleID.
            DataSet ds = DbHelperMSSQL.Query("select ModuleID from Pub_UptownStruct where PID=@PID and ObjectID=@ObjectID", parameters);
            if (ds != null)
            {
                // Only the first match is used; no table or no matching row falls through to null.
                if (ds.Tables[0] != null && ds.Tables[0].Rows.Count>0)
                {
                    // ModuleID is returned as text through ToString, so a DBNull value becomes an
                    // empty string rather than null.
                    return ds.Tables[0].Rows[0]["ModuleID"].ToString();
                } 
            }
            // Null means no structure row matched, which callers must tell apart from an empty
            // ModuleID.
            return null;
        }
        #endregion  BasicMethod
    }
}
