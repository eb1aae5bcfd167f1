/*
 * Reads and writes abnormal-event records in the Park_AbnormalData table. The existence check by
 * occurrence time is a parameterised SQL count. Add, update, delete, single fetch and full list
 * each call their own Park_AbnormalData_* stored procedure through DbHelperMSSQL. The paged list
 * goes through the shared "Pageation" procedure, which returns the page rows and the total count.
 * No state is kept between calls, so the methods can be used in any order.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Text;
using System.Collections.Generic;      
using TordeNia.CardSystem.Function;
using PELVOTO.Interface;
using PELVOTO.Entity;
using System.Linq;

namespace PELVOTO.DAL
{
    public class Park_AbnormalData : IPark_AbnormalData
    {
        /// <summary>
        /// Matches OccurDateTime exactly, not by range, and returns whatever DbHelperMSSQL.Exists
        /// reports for the count query.
        /// </summary>
        public bool Exists(DateTime OccurDateTime)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Park_AbnormalData");
            strSql.Append(" where ");
            strSql.Append(" OccurDateTime = @OccurDateTime  ");
            SqlParameter[] parameters = {
					new SqlParameter("@OccurDateTime", SqlDbType.DateTime)			};
            parameters[0].Value = OccurDateTime;

            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public long Add(Entity.Park_AbnormalData model)
		{
            // Each array position is referenced by index below, so the order of entries must stay
            // the same as the assignments.
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt,8),
					new SqlParameter("@OperName", SqlDbType.VarChar,50),
					new SqlParameter("@WorkStationNo", SqlDbType.VarChar,20),
					new SqlParameter("@ControlAddr", SqlDbType.SmallInt,2),
					new SqlParameter("@OccurDateTime", SqlDbType.DateTime),
					new SqlParameter("@AbnormalType", SqlDbType.SmallInt,2),
					new SqlParameter("@OperID", SqlDbType.SmallInt,2),
					new SqlParameter("@Photo", SqlDbType.VarChar,100),
					new SqlParameter("@Remark", SqlDbType.VarChar,200),
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,50)};
            // @AutoID is an output parameter so the procedure can hand back the key of the new
            // row, which is read after the call.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.OperName;
            parameters[2].Value = model.WorkStationNo;
            parameters[3].Value = model.ControlAddr;
            parameters[4].Value = model.OccurDateTime;
            parameters[5].Value = model.AbnormalType;
            parameters[6].Value = model.OperID;
            parameters[7].Value = model.Photo;
            parameters[8].Value = model.Remark;
            parameters[9].Value = model.ControllerNo;

            int result = 0;
            // The helper fills result through the ref argument, but Add does not use it; only the
            // output key matters here.
            DbHelperMSSQL.RunProcedure("Park_AbnormalData_ADD", parameters, ref result);
            // The output value is parsed from its text form, so an output of "42" becomes 42L.
            return Convert.ToInt64(parameters[0].Value.ToString());
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Entity.Park_AbnormalData model)
		{ 
			
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt,8),
					new SqlParameter("@OperName", SqlDbType.VarChar,50),
					new SqlParameter("@WorkStationNo", SqlDbType.VarChar,20),
					new SqlParameter("@ControlAddr", SqlDbType.SmallInt,2),
					new SqlParameter("@OccurDateTime", SqlDbType.DateTime),
					new SqlParameter("@AbnormalType", SqlDbType.SmallInt,2),
					new SqlParameter("@OperID", SqlDbType.SmallInt,2),
					new SqlParameter("@Photo", SqlDbType.VarChar,100),
					new SqlParameter("@Remark", SqlDbType.VarChar,200),
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,50)};
            // Unlike Add, @AutoID is an input here and picks the row the procedure changes.
            parameters[0].Value = model.AutoID;
            parameters[1].Value = model.OperName;
            parameters[2].Value = model.WorkStationNo;
            parameters[3].Value = model.ControlAddr;
            parameters[4].Value = model.OccurDateTime;
            parameters[5].Value = model.AbnormalType;
            parameters[6].Value = model.OperID;
            parameters[7].Value = model.Photo;
            parameters[8].Value = model.Remark;
            parameters[9].Value = model.ControllerNo;

            int result = 0;
            DbHelperMSSQL.RunProcedure("Park_AbnormalData_Update", parameters, ref result);
            // Success means the helper reported a positive count through result; zero or less
            // gives false.
            if (result > 0) { return true; }
            return false;
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(Int64 AutoID)
		{
			
			
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt,8)			};
            parameters[0].Value = AutoID;

            int result = 0;
            // Same rule as Update: true only when the reported count is above zero.
            DbHelperMSSQL.RunProcedure("Park_AbnormalData_Delete", parameters, ref result);
            if (result > 0) { return true; }
            return false;
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Entity.Park_AbnormalData GetModel(Int64 AutoID)
		{
			
			
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt,8)			};
            parameters[0].Value = AutoID;

            // The using block disposes the reader on every path, including the early return. Only
            // the first row is turned into an entity, and null is returned when the procedure
            // yields no row.
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Park_AbnormalData_GetModel", parameters))
            {
                if (dr.Read()) { return new Entity.Park_AbnormalData(dr); }
            }
            return null;
		}
		
		/// <summary>
		/// 获得数据列表
		/// </summary>
        public IList<Entity.Park_AbnormalData> GetList()
		{
			
			
            // The list procedure takes no inputs, so an empty parameter array is passed.
            SqlParameter[] parameters = {
										};

            IList<Entity.Park_AbnormalData> objList = new List<Entity.Park_AbnormalData>();
             using (IDataReader dr = DbHelperMSSQL.RunProcedure("Park_AbnormalData_GetList", parameters))
             {
                 // One entity is built per reader row, in the order the procedure returns them.
                 while (dr.Read()) { objList.Add(new Entity.Park_AbnormalData(dr)); }
             }
             return objList;
		}
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
        public IList<Entity.Park_AbnormalData> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
             SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition", SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
					new SqlParameter("@TableID", SqlDbType.VarChar,8000)				};
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
			// A blank filter becomes an always-true clause so the procedure always gets a
			// condition; the caller's Where must include the "where" keyword itself, e.g. null
			// becomes " where 2>1 ".
			if (string.IsNullOrWhiteSpace(Where))
			{
				Where = " where 2>1 ";
			}
            parameters[2].Value = Where;
            // Table name, all columns and AutoID as the key column tell the shared paging
            // procedure what to page over.
            parameters[3].Value = "Park_AbnormalData";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";
            DataSet ds= DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<Entity.Park_AbnormalData> objList = new List<Entity.Park_AbnormalData>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    // The first result table holds the rows of the requested page.
                    objList = Entity.Park_AbnormalData.GetList(ds.Tables[0]);
                }
                // The second result table's first cell carries the total matching count, e.g.
                // "137" becomes 137; RecordCount is left unchanged when ds is null.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return objList;
        }
    }
}
