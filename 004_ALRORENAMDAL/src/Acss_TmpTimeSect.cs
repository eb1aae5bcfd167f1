/*
 * Stores, reads, changes and pages rows of the Acss_TmpTimeSect table through DbHelperMSSQL,
 * mostly by calling stored procedures named after the table. Add and Update copy every field of
 * the entity into a fixed array of 106 SqlParameters, and the index of each array entry must match
 * the assignments below the array. Delete and GetModel send only the AutoID key. The read methods
 * hand each IDataReader row, or the whole DataTable, to the entity class, which maps the columns
 * itself. The class keeps no state between calls, so the methods can be called in any order and
 * each makes its own call into DbHelperMSSQL.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using TordeNia.CardSystem.Function;
using System.Collections.Generic;
using ALROREN.AM.Interface;
using ALROREN.AM.Entity;
namespace ALROREN.AM.DAL
{
    /// <summary>
    /// Implements IAcss_TmpTimeSect and holds no fields, so every method depends only on its
    /// arguments and on what the database returns.
    /// </summary>
    public class Acss_TmpTimeSect : IAcss_TmpTimeSect
    {
       /// <summary>
       /// Runs a plain SQL count rather than a stored procedure, and lets DbHelperMSSQL.Exists turn
       /// the counted result into a bool.
       /// </summary>
       public bool Exists()
		{
			StringBuilder strSql=new StringBuilder();
			// count(1) always yields one row holding a single number, even when nothing matches,
			// so the helper sees 0 rather than an empty result.
			strSql.Append("select count(1) from Acss_TmpTimeSect");
			strSql.Append(" where AutoID=@AutoID ");
			// The key is typed SmallInt, the same type the stored procedure calls below use for
			// AutoID, so it covers values from -32768 to 32767.
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt)			};
			parameters[0].Value = 0;

			return  DbHelperMSSQL.Exists(strSql.ToString(),parameters);
		}

       /// <summary>
       /// 增加一条数据
       /// </summary>
       public int Add(ALROREN.AM.Entity.Acss_TmpTimeSect model)
       {
           // Passed by ref to RunProcedure because the helper's signature takes it, but the new
           // key is read back from the output parameter instead, so whatever the helper writes
           // here is not used.
           int AutoID = 0;
           // The procedure receives these by name, but the code below fills them by index. A field
           // added here must go in at the same position in Update's array, and every later index
           // must be shifted in both methods. Layout: 0 AutoID, 1 ControlID, 2–3 StDate and
           // EndDate, 4–101 the 49 TimeNo start/end pairs, and 102–105 COperID, CDateTime,
           // LMOperID and LMDateTime. The size 2 on the SmallInt entries is the byte width of a
           // SQL smallint.
           SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt,2),
					new SqlParameter("@ControlID", SqlDbType.SmallInt,2),
					new SqlParameter("@StDate", SqlDbType.DateTime),
					new SqlParameter("@EndDate", SqlDbType.DateTime),
					new SqlParameter("@TimeNo11St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo11End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo12St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo12End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo13St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo13End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo14St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo14End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo15St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo15End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo16St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo16End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo17St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo17End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo21St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo21End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo22St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo22End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo23St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo23End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo24St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo24End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo25St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo25End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo26St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo26End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo27St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo27End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo31St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo31End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo32St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo32End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo33St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo33End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo34St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo34End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo35St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo35End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo36St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo36End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo37St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo37End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo41St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo41End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo42St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo42End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo43St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo43End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo44St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo44End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo45St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo45End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo46St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo46End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo47St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo47End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo51St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo51End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo52St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo52End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo53St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo53End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo54St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo54End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo55St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo55End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo56St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo56End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo57St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo57End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo61St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo61End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo62St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo62End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo63St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo63End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo64St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo64End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo65St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo65End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo66St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo66End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo67St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo67End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo71St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo71End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo72St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo72End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo73St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo73End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo74St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo74End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo75St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo75End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo76St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo76End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo77St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo77End", SqlDbType.DateTime),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
                           // Marks AutoID as Output and gives it no value, so the procedure can
                           // write the new row's key into it; the other 105 parameters keep the
                           // default Input direction.
                           parameters[0].Direction=ParameterDirection.Output;
			// ControlID is bound to a SmallInt parameter, the same width used for AutoID, COperID
			// and LMOperID.
			parameters[1].Value = model.ControlID;
			parameters[2].Value = model.StDate;
			parameters[3].Value = model.EndDate;
			// The 49 TimeNo pairs are laid out in a fixed order: for TimeNoXY the start value sits
			// at index 4 + ((X-1)*7 + (Y-1))*2, and the end value is at the next index. Example:
			// TimeNo35St gives 4 + (2*7 + 4)*2 = 40 and TimeNo35End is 41, matching the lines
			// below. TimeNo77End gives 4 + 96 + 1 = 101, the last slot before COperID.
			parameters[4].Value = model.TimeNo11St;
			parameters[5].Value = model.TimeNo11End;
			parameters[6].Value = model.TimeNo12St;
			parameters[7].Value = model.TimeNo12End;
			parameters[8].Value = model.TimeNo13St;
			parameters[9].Value = model.TimeNo13End;
			parameters[10].Value = model.TimeNo14St;
			parameters[11].Value = model.TimeNo14End;
			parameters[12].Value = model.TimeNo15St;
			parameters[13].Value = model.TimeNo15End;
			parameters[14].Value = model.TimeNo16St;
			parameters[15].Value = model.TimeNo16End;
			parameters[16].Value = model.TimeNo17St;
			parameters[17].Value = model.TimeNo17End;
			parameters[18].Value = model.TimeNo21St;
			parameters[19].Value = model.TimeNo21End;
			parameters[20].Value = model.TimeNo22St;
			parameters[21].Value = model.TimeNo22End;
			parameters[22].Value = model.TimeNo23St;
			parameters[23].Value = model.TimeNo23End;
			parameters[24].Value = model.TimeNo24St;
			parameters[25].Value = model.TimeNo24End;
			parameters[26].Value = model.TimeNo25St;
			parameters[27].Value = model.TimeNo25End;
			parameters[28].Value = model.TimeNo26St;
			parameters[29].Value = model.TimeNo26End;
			parameters[30].Value = model.TimeNo27St;
			parameters[31].Value = model.TimeNo27End;
			parameters[32].Value = model.TimeNo31St;
			parameters[33].Value = model.TimeNo31End;
			parameters[34].Value = model.TimeNo32St;
			parameters[35].Value = model.TimeNo32End;
			parameters[36].Value = model.TimeNo33St;
			parameters[37].Value = model.TimeNo33End;
			parameters[38].Value = model.TimeNo34St;
			parameters[39].Value = model.TimeNo34End;
			parameters[40].Value = model.TimeNo35St;
			parameters[41].Value = model.TimeNo35End;
			parameters[42].Value = model.TimeNo36St;
			parameters[43].Value = model.TimeNo36End;
			parameters[44].Value = model.TimeNo37St;
			parameters[45].Value = model.TimeNo37End;
			parameters[46].Value = model.TimeNo41St;
			parameters[47].Value = model.TimeNo41End;
			parameters[48].Value = model.TimeNo42St;
			parameters[49].Value = model.TimeNo42End;
			parameters[50].Value = model.TimeNo43St;
			parameters[51].Value = model.TimeNo43End;
			parameters[52].Value = model.TimeNo44St;
			parameters[53].Value = model.TimeNo44End;
			parameters[54].Value = model.TimeNo45St;
			parameters[55].Value = model.TimeNo45End;
			parameters[56].Value = model.TimeNo46St;
			parameters[57].Value = model.TimeNo46End;
			parameters[58].Value = model.TimeNo47St;
			parameters[59].Value = model.TimeNo47End;
			parameters[60].Value = model.TimeNo51St;
			parameters[61].Value = model.TimeNo51End;
			parameters[62].Value = model.TimeNo52St;
			parameters[63].Value = model.TimeNo52End;
			parameters[64].Value = model.TimeNo53St;
			parameters[65].Value = model.TimeNo53End;
			parameters[66].Value = model.TimeNo54St;
			parameters[67].Value = model.TimeNo54End;
			parameters[68].Value = model.TimeNo55St;
			parameters[69].Value = model.TimeNo55End;
			parameters[70].Value = model.TimeNo56St;
			parameters[71].Value = model.TimeNo56End;
			parameters[72].Value = model.TimeNo57St;
			parameters[73].Value = model.TimeNo57End;
			parameters[74].Value = model.TimeNo61St;
			parameters[75].Value = model.TimeNo61End;
			parameters[76].Value = model.TimeNo62St;
			parameters[77].Value = model.TimeNo62End;
			parameters[78].Value = model.TimeNo63St;
			parameters[79].Value = model.TimeNo63End;
			parameters[80].Value = model.TimeNo64St;
			parameters[81].Value = model.TimeNo64End;
			parameters[82].Value = model.TimeNo65St;
			parameters[83].Value = model.TimeNo65End;
			parameters[84].Value = model.TimeNo66St;
			parameters[85].Value = model.TimeNo66End;
			parameters[86].Value = model.TimeNo67St;
			parameters[87].Value = model.TimeNo67End;
			parameters[88].Value = model.TimeNo71St;
			parameters[89].Value = model.TimeNo71End;
			parameters[90].Value = model.TimeNo72St;
			parameters[91].Value = model.TimeNo72End;
			parameters[92].Value = model.TimeNo73St;
			parameters[93].Value = model.TimeNo73End;
			parameters[94].Value = model.TimeNo74St;
			parameters[95].Value = model.TimeNo74End;
			parameters[96].Value = model.TimeNo75St;
			parameters[97].Value = model.TimeNo75End;
			parameters[98].Value = model.TimeNo76St;
			parameters[99].Value = model.TimeNo76End;
			parameters[100].Value = model.TimeNo77St;
			parameters[101].Value = model.TimeNo77End;
			// Indexes 102–105 follow the last time pair, so they move whenever a time field is
			// added or removed above them.
			parameters[102].Value = model.COperID;
			parameters[103].Value = model.CDateTime;
			parameters[104].Value = model.LMOperID;
			parameters[105].Value = model.LMDateTime;

            // Runs the insert procedure with all 106 parameters; when it returns, the Output
            // parameter holds the value the procedure assigned.
            DbHelperMSSQL.RunProcedure("Acss_TmpTimeSect_ADD", parameters, ref AutoID);

            // The key comes from parameters[0], not from the ref variable. The value goes through
            // ToString and Convert.ToInt32, so a SmallInt key such as 17 comes back as the int 17.
            // If the procedure leaves the output as DBNull, ToString gives an empty string and
            // Convert.ToInt32 throws a FormatException instead of returning a number.
            return Convert.ToInt32(parameters[0].Value.ToString());
       }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(ALROREN.AM.Entity.Acss_TmpTimeSect model)
		{
            // Receives the int that RunProcedure writes back through ref; this value alone decides
            // the bool result below.
            int AutoID = 0;
			// Same names, types and order as in Add, so the index rules described there apply here
			// too. The difference is that AutoID is an ordinary input here, carrying the model's
			// existing key to the procedure.
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt,2),
					new SqlParameter("@ControlID", SqlDbType.SmallInt,2),
					new SqlParameter("@StDate", SqlDbType.DateTime),
					new SqlParameter("@EndDate", SqlDbType.DateTime),
					new SqlParameter("@TimeNo11St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo11End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo12St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo12End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo13St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo13End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo14St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo14End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo15St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo15End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo16St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo16End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo17St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo17End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo21St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo21End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo22St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo22End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo23St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo23End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo24St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo24End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo25St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo25End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo26St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo26End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo27St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo27End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo31St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo31End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo32St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo32End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo33St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo33End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo34St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo34End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo35St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo35End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo36St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo36End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo37St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo37End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo41St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo41End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo42St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo42End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo43St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo43End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo44St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo44End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo45St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo45End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo46St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo46End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo47St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo47End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo51St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo51End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo52St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo52End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo53St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo53End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo54St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo54End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo55St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo55End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo56St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo56End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo57St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo57End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo61St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo61End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo62St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo62End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo63St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo63End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo64St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo64End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo65St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo65End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo66St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo66End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo67St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo67End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo71St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo71End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo72St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo72End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo73St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo73End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo74St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo74End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo75St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo75End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo76St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo76End", SqlDbType.DateTime),
					new SqlParameter("@TimeNo77St", SqlDbType.DateTime),
					new SqlParameter("@TimeNo77End", SqlDbType.DateTime),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
			// The model must already carry the key of an existing row; nothing in this method
			// checks it before the call.
			parameters[0].Value = model.AutoID;
			parameters[1].Value = model.ControlID;
			parameters[2].Value = model.StDate;
			parameters[3].Value = model.EndDate;
			parameters[4].Value = model.TimeNo11St;
			parameters[5].Value = model.TimeNo11End;
			parameters[6].Value = model.TimeNo12St;
			parameters[7].Value = model.TimeNo12End;
			parameters[8].Value = model.TimeNo13St;
			parameters[9].Value = model.TimeNo13End;
			parameters[10].Value = model.TimeNo14St;
			parameters[11].Value = model.TimeNo14End;
			parameters[12].Value = model.TimeNo15St;
			parameters[13].Value = model.TimeNo15End;
			parameters[14].Value = model.TimeNo16St;
			parameters[15].Value = model.TimeNo16End;
			parameters[16].Value = model.TimeNo17St;
			parameters[17].Value = model.TimeNo17End;
			parameters[18].Value = model.TimeNo21St;
			parameters[19].Value = model.TimeNo21End;
			parameters[20].Value = model.TimeNo22St;
			parameters[21].Value = model.TimeNo22End;
			parameters[22].Value = model.TimeNo23St;
			parameters[23].Value = model.TimeNo23End;
			parameters[24].Value = model.TimeNo24St;
			parameters[25].Value = model.TimeNo24End;
			parameters[26].Value = model.TimeNo25St;
			parameters[27].Value = model.TimeNo25End;
			parameters[28].Value = model.TimeNo26St;
			parameters[29].Value = model.TimeNo26End;
			parameters[30].Value = model.TimeNo27St;
			parameters[31].Value = model.TimeNo27End;
			parameters[32].Value = model.TimeNo31St;
			parameters[33].Value = model.TimeNo31End;
			parameters[34].Value = model.TimeNo32St;
			parameters[35].Value = model.TimeNo32End;
			parameters[36].Value = model.TimeNo33St;
			parameters[37].Value = model.TimeNo33End;
			parameters[38].Value = model.TimeNo34St;
			parameters[39].Value = model.TimeNo34End;
			parameters[40].Value = model.TimeNo35St;
			parameters[41].Value = model.TimeNo35End;
			parameters[42].Value = model.TimeNo36St;
			parameters[43].Value = model.TimeNo36End;
			parameters[44].Value = model.TimeNo37St;
			parameters[45].Value = model.TimeNo37End;
			parameters[46].Value = model.TimeNo41St;
			parameters[47].Value = model.TimeNo41End;
			parameters[48].Value = model.TimeNo42St;
			parameters[49].Value = model.TimeNo42End;
			parameters[50].Value = model.TimeNo43St;
			parameters[51].Value = model.TimeNo43End;
			parameters[52].Value = model.TimeNo44St;
			parameters[53].Value = model.TimeNo44End;
			parameters[54].Value = model.TimeNo45St;
			parameters[55].Value = model.TimeNo45End;
			parameters[56].Value = model.TimeNo46St;
			parameters[57].Value = model.TimeNo46End;
			parameters[58].Value = model.TimeNo47St;
			parameters[59].Value = model.TimeNo47End;
			parameters[60].Value = model.TimeNo51St;
			parameters[61].Value = model.TimeNo51End;
			parameters[62].Value = model.TimeNo52St;
			parameters[63].Value = model.TimeNo52End;
			parameters[64].Value = model.TimeNo53St;
			parameters[65].Value = model.TimeNo53End;
			parameters[66].Value = model.TimeNo54St;
			parameters[67].Value = model.TimeNo54End;
			parameters[68].Value = model.TimeNo55St;
			parameters[69].Value = model.TimeNo55End;
			parameters[70].Value = model.TimeNo56St;
			parameters[71].Value = model.TimeNo56End;
			parameters[72].Value = model.TimeNo57St;
			parameters[73].Value = model.TimeNo57End;
			parameters[74].Value = model.TimeNo61St;
			parameters[75].Value = model.TimeNo61End;
			parameters[76].Value = model.TimeNo62St;
			parameters[77].Value = model.TimeNo62End;
			parameters[78].Value = model.TimeNo63St;
			parameters[79].Value = model.TimeNo63End;
			parameters[80].Value = model.TimeNo64St;
			parameters[81].Value = model.TimeNo64End;
			parameters[82].Value = model.TimeNo65St;
			parameters[83].Value = model.TimeNo65End;
			parameters[84].Value = model.TimeNo66St;
			parameters[85].Value = model.TimeNo66End;
			parameters[86].Value = model.TimeNo67St;
			parameters[87].Value = model.TimeNo67End;
			parameters[88].Value = model.TimeNo71St;
			parameters[89].Value = model.TimeNo71End;
			parameters[90].Value = model.TimeNo72St;
			parameters[91].Value = model.TimeNo72End;
			parameters[92].Value = model.TimeNo73St;
			parameters[93].Value = model.TimeNo73End;
			parameters[94].Value = model.TimeNo74St;
			parameters[95].Value = model.TimeNo74End;
			parameters[96].Value = model.TimeNo75St;
			parameters[97].Value = model.TimeNo75End;
			parameters[98].Value = model.TimeNo76St;
			parameters[99].Value = model.TimeNo76End;
			parameters[100].Value = model.TimeNo77St;
			parameters[101].Value = model.TimeNo77End;
			parameters[102].Value = model.COperID;
			parameters[103].Value = model.CDateTime;
			parameters[104].Value = model.LMOperID;
			parameters[105].Value = model.LMDateTime;

			// The ref value is the only signal of the outcome; the parameter array is not read
			// again after the call.
			DbHelperMSSQL.RunProcedure("Acss_TmpTimeSect_Update",parameters,ref AutoID );
			// Any positive number counts as success, so 1 and 5 both give true, while 0 or a
			// negative value gives false; this method itself throws nothing for a result of 0.
			if (AutoID > 0)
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
			
			// A second local is needed because the method's own parameter already uses the name
			// AutoID; this one only receives the helper's ref result.
			int AutoID1 = 0;
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt)			};
			// The int argument is bound to a SmallInt parameter, the same width Add and Update use
			// for the key.
			parameters[0].Value = AutoID;

			// As in Update, a positive value written back through the ref argument gives true, and
			// 0 or less gives false.
			DbHelperMSSQL.RunProcedure("Acss_TmpTimeSect_Delete",parameters,ref AutoID1 );
			if (AutoID1 > 0)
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
		public ALROREN.AM.Entity.Acss_TmpTimeSect GetModel(int AutoID)
		{
			
			// Only the key is sent to the procedure; the entity is built from whatever columns the
			// returned row carries.
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt)			};
			parameters[0].Value = AutoID;

			// The using block disposes the reader on every path, including the early return from
			// inside it, so the reader is closed whether or not a row is found.
			using (IDataReader DR=DbHelperMSSQL.RunProcedure("Acss_TmpTimeSect_GetModel",parameters))
			{
				// Only the first row is read; any further rows the procedure returns are ignored.
				if(DR.Read())
				{
					// The entity constructor reads the columns straight from the current reader
					// row, so it has to run before Read is called again or the reader is disposed.
					ALROREN.AM.Entity.Acss_TmpTimeSect ent= new ALROREN.AM.Entity.Acss_TmpTimeSect(DR);
					return ent;
				}
			}
			// Reached when the reader has no rows, so callers get null rather than an exception
			// for an unknown key and must check for it.
			return null;
		}

		/// <summary>
		/// 得到一个对象实体 不分页
		/// </summary>
		public IList<ALROREN.AM.Entity.Acss_TmpTimeSect> GetList()
		{
			// An empty array, since this procedure call sends no arguments; RunProcedure still
			// takes a parameter array.
			SqlParameter[] parameters = {};
            // Created before the query, so a result with no rows returns an empty list, never
            // null.
            IList<ALROREN.AM.Entity.Acss_TmpTimeSect> ls = new List<ALROREN.AM.Entity.Acss_TmpTimeSect>();
			using (IDataReader DR=DbHelperMSSQL.RunProcedure("Acss_TmpTimeSect_GetList",parameters))
			{
				// Each Read moves to the next row and an entity is built from it at once, so every
				// row the procedure returns becomes one entity, in the order the rows arrive.
				while(DR.Read())
				{
					ls.Add(new ALROREN.AM.Entity.Acss_TmpTimeSect(DR));
				}
			}
			return ls;
		}

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public  IList<ALROREN.AM.Entity.Acss_TmpTimeSect> GetList(int PageSize,int PageIndex, string Where, string OrderBy, ref int RecordCount)
		{
            // An empty, null or whitespace-only filter is replaced, so @Condition always holds a
            // full clause. A caller's filter is passed through as written, so to match the
            // fallback it should start with the where keyword.
            if (string.IsNullOrWhiteSpace(Where))
            {
                // 2>1 is true for every row, so the fallback keeps the clause valid while
                // filtering nothing out.
                Where = " where 2>1 ";
            }
            // Parameters of the shared Pageation procedure: the size 4 matches the Int entries,
            // and the text entries are declared VarChar with a size of 8000.
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int, 4),
					new SqlParameter("@PageIndex", SqlDbType.Int, 4),
					new SqlParameter("@Condition", SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
					new SqlParameter("@TableID", SqlDbType.VarChar,8000)};
            // PageSize and PageIndex are passed as given; how pages are counted is left to
            // Pageation.
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            // TheTable, SelectField and TableID are fixed here, so callers choose only the filter,
            // the order and the page. The fixed values are this table, all columns through "*",
            // and AutoID as the key column name.
            parameters[3].Value = "Acss_TmpTimeSect";
            parameters[4].Value = "*";
            // OrderBy is passed through unchanged, without the kind of fallback that Where gets.
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";

            // The DataSet overload of RunProcedure names its result "ds"; this method reads two
            // tables from it, the page rows in Tables[0] and the total count in Tables[1].
            DataSet DS = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            // Starts as an empty list, so a missing DataSet still returns a list rather than null.
            IList<ALROREN.AM.Entity.Acss_TmpTimeSect> ls = new List<ALROREN.AM.Entity.Acss_TmpTimeSect>();
            // When no DataSet comes back, the empty list is returned and RecordCount keeps the
            // value the caller passed in.
            if (DS != null)
            {
                if (DS.Tables[0] != null)
                {
                    // The entity's static GetList maps the whole page table at once and replaces
                    // the empty list.
                    ls = ALROREN.AM.Entity.Acss_TmpTimeSect.GetList(DS.Tables[0]);
                }
                // The count is taken from the first cell of the second table and converted through
                // its text form, so a stored 45 reaches the caller as the int 45. This line runs
                // even when the Tables[0] check above was false.
                RecordCount = Convert.ToInt32(DS.Tables[1].Rows[0][0].ToString());
            }
            // Returns the page's entities, or the empty list from above when nothing was mapped.
            return ls;

		}

    }
}
