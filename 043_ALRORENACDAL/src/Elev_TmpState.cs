/*
 * Reads and writes Elev_TmpState records by calling stored procedures through DbHelperMSSQL. Each
 * record holds a controller number, two dates, six Start/End/State groups, six State21 to State26
 * texts, a remark and audit fields. Add and Update map every entity field to a positional
 * SqlParameter, and Add gets the new key back through an output parameter. Single and full reads
 * turn reader rows into entities through the entity's IDataReader constructor. The paged read
 * calls a general paging procedure against a view and maps the returned DataSet with the entity's
 * static GetList. No state is held between calls.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;//Please add references
using ALROREN.AC.Entity;
using System.Collections.Generic;
using ALROREN.AC.Interface;
 
namespace ALROREN.AC.DAL
{ 
	/// <summary>
	/// 数据访问类:Elev_TmpState
	/// </summary>
	public class Elev_TmpState:IElev_TmpState
	{
		public Elev_TmpState()
		{}


		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists()
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Elev_TmpState");
			strSql.Append(" where AutoID=@AutoID ");
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt)			};
			parameters[0].Value = 0;

			return DbHelperMSSQL.Exists(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int  Add(ALROREN.AC.Entity.Elev_TmpState model)
		{
            int AutoID = 0;
			// The 33 parameters are, in order: key, controller number, two dates, six groups of
			// Start, End and a 255-character State, remark and audit fields, then six
			// 512-character State21 to State26 texts. The index assignments below rely on exactly
			// this order.
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt,2),
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20),
					new SqlParameter("@StartDate", SqlDbType.DateTime),
					new SqlParameter("@EndDate", SqlDbType.DateTime),
					new SqlParameter("@Start1", SqlDbType.DateTime),
					new SqlParameter("@End1", SqlDbType.DateTime),
					new SqlParameter("@State1", SqlDbType.VarChar,255),
					new SqlParameter("@Start2", SqlDbType.DateTime),
					new SqlParameter("@End2", SqlDbType.DateTime),
					new SqlParameter("@State2", SqlDbType.VarChar,255),
					new SqlParameter("@Start3", SqlDbType.DateTime),
					new SqlParameter("@End3", SqlDbType.DateTime),
					new SqlParameter("@State3", SqlDbType.VarChar,255),
					new SqlParameter("@Start4", SqlDbType.DateTime),
					new SqlParameter("@End4", SqlDbType.DateTime),
					new SqlParameter("@State4", SqlDbType.VarChar,255),
					new SqlParameter("@Start5", SqlDbType.DateTime),
					new SqlParameter("@End5", SqlDbType.DateTime),
					new SqlParameter("@State5", SqlDbType.VarChar,255),
					new SqlParameter("@Start6", SqlDbType.DateTime),
					new SqlParameter("@End6", SqlDbType.DateTime),
					new SqlParameter("@State6", SqlDbType.VarChar,255),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@State21", SqlDbType.VarChar,512),
					new SqlParameter("@State22", SqlDbType.VarChar,512),
					new SqlParameter("@State23", SqlDbType.VarChar,512),
					new SqlParameter("@State24", SqlDbType.VarChar,512),
					new SqlParameter("@State25", SqlDbType.VarChar,512),
					new SqlParameter("@State26", SqlDbType.VarChar,512)};
			// AutoID is marked Output and given no value, so the procedure supplies the new key
			// and the model's own AutoID is not sent.
			parameters[0].Direction = ParameterDirection.Output;
			parameters[1].Value = model.ControllerNo;
			parameters[2].Value = model.StartDate;
			parameters[3].Value = model.EndDate;
			parameters[4].Value = model.Start1;
			parameters[5].Value = model.End1;
			parameters[6].Value = model.State1;
			parameters[7].Value = model.Start2;
			parameters[8].Value = model.End2;
			parameters[9].Value = model.State2;
			parameters[10].Value = model.Start3;
			parameters[11].Value = model.End3;
			parameters[12].Value = model.State3;
			parameters[13].Value = model.Start4;
			parameters[14].Value = model.End4;
			parameters[15].Value = model.State4;
			parameters[16].Value = model.Start5;
			parameters[17].Value = model.End5;
			parameters[18].Value = model.State5;
			parameters[19].Value = model.Start6;
			parameters[20].Value = model.End6;
			parameters[21].Value = model.State6;
			parameters[22].Value = model.Remark;
			parameters[23].Value = model.COperID;
			parameters[24].Value = model.CDateTime;
			parameters[25].Value = model.LMOperID;
			parameters[26].Value = model.LMDateTime;
			parameters[27].Value = model.State21;
			parameters[28].Value = model.State22;
			parameters[29].Value = model.State23;
			parameters[30].Value = model.State24;
			parameters[31].Value = model.State25;
			parameters[32].Value = model.State26;

		    DbHelperMSSQL.RunProcedure("Elev_TmpState_ADD", parameters, ref AutoID);

		    // The returned key comes from the output parameter's value after the procedure has
		    // run, converted from its text form; the AutoID local passed by reference does not
		    // feed the result.
		    return Convert.ToInt32(parameters[0].Value.ToString());
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(ALROREN.AC.Entity.Elev_TmpState model)
		{
            int rowsAffected = 0;
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt,2),
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20),
					new SqlParameter("@StartDate", SqlDbType.DateTime),
					new SqlParameter("@EndDate", SqlDbType.DateTime),
					new SqlParameter("@Start1", SqlDbType.DateTime),
					new SqlParameter("@End1", SqlDbType.DateTime),
					new SqlParameter("@State1", SqlDbType.VarChar,255),
					new SqlParameter("@Start2", SqlDbType.DateTime),
					new SqlParameter("@End2", SqlDbType.DateTime),
					new SqlParameter("@State2", SqlDbType.VarChar,255),
					new SqlParameter("@Start3", SqlDbType.DateTime),
					new SqlParameter("@End3", SqlDbType.DateTime),
					new SqlParameter("@State3", SqlDbType.VarChar,255),
					new SqlParameter("@Start4", SqlDbType.DateTime),
					new SqlParameter("@End4", SqlDbType.DateTime),
					new SqlParameter("@State4", SqlDbType.VarChar,255),
					new SqlParameter("@Start5", SqlDbType.DateTime),
					new SqlParameter("@End5", SqlDbType.DateTime),
					new SqlParameter("@State5", SqlDbType.VarChar,255),
					new SqlParameter("@Start6", SqlDbType.DateTime),
					new SqlParameter("@End6", SqlDbType.DateTime),
					new SqlParameter("@State6", SqlDbType.VarChar,255),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@State21", SqlDbType.VarChar,512),
					new SqlParameter("@State22", SqlDbType.VarChar,512),
					new SqlParameter("@State23", SqlDbType.VarChar,512),
					new SqlParameter("@State24", SqlDbType.VarChar,512),
					new SqlParameter("@State25", SqlDbType.VarChar,512),
					new SqlParameter("@State26", SqlDbType.VarChar,512)};
			// Unlike in Add, AutoID is an input here and selects the row to change; every other
			// column value is taken from the model and sent in full.
			parameters[0].Value = model.AutoID;
			parameters[1].Value = model.ControllerNo;
			parameters[2].Value = model.StartDate;
			parameters[3].Value = model.EndDate;
			parameters[4].Value = model.Start1;
			parameters[5].Value = model.End1;
			parameters[6].Value = model.State1;
			parameters[7].Value = model.Start2;
			parameters[8].Value = model.End2;
			parameters[9].Value = model.State2;
			parameters[10].Value = model.Start3;
			parameters[11].Value = model.End3;
			parameters[12].Value = model.State3;
			parameters[13].Value = model.Start4;
			parameters[14].Value = model.End4;
			parameters[15].Value = model.State4;
			parameters[16].Value = model.Start5;
			parameters[17].Value = model.End5;
			parameters[18].Value = model.State5;
			parameters[19].Value = model.Start6;
			parameters[20].Value = model.End6;
			parameters[21].Value = model.State6;
			parameters[22].Value = model.Remark;
			parameters[23].Value = model.COperID;
			parameters[24].Value = model.CDateTime;
			parameters[25].Value = model.LMOperID;
			parameters[26].Value = model.LMDateTime;
			parameters[27].Value = model.State21;
			parameters[28].Value = model.State22;
			parameters[29].Value = model.State23;
			parameters[30].Value = model.State24;
			parameters[31].Value = model.State25;
			parameters[32].Value = model.State26;

            // True only when the procedure reports at least one affected row through the ref
            // count; zero gives false.
            DbHelperMSSQL.RunProcedure("Elev_TmpState_Update", parameters, ref rowsAffected);
            if (rowsAffected > 0)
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
			int rowsAffected = 0;
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt)			};
			// The int argument goes into a smallint parameter, so only values from -32768 to 32767
			// can be represented.
			parameters[0].Value = AutoID;
            DbHelperMSSQL.RunProcedure("Elev_TmpState_Delete", parameters, ref rowsAffected);
            if (rowsAffected > 0)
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
		public ALROREN.AC.Entity.Elev_TmpState GetModel(int AutoID)
		{

            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt)			};
            parameters[0].Value = AutoID;
            // At most the first row is mapped; null is returned when no row comes back, and the
            // using block closes the reader on both paths.
            using (IDataReader idr = DbHelperMSSQL.RunProcedure("Elev_TmpState_GetModel", parameters))
            {
                if (idr.Read())
                {
                    return new ALROREN.AC.Entity.Elev_TmpState(idr);
                }
            }
			return null;
		}


		/// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<ALROREN.AC.Entity.Elev_TmpState> GetList()
		{

			SqlParameter[] parameters = { };
            IList<ALROREN.AC.Entity.Elev_TmpState> list = new List<ALROREN.AC.Entity.Elev_TmpState>();
            // Every row becomes one entity in read order; with no rows the list is empty rather
            // than null.
            using (IDataReader idr = DbHelperMSSQL.RunProcedure("Elev_TmpState_GetList", parameters))
            {
                while (idr.Read())
                {
                    list.Add(new ALROREN.AC.Entity.Elev_TmpState(idr));
                }
            }
            return list;
		}

        /// <summary>
        /// 获得分页数据列表
        /// </summary>
        public IList<ALROREN.AC.Entity.Elev_TmpState> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // A null, empty or blank condition such as "  " becomes " where 2>1 ", which is true
            // for every row. Because this default carries its own where keyword, a condition
            // passed in must also start with where.
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }
            // PageSize and PageIndex go to the paging procedure unchanged, while the condition,
            // view name, column list, sort and key column travel as text of up to 8000 characters.
            SqlParameter[] parameters ={
					new SqlParameter("@PageSize", SqlDbType.Int, 4),
					new SqlParameter("@PageIndex", SqlDbType.Int, 4),
					new SqlParameter("@Condition", SqlDbType.VarChar, 8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar, 8000),
                    new SqlParameter("@SelectField", SqlDbType.VarChar, 8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar, 8000),
                    new SqlParameter("@TableID", SqlDbType.VarChar, 8000)};

            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;//查询条件
            // The page is taken from the view VW_Elev_TmpState with all columns selected.
            parameters[3].Value = "VW_Elev_TmpState";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value ="AutoID";//主表的主键(有些分页存储过程当中用distinct必须要指定该参数,并且和Sort字符串当中的字段保持一致)
            // The code reads the page rows from the first table of the DataSet and the total match
            // count from the first cell of its second table.
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<ALROREN.AC.Entity.Elev_TmpState> list = new List<ALROREN.AC.Entity.Elev_TmpState>();
            // When no DataSet comes back, the list stays empty and RecordCount keeps the value the
            // caller passed in.
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    list = ALROREN.AC.Entity.Elev_TmpState.GetList(ds.Tables[0]);
                }
                // RecordCount carries the total across all pages while the list holds only the
                // current page; for example, 45 matching rows with PageSize 20 make three pages,
                // the last holding 5.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }
	}
}
