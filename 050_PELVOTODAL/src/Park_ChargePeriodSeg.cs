/*
 * Maps rows of the Park_ChargePeriodSeg table to entity objects through DbHelperMSSQL; rows are
 * keyed by AutoID and grouped by TariffID, each holding a start and end time, a fixed charge, a
 * cycle time and a TempFlag. Reads go through a DataSet: GetModel and GetList fill one, then
 * DataRowToModel converts each DataRow, with DataTableToList running it over a whole table. Writes
 * are parameterized single statements. Besides Update and Delete on one AutoID, UpdateTempFlag and
 * DelPerByTariff act on every row sharing a TariffID, so one call can change many rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using PELVOTO.Interface;
using PELVOTO.Entity;


namespace PELVOTO.DAL
{
	 	//Park_ChargePeriodSeg
		public class Park_ChargePeriodSeg:IPark_ChargePeriodSeg
		{
		   

		    #region  BasicMethod

		  

		

		public bool Exists(int AutoID)
		{
			
			// AutoID is an int, so concatenation yields text such as AutoID=5;
			// DbHelperMSSQL.Exists evaluates the COUNT(1) result.
			string strSql="select COUNT(1) from Park_ChargePeriodSeg where AutoID="+AutoID;
            return DbHelperMSSQL.Exists(strSql);
		      
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(PELVOTO.Entity.Park_ChargePeriodSeg model)
		{
			// AutoID is left out of the column list for the database to fill, and its new value is
			// not returned, so a caller needing it must query again.
			StringBuilder strSql=new StringBuilder();
			strSql.Append(" insert into Park_ChargePeriodSeg(TariffID,PeriodName,StTime,EndTime,FixCharge,Remark,COperID,CDateTime,LMOperID,LMDateTime,CycTime,TempFlag");
			strSql.Append(") values (");
			strSql.Append("@TariffID,@PeriodName,@StTime,@EndTime,@FixCharge,@Remark,@COperID,@CDateTime,@LMOperID,@LMDateTime,@CycTime,@TempFlag");
			strSql.Append(") ");
			SqlParameter[] parameters = {
					new SqlParameter("@TariffID", SqlDbType.Int),
					new SqlParameter("@PeriodName", SqlDbType.VarChar,10),
					new SqlParameter("@StTime", SqlDbType.DateTime),
					new SqlParameter("@EndTime", SqlDbType.DateTime),
					new SqlParameter("@FixCharge", SqlDbType.Int),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.Int),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.Int),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@CycTime", SqlDbType.Int),
					new SqlParameter("@TempFlag", SqlDbType.Int)};
			parameters[0].Value = model.TariffID;
			parameters[1].Value = model.PeriodName;
			parameters[2].Value = model.StTime;
			parameters[3].Value = model.EndTime;
			parameters[4].Value = model.FixCharge;
			parameters[5].Value = model.Remark;
			parameters[6].Value = model.COperID;
			parameters[7].Value = model.CDateTime;
			parameters[8].Value = model.LMOperID;
			parameters[9].Value = model.LMDateTime;
			parameters[10].Value = model.CycTime;
			parameters[11].Value = model.TempFlag;

		 DbHelperMSSQL.ExecuteSql(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(PELVOTO.Entity.Park_ChargePeriodSeg model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Park_ChargePeriodSeg set ");
			strSql.Append(" TariffID = @TariffID , ");
            strSql.Append(" PeriodName = @PeriodName , ");
			strSql.Append(" StTime = @StTime , ");
			strSql.Append(" EndTime = @EndTime , ");
			strSql.Append(" FixCharge = @FixCharge, ");
			strSql.Append(" Remark = @Remark , ");
			strSql.Append(" COperID = @COperID , ");
			strSql.Append(" CDateTime = @CDateTime , ");
			strSql.Append(" LMOperID = @LMOperID , ");
			strSql.Append(" LMDateTime = @LMDateTime, ");
            strSql.Append(" CycTime = @CycTime , ");
            strSql.Append(" TempFlag = @TempFlag   ");
            
			strSql.Append(" where AutoID=@AutoID  ");
			// Parameters are bound by name, so @AutoID sitting last in the array does not matter
			// to SQL Server; the index assignments below must still follow this array order, with
			// AutoID at index 12.
			SqlParameter[] parameters = {
					new SqlParameter("@TariffID", SqlDbType.Int),
                    new SqlParameter("@PeriodName", SqlDbType.VarChar,10),
                    new SqlParameter("@StTime", SqlDbType.DateTime),
					new SqlParameter("@EndTime", SqlDbType.DateTime),
					new SqlParameter("@FixCharge", SqlDbType.Int),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.Int),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.Int),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
                    new SqlParameter("@CycTime", SqlDbType.Int),
                    new SqlParameter("@TempFlag", SqlDbType.Int),
                    new SqlParameter("@AutoID", SqlDbType.Int)};
			parameters[0].Value = model.TariffID;
			parameters[1].Value = model.PeriodName;
			parameters[2].Value = model.StTime;
			parameters[3].Value = model.EndTime;
			parameters[4].Value = model.FixCharge;
			parameters[5].Value = model.Remark;
			parameters[6].Value = model.COperID;
			parameters[7].Value = model.CDateTime;
			parameters[8].Value = model.LMOperID;
			parameters[9].Value = model.LMDateTime;
            parameters[10].Value = model.CycTime;
            parameters[11].Value = model.TempFlag;
            parameters[12].Value = model.AutoID;
			
			// True when a row with that AutoID existed, false when none matched.
			int rows=DbHelperMSSQL.ExecuteSql(strSql.ToString(),parameters);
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
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Park_ChargePeriodSeg ");
			strSql.Append(" where AutoID=@AutoID ");
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int)
			};
			parameters[0].Value = AutoID;

			int rows=DbHelperMSSQL.ExecuteSql(strSql.ToString(),parameters);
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
        /// 应用修改临时停车
        /// </summary>
        public bool UpdateTempFlag(int flag, int tariffID)
        {
            StringBuilder strSql = new StringBuilder();
            // Sets the same flag on every segment with this TariffID in one statement; the result
            // is true when the tariff has at least one segment, for example three segments give
            // rows=3 and true.
            strSql.Append("update Park_ChargePeriodSeg set TempFlag=@TempFlag where TariffID=@TariffID");
            SqlParameter[] parameters = {
					new SqlParameter("@TempFlag", SqlDbType.Int),
                    new SqlParameter("@TariffID",SqlDbType.Int)};
            parameters[0].Value = flag;
            parameters[1].Value = tariffID;
            int rows = DbHelperMSSQL.ExecuteSql(strSql.ToString(), parameters);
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
        /// 根据应用ID 删除记录
        /// </summary>
        public bool DelPerByTariff(int TariffID)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from Park_ChargePeriodSeg ");
            strSql.Append(" where  TariffID=@TariffID ");
            SqlParameter[] parameters = {
					new SqlParameter("@TariffID", SqlDbType.Int)
			};
            parameters[0].Value = TariffID;

            // Returns false when the tariff had no segments, which is not treated as an error.
            int rows = DbHelperMSSQL.ExecuteSql(strSql.ToString(), parameters);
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
		public PELVOTO.Entity.Park_ChargePeriodSeg GetModel(int AutoID)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select *  ");
			strSql.Append("  from Park_ChargePeriodSeg ");
			strSql.Append(" where AutoID=@AutoID ");
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int)			};
			parameters[0].Value = AutoID;

			PELVOTO.Entity.Park_TariffMSeg model=new PELVOTO.Entity.Park_TariffMSeg();
			// Fetched into a DataSet rather than a reader so the row can go through
			// DataRowToModel, which DataTableToList also uses; only the first row is mapped.
			DataSet ds=DbHelperMSSQL.Query(strSql.ToString(),parameters);
			if(ds.Tables[0].Rows.Count>0)
			{
				return DataRowToModel(ds.Tables[0].Rows[0]);
			}
			else
			{
				return null;
			}
		}


        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<PELVOTO.Entity.Park_ChargePeriodSeg> GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from Park_ChargePeriodSeg  ");
            // strWhere must not be null, since Trim is called on it; an empty or whitespace string
            // returns every row, and anything else is appended verbatim after WHERE, so it must be
            // a complete SQL condition.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            DataSet ds = DbHelperMSSQL.Query(strSql.ToString());
            return DataTableToList(ds.Tables[0]);
        }


        /// <summary>
        /// 根据DataRow返回实体类
        /// </summary>
        public PELVOTO.Entity.Park_ChargePeriodSeg DataRowToModel(DataRow row)
        {
            // A model is always created, so a null row yields an entity holding default values
            // rather than null.
            PELVOTO.Entity.Park_ChargePeriodSeg model = new PELVOTO.Entity.Park_ChargePeriodSeg();
            if (row != null)
            {
                // Every column read here must exist in the row's table, as indexing a missing
                // column throws; a database NULL arrives as DBNull, whose ToString is empty, so
                // the empty-string test skips NULL columns and leaves the model default, and
                // int.Parse only sees real values.
                if (row["AutoID"] != null && row["AutoID"].ToString() != "")
                {
                    model.AutoID = int.Parse(row["AutoID"].ToString());
                }
                if (row["TariffID"] != null && row["TariffID"].ToString() != "")
                {
                    model.TariffID = int.Parse(row["TariffID"].ToString());
                }
                // Text columns are checked only for null, so a NULL PeriodName or Remark becomes
                // an empty string rather than null.
                if (row["PeriodName"] != null)
                {
                    model.PeriodName =row["PeriodName"].ToString();
                }
                if (row["StTime"] != null)
                {
                    // StTime and EndTime are parsed without the empty-string test, so every row
                    // must hold a value in both columns; the value is turned to text and parsed
                    // back using the current culture both ways.
                    model.StTime = DateTime.Parse(row["StTime"].ToString());
                }
                if (row["EndTime"] != null)
                {
                    model.EndTime = DateTime.Parse(row["EndTime"].ToString());
                }
                if (row["FixCharge"] != null && row["FixCharge"].ToString() != "")
                {
                    model.FixCharge = int.Parse(row["FixCharge"].ToString());
                }
                if (row["Remark"] != null)
                {
                    model.Remark = row["Remark"].ToString();
                }
                if (row["COperID"] != null && row["COperID"].ToString() != "")
                {
                    model.COperID = int.Parse(row["COperID"].ToString());
                }
                if (row["CDateTime"] != null && row["CDateTime"].ToString() != "")
                {
                    model.CDateTime = DateTime.Parse(row["CDateTime"].ToString());
                }
                if (row["LMOperID"] != null && row["LMOperID"].ToString() != "")
                {
                    model.LMOperID = int.Parse(row["LMOperID"].ToString());
                }
                if (row["LMDateTime"] != null && row["LMDateTime"].ToString() != "")
                {
                    model.LMDateTime = DateTime.Parse(row["LMDateTime"].ToString());
                }
                if (row["CycTime"] != null && row["CycTime"].ToString() != "")
                {
                    // CycTime and TempFlag follow the same NULL rule as the other int columns and
                    // stay 0 or the entity default when empty.
                    model.CycTime = int.Parse(row["CycTime"].ToString());
                }
                if (row["TempFlag"] != null && row["TempFlag"].ToString() != "")
                {
                    model.TempFlag = int.Parse(row["TempFlag"].ToString());
                }

            }
            return model;
        }
    
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public  List<PELVOTO.Entity.Park_ChargePeriodSeg> DataTableToList(DataTable dt)
		{
            List<PELVOTO.Entity.Park_ChargePeriodSeg> modelList = new List<PELVOTO.Entity.Park_ChargePeriodSeg>();
			// Rows are converted in table order, so the list keeps whatever order the query
			// returned; an empty table gives an empty list, never null.
			int rowsCount=dt.Rows.Count;
			if(rowsCount>0)
			{
				PELVOTO.Entity.Park_ChargePeriodSeg model;
				for (int n=0;n<rowsCount;n++)
				{
					model=DataRowToModel(dt.Rows[n]);
					if(model != null)
					{
						modelList.Add(model);
					}
				}
			}
			return modelList;
		}



		#endregion  BasicMethod
	}
}
