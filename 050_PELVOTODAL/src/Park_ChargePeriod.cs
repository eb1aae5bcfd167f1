/*
 * Reads and writes charge period rows through stored procedures called via DbHelperMSSQL, turning
 * entity objects into SQL parameters and reader rows back into entities. Add and Update build the
 * same eighteen-parameter array in the same order and fill it by position, so AutoID at index 0 is
 * an output on insert and an input on update. The single and full reads wrap an IDataReader in
 * using blocks and build one entity per row. The paged read passes a condition, table name and
 * ordering to a shared paging procedure, then takes the records from the first result table and
 * the total count from the second.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using TordeNia.CardSystem.Function;
using PELVOTO.Interface;
using PELVOTO.Entity;
namespace PELVOTO.DAL
{

    /// <summary>
    /// 数据访问类:Park_ChargePeriod
    /// </summary>
    public partial class Park_ChargePeriod : IPark_ChargePeriod
    {
        public Park_ChargePeriod()
        { }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists()
        {
            // Returns false on every call without touching the database, so a duplicate check that
            // relies on this method never finds a row.
            return false;
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(PELVOTO.Entity.Park_ChargePeriod model)
        {
           
            int iResult;
            // Values are assigned by array index below, so these entries must keep this order; the
            // SmallInt fields only hold values from -32768 to 32767.
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt,2),
					new SqlParameter("@TariffID", SqlDbType.SmallInt,2),
					new SqlParameter("@PeriodName", SqlDbType.VarChar,10),
					new SqlParameter("@StTime", SqlDbType.DateTime),
					new SqlParameter("@EndTime", SqlDbType.DateTime),
					new SqlParameter("@FreeMinutes", SqlDbType.SmallInt,2),
					new SqlParameter("@FstSectTime", SqlDbType.SmallInt,2),
					new SqlParameter("@FstSectCharge", SqlDbType.Int,4),
					new SqlParameter("@SectTime", SqlDbType.SmallInt,2),
					new SqlParameter("@SectCharge", SqlDbType.Int,4),
					new SqlParameter("@FixCharge", SqlDbType.Int,4),
					new SqlParameter("@MaxCharge", SqlDbType.Int,4),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@FixMin", SqlDbType.SmallInt,2)
			};
            // AutoID gets no value here; marking it Output lets the procedure hand back the new
            // key, which is read once the call returns.
            parameters[0].Direction = ParameterDirection.Output;

            parameters[1].Value = model.TariffID;
            parameters[2].Value = model.PeriodName;
            parameters[3].Value = model.StTime;
            parameters[4].Value = model.EndTime;
            parameters[5].Value = model.FreeMinutes;
            parameters[6].Value = model.FstSectTime;
            parameters[7].Value = model.FstSectCharge;
            parameters[8].Value = model.SectTime;
            parameters[9].Value = model.SectCharge;
            parameters[10].Value = model.FixCharge;
            parameters[11].Value = model.MaxCharge;
            parameters[12].Value = model.Remark;
            parameters[13].Value = model.COperID;
            parameters[14].Value = model.CDateTime;
            parameters[15].Value = model.LMOperID;
            parameters[16].Value = model.LMDateTime;
            parameters[17].Value = model.FixMin;
            DbHelperMSSQL.RunProcedure("Park_ChargePeriod_ADD", parameters, out iResult);
            // The generated key comes back as an object in the output parameter and is turned into
            // text and parsed, so an output of 12 returns 12; iResult is not consulted on this
            // path.
            return Convert.ToInt32(parameters[0].Value.ToString());
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(PELVOTO.Entity.Park_ChargePeriod model)
        {

            int iResult;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt,2),
					new SqlParameter("@TariffID", SqlDbType.SmallInt,2),
					new SqlParameter("@PeriodName", SqlDbType.VarChar,10),
					new SqlParameter("@StTime", SqlDbType.DateTime),
					new SqlParameter("@EndTime", SqlDbType.DateTime),
					new SqlParameter("@FreeMinutes", SqlDbType.SmallInt,2),
					new SqlParameter("@FstSectTime", SqlDbType.SmallInt,2),
					new SqlParameter("@FstSectCharge", SqlDbType.Int,4),
					new SqlParameter("@SectTime", SqlDbType.SmallInt,2),
					new SqlParameter("@SectCharge", SqlDbType.Int,4),
					new SqlParameter("@FixCharge", SqlDbType.Int,4),
					new SqlParameter("@MaxCharge", SqlDbType.Int,4),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@FixMin", SqlDbType.SmallInt,2)
			};
            // Unlike Add, AutoID is an input here and selects the row the procedure changes.
            parameters[0].Value = model.AutoID;
            parameters[1].Value = model.TariffID;
            parameters[2].Value = model.PeriodName;
            parameters[3].Value = model.StTime;
            parameters[4].Value = model.EndTime;
            parameters[5].Value = model.FreeMinutes;
            parameters[6].Value = model.FstSectTime;
            parameters[7].Value = model.FstSectCharge;
            parameters[8].Value = model.SectTime;
            parameters[9].Value = model.SectCharge;
            parameters[10].Value = model.FixCharge;
            parameters[11].Value = model.MaxCharge;
            parameters[12].Value = model.Remark;
            parameters[13].Value = model.COperID;
            parameters[14].Value = model.CDateTime;
            parameters[15].Value = model.LMOperID;
            parameters[16].Value = model.LMDateTime;
            parameters[17].Value = model.FixMin;
            
            DbHelperMSSQL.RunProcedure("Park_ChargePeriod_Update", parameters, out iResult);
            // Success means the count that RunProcedure reports through iResult is above zero; a
            // zero, such as for an AutoID with no row, yields false.
            if (iResult > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int AutoID)
        {
            int iResult;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt)
			};
            // The int key is sent as SmallInt, so it must fit that type's range.
            parameters[0].Value = AutoID;
            DbHelperMSSQL.RunProcedure("Park_ChargePeriod_Delete", parameters, out iResult);
            if (iResult > 0)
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
        public PELVOTO.Entity.Park_ChargePeriod GetModel(int AutoID)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt)
			};
            parameters[0].Value = AutoID;        
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Park_ChargePeriod_GetModel", parameters))
            {
                // Only the first row is used; when no row comes back the using block disposes the
                // reader and null is returned.
                if (dr.Read())
                    return new PELVOTO.Entity.Park_ChargePeriod(dr);
            }    
            return null;
        }
        /// <summary>
        /// 查询一系列对象实体
        /// </summary>
        public IList<PELVOTO.Entity.Park_ChargePeriod> GetList()
        {
            SqlParameter[] parameters = { };
            IList<PELVOTO.Entity.Park_ChargePeriod> list = new List<PELVOTO.Entity.Park_ChargePeriod>();
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Park_ChargePeriod_GetList", parameters))
            {
                // One entity is built straight from each reader row; an empty result gives an
                // empty list, never null.
                while (dr.Read())
                    list.Add(new PELVOTO.Entity.Park_ChargePeriod(dr));
            } 
            return list;
        }

        /// <summary>
        /// 分页查询
        /// </summary>
        /// <param name="PageSize">页大小</param>
        /// <param name="PageIndex">当前页</param>
        /// <param name="Where">条件</param>
        /// <param name="OrderBy">排序</param>
        /// <param name="RecordCount">记录数</param>
        /// <returns>查询结果</returns>
        public IList<PELVOTO.Entity.Park_ChargePeriod> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            
            // A blank condition becomes an always-true predicate so the paging procedure always
            // receives a condition; the default text carries its own where keyword, so caller
            // conditions are passed in that same form.
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }
            SqlParameter[] parameters = 
			{
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition", SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
					new SqlParameter("@TableID", SqlDbType.VarChar,8000),

			};
            // Table name, selected columns and key column are fixed in this method; only page
            // size, page index, condition and ordering come from the caller.
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            parameters[3].Value = "Park_ChargePeriod";
            parameters[4].Value = "*";//返回的字段
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<PELVOTO.Entity.Park_ChargePeriod> list = new List<PELVOTO.Entity.Park_ChargePeriod>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    list = PELVOTO.Entity.Park_ChargePeriod.GetList(ds.Tables[0]);
                }
                // The total count is read from the first cell of the second result table into
                // RecordCount; when ds is null, RecordCount keeps the caller's value and an empty
                // list is returned.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }
        #endregion  BasicMethod
    }
}
