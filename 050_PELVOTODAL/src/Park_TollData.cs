/*
 * Maps Park_TollData entities to and from the database only through stored procedures run by
 * DbHelperMSSQL, with one procedure for each operation. Add, Update, Delete and GetModel fill
 * SqlParameter arrays by position from the entity, so the order of each array must match the
 * procedure's parameter list. Reads pass each reader row to the entity's own constructor. Paged
 * listing goes through a shared Pageation procedure, which is told the table, the key column and a
 * caller-built condition as text and returns rows plus a total count. No state is kept between
 * calls, so the methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
namespace PELVOTO.DAL
{
	/// <summary>
	///停车收费数据
	/// </summary>
	public class Park_TollData:PELVOTO.Interface.IPark_TollData
	{
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists()
		{
			// Always reports false without touching the database, so callers cannot use it to test
			// whether a row exists.
			return false;
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public long Add(PELVOTO.Entity.Park_TollData model)
		{
            // Mid only receives the helper's out value here; the method's result comes from the
            // output parameter instead.
            int Mid = 0;
			SqlParameter[] parameters = {
					new SqlParameter("@TollID", SqlDbType.BigInt,8),
					new SqlParameter("@CardID", SqlDbType.VarChar,20),
					new SqlParameter("@CardNo", SqlDbType.VarChar,20),
					new SqlParameter("@BusinessID", SqlDbType.SmallInt,2),
					new SqlParameter("@DiscountID", SqlDbType.SmallInt,2),
					new SqlParameter("@RecordType", SqlDbType.SmallInt,2),
					new SqlParameter("@TollDateTime", SqlDbType.DateTime),
					new SqlParameter("@CalcAmount", SqlDbType.Decimal,9),
					new SqlParameter("@RealAmount", SqlDbType.Decimal,9),
					new SqlParameter("@UsedType", SqlDbType.SmallInt,2),
					new SqlParameter("@TollDevID", SqlDbType.SmallInt,2),
					new SqlParameter("@CalcDatetime", SqlDbType.DateTime),
					new SqlParameter("@WorkstationNo", SqlDbType.VarChar,50),
					new SqlParameter("@BarCode", SqlDbType.VarChar,30)};
			// @TollID is output-only and is never given a value from the model, so any TollID
			// already on the entity is ignored; the new key is expected back in this parameter.
			parameters[0].Direction = ParameterDirection.Output;

			// Positions 1 to 13 must stay in the same order as the declarations above, because
			// values are bound by index, not by name.
			parameters[1].Value = model.CardID;
			parameters[2].Value = model.CardNo;
			parameters[3].Value = model.BusinessID;
			parameters[4].Value = model.DiscountID;
			parameters[5].Value = model.RecordType;
			parameters[6].Value = model.TollDateTime;
			parameters[7].Value = model.CalcAmount;
			parameters[8].Value = model.RealAmount;
			parameters[9].Value = model.UsedType;
			parameters[10].Value = model.TollDevID;
			parameters[11].Value = model.CalcDatetime;
			parameters[12].Value = model.WorkstationNo;
			parameters[13].Value = model.BarCode;

			DbHelperMSSQL.RunProcedure("Park_TollData_ADD",parameters,out Mid);
			// Reads back the key that the procedure wrote into @TollID; it is only available after
			// RunProcedure has returned.
			return Convert.ToInt32(parameters[0].Value.ToString());
		}
		
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(PELVOTO.Entity.Park_TollData model)
		{
            int Mid = 0;
			SqlParameter[] parameters = {
					new SqlParameter("@TollID", SqlDbType.BigInt,8),
					new SqlParameter("@CardID", SqlDbType.VarChar,20),
					new SqlParameter("@CardNo", SqlDbType.VarChar,20),
					new SqlParameter("@BusinessID", SqlDbType.SmallInt,2),
					new SqlParameter("@DiscountID", SqlDbType.SmallInt,2),
					new SqlParameter("@RecordType", SqlDbType.SmallInt,2),
					new SqlParameter("@TollDateTime", SqlDbType.DateTime),
					new SqlParameter("@CalcAmount", SqlDbType.Decimal,9),
					new SqlParameter("@RealAmount", SqlDbType.Decimal,9),
					new SqlParameter("@UsedType", SqlDbType.SmallInt,2),
					new SqlParameter("@TollDevID", SqlDbType.SmallInt,2),
					new SqlParameter("@CalcDatetime", SqlDbType.DateTime),
					new SqlParameter("@WorkstationNo", SqlDbType.VarChar,50),
					new SqlParameter("@BarCode", SqlDbType.VarChar,30)};
			// Unlike in Add, @TollID is an input here and selects which row the procedure updates.
			parameters[0].Value = model.TollID;
			parameters[1].Value = model.CardID;
			parameters[2].Value = model.CardNo;
			parameters[3].Value = model.BusinessID;
			parameters[4].Value = model.DiscountID;
			parameters[5].Value = model.RecordType;
			parameters[6].Value = model.TollDateTime;
			parameters[7].Value = model.CalcAmount;
			parameters[8].Value = model.RealAmount;
			parameters[9].Value = model.UsedType;
			parameters[10].Value = model.TollDevID;
			parameters[11].Value = model.CalcDatetime;
			parameters[12].Value = model.WorkstationNo;
			parameters[13].Value = model.BarCode;

            DbHelperMSSQL.RunProcedure("Park_TollData_Update", parameters, out Mid);
			// Success depends only on the helper's out value: a positive Mid gives true, and zero
			// or a negative value gives false.
			if (Mid > 0)
				return true;
			else
				return false;
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(long TollID)
		{
            int Mid = 0;
			SqlParameter[] parameters = {
					new SqlParameter("@TollID", SqlDbType.BigInt)			};
			// The result follows the same positive-Mid rule as Update.
			parameters[0].Value =TollID;
            DbHelperMSSQL.RunProcedure("Park_TollData_Delete", parameters, out Mid);
			if (Mid > 0)
				return true;
			else
				return false;
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public PELVOTO.Entity.Park_TollData GetModel(long TollID)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@TollID", SqlDbType.BigInt)			};
			parameters[0].Value =TollID;
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Park_TollData_GetModel", parameters))
            {
                // Only the first row is used. With no rows, the using block ends, the reader is
                // disposed and null is returned.
                if (dr.Read())
                {
                    return new PELVOTO.Entity.Park_TollData(dr);
                }
            }
			return null;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
        public IList<PELVOTO.Entity.Park_TollData> GetList()
		{
			// The list procedure takes no arguments, so an empty array is passed. Every returned
			// row becomes one entity, and an empty result gives an empty list, never null.
			SqlParameter[] parameters = {};
            IList<PELVOTO.Entity.Park_TollData> list = new List<PELVOTO.Entity.Park_TollData>();
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Park_TollData_GetList", parameters))
            {
                while (dr.Read())
                {
                    list.Add(new PELVOTO.Entity.Park_TollData(dr));
                }
            }
            return list;
        }
        #endregion

        #region   ExtensionMethod
       

        /// <summary>
        /// 分页数据列表
        /// </summary>
        public IList<PELVOTO.Entity.Park_TollData> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // A null, empty or whitespace filter becomes an always-true where clause, so the
            // procedure always receives a complete clause. A supplied Where must therefore include
            // the where keyword itself.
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
                    new SqlParameter("@TableID", SqlDbType.VarChar, 8000)};
            
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            // The condition and OrderBy are passed as plain text for the procedure to use in its
            // query, so their content must be valid SQL for this table.
            parameters[2].Value = Where;
            parameters[3].Value = "Park_TollData";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            // The fixed table name, select list and key column point the shared Pageation
            // procedure at this table.
            parameters[6].Value = "TollID";
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters,"ds");
            IList<PELVOTO.Entity.Park_TollData> list = new List<PELVOTO.Entity.Park_TollData>();
            // When no DataSet comes back, the list stays empty and RecordCount keeps the caller's
            // value.
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    list = PELVOTO.Entity.Park_TollData.GetList(ds.Tables[0]);
                }
                // The first cell of the second result table holds the total number of matching
                // rows. This line needs that table to be present even when the first table has no
                // rows.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list; 
        }
        #endregion  ExtensionMethod
	}
}
