/*
 * Gives data access to parking area parameter records on SQL Server through the DbHelperMSSQL
 * helper. Inserts, updates, deletes and plain reads go through the stored procedures
 * Park_AreaParams_ADD, _Update, _Delete, _GetModel and _GetList. The duplicate check builds a
 * count query directly, and paging goes through the shared Pageation procedure against the
 * VW_Park_AreaParams view. Each method makes its own call to the helper, so no state is kept
 * between calls and they can be used in any order. An edit is typically checked with Exists,
 * passing the record's own AreaID, before Update is called, so the record is not counted against
 * itself.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using PELVOTO.Interface;
namespace PELVOTO.DAL
{
	/// <summary>
	/// 数据访问类:Park_AreaParams
	/// </summary>
	public class Park_AreaParams:IPark_AreaParams
	{
		#region  Method


		/// <summary>
		/// 是否存在
		/// </summary>
		public bool Exists(string AreaNo, int AreaID)
		{
			// Counts rows that share the area number, leaving out the given AreaID when it is
			// positive, so an edited record does not collide with itself. For AreaID 5 the text
			// ends with " and AreaID<>5"; for 0 or a negative value every row with that AreaNo is
			// counted.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Park_AreaParams");
			strSql.Append(" where ");
			strSql.Append(" AreaNo = @AreaNo  ");
            if (AreaID > 0)
            {
                // AreaID is an int, so its ToString yields only digits and a sign and can be
                // joined into the text, while the string AreaNo goes through a parameter.
                strSql.Append(" and AreaID<>" + AreaID.ToString());
            }
			SqlParameter[] parameters = {
					new SqlParameter("@AreaNo", SqlDbType.VarChar,20)			};
			// A null AreaNo is sent as DBNull, because ADO.NET does not treat a parameter whose
			// Value is null as a SQL NULL.
			parameters[0].Value = (object)AreaNo ?? DBNull.Value;

			return DbHelperMSSQL.Exists(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int  Add(PELVOTO.Entity.Park_AreaParams model)
		{
            int ret = 0;
			// The 32 parameters are addressed by index below, so the order here, the assignments
			// that follow and the names Park_AreaParams_ADD expects must stay in step. Update
			// repeats the same list, so a new column needs changes in both places.
			SqlParameter[] parameters = {
					new SqlParameter("@PAreaNO", SqlDbType.VarChar,20),
					new SqlParameter("@TariffID", SqlDbType.SmallInt,2),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@AreaID", SqlDbType.SmallInt,2),
					new SqlParameter("@AreaTime", SqlDbType.SmallInt,2),
					new SqlParameter("@IsBasement", SqlDbType.Bit,1),
					new SqlParameter("@ChargeSeparate", SqlDbType.Bit,1),
					new SqlParameter("@AreaNo", SqlDbType.VarChar,20),
					new SqlParameter("@ReviseNumber", SqlDbType.Int,4),
					new SqlParameter("@FreeAllCharge", SqlDbType.Bit,1),
					new SqlParameter("@FreeArea", SqlDbType.Bit,1),
					new SqlParameter("@CustomerCode", SqlDbType.VarChar,50),
					new SqlParameter("@Park_InData", SqlDbType.VarChar,50),
					new SqlParameter("@Park_InOutData", SqlDbType.VarChar,50),
					new SqlParameter("@FreeMinutes", SqlDbType.SmallInt,2),
					new SqlParameter("@SiteID", SqlDbType.SmallInt,2),
					new SqlParameter("@AreaType", SqlDbType.SmallInt,2),
					new SqlParameter("@Total", SqlDbType.Int,4),
					new SqlParameter("@Used", SqlDbType.Int,4),
					new SqlParameter("@Available", SqlDbType.Int,4),
					new SqlParameter("@Reserve", SqlDbType.Int,4),
					new SqlParameter("@PaymentType", SqlDbType.SmallInt,2),
					new SqlParameter("@UseParklotSys", SqlDbType.Bit,1),
					new SqlParameter("@NoStatistics", SqlDbType.Bit,1),
					new SqlParameter("@CanBookBerth", SqlDbType.Bit,1),
					new SqlParameter("@CanBookBerthCount", SqlDbType.Int),
					new SqlParameter("@SetMonthlyCardBerth", SqlDbType.Bit,1),
					new SqlParameter("@MonthlyCardBerthCount", SqlDbType.Int)
					};
			parameters[0].Value = model.PAreaNO;
			parameters[1].Value = model.TariffID;
			parameters[2].Value = model.Remark;
			parameters[3].Value = model.COperID;
			parameters[4].Value = model.CDateTime;
			parameters[5].Value = model.LMOperID;
			parameters[6].Value = model.LMDateTime;
			parameters[7].Value = model.AreaID;
			parameters[8].Value = model.AreaTime;
			parameters[9].Value = model.IsBasement;
			parameters[10].Value = model.ChargeSeparate;
			parameters[11].Value = model.AreaNo;
			parameters[12].Value = model.ReviseNumber;
			parameters[13].Value = model.FreeAllCharge;
			parameters[14].Value = model.FreeArea;
			parameters[15].Value = model.CustomerCode;
			parameters[16].Value = model.Park_InData;
			parameters[17].Value = model.Park_InOutData;
			parameters[18].Value = model.FreeMinutes;
			parameters[19].Value = model.SiteID;
			parameters[20].Value = model.AreaType;
			parameters[21].Value = model.Total;
			parameters[22].Value = model.Used;
			parameters[23].Value = model.Available;
			parameters[24].Value = model.Reserve;
			parameters[25].Value = model.PaymentType;
			parameters[26].Value = model.UseParklotSys;
			parameters[27].Value = model.NoStatistics;
			parameters[28].Value = model.CanBookBerth;
			parameters[29].Value = model.CanBookBerthCount;
			parameters[30].Value = model.SetMonthlyCardBerth;
			parameters[31].Value = model.MonthlyCardBerthCount;
			// The helper fills ret through the ref argument and that value is returned unchanged;
			// it stays 0 if the helper does not assign it.
			DbHelperMSSQL.RunProcedure("Park_AreaParams_ADD",  parameters, ref  ret);
            return ret;
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(PELVOTO.Entity.Park_AreaParams model)
		{
            // Uses the same parameter list and index order as Add, so the two must change
            // together.
            int ret = 0;
			SqlParameter[] parameters = {
					new SqlParameter("@PAreaNO", SqlDbType.VarChar,20),
					new SqlParameter("@TariffID", SqlDbType.SmallInt,2),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@AreaID", SqlDbType.SmallInt,2),
					new SqlParameter("@AreaTime", SqlDbType.SmallInt,2),
					new SqlParameter("@IsBasement", SqlDbType.Bit,1),
					new SqlParameter("@ChargeSeparate", SqlDbType.Bit,1),
					new SqlParameter("@AreaNo", SqlDbType.VarChar,20),
					new SqlParameter("@ReviseNumber", SqlDbType.Int,4),
					new SqlParameter("@FreeAllCharge", SqlDbType.Bit,1),
					new SqlParameter("@FreeArea", SqlDbType.Bit,1),
					new SqlParameter("@CustomerCode", SqlDbType.VarChar,50),
					new SqlParameter("@Park_InData", SqlDbType.VarChar,50),
					new SqlParameter("@Park_InOutData", SqlDbType.VarChar,50),
					new SqlParameter("@FreeMinutes", SqlDbType.SmallInt,2),
					new SqlParameter("@SiteID", SqlDbType.SmallInt,2),
					new SqlParameter("@AreaType", SqlDbType.SmallInt,2),
					new SqlParameter("@Total", SqlDbType.Int,4),
					new SqlParameter("@Used", SqlDbType.Int,4),
					new SqlParameter("@Available", SqlDbType.Int,4),
					new SqlParameter("@Reserve", SqlDbType.Int,4),
					new SqlParameter("@PaymentType", SqlDbType.SmallInt,2),
					new SqlParameter("@UseParklotSys", SqlDbType.Bit,1),
					new SqlParameter("@NoStatistics", SqlDbType.Bit,1),
					new SqlParameter("@CanBookBerth", SqlDbType.Bit,1),
					new SqlParameter("@CanBookBerthCount", SqlDbType.Int),
					new SqlParameter("@SetMonthlyCardBerth", SqlDbType.Bit,1),
					new SqlParameter("@MonthlyCardBerthCount", SqlDbType.Int)
					};
			parameters[0].Value = model.PAreaNO;
			parameters[1].Value = model.TariffID;
			parameters[2].Value = model.Remark;
			parameters[3].Value = model.COperID;
			parameters[4].Value = model.CDateTime;
			parameters[5].Value = model.LMOperID;
			parameters[6].Value = model.LMDateTime;
			parameters[7].Value = model.AreaID;
			parameters[8].Value = model.AreaTime;
			parameters[9].Value = model.IsBasement;
			parameters[10].Value = model.ChargeSeparate;
			parameters[11].Value = model.AreaNo;
			parameters[12].Value = model.ReviseNumber;
			parameters[13].Value = model.FreeAllCharge;
			parameters[14].Value = model.FreeArea;
			parameters[15].Value = model.CustomerCode;
			parameters[16].Value = model.Park_InData;
			parameters[17].Value = model.Park_InOutData;
			parameters[18].Value = model.FreeMinutes;
			parameters[19].Value = model.SiteID;
			parameters[20].Value = model.AreaType;
			parameters[21].Value = model.Total;
			parameters[22].Value = model.Used;
			parameters[23].Value = model.Available;
			parameters[24].Value = model.Reserve;
			parameters[25].Value = model.PaymentType;
			parameters[26].Value = model.UseParklotSys;
			parameters[27].Value = model.NoStatistics;
			parameters[28].Value = model.CanBookBerth;
			parameters[29].Value = model.CanBookBerthCount;
			parameters[30].Value = model.SetMonthlyCardBerth;
			parameters[31].Value = model.MonthlyCardBerthCount;
			DbHelperMSSQL.RunProcedure("Park_AreaParams_Update",  parameters, ref  ret);
            // Success is reported only when ret comes back greater than zero; zero or a negative
            // value gives false.
            if (ret > 0)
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
		public bool Delete(int AreaID)
		{
            int ret = 0;
			SqlParameter[] parameters = {
					new SqlParameter("@AreaID", SqlDbType.SmallInt)			};
			parameters[0].Value = AreaID;
			DbHelperMSSQL.RunProcedure("Park_AreaParams_Delete",  parameters, ref  ret);
            if (ret > 0)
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
		public PELVOTO.Entity.Park_AreaParams GetModel(int AreaID)
		{
			
			SqlParameter[] parameters = {
					new SqlParameter("@AreaID", SqlDbType.SmallInt)			};
			parameters[0].Value = AreaID;
			
			// The using block disposes the reader both when the first row is returned as an entity
			// and when there is no row and null is returned; any further rows are ignored.
			using (IDataReader reader = DbHelperMSSQL.RunProcedure("Park_AreaParams_GetModel", parameters))
			{
				if(reader.Read())
				{
					return new PELVOTO.Entity.Park_AreaParams(reader);
				}
			}
			return null;
		}


		/// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<PELVOTO.Entity.Park_AreaParams> GetList()
		{
			// The procedure takes no arguments, so an empty array is passed; the returned list is
			// empty, not null, when there are no rows.
			SqlParameter[] parameters =
                {
                 };
            IList<PELVOTO.Entity.Park_AreaParams> List = new List<PELVOTO.Entity.Park_AreaParams>();
            using (IDataReader reader = DbHelperMSSQL.RunProcedure("Park_AreaParams_GetList", parameters))
            {
                while (reader.Read())
                {
                    // Each entity is built from the reader's current row, before the next Read
                    // moves the reader on.
                    List.Add(new PELVOTO.Entity.Park_AreaParams(reader));
                }
            }
            return List;
		}
        
        
        /// <summary>
        /// Reads one page from the VW_Park_AreaParams view through the Pageation procedure and
        /// reports the total row count through RecordCount.
        /// </summary>
        public IList<PELVOTO.Entity.VW_Park_AreaParams> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // Where is passed as a whole clause, including its where keyword. A null, empty or
            // blank value becomes " where 2>1 ", which is true for every row, so the page is taken
            // from the whole view.
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }
            SqlParameter[] parameters =
                {
                    new SqlParameter("@PageSize", SqlDbType.Int, 4),               		 
                    new SqlParameter("@PageIndex",SqlDbType.Int, 4),                    	
                    new SqlParameter("@Condition",SqlDbType.VarChar, 8000),
                    new SqlParameter("@TheTable",SqlDbType.VarChar, 8000),                  	
                    new SqlParameter("@SelectField",SqlDbType.VarChar, 8000),                   
                    new SqlParameter("@OrderBy",SqlDbType.VarChar, 8000),
                  	new SqlParameter("@TableID",SqlDbType.VarChar, 8000)};
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            // The view, the select list "*" and the TableID value AreaID are fixed here; only the
            // page size, page index, condition and order come from the caller.
            parameters[3].Value = "VW_Park_AreaParams";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AreaID";
            // The returned set is read as page rows in its first table and the total count in the
            // first cell of its second table.
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<PELVOTO.Entity.VW_Park_AreaParams> modelList = new List<PELVOTO.Entity.VW_Park_AreaParams>();
            // When the helper returns null, the list stays empty and RecordCount keeps the value
            // the caller passed in.
            if (null != ds)
            {
                if (null != ds.Tables[0])
                {
                    // Rows are turned into entities by the view entity's own GetList over the
                    // DataTable.
                    modelList = PELVOTO.Entity.VW_Park_AreaParams.GetList(ds.Tables[0]);
                }
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return modelList;
        }
        #endregion  Method
	}
}
