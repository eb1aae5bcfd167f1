/*
 * Reads and writes rows of the Park_TariffD table for the IPark_TariffD interface, going only
 * through stored procedures run by DbHelperMSSQL. Add and Update build the same 56-parameter
 * array, in the same order, from a Park_TariffD entity. Delete and GetModel identify a row by
 * AutoID alone. The two GetList overloads turn reader or DataSet results back into entities, one
 * of them by handing a filter, ordering and page size to the shared Pageation procedure. No
 * connection or state is kept between calls, so the methods can be called in any order.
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
    /// 停车场表
	/// </summary>
    public class Park_TariffD : IPark_TariffD
    {
        #region IPark_TariffD Members

	    /// <summary>
	    /// 是否存在
	    /// </summary>
	    /// <returns></returns>
	    public bool Exists()
	    {
            // Always answers false without touching the database, whatever rows exist.
            return false;
        }
		
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(PELVOTO.Entity.Park_TariffD model)
        {
            // The procedure matches parameters by name, but the value assignments below match them
            // by index, so a new parameter must be added at the same index in both places. Index 0
            // is AutoID, 1 to 7 are the header fields, and 8 to 55 are the 48 half-hour slots from
            // T0030 to T2400.
            SqlParameter[] parameters = {   new SqlParameter("@AutoID", SqlDbType.Int,4),
new SqlParameter("@TariffID", SqlDbType.SmallInt,2),
new SqlParameter("@CycleNo", SqlDbType.SmallInt,2),
new SqlParameter("@StTime", SqlDbType.DateTime),
new SqlParameter("@EndTime", SqlDbType.DateTime),
new SqlParameter("@FreeMinutes", SqlDbType.SmallInt,2),
new SqlParameter("@FstSectTime", SqlDbType.SmallInt,2),
new SqlParameter("@FstSectCharge", SqlDbType.SmallInt,2),
new SqlParameter("@T0030", SqlDbType.SmallInt,2),
new SqlParameter("@T0100", SqlDbType.SmallInt,2),
new SqlParameter("@T0130", SqlDbType.SmallInt,2),
new SqlParameter("@T0200", SqlDbType.SmallInt,2),
new SqlParameter("@T0230", SqlDbType.SmallInt,2),
new SqlParameter("@T0300", SqlDbType.SmallInt,2),
new SqlParameter("@T0330", SqlDbType.SmallInt,2),
new SqlParameter("@T0400", SqlDbType.SmallInt,2),
new SqlParameter("@T0430", SqlDbType.SmallInt,2),
new SqlParameter("@T0500", SqlDbType.SmallInt,2),
new SqlParameter("@T0530", SqlDbType.SmallInt,2),
new SqlParameter("@T0600", SqlDbType.SmallInt,2),
new SqlParameter("@T0630", SqlDbType.SmallInt,2),
new SqlParameter("@T0700", SqlDbType.SmallInt,2),
new SqlParameter("@T0730", SqlDbType.SmallInt,2),
new SqlParameter("@T0800", SqlDbType.SmallInt,2),
new SqlParameter("@T0830", SqlDbType.SmallInt,2),
new SqlParameter("@T0900", SqlDbType.SmallInt,2),
new SqlParameter("@T0930", SqlDbType.SmallInt,2),
new SqlParameter("@T1000", SqlDbType.SmallInt,2),
new SqlParameter("@T1030", SqlDbType.SmallInt,2),
new SqlParameter("@T1100", SqlDbType.SmallInt,2),
new SqlParameter("@T1130", SqlDbType.SmallInt,2),
new SqlParameter("@T1200", SqlDbType.SmallInt,2),
new SqlParameter("@T1230", SqlDbType.SmallInt,2),
new SqlParameter("@T1300", SqlDbType.SmallInt,2),
new SqlParameter("@T1330", SqlDbType.SmallInt,2),
new SqlParameter("@T1400", SqlDbType.SmallInt,2),
new SqlParameter("@T1430", SqlDbType.SmallInt,2),
new SqlParameter("@T1500", SqlDbType.SmallInt,2),
new SqlParameter("@T1530", SqlDbType.SmallInt,2),
new SqlParameter("@T1600", SqlDbType.SmallInt,2),
new SqlParameter("@T1630", SqlDbType.SmallInt,2),
new SqlParameter("@T1700", SqlDbType.SmallInt,2),
new SqlParameter("@T1730", SqlDbType.SmallInt,2),
new SqlParameter("@T1800", SqlDbType.SmallInt,2),
new SqlParameter("@T1830", SqlDbType.SmallInt,2),
new SqlParameter("@T1900", SqlDbType.SmallInt,2),
new SqlParameter("@T1930", SqlDbType.SmallInt,2),
new SqlParameter("@T2000", SqlDbType.SmallInt,2),
new SqlParameter("@T2030", SqlDbType.SmallInt,2),
new SqlParameter("@T2100", SqlDbType.SmallInt,2),
new SqlParameter("@T2130", SqlDbType.SmallInt,2),
new SqlParameter("@T2200", SqlDbType.SmallInt,2),
new SqlParameter("@T2230", SqlDbType.SmallInt,2),
new SqlParameter("@T2300", SqlDbType.SmallInt,2),
new SqlParameter("@T2330", SqlDbType.SmallInt,2),
new SqlParameter("@T2400", SqlDbType.SmallInt,2)
 };
			// AutoID is an output here, so no model value is sent for it. Park_TariffD_ADD fills
			// it in, and it is read back after the call.
			parameters[0].Direction = ParameterDirection.Output;
parameters[1].Value = model.TariffID;
parameters[2].Value = model.CycleNo;
parameters[3].Value = model.StTime;
parameters[4].Value = model.EndTime;
parameters[5].Value = model.FreeMinutes;
parameters[6].Value = model.FstSectTime;
parameters[7].Value = model.FstSectCharge;
// The slot index is 7 plus the slot's position in the day. For example, T0030 is the 1st slot and
// sits at index 8, T1200 is the 24th and sits at 31, and T2400 is the 48th and sits at 55.
parameters[8].Value = model.T0030;
parameters[9].Value = model.T0100;
parameters[10].Value = model.T0130;
parameters[11].Value = model.T0200;
parameters[12].Value = model.T0230;
parameters[13].Value = model.T0300;
parameters[14].Value = model.T0330;
parameters[15].Value = model.T0400;
parameters[16].Value = model.T0430;
parameters[17].Value = model.T0500;
parameters[18].Value = model.T0530;
parameters[19].Value = model.T0600;
parameters[20].Value = model.T0630;
parameters[21].Value = model.T0700;
parameters[22].Value = model.T0730;
parameters[23].Value = model.T0800;
parameters[24].Value = model.T0830;
parameters[25].Value = model.T0900;
parameters[26].Value = model.T0930;
parameters[27].Value = model.T1000;
parameters[28].Value = model.T1030;
parameters[29].Value = model.T1100;
parameters[30].Value = model.T1130;
parameters[31].Value = model.T1200;
parameters[32].Value = model.T1230;
parameters[33].Value = model.T1300;
parameters[34].Value = model.T1330;
parameters[35].Value = model.T1400;
parameters[36].Value = model.T1430;
parameters[37].Value = model.T1500;
parameters[38].Value = model.T1530;
parameters[39].Value = model.T1600;
parameters[40].Value = model.T1630;
parameters[41].Value = model.T1700;
parameters[42].Value = model.T1730;
parameters[43].Value = model.T1800;
parameters[44].Value = model.T1830;
parameters[45].Value = model.T1900;
parameters[46].Value = model.T1930;
parameters[47].Value = model.T2000;
parameters[48].Value = model.T2030;
parameters[49].Value = model.T2100;
parameters[50].Value = model.T2130;
parameters[51].Value = model.T2200;
parameters[52].Value = model.T2230;
parameters[53].Value = model.T2300;
parameters[54].Value = model.T2330;
parameters[55].Value = model.T2400;

            // result is passed by reference because RunProcedure needs it, but Add never looks at
            // it and reports success only through the returned key.
            int result=0;
			DbHelperMSSQL.RunProcedure("Park_TariffD_ADD", parameters,ref result);

            // The new key is taken from the output parameter only after RunProcedure has returned.
            // It goes through ToString and then Convert.ToInt32 to become an int.
            return Convert.ToInt32(parameters[0].Value.ToString());
        }
		
        /// <summary>
        /// 更新一条数据
        /// </summary>
		public bool Update(PELVOTO.Entity.Park_TariffD model)
		{
			// Same names, types and order as in Add. The one difference is that AutoID is an input
			// here and picks the row to change.
			SqlParameter[] parameters = {   new SqlParameter("@AutoID", SqlDbType.Int,4),
new SqlParameter("@TariffID", SqlDbType.SmallInt,2),
new SqlParameter("@CycleNo", SqlDbType.SmallInt,2),
new SqlParameter("@StTime", SqlDbType.DateTime),
new SqlParameter("@EndTime", SqlDbType.DateTime),
new SqlParameter("@FreeMinutes", SqlDbType.SmallInt,2),
new SqlParameter("@FstSectTime", SqlDbType.SmallInt,2),
new SqlParameter("@FstSectCharge", SqlDbType.SmallInt,2),
new SqlParameter("@T0030", SqlDbType.SmallInt,2),
new SqlParameter("@T0100", SqlDbType.SmallInt,2),
new SqlParameter("@T0130", SqlDbType.SmallInt,2),
new SqlParameter("@T0200", SqlDbType.SmallInt,2),
new SqlParameter("@T0230", SqlDbType.SmallInt,2),
new SqlParameter("@T0300", SqlDbType.SmallInt,2),
new SqlParameter("@T0330", SqlDbType.SmallInt,2),
new SqlParameter("@T0400", SqlDbType.SmallInt,2),
new SqlParameter("@T0430", SqlDbType.SmallInt,2),
new SqlParameter("@T0500", SqlDbType.SmallInt,2),
new SqlParameter("@T0530", SqlDbType.SmallInt,2),
new SqlParameter("@T0600", SqlDbType.SmallInt,2),
new SqlParameter("@T0630", SqlDbType.SmallInt,2),
new SqlParameter("@T0700", SqlDbType.SmallInt,2),
new SqlParameter("@T0730", SqlDbType.SmallInt,2),
new SqlParameter("@T0800", SqlDbType.SmallInt,2),
new SqlParameter("@T0830", SqlDbType.SmallInt,2),
new SqlParameter("@T0900", SqlDbType.SmallInt,2),
new SqlParameter("@T0930", SqlDbType.SmallInt,2),
new SqlParameter("@T1000", SqlDbType.SmallInt,2),
new SqlParameter("@T1030", SqlDbType.SmallInt,2),
new SqlParameter("@T1100", SqlDbType.SmallInt,2),
new SqlParameter("@T1130", SqlDbType.SmallInt,2),
new SqlParameter("@T1200", SqlDbType.SmallInt,2),
new SqlParameter("@T1230", SqlDbType.SmallInt,2),
new SqlParameter("@T1300", SqlDbType.SmallInt,2),
new SqlParameter("@T1330", SqlDbType.SmallInt,2),
new SqlParameter("@T1400", SqlDbType.SmallInt,2),
new SqlParameter("@T1430", SqlDbType.SmallInt,2),
new SqlParameter("@T1500", SqlDbType.SmallInt,2),
new SqlParameter("@T1530", SqlDbType.SmallInt,2),
new SqlParameter("@T1600", SqlDbType.SmallInt,2),
new SqlParameter("@T1630", SqlDbType.SmallInt,2),
new SqlParameter("@T1700", SqlDbType.SmallInt,2),
new SqlParameter("@T1730", SqlDbType.SmallInt,2),
new SqlParameter("@T1800", SqlDbType.SmallInt,2),
new SqlParameter("@T1830", SqlDbType.SmallInt,2),
new SqlParameter("@T1900", SqlDbType.SmallInt,2),
new SqlParameter("@T1930", SqlDbType.SmallInt,2),
new SqlParameter("@T2000", SqlDbType.SmallInt,2),
new SqlParameter("@T2030", SqlDbType.SmallInt,2),
new SqlParameter("@T2100", SqlDbType.SmallInt,2),
new SqlParameter("@T2130", SqlDbType.SmallInt,2),
new SqlParameter("@T2200", SqlDbType.SmallInt,2),
new SqlParameter("@T2230", SqlDbType.SmallInt,2),
new SqlParameter("@T2300", SqlDbType.SmallInt,2),
new SqlParameter("@T2330", SqlDbType.SmallInt,2),
new SqlParameter("@T2400", SqlDbType.SmallInt,2)
 };
			// The caller must supply the AutoID of an existing row. Every other column is sent
			// from the model as it stands, so fields left at their defaults overwrite the stored
			// values too.
			parameters[0].Value = model.AutoID;
parameters[1].Value = model.TariffID;
parameters[2].Value = model.CycleNo;
parameters[3].Value = model.StTime;
parameters[4].Value = model.EndTime;
parameters[5].Value = model.FreeMinutes;
parameters[6].Value = model.FstSectTime;
parameters[7].Value = model.FstSectCharge;
parameters[8].Value = model.T0030;
parameters[9].Value = model.T0100;
parameters[10].Value = model.T0130;
parameters[11].Value = model.T0200;
parameters[12].Value = model.T0230;
parameters[13].Value = model.T0300;
parameters[14].Value = model.T0330;
parameters[15].Value = model.T0400;
parameters[16].Value = model.T0430;
parameters[17].Value = model.T0500;
parameters[18].Value = model.T0530;
parameters[19].Value = model.T0600;
parameters[20].Value = model.T0630;
parameters[21].Value = model.T0700;
parameters[22].Value = model.T0730;
parameters[23].Value = model.T0800;
parameters[24].Value = model.T0830;
parameters[25].Value = model.T0900;
parameters[26].Value = model.T0930;
parameters[27].Value = model.T1000;
parameters[28].Value = model.T1030;
parameters[29].Value = model.T1100;
parameters[30].Value = model.T1130;
parameters[31].Value = model.T1200;
parameters[32].Value = model.T1230;
parameters[33].Value = model.T1300;
parameters[34].Value = model.T1330;
parameters[35].Value = model.T1400;
parameters[36].Value = model.T1430;
parameters[37].Value = model.T1500;
parameters[38].Value = model.T1530;
parameters[39].Value = model.T1600;
parameters[40].Value = model.T1630;
parameters[41].Value = model.T1700;
parameters[42].Value = model.T1730;
parameters[43].Value = model.T1800;
parameters[44].Value = model.T1830;
parameters[45].Value = model.T1900;
parameters[46].Value = model.T1930;
parameters[47].Value = model.T2000;
parameters[48].Value = model.T2030;
parameters[49].Value = model.T2100;
parameters[50].Value = model.T2130;
parameters[51].Value = model.T2200;
parameters[52].Value = model.T2230;
parameters[53].Value = model.T2300;
parameters[54].Value = model.T2330;
parameters[55].Value = model.T2400;

            int result=0;
			// Unlike Add, Update relies on the count that RunProcedure writes into result.
			DbHelperMSSQL.RunProcedure("Park_TariffD_Update", parameters,ref result);
			// Any value above zero counts as success. Zero, for example when no row has that
			// AutoID, or a negative value both give false.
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
        /// 根据主键删除一条数据
        /// </summary>
		public bool Delete(int AutoID)
		{
            // Only the key is sent, and Park_TariffD_Delete does the rest.
            SqlParameter[] parameters = {					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
			parameters[0].Value = AutoID;

            int result=0;
			DbHelperMSSQL.RunProcedure("Park_TariffD_Delete", parameters,ref result);
			// As in Update, the result is true only when RunProcedure reports a count above zero.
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
		public PELVOTO.Entity.Park_TariffD GetModel(int AutoID)
		{
			SqlParameter[] parameters = {					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
			parameters[0].Value = AutoID;

            // The using block disposes the reader even when the method returns from inside it.
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Park_TariffD_GetModel", parameters))
            {
                // Only the first row is read. If the procedure returns several rows for one
                // AutoID, the others are ignored.
                if (dr.Read())
                {
                    // The entity builds itself from the reader's current row, so the procedure's
                    // columns must match what that constructor reads.
                    return new PELVOTO.Entity.Park_TariffD(dr);
                }
            }
			// Reached only when the reader has no row, so an unknown AutoID gives null rather than
			// an exception.
			return null;
		}
		
		
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<PELVOTO.Entity.Park_TariffD> GetList()
		{
			// The procedure takes no arguments, so an empty array is passed instead of null.
			SqlParameter[] parameters = { };
			IList<PELVOTO.Entity.Park_TariffD> list = new List<PELVOTO.Entity.Park_TariffD>();
			



            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Park_TariffD_GetList", parameters))
            {
                // Each row becomes one entity, in the order the procedure returns them.
                while (dr.Read())
                {
				    list.Add(new PELVOTO.Entity.Park_TariffD(dr));
                }
            }
            
			// If there are no rows, the list is empty but never null.
			return list;
        }
		
		/// <summary>
        /// 查询所有
        /// </summary>
        public IList<PELVOTO.Entity.Park_TariffD> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // A null, empty or all-blank filter is replaced, so Condition always carries text.
            if (string.IsNullOrWhiteSpace(Where))
            {
                // The default is a full clause that includes its own where keyword and a test that
                // is always true. So Condition is passed as a whole clause, and the default
                // matches every row.
                Where = " where 2>1 ";
            }
            // Pageation is a general paging procedure. It is told the table, the columns, the
            // filter, the ordering and the key column as text, alongside the page size and index.
            SqlParameter[] parameters = {  
					    new SqlParameter("@PageSize", SqlDbType.Int,4),
						new SqlParameter("@PageIndex", SqlDbType.Int,4),
                        new SqlParameter("@Condition", SqlDbType.VarChar,8000),
						new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
                        new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
                        new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
                        new SqlParameter("@TableID", SqlDbType.VarChar,8000)};
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            // These three values fix this method to the Park_TariffD table, all of its columns,
            // and AutoID as the key that Pageation pages by.
            parameters[3].Value = "Park_TariffD";
            parameters[4].Value = "*";
            // OrderBy is passed through unchanged, and unlike Where it gets no default when blank.
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";

            // Pageation is expected to return two tables. The first holds the rows of the
            // requested page and the second holds the total count.
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<PELVOTO.Entity.Park_TariffD> list = new List<PELVOTO.Entity.Park_TariffD>();
            // If RunProcedure gives no DataSet, the result is an empty list and RecordCount keeps
            // whatever value the caller passed in.
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    // The entity's static GetList turns every row of the first table into a
                    // Park_TariffD.
                    list = PELVOTO.Entity.Park_TariffD.GetList(ds.Tables[0]);
                }
                // The total is the first cell of the second table, read as text and converted to
                // an int. For example, with 37 matching rows and a page size of 10, a full page
                // leaves 10 entities in the list and sets RecordCount to 37.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            // Callers get the page rows here and the total through RecordCount, so together they
            // can work out how many pages there are.
            return list;
        }

        #endregion


    }
}
