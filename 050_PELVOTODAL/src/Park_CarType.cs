/*
 * Reads and writes car type rows in SQL Server behind the IPark_CarType contract, mostly by
 * calling stored procedures through DbHelperMSSQL. Each method builds a fresh SqlParameter array,
 * fills it from the entity or its arguments, runs one procedure and turns the reply into a bool, a
 * new ID, an entity or a list. Single rows become entities through the PELVOTO.Entity.Park_CarType
 * constructor that takes a data reader, and paged rows through that type's static GetList over a
 * DataTable. No state is kept between calls, so the methods can be used in any order. Exists is
 * the only method that sends inline SQL; it counts rows that share a name.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using PELVOTO.Interface;
using TordeNia.CardSystem.Function;
using System.Collections.Generic;
namespace PELVOTO.DAL
{
	/// <summary>
	/// 数据访问类:Park_CarType
	/// </summary>
	public class Park_CarType:IPark_CarType
	{
        public bool Exists(string CarTypeName, int CarTypeID)
        {
            // Counts rows with the given name; the method answers true when that count is above
            // zero, as judged by DbHelperMSSQL.Exists.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Park_CarType");
            strSql.Append(" where ");
            strSql.Append(" (CarTypeName = @CarTypeName )");
            // An ID above zero leaves that record out of the count, so a record keeping its own
            // name is not seen as a clash: with "Van" stored only on ID 5, Exists("Van", 5) is
            // false and Exists("Van", 0) is true.
            if (CarTypeID > 0)
            {
                strSql.Append(" and CarTypeID<>" + CarTypeID.ToString());
            }
            // The name is bound as a 20-character varchar, matching the size Add and Update use
            // for @CarTypeName.
            SqlParameter[] parameters = {
					new SqlParameter("@CarTypeName", SqlDbType.VarChar,20)			};
            parameters[0].Value = CarTypeName;
            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }

		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int  Add(PELVOTO.Entity.Park_CarType model)
		{
            // Receives the out value from RunProcedure; Add never reads it.
            int result = 0;
			// Parameter positions matter, because the lines below fill them by index; Update
			// declares the same list in the same order.
			SqlParameter[] parameters = {
					new SqlParameter("@CarTariffID", SqlDbType.SmallInt,2),
                    new SqlParameter("@CarTypeID", SqlDbType.SmallInt,2),
					new SqlParameter("@DefaultCharge", SqlDbType.Bit,1),
					new SqlParameter("@AuoIdentify", SqlDbType.SmallInt,2),
					new SqlParameter("@FreeMin", SqlDbType.Int,4),
					new SqlParameter("@TimeLtd", SqlDbType.Bit,1),
					new SqlParameter("@CarTypeName", SqlDbType.VarChar,20),
					new SqlParameter("@Height", SqlDbType.Decimal,9),
					new SqlParameter("@Weight", SqlDbType.Decimal,9),
					new SqlParameter("@Description", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@StoredLtd", SqlDbType.Bit,1),
					new SqlParameter("@PlateColor", SqlDbType.VarChar,30),
					new SqlParameter("@NotInCenterCharge", SqlDbType.Bit,1),
					new SqlParameter("@ETCCarType", SqlDbType.SmallInt),
                    new SqlParameter("@BillingOnly", SqlDbType.Bit,1),
					new SqlParameter("@StoredLtdRsetAmount", SqlDbType.Int,10)};
			parameters[0].Value = model.CarTariffID;
			// @CarTypeID is marked Output and is not given a value; the procedure writes the new
			// record's ID into it.
			parameters[1].Direction = ParameterDirection.Output;
			parameters[2].Value = model.DefaultCharge;
			parameters[3].Value = model.AuoIdentify;
			parameters[4].Value = model.FreeMin;
			parameters[5].Value = model.TimeLtd;
			parameters[6].Value = model.CarTypeName;
			parameters[7].Value = model.Height;
			parameters[8].Value = model.Weight;
			parameters[9].Value = model.Description;
			parameters[10].Value = model.COperID;
			parameters[11].Value = model.CDateTime;
			parameters[12].Value = model.LMOperID;
			parameters[13].Value = model.LMDateTime;
			parameters[14].Value = model.StoredLtd;
			parameters[15].Value = model.PlateColor;
			parameters[16].Value = model.NotInCenterCharge;
			parameters[17].Value = model.ETCCarType;
            parameters[18].Value = model.BillingOnly;
            parameters[19].Value = model.StoredLtdRsetAmount;

            DbHelperMSSQL.RunProcedure("Park_CarType_ADD", parameters, out result);
               // The return value is the ID read back from the output parameter after the call,
               // not the count in result.
               return  Convert.ToInt32(parameters[1].Value.ToString());
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(PELVOTO.Entity.Park_CarType model)
		{
            int result = 0;
			SqlParameter[] parameters = {
					new SqlParameter("@CarTariffID", SqlDbType.SmallInt,2),
					new SqlParameter("@CarTypeID", SqlDbType.SmallInt,2),
					new SqlParameter("@DefaultCharge", SqlDbType.Bit,1),
					new SqlParameter("@AuoIdentify", SqlDbType.SmallInt,2),
					new SqlParameter("@FreeMin", SqlDbType.Int,4),
					new SqlParameter("@TimeLtd", SqlDbType.Bit,1),
					new SqlParameter("@CarTypeName", SqlDbType.VarChar,20),
					new SqlParameter("@Height", SqlDbType.Decimal,9),
					new SqlParameter("@Weight", SqlDbType.Decimal,9),
					new SqlParameter("@Description", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@StoredLtd", SqlDbType.Bit,1),
					new SqlParameter("@PlateColor", SqlDbType.VarChar,30),
					new SqlParameter("@NotInCenterCharge", SqlDbType.Bit,1),
					new SqlParameter("@ETCCarType", SqlDbType.SmallInt),
                    new SqlParameter("@BillingOnly", SqlDbType.Bit,1),
					new SqlParameter("@StoredLtdRsetAmount", SqlDbType.Int,10)};

			parameters[0].Value = model.CarTariffID;
			parameters[1].Value = model.CarTypeID;
			parameters[2].Value = model.DefaultCharge;
			parameters[3].Value = model.AuoIdentify;
			parameters[4].Value = model.FreeMin;
			parameters[5].Value = model.TimeLtd;
			parameters[6].Value = model.CarTypeName;
			parameters[7].Value = model.Height;
			parameters[8].Value = model.Weight;
			parameters[9].Value = model.Description;
			parameters[10].Value = model.COperID;
			parameters[11].Value = model.CDateTime;
			parameters[12].Value = model.LMOperID;
			parameters[13].Value = model.LMDateTime;
			parameters[14].Value = model.StoredLtd;
			parameters[15].Value = model.PlateColor;
			parameters[16].Value = model.NotInCenterCharge;
			parameters[17].Value = model.ETCCarType;
            parameters[18].Value = model.BillingOnly;
            parameters[19].Value = model.StoredLtdRsetAmount;

			// The record counts as updated only when the out value is above zero; zero or a
			// negative value gives false.
			DbHelperMSSQL.RunProcedure("Park_CarType_Update",parameters,out result);
            if (result > 0)
            {
                return true;
            }
            else
                return false;
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int CarTypeID)
		{
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@CarTypeID", SqlDbType.SmallInt)			};
            parameters[0].Value = CarTypeID;
            // As in Update, the delete reports true only when RunProcedure's out value is greater
            // than zero.
            DbHelperMSSQL.RunProcedure("Park_CarType_Delete", parameters, out result);
            if (result > 0)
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
        public PELVOTO.Entity.Park_CarType GetModel(int CarTypeID)
		{
			
			SqlParameter[] parameters = {
					new SqlParameter("@CarTypeID", SqlDbType.SmallInt)			};
			parameters[0].Value = CarTypeID;

            // The using block disposes the reader even when the return inside it leaves early.
            using (IDataReader dataReader = DbHelperMSSQL.RunProcedure("Park_CarType_GetModel", parameters))
            {
				// Only the first row is read; any further rows the procedure returns are ignored.
				if(dataReader.Read()) 
				{
                    return new PELVOTO.Entity.Park_CarType(dataReader);
				}
			}
			// Null means no row matched the ID, so callers must check for it.
			return null;
		}
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PELVOTO.Entity.Park_CarType GetModel(string CarTypeName)
		{
			
			SqlParameter[] parameters = {
					new SqlParameter("@CarTypeName", SqlDbType.VarChar,20)			};
			parameters[0].Value = CarTypeName;

            // Same lookup as GetModel(int) but keyed by name; the first matching row wins and null
            // means none.
            using (IDataReader dataReader = DbHelperMSSQL.RunProcedure("Park_CarType_GetModel_Byname", parameters))
            {
				if(dataReader.Read()) 
				{
                    return new PELVOTO.Entity.Park_CarType(dataReader);
				}
			}
			return null;
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
        public IList<PELVOTO.Entity.Park_CarType> GetList()
        {
            // The procedure takes no arguments, so an empty array is passed; every returned row
            // becomes one entity, in the order the reader gives them.
            SqlParameter[] parameters = new SqlParameter[] {
            };
            IList<PELVOTO.Entity.Park_CarType> list = new List<PELVOTO.Entity.Park_CarType>();

            using (IDataReader dataReader = DbHelperMSSQL.RunProcedure("Park_CarType_GetList", parameters))
            {
                while (dataReader.Read())
                {
                    list.Add(new PELVOTO.Entity.Park_CarType(dataReader));
                }
            }
            return list;
        }

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public IList<PELVOTO.Entity.Park_CarType> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // A blank or whitespace condition is replaced by one that is always true, so Pageation
            // always gets a where clause; a caller's own condition must therefore also begin with
            // "where".
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }
            SqlParameter[] parameters = new SqlParameter[] {
				  new SqlParameter("@PageSize", SqlDbType.Int,4),
                new SqlParameter("@PageIndex", SqlDbType.Int,4),
                new SqlParameter("@Condition", SqlDbType.VarChar, 8000),
                  new SqlParameter("@TheTable", SqlDbType.VarChar, 8000),
                new SqlParameter("@SelectField", SqlDbType.VarChar, 8000),
                new SqlParameter("@OrderBy", SqlDbType.VarChar, 8000),
                new SqlParameter("@TableID", SqlDbType.VarChar, 8000)
            };
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            // The table, the selected columns ("*") and the key column CarTypeID are fixed here;
            // the caller only supplies paging, filter and order.
            parameters[3].Value = "Park_CarType";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "CarTypeID";
            // Pageation returns two tables: the first holds the page of rows and the second holds
            // the total count in its first cell.
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<PELVOTO.Entity.Park_CarType> list = new List<PELVOTO.Entity.Park_CarType>();
            if (ds != null)
            {
                // When the first table is null the list stays empty, yet the total count below is
                // still read.
                if (ds.Tables[0] != null)
                {
                    list = PELVOTO.Entity.Park_CarType.GetList(ds.Tables[0]);
                }
                // RecordCount is written only when a DataSet comes back; if ds is null the
                // caller's value is left as it was and an empty list is returned.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }
		#endregion  BasicMethod
	}
}
