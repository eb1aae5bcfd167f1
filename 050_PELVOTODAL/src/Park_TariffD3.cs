/*
 * Stores and reads Park_TariffD3 records in SQL Server by calling stored procedures through
 * DbHelperMSSQL, one procedure per operation. Each method builds a SqlParameter array, fills it
 * from an entity or from its arguments, runs the procedure, and turns the reply into a
 * Park_TariffD3 entity, a list, a key or a success flag. Add and Update share the same
 * 101-parameter layout, so the parameter at each index must line up with what the procedure
 * expects. The class holds no fields, so instances share no state and calls can come in any order.
 * Paged listing goes through a general "Pageation" procedure, which is given this table's name and
 * key column.
 */
using TordeNia.CardSystem.Function;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace PELVOTO.DAL
{
    /// <summary>
    /// Implements PELVOTO.Interface.IPark_TariffD3, so callers that hold the interface reach these
    /// procedure-backed methods; every method opens its own call through DbHelperMSSQL.
    /// </summary>
    public class Park_TariffD3 : PELVOTO.Interface.IPark_TariffD3
    {
        /// <summary>
        /// Has no fields to set up, so a new instance can be created at any time and needs no setup
        /// before use.
        /// </summary>
        public Park_TariffD3()
        { }

        #region  .NET 用户生成的方法


        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists()
        {
            // Returns false without querying the database, whatever records exist, so a caller
            // can't use this method to check for a row.
            return false;
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(PELVOTO.Entity.Park_TariffD3 model)
        {
            // Receives the helper's out value, which Add never reads; the new key is read from the
            // output parameter instead.
            int result = 0;
            // Builds 101 parameters: @AutoID at index 0, @TariffID, @CycleNo, @StTime and @EndTime
            // at 1 to 4, then 96 SmallInt parameters named in 15-minute steps from @T0015 to
            // @T2400 at 5 to 100 (24 × 4 = 96, and 5 + 96 − 1 = 100). Adding or removing one
            // shifts every later index, so the assignments below must change with it.
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@TariffID", SqlDbType.SmallInt,2),
					new SqlParameter("@CycleNo", SqlDbType.SmallInt,2),
					new SqlParameter("@StTime", SqlDbType.DateTime),
					new SqlParameter("@EndTime", SqlDbType.DateTime),
					new SqlParameter("@T0015", SqlDbType.SmallInt,2),
					new SqlParameter("@T0030", SqlDbType.SmallInt,2),
					new SqlParameter("@T0045", SqlDbType.SmallInt,2),
					new SqlParameter("@T0100", SqlDbType.SmallInt,2),
					new SqlParameter("@T0115", SqlDbType.SmallInt,2),
					new SqlParameter("@T0130", SqlDbType.SmallInt,2),
					new SqlParameter("@T0145", SqlDbType.SmallInt,2),
					new SqlParameter("@T0200", SqlDbType.SmallInt,2),
					new SqlParameter("@T0215", SqlDbType.SmallInt,2),
					new SqlParameter("@T0230", SqlDbType.SmallInt,2),
					new SqlParameter("@T0245", SqlDbType.SmallInt,2),
					new SqlParameter("@T0300", SqlDbType.SmallInt,2),
					new SqlParameter("@T0315", SqlDbType.SmallInt,2),
					new SqlParameter("@T0330", SqlDbType.SmallInt,2),
					new SqlParameter("@T0345", SqlDbType.SmallInt,2),
					new SqlParameter("@T0400", SqlDbType.SmallInt,2),
					new SqlParameter("@T0415", SqlDbType.SmallInt,2),
					new SqlParameter("@T0430", SqlDbType.SmallInt,2),
					new SqlParameter("@T0445", SqlDbType.SmallInt,2),
					new SqlParameter("@T0500", SqlDbType.SmallInt,2),
					new SqlParameter("@T0515", SqlDbType.SmallInt,2),
					new SqlParameter("@T0530", SqlDbType.SmallInt,2),
					new SqlParameter("@T0545", SqlDbType.SmallInt,2),
					new SqlParameter("@T0600", SqlDbType.SmallInt,2),
					new SqlParameter("@T0615", SqlDbType.SmallInt,2),
					new SqlParameter("@T0630", SqlDbType.SmallInt,2),
					new SqlParameter("@T0645", SqlDbType.SmallInt,2),
					new SqlParameter("@T0700", SqlDbType.SmallInt,2),
					new SqlParameter("@T0715", SqlDbType.SmallInt,2),
					new SqlParameter("@T0730", SqlDbType.SmallInt,2),
					new SqlParameter("@T0745", SqlDbType.SmallInt,2),
					new SqlParameter("@T0800", SqlDbType.SmallInt,2),
					new SqlParameter("@T0815", SqlDbType.SmallInt,2),
					new SqlParameter("@T0830", SqlDbType.SmallInt,2),
					new SqlParameter("@T0845", SqlDbType.SmallInt,2),
					new SqlParameter("@T0900", SqlDbType.SmallInt,2),
					new SqlParameter("@T0915", SqlDbType.SmallInt,2),
					new SqlParameter("@T0930", SqlDbType.SmallInt,2),
					new SqlParameter("@T0945", SqlDbType.SmallInt,2),
					new SqlParameter("@T1000", SqlDbType.SmallInt,2),
					new SqlParameter("@T1015", SqlDbType.SmallInt,2),
					new SqlParameter("@T1030", SqlDbType.SmallInt,2),
					new SqlParameter("@T1045", SqlDbType.SmallInt,2),
					new SqlParameter("@T1100", SqlDbType.SmallInt,2),
					new SqlParameter("@T1115", SqlDbType.SmallInt,2),
					new SqlParameter("@T1130", SqlDbType.SmallInt,2),
					new SqlParameter("@T1145", SqlDbType.SmallInt,2),
					new SqlParameter("@T1200", SqlDbType.SmallInt,2),
					new SqlParameter("@T1215", SqlDbType.SmallInt,2),
					new SqlParameter("@T1230", SqlDbType.SmallInt,2),
					new SqlParameter("@T1245", SqlDbType.SmallInt,2),
					new SqlParameter("@T1300", SqlDbType.SmallInt,2),
					new SqlParameter("@T1315", SqlDbType.SmallInt,2),
					new SqlParameter("@T1330", SqlDbType.SmallInt,2),
					new SqlParameter("@T1345", SqlDbType.SmallInt,2),
					new SqlParameter("@T1400", SqlDbType.SmallInt,2),
					new SqlParameter("@T1415", SqlDbType.SmallInt,2),
					new SqlParameter("@T1430", SqlDbType.SmallInt,2),
					new SqlParameter("@T1445", SqlDbType.SmallInt,2),
					new SqlParameter("@T1500", SqlDbType.SmallInt,2),
					new SqlParameter("@T1515", SqlDbType.SmallInt,2),
					new SqlParameter("@T1530", SqlDbType.SmallInt,2),
					new SqlParameter("@T1545", SqlDbType.SmallInt,2),
					new SqlParameter("@T1600", SqlDbType.SmallInt,2),
					new SqlParameter("@T1615", SqlDbType.SmallInt,2),
					new SqlParameter("@T1630", SqlDbType.SmallInt,2),
					new SqlParameter("@T1645", SqlDbType.SmallInt,2),
					new SqlParameter("@T1700", SqlDbType.SmallInt,2),
					new SqlParameter("@T1715", SqlDbType.SmallInt,2),
					new SqlParameter("@T1730", SqlDbType.SmallInt,2),
					new SqlParameter("@T1745", SqlDbType.SmallInt,2),
					new SqlParameter("@T1800", SqlDbType.SmallInt,2),
					new SqlParameter("@T1815", SqlDbType.SmallInt,2),
					new SqlParameter("@T1830", SqlDbType.SmallInt,2),
					new SqlParameter("@T1845", SqlDbType.SmallInt,2),
					new SqlParameter("@T1900", SqlDbType.SmallInt,2),
					new SqlParameter("@T1915", SqlDbType.SmallInt,2),
					new SqlParameter("@T1930", SqlDbType.SmallInt,2),
					new SqlParameter("@T1945", SqlDbType.SmallInt,2),
					new SqlParameter("@T2000", SqlDbType.SmallInt,2),
					new SqlParameter("@T2015", SqlDbType.SmallInt,2),
					new SqlParameter("@T2030", SqlDbType.SmallInt,2),
					new SqlParameter("@T2045", SqlDbType.SmallInt,2),
					new SqlParameter("@T2100", SqlDbType.SmallInt,2),
					new SqlParameter("@T2115", SqlDbType.SmallInt,2),
					new SqlParameter("@T2130", SqlDbType.SmallInt,2),
					new SqlParameter("@T2145", SqlDbType.SmallInt,2),
					new SqlParameter("@T2200", SqlDbType.SmallInt,2),
					new SqlParameter("@T2215", SqlDbType.SmallInt,2),
					new SqlParameter("@T2230", SqlDbType.SmallInt,2),
					new SqlParameter("@T2245", SqlDbType.SmallInt,2),
					new SqlParameter("@T2300", SqlDbType.SmallInt,2),
					new SqlParameter("@T2315", SqlDbType.SmallInt,2),
					new SqlParameter("@T2330", SqlDbType.SmallInt,2),
					new SqlParameter("@T2345", SqlDbType.SmallInt,2),
					new SqlParameter("@T2400", SqlDbType.SmallInt,2)
                    };
            // Marks @AutoID as output, so Add never sends a key; the procedure is expected to
            // write the new row's key into this parameter.
            parameters[0].Direction = ParameterDirection.Output;
            // Copies the entity's values by position, so parameters[n] must be the entry declared
            // n-th in the array above; a mismatch sends a value under the wrong name without any
            // error.
            parameters[1].Value = model.TariffID;
            parameters[2].Value = model.CycleNo;
            // StTime and EndTime go to the two DateTime parameters at indexes 3 and 4.
            parameters[3].Value = model.StTime;
            parameters[4].Value = model.EndTime;
            // Indexes 5 to 100 take the 96 slot properties in the same order as their
            // declarations, e.g. index 5 is @T0015, index 8 is @T0100 and index 100 is @T2400.
            parameters[5].Value = model.T0015;
            parameters[6].Value = model.T0030;
            parameters[7].Value = model.T0045;
            parameters[8].Value = model.T0100;
            parameters[9].Value = model.T0115;
            parameters[10].Value = model.T0130;
            parameters[11].Value = model.T0145;
            parameters[12].Value = model.T0200;
            parameters[13].Value = model.T0215;
            parameters[14].Value = model.T0230;
            parameters[15].Value = model.T0245;
            parameters[16].Value = model.T0300;
            parameters[17].Value = model.T0315;
            parameters[18].Value = model.T0330;
            parameters[19].Value = model.T0345;
            parameters[20].Value = model.T0400;
            parameters[21].Value = model.T0415;
            parameters[22].Value = model.T0430;
            parameters[23].Value = model.T0445;
            parameters[24].Value = model.T0500;
            parameters[25].Value = model.T0515;
            parameters[26].Value = model.T0530;
            parameters[27].Value = model.T0545;
            parameters[28].Value = model.T0600;
            parameters[29].Value = model.T0615;
            parameters[30].Value = model.T0630;
            parameters[31].Value = model.T0645;
            parameters[32].Value = model.T0700;
            parameters[33].Value = model.T0715;
            parameters[34].Value = model.T0730;
            parameters[35].Value = model.T0745;
            parameters[36].Value = model.T0800;
            parameters[37].Value = model.T0815;
            parameters[38].Value = model.T0830;
            parameters[39].Value = model.T0845;
            parameters[40].Value = model.T0900;
            parameters[41].Value = model.T0915;
            parameters[42].Value = model.T0930;
            parameters[43].Value = model.T0945;
            parameters[44].Value = model.T1000;
            parameters[45].Value = model.T1015;
            parameters[46].Value = model.T1030;
            parameters[47].Value = model.T1045;
            parameters[48].Value = model.T1100;
            parameters[49].Value = model.T1115;
            parameters[50].Value = model.T1130;
            parameters[51].Value = model.T1145;
            parameters[52].Value = model.T1200;
            parameters[53].Value = model.T1215;
            parameters[54].Value = model.T1230;
            parameters[55].Value = model.T1245;
            parameters[56].Value = model.T1300;
            parameters[57].Value = model.T1315;
            parameters[58].Value = model.T1330;
            parameters[59].Value = model.T1345;
            parameters[60].Value = model.T1400;
            parameters[61].Value = model.T1415;
            parameters[62].Value = model.T1430;
            parameters[63].Value = model.T1445;
            parameters[64].Value = model.T1500;
            parameters[65].Value = model.T1515;
            parameters[66].Value = model.T1530;
            parameters[67].Value = model.T1545;
            parameters[68].Value = model.T1600;
            parameters[69].Value = model.T1615;
            parameters[70].Value = model.T1630;
            parameters[71].Value = model.T1645;
            parameters[72].Value = model.T1700;
            parameters[73].Value = model.T1715;
            parameters[74].Value = model.T1730;
            parameters[75].Value = model.T1745;
            parameters[76].Value = model.T1800;
            parameters[77].Value = model.T1815;
            parameters[78].Value = model.T1830;
            parameters[79].Value = model.T1845;
            parameters[80].Value = model.T1900;
            parameters[81].Value = model.T1915;
            parameters[82].Value = model.T1930;
            parameters[83].Value = model.T1945;
            parameters[84].Value = model.T2000;
            parameters[85].Value = model.T2015;
            parameters[86].Value = model.T2030;
            parameters[87].Value = model.T2045;
            parameters[88].Value = model.T2100;
            parameters[89].Value = model.T2115;
            parameters[90].Value = model.T2130;
            parameters[91].Value = model.T2145;
            parameters[92].Value = model.T2200;
            parameters[93].Value = model.T2215;
            parameters[94].Value = model.T2230;
            parameters[95].Value = model.T2245;
            parameters[96].Value = model.T2300;
            parameters[97].Value = model.T2315;
            parameters[98].Value = model.T2330;
            parameters[99].Value = model.T2345;
            parameters[100].Value = model.T2400;

            // Runs the insert procedure with the filled array; the parameter objects are shared
            // with the call, so the output value the procedure sets can be read from parameters[0]
            // afterwards.
            DbHelperMSSQL.RunProcedure("Park_TariffD3_ADD", parameters, out result);

            // Reads the new key by turning the output value into text and parsing it as an int,
            // which assumes the procedure set @AutoID to a number.
            return Convert.ToInt32(parameters[0].Value.ToString());
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(PELVOTO.Entity.Park_TariffD3 model)
        {
            // Starts at 0 and is filled by the helper's out argument; Update reports success from
            // this value alone.
            int result = 0;
            // Uses the same 101-entry layout as Add, but @AutoID stays an input here, so the key
            // tells the procedure which row to change.
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@TariffID", SqlDbType.SmallInt,2),
					new SqlParameter("@CycleNo", SqlDbType.SmallInt,2),
					new SqlParameter("@StTime", SqlDbType.DateTime),
					new SqlParameter("@EndTime", SqlDbType.DateTime),
					new SqlParameter("@T0015", SqlDbType.SmallInt,2),
					new SqlParameter("@T0030", SqlDbType.SmallInt,2),
					new SqlParameter("@T0045", SqlDbType.SmallInt,2),
					new SqlParameter("@T0100", SqlDbType.SmallInt,2),
					new SqlParameter("@T0115", SqlDbType.SmallInt,2),
					new SqlParameter("@T0130", SqlDbType.SmallInt,2),
					new SqlParameter("@T0145", SqlDbType.SmallInt,2),
					new SqlParameter("@T0200", SqlDbType.SmallInt,2),
					new SqlParameter("@T0215", SqlDbType.SmallInt,2),
					new SqlParameter("@T0230", SqlDbType.SmallInt,2),
					new SqlParameter("@T0245", SqlDbType.SmallInt,2),
					new SqlParameter("@T0300", SqlDbType.SmallInt,2),
					new SqlParameter("@T0315", SqlDbType.SmallInt,2),
					new SqlParameter("@T0330", SqlDbType.SmallInt,2),
					new SqlParameter("@T0345", SqlDbType.SmallInt,2),
					new SqlParameter("@T0400", SqlDbType.SmallInt,2),
					new SqlParameter("@T0415", SqlDbType.SmallInt,2),
					new SqlParameter("@T0430", SqlDbType.SmallInt,2),
					new SqlParameter("@T0445", SqlDbType.SmallInt,2),
					new SqlParameter("@T0500", SqlDbType.SmallInt,2),
					new SqlParameter("@T0515", SqlDbType.SmallInt,2),
					new SqlParameter("@T0530", SqlDbType.SmallInt,2),
					new SqlParameter("@T0545", SqlDbType.SmallInt,2),
					new SqlParameter("@T0600", SqlDbType.SmallInt,2),
					new SqlParameter("@T0615", SqlDbType.SmallInt,2),
					new SqlParameter("@T0630", SqlDbType.SmallInt,2),
					new SqlParameter("@T0645", SqlDbType.SmallInt,2),
					new SqlParameter("@T0700", SqlDbType.SmallInt,2),
					new SqlParameter("@T0715", SqlDbType.SmallInt,2),
					new SqlParameter("@T0730", SqlDbType.SmallInt,2),
					new SqlParameter("@T0745", SqlDbType.SmallInt,2),
					new SqlParameter("@T0800", SqlDbType.SmallInt,2),
					new SqlParameter("@T0815", SqlDbType.SmallInt,2),
					new SqlParameter("@T0830", SqlDbType.SmallInt,2),
					new SqlParameter("@T0845", SqlDbType.SmallInt,2),
					new SqlParameter("@T0900", SqlDbType.SmallInt,2),
					new SqlParameter("@T0915", SqlDbType.SmallInt,2),
					new SqlParameter("@T0930", SqlDbType.SmallInt,2),
					new SqlParameter("@T0945", SqlDbType.SmallInt,2),
					new SqlParameter("@T1000", SqlDbType.SmallInt,2),
					new SqlParameter("@T1015", SqlDbType.SmallInt,2),
					new SqlParameter("@T1030", SqlDbType.SmallInt,2),
					new SqlParameter("@T1045", SqlDbType.SmallInt,2),
					new SqlParameter("@T1100", SqlDbType.SmallInt,2),
					new SqlParameter("@T1115", SqlDbType.SmallInt,2),
					new SqlParameter("@T1130", SqlDbType.SmallInt,2),
					new SqlParameter("@T1145", SqlDbType.SmallInt,2),
					new SqlParameter("@T1200", SqlDbType.SmallInt,2),
					new SqlParameter("@T1215", SqlDbType.SmallInt,2),
					new SqlParameter("@T1230", SqlDbType.SmallInt,2),
					new SqlParameter("@T1245", SqlDbType.SmallInt,2),
					new SqlParameter("@T1300", SqlDbType.SmallInt,2),
					new SqlParameter("@T1315", SqlDbType.SmallInt,2),
					new SqlParameter("@T1330", SqlDbType.SmallInt,2),
					new SqlParameter("@T1345", SqlDbType.SmallInt,2),
					new SqlParameter("@T1400", SqlDbType.SmallInt,2),
					new SqlParameter("@T1415", SqlDbType.SmallInt,2),
					new SqlParameter("@T1430", SqlDbType.SmallInt,2),
					new SqlParameter("@T1445", SqlDbType.SmallInt,2),
					new SqlParameter("@T1500", SqlDbType.SmallInt,2),
					new SqlParameter("@T1515", SqlDbType.SmallInt,2),
					new SqlParameter("@T1530", SqlDbType.SmallInt,2),
					new SqlParameter("@T1545", SqlDbType.SmallInt,2),
					new SqlParameter("@T1600", SqlDbType.SmallInt,2),
					new SqlParameter("@T1615", SqlDbType.SmallInt,2),
					new SqlParameter("@T1630", SqlDbType.SmallInt,2),
					new SqlParameter("@T1645", SqlDbType.SmallInt,2),
					new SqlParameter("@T1700", SqlDbType.SmallInt,2),
					new SqlParameter("@T1715", SqlDbType.SmallInt,2),
					new SqlParameter("@T1730", SqlDbType.SmallInt,2),
					new SqlParameter("@T1745", SqlDbType.SmallInt,2),
					new SqlParameter("@T1800", SqlDbType.SmallInt,2),
					new SqlParameter("@T1815", SqlDbType.SmallInt,2),
					new SqlParameter("@T1830", SqlDbType.SmallInt,2),
					new SqlParameter("@T1845", SqlDbType.SmallInt,2),
					new SqlParameter("@T1900", SqlDbType.SmallInt,2),
					new SqlParameter("@T1915", SqlDbType.SmallInt,2),
					new SqlParameter("@T1930", SqlDbType.SmallInt,2),
					new SqlParameter("@T1945", SqlDbType.SmallInt,2),
					new SqlParameter("@T2000", SqlDbType.SmallInt,2),
					new SqlParameter("@T2015", SqlDbType.SmallInt,2),
					new SqlParameter("@T2030", SqlDbType.SmallInt,2),
					new SqlParameter("@T2045", SqlDbType.SmallInt,2),
					new SqlParameter("@T2100", SqlDbType.SmallInt,2),
					new SqlParameter("@T2115", SqlDbType.SmallInt,2),
					new SqlParameter("@T2130", SqlDbType.SmallInt,2),
					new SqlParameter("@T2145", SqlDbType.SmallInt,2),
					new SqlParameter("@T2200", SqlDbType.SmallInt,2),
					new SqlParameter("@T2215", SqlDbType.SmallInt,2),
					new SqlParameter("@T2230", SqlDbType.SmallInt,2),
					new SqlParameter("@T2245", SqlDbType.SmallInt,2),
					new SqlParameter("@T2300", SqlDbType.SmallInt,2),
					new SqlParameter("@T2315", SqlDbType.SmallInt,2),
					new SqlParameter("@T2330", SqlDbType.SmallInt,2),
					new SqlParameter("@T2345", SqlDbType.SmallInt,2),
					new SqlParameter("@T2400", SqlDbType.SmallInt,2)
                    };
            // Sends the entity's own AutoID, so the model must come from an existing row, e.g.
            // from GetModel or Add, for the update to reach it.
            parameters[0].Value = model.AutoID;
            parameters[1].Value = model.TariffID;
            parameters[2].Value = model.CycleNo;
            parameters[3].Value = model.StTime;
            parameters[4].Value = model.EndTime;
            // Fills the 96 slot parameters from index 5 to 100 in declaration order, the same
            // index-to-name pairing as in Add.
            parameters[5].Value = model.T0015;
            parameters[6].Value = model.T0030;
            parameters[7].Value = model.T0045;
            parameters[8].Value = model.T0100;
            parameters[9].Value = model.T0115;
            parameters[10].Value = model.T0130;
            parameters[11].Value = model.T0145;
            parameters[12].Value = model.T0200;
            parameters[13].Value = model.T0215;
            parameters[14].Value = model.T0230;
            parameters[15].Value = model.T0245;
            parameters[16].Value = model.T0300;
            parameters[17].Value = model.T0315;
            parameters[18].Value = model.T0330;
            parameters[19].Value = model.T0345;
            parameters[20].Value = model.T0400;
            parameters[21].Value = model.T0415;
            parameters[22].Value = model.T0430;
            parameters[23].Value = model.T0445;
            parameters[24].Value = model.T0500;
            parameters[25].Value = model.T0515;
            parameters[26].Value = model.T0530;
            parameters[27].Value = model.T0545;
            parameters[28].Value = model.T0600;
            parameters[29].Value = model.T0615;
            parameters[30].Value = model.T0630;
            parameters[31].Value = model.T0645;
            parameters[32].Value = model.T0700;
            parameters[33].Value = model.T0715;
            parameters[34].Value = model.T0730;
            parameters[35].Value = model.T0745;
            parameters[36].Value = model.T0800;
            parameters[37].Value = model.T0815;
            parameters[38].Value = model.T0830;
            parameters[39].Value = model.T0845;
            parameters[40].Value = model.T0900;
            parameters[41].Value = model.T0915;
            parameters[42].Value = model.T0930;
            parameters[43].Value = model.T0945;
            parameters[44].Value = model.T1000;
            parameters[45].Value = model.T1015;
            parameters[46].Value = model.T1030;
            parameters[47].Value = model.T1045;
            parameters[48].Value = model.T1100;
            parameters[49].Value = model.T1115;
            parameters[50].Value = model.T1130;
            parameters[51].Value = model.T1145;
            parameters[52].Value = model.T1200;
            parameters[53].Value = model.T1215;
            parameters[54].Value = model.T1230;
            parameters[55].Value = model.T1245;
            parameters[56].Value = model.T1300;
            parameters[57].Value = model.T1315;
            parameters[58].Value = model.T1330;
            parameters[59].Value = model.T1345;
            parameters[60].Value = model.T1400;
            parameters[61].Value = model.T1415;
            parameters[62].Value = model.T1430;
            parameters[63].Value = model.T1445;
            parameters[64].Value = model.T1500;
            parameters[65].Value = model.T1515;
            parameters[66].Value = model.T1530;
            parameters[67].Value = model.T1545;
            parameters[68].Value = model.T1600;
            parameters[69].Value = model.T1615;
            parameters[70].Value = model.T1630;
            parameters[71].Value = model.T1645;
            parameters[72].Value = model.T1700;
            parameters[73].Value = model.T1715;
            parameters[74].Value = model.T1730;
            parameters[75].Value = model.T1745;
            parameters[76].Value = model.T1800;
            parameters[77].Value = model.T1815;
            parameters[78].Value = model.T1830;
            parameters[79].Value = model.T1845;
            parameters[80].Value = model.T1900;
            parameters[81].Value = model.T1915;
            parameters[82].Value = model.T1930;
            parameters[83].Value = model.T1945;
            parameters[84].Value = model.T2000;
            parameters[85].Value = model.T2015;
            parameters[86].Value = model.T2030;
            parameters[87].Value = model.T2045;
            parameters[88].Value = model.T2100;
            parameters[89].Value = model.T2115;
            parameters[90].Value = model.T2130;
            parameters[91].Value = model.T2145;
            parameters[92].Value = model.T2200;
            parameters[93].Value = model.T2215;
            parameters[94].Value = model.T2230;
            parameters[95].Value = model.T2245;
            parameters[96].Value = model.T2300;
            parameters[97].Value = model.T2315;
            parameters[98].Value = model.T2330;
            parameters[99].Value = model.T2345;
            parameters[100].Value = model.T2400;

            // Calls the update procedure; only the count it returns through result is used, and no
            // output parameter is read back.
            DbHelperMSSQL.RunProcedure("Park_TariffD3_Update", parameters, out result);

            // Returns true for any positive count and false for 0 or less, e.g. a result of 1
            // gives true and a result of 0, such as when no row matched, gives false.
            if (result > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int AutoID)
        {

            // Holds the count from the helper's out argument, which decides the return value.
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
            // Identifies the record only by AutoID; no other column takes part in the delete call.
            parameters[0].Value = AutoID;

            // Runs the delete procedure and gets the count back through result.
            DbHelperMSSQL.RunProcedure("Park_TariffD3_Delete", parameters, out result);

            // Returns true when the reported count is above zero, so deleting a key that matches
            // nothing gives false instead of an error.
            if (result > 0)
                return true;
            else
                return false;
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PELVOTO.Entity.Park_TariffD3 GetModel(int AutoID)
        {

            // Takes one input, @AutoID, which the GetModel procedure uses to pick the record.
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
            parameters[0].Value = AutoID;

            // Opens a reader from the procedure; the using block disposes it on every path,
            // including the returns inside the block.
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Park_TariffD3_GetModel", parameters))
            {
                // Reads at most the first row; any further rows the procedure returns are ignored.
                if (dr.Read())
                {
                    // Hands the reader, placed on the current row, to the entity constructor,
                    // which reads the columns from it.
                    return new PELVOTO.Entity.Park_TariffD3(dr);
                }
                else
                {
                    // Returns null when the procedure gives no rows, so callers must check for
                    // null before using the result.
                    return null;
                }
            }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<PELVOTO.Entity.Park_TariffD3> GetList()
        {
            // Passes an empty parameter array because the list procedure takes no arguments.
            SqlParameter[] parameters = { };
            // Starts with an empty list, so a procedure that returns no rows gives an empty list,
            // never null.
            IList<PELVOTO.Entity.Park_TariffD3> list = new List<PELVOTO.Entity.Park_TariffD3>();

            // The reader is disposed when the block ends, after every row has been turned into an
            // entity.
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Park_TariffD3_GetList", parameters))
            {
                // Builds one entity per row in the order the procedure returns them.
                while (dr.Read())
                {
                    list.Add(new PELVOTO.Entity.Park_TariffD3(dr));
                }
            }

            // The list stays valid after the reader is closed, because each entity was built while
            // its row was current.
            return list;
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public IList<PELVOTO.Entity.Park_TariffD3> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // Treats null, empty and all-whitespace conditions alike, so a caller can pass any of
            // them to mean no filter.
            if (string.IsNullOrWhiteSpace(Where))
            {
                // Puts in a condition that is always true. The default text carries the where
                // keyword itself, and a caller's own Where is passed on unchanged in its place.
                Where = " where 2>1 ";
            }
            // Sets up the arguments of the general paging procedure: page size and index,
            // condition, table, selected columns, order, and key column, with the text parameters
            // declared up to 8000 characters.
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition", SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
					new SqlParameter("@TableID", SqlDbType.VarChar,8000)};
            // PageSize and PageIndex go through as given; this method checks neither their range
            // nor their sign.
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            // Sends the condition text as given, or the default above when the caller passed none.
            parameters[2].Value = Where;
            // Fixes the table to Park_TariffD3, so this overload pages only this table whatever
            // the caller passes.
            parameters[3].Value = "Park_TariffD3";
            // Selects every column, which the entity's GetList mapping then reads from the first
            // result table.
            parameters[4].Value = "*";
            // Passes OrderBy through as given, without replacing null or empty values the way
            // Where is replaced.
            parameters[5].Value = OrderBy;
            // Names AutoID as the key column for the paging procedure.
            parameters[6].Value = "AutoID";

            // Runs the paging procedure into a DataSet whose tables are read below: table 0 holds
            // the page rows and table 1 holds the total count.
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");

            // Starts with an empty list, which is what the caller gets back if the DataSet is
            // null.
            IList<PELVOTO.Entity.Park_TariffD3> model = new List<PELVOTO.Entity.Park_TariffD3>();
            // When the DataSet is null, both the list and RecordCount stay as they were, so the
            // caller's own RecordCount value is kept.
            if (ds != null)
            {
                // Maps the page rows only when the first table exists; otherwise the empty list
                // from above is kept.
                if (ds.Tables[0] != null)
                {
                    // Turns the rows of the first table into entities through the entity's static
                    // GetList.
                    model = PELVOTO.Entity.Park_TariffD3.GetList(ds.Tables[0]);
                }
                // Reads the total record count from the first cell of the second table, going
                // through its text form, and writes it to RecordCount. For example, a count cell
                // of 230 with PageSize 20 tells the caller the full result covers 230 rows, while
                // the list holds only the current page.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            // Returns only the current page; the caller learns the full size through RecordCount.
            return model;
        }

        #endregion  .NET 用户生成的方法
    }
}
