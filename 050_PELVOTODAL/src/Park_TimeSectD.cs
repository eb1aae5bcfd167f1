/*
 * Stores and reads weekly time-section definitions, where each Park_TimeSectD row ties a GroupID
 * and a WeekNo to seven start/end DateTime pairs. All reads and writes go through named stored
 * procedures via DbHelperMSSQL. Each call builds a fresh parameter array whose order must match
 * the index assignments that follow it. Add returns the generated AutoID from an output parameter,
 * while Update and Delete report success when the procedure's count is positive. GetModel finds
 * one definition by group and week, and the paged GetList uses the shared Pageation procedure,
 * which returns the total row count in a second table.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using PELVOTO.Interface;
using PELVOTO.Entity;
using System.Collections;
using System.Collections.Generic;
namespace PELVOTO.DAL
{
	/// <summary>
	/// 数据访问类:Park_TimeSectD
	/// </summary>
	public class Park_TimeSectD : IPark_TimeSectD
	{
		public bool Exists()
		{
			return false;
		}

        #region 
        /// <summary>
		/// 取得一个区分对应的时间段定义信息
		/// </summary>
        public PELVOTO.Entity.Park_TimeSectD GetModel(int GroupID, int WeekNo)
        {
            // The lookup is by the group and week pair rather than by AutoID; both are sent as Int
            // here, while Add and Update send them as TinyInt.
            SqlParameter[] parameters = {					
					new SqlParameter("@GroupID",SqlDbType.Int,4),		
                    new SqlParameter("@WeekNo",SqlDbType.Int,4)
			};
            parameters[0].Value = GroupID;
            parameters[1].Value = WeekNo;

            using (IDataReader dataReader = DbHelperMSSQL.RunProcedure("Park_TimeSectD_GetModel", parameters))
            {
                // Only the first row is used, and null means there is no definition for that group
                // and week.
                if (dataReader.Read())
                {
                    return new PELVOTO.Entity.Park_TimeSectD(dataReader);
                }
            }
            return null;
        }
        #endregion

        #region 增加
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(PELVOTO.Entity.Park_TimeSectD model)
        {
            int result = 0;
           // There are seventeen parameters: AutoID, GroupID and WeekNo, then seven start/end
           // pairs, so pair n sits at indexes 2n+1 and 2n+2. For n = 7 that gives 15 and 16, the
           // last two.
           SqlParameter[] parameters = {					
                    new SqlParameter("@AutoID",SqlDbType.Int,4),		
                    new SqlParameter("@GroupID",SqlDbType.TinyInt,1),		
                    new SqlParameter("@WeekNo",SqlDbType.TinyInt,1),		
                    new SqlParameter("@Start1",SqlDbType.DateTime),		
                    new SqlParameter("@End1",SqlDbType.DateTime),		
                    new SqlParameter("@Start2",SqlDbType.DateTime),		
                    new SqlParameter("@End2",SqlDbType.DateTime),		
                    new SqlParameter("@Start3",SqlDbType.DateTime),		
                    new SqlParameter("@End3",SqlDbType.DateTime),		
                    new SqlParameter("@Start4",SqlDbType.DateTime),		
                    new SqlParameter("@End4",SqlDbType.DateTime),		
                    new SqlParameter("@Start5",SqlDbType.DateTime),		
                    new SqlParameter("@End5",SqlDbType.DateTime),		
                    new SqlParameter("@Start6",SqlDbType.DateTime),		
                    new SqlParameter("@End6",SqlDbType.DateTime),		
                    new SqlParameter("@Start7",SqlDbType.DateTime),		
                    new SqlParameter("@End7",SqlDbType.DateTime)};
			            
			// AutoID is output-only and is filled by Park_TimeSectD_ADD with the new key.
			parameters[0].Direction = ParameterDirection.Output;			
			// GroupID and WeekNo are sent as TinyInt, so their values must fit in 0 to 255.
			parameters[1].Value = model.GroupID;			
			parameters[2].Value = model.WeekNo;			
			parameters[3].Value = model.Start1;			
			parameters[4].Value = model.End1;			
			parameters[5].Value = model.Start2;			
			parameters[6].Value = model.End2;			
			parameters[7].Value = model.Start3;			
			parameters[8].Value = model.End3;			
			parameters[9].Value = model.Start4;			
			parameters[10].Value = model.End4;			
			parameters[11].Value = model.Start5;			
			parameters[12].Value = model.End5;			
			parameters[13].Value = model.Start6;			
			parameters[14].Value = model.End6;			
			parameters[15].Value = model.Start7;			
			parameters[16].Value = model.End7;			
            // The count in result is ignored; only the output key is returned.
            DbHelperMSSQL.RunProcedure("Park_TimeSectD_ADD", parameters, out result);
            // The returned key is the value the procedure left in @AutoID, converted through its
            // text form.
            return Convert.ToInt32(parameters[0].Value.ToString());
        }
        #endregion

        #region 更新
        /// <summary>
        /// 更新一条记录(Park_TimeSectD)
        /// </summary>
        public bool Update(PELVOTO.Entity.Park_TimeSectD model)
        {
            int result = 0;
            SqlParameter[] parameters = {					
					new SqlParameter("@AutoID",SqlDbType.Int,4),					
					new SqlParameter("@GroupID",SqlDbType.TinyInt,1),					
					new SqlParameter("@WeekNo",SqlDbType.TinyInt,1),					
					new SqlParameter("@Start1",SqlDbType.DateTime),					
					new SqlParameter("@End1",SqlDbType.DateTime),					
					new SqlParameter("@Start2",SqlDbType.DateTime),					
					new SqlParameter("@End2",SqlDbType.DateTime),					
					new SqlParameter("@Start3",SqlDbType.DateTime),					
					new SqlParameter("@End3",SqlDbType.DateTime),					
					new SqlParameter("@Start4",SqlDbType.DateTime),					
					new SqlParameter("@End4",SqlDbType.DateTime),					
					new SqlParameter("@Start5",SqlDbType.DateTime),					
					new SqlParameter("@End5",SqlDbType.DateTime),					
					new SqlParameter("@Start6",SqlDbType.DateTime),					
					new SqlParameter("@End6",SqlDbType.DateTime),					
					new SqlParameter("@Start7",SqlDbType.DateTime),					
					new SqlParameter("@End7",SqlDbType.DateTime)};
						
			        // AutoID is an input here and chooses the row Park_TimeSectD_Update changes;
			        // all seven start/end pairs are always sent with it.
			        parameters[0].Value = model.AutoID;					
			        parameters[1].Value = model.GroupID;					
			        parameters[2].Value = model.WeekNo;					
			        parameters[3].Value = model.Start1;					
			        parameters[4].Value = model.End1;					
			        parameters[5].Value = model.Start2;					
			        parameters[6].Value = model.End2;					
			        parameters[7].Value = model.Start3;					
			        parameters[8].Value = model.End3;					
			        parameters[9].Value = model.Start4;					
			        parameters[10].Value = model.End4;					
			        parameters[11].Value = model.Start5;					
			        parameters[12].Value = model.End5;					
			        parameters[13].Value = model.Start6;					
			        parameters[14].Value = model.End6;					
			        parameters[15].Value = model.Start7;					
			        parameters[16].Value = model.End7;			
            DbHelperMSSQL.RunProcedure("Park_TimeSectD_Update", parameters, out result);
            // Returns false whenever the reported count is 0 or less.
            if (result > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region 删除
/// <summary>
		/// 删除数据(Park_TimeSectD)
		/// </summary>
		public bool Delete(int AutoID)
		{
            int result = 0;
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
			            parameters[0].Value = AutoID;
            // The row is removed by AutoID through Park_TimeSectD_Delete, and the method returns
            // true only for a positive reported count.
            DbHelperMSSQL.RunProcedure("Park_TimeSectD_Delete", parameters, out result);
            if (result > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region 获取数据列表
        /// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<PELVOTO.Entity.Park_TimeSectD> GetList()
		{
            // Park_TimeSectD_GetList takes no arguments. Every returned row becomes an entity
            // through the reader constructor, and an empty result gives an empty list.
            SqlParameter[] parameters = { };
            IList<PELVOTO.Entity.Park_TimeSectD> list = new List<PELVOTO.Entity.Park_TimeSectD>();
            using (IDataReader dataReader = DbHelperMSSQL.RunProcedure("Park_TimeSectD_GetList", parameters))
            {
                while (dataReader.Read())
                {
                    list.Add(new PELVOTO.Entity.Park_TimeSectD(dataReader));
                }
                return list;
            }
        }
        #endregion

        #region  分页
        public IList<PELVOTO.Entity.Park_TimeSectD> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // A blank condition becomes an always-true clause, so Where must be a full clause that
            // starts with where.
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }
            SqlParameter[] parameters = { 
                new SqlParameter("@PageSize", SqlDbType.Int,4),
                new SqlParameter("@PageIndex", SqlDbType.Int,4),
                new SqlParameter("@Condition",SqlDbType.VarChar,8000 ),
                new SqlParameter("@TheTable",SqlDbType.VarChar,8000 ),
                new SqlParameter("@SelectField",SqlDbType.VarChar,8000 ),
                new SqlParameter("@OrderBy",SqlDbType.VarChar,8000 ),
                new SqlParameter("@TableID",SqlDbType.VarChar,8000 )};
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            // Pageation pages over the Park_TimeSectD table with AutoID as the key column and
            // selects all columns.
            parameters[3].Value = "Park_TimeSectD";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");

            IList<PELVOTO.Entity.Park_TimeSectD> list = new List<PELVOTO.Entity.Park_TimeSectD>();
            // Without a DataSet the list stays empty and RecordCount keeps its value.
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    list = PELVOTO.Entity.Park_TimeSectD.GetList(ds.Tables[0]);
                }
                // The total is read from the second result table, so it covers all pages, not just
                // the one returned.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }
        #endregion  分页
    }
}
