/*
 * Stores and loads rows of the Acss_TimeSect table behind the IAcss_TimeSect interface. Each row
 * is keyed by a SmallInt AutoID and carries a ControlID, a ValidNo, 49 start/end DateTime pairs
 * and the fields COperID, CDateTime, LMOperID and LMDateTime. The existence check sends a
 * parameterised count query. Writes and single or full reads go to named stored procedures through
 * DbHelperMSSQL, and the paged read goes to a shared paging procedure that is given the table
 * name, key column, filter and sort. Add gets the new AutoID back through an output parameter, and
 * that AutoID is the key that Update, Delete and GetModel expect. The class keeps no state between
 * calls, and each method builds its own parameter array.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace ALROREN.AM.DAL
{
    /// <summary>
    /// The class has no fields: every method builds its parameters, makes one helper call and maps
    /// the result, so calls do not depend on each other's order.
    /// </summary>
    public class Acss_TimeSect : global::ALROREN.AM.Interface.IAcss_TimeSect
    {
        #region 存在性检查

        /// <summary>
        /// 存在性检查
        /// </summary>
        public bool Exists(int ControlID, string ValidNo)
        {
            // The pair (ControlID, ValidNo) is the lookup key here, not AutoID. Only the fixed SQL
            // text is concatenated, and both values travel as parameters. Add and Update do not
            // call this method, so no check for a repeated pair is made by this class before a
            // write.
            var strSql = new System.Text.StringBuilder();
            strSql.Append("select count(1) from Acss_TimeSect");
            // Each fragment carries its own leading or trailing space, so the joined text reads
            // "...Acss_TimeSect where  ControlID = ..."; removing those spaces would fuse the
            // table name with the keyword or the condition with "and".
            strSql.Append(" where ");
            strSql.Append(" ControlID = @ControlID and  ");
            strSql.Append(" ValidNo = @ValidNo  ");
            // ControlID arrives as an int but is declared SmallInt, so it must lie within -32768
            // to 32767 for the command to run; ValidNo is declared as VarChar of 10 characters.
            SqlParameter[] parameters = {

                new SqlParameter("@ControlID", SqlDbType.SmallInt,2),
                    new SqlParameter("@ValidNo", SqlDbType.VarChar,10) };
            // The indexes here and in every later method must match the order of the array literal
            // above: slot 0 is @ControlID and slot 1 is @ValidNo.
            parameters[0].Value = ControlID;
            parameters[1].Value = ValidNo;

            // The count query and its parameters go to the helper unchanged, and its bool is
            // returned as is, so the meaning of true (any matching row) is decided inside
            // DbHelperMSSQL.
            return TordeNia.CardSystem.Function.DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }

        #endregion

        #region 增加一条数据

        /// <summary>
        /// 增加一条数据
        /// </summary>
        /// <param name="model">增加一条数据.</param>
        public int Add(ALROREN.AM.Entity.Acss_TimeSect model)
        {
            // result is passed by ref to RunProcedure below, but Add reads the new key from the
            // output parameter rather than from result, so whatever the helper stores in result
            // does not reach the caller.
            int result = 0;
            //参数定义
            SqlParameter[] parameters = {

                new SqlParameter("@AutoID", SqlDbType.SmallInt,2),
                    new SqlParameter("@ControlID", SqlDbType.SmallInt,2),
                    new SqlParameter("@ValidNo", SqlDbType.VarChar,10),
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
                    new SqlParameter("@LMDateTime", SqlDbType.DateTime)              };
            // Slot 0 is given no value because the procedure fills it. Making @AutoID an output is
            // what lets the code after the call read the key the database assigned. Left as input,
            // the slot would still hold null afterwards, and the conversion at the end of Add
            // would yield 0 instead of the new key.
            parameters[0].Direction = ParameterDirection.Output;
            // ControlID and ValidNo take slots 1 and 2, with the same SmallInt and VarChar(10)
            // limits as in Exists.
            parameters[1].Value = model.ControlID;
            parameters[2].Value = model.ValidNo;
            // The 98 time parameters occupy slots 3 to 100 in pairs, with St before End. For
            // TimeNo{a}{b}, where a and b each run 1 to 7, the St slot is 3 + 2 × (7 × (a − 1) +
            // (b − 1)) and End is the next one. For example, TimeNo23St gives 7 × 1 + 2 = 9, so
            // slot 3 + 18 = 21, and TimeNo77End gives 48, so slots 99 and 100. SqlDbType.DateTime
            // cannot hold years before 1753, so model values outside its range fail when the
            // command runs.
            parameters[3].Value = model.TimeNo11St;
            parameters[4].Value = model.TimeNo11End;
            parameters[5].Value = model.TimeNo12St;
            parameters[6].Value = model.TimeNo12End;
            parameters[7].Value = model.TimeNo13St;
            parameters[8].Value = model.TimeNo13End;
            parameters[9].Value = model.TimeNo14St;
            parameters[10].Value = model.TimeNo14End;
            parameters[11].Value = model.TimeNo15St;
            parameters[12].Value = model.TimeNo15End;
            parameters[13].Value = model.TimeNo16St;
            parameters[14].Value = model.TimeNo16End;
            parameters[15].Value = model.TimeNo17St;
            parameters[16].Value = model.TimeNo17End;
            // The second group starts at slot 17, which is 3 + 2 × 7, because each group of seven
            // pairs uses fourteen slots.
            parameters[17].Value = model.TimeNo21St;
            parameters[18].Value = model.TimeNo21End;
            parameters[19].Value = model.TimeNo22St;
            parameters[20].Value = model.TimeNo22End;
            parameters[21].Value = model.TimeNo23St;
            parameters[22].Value = model.TimeNo23End;
            parameters[23].Value = model.TimeNo24St;
            parameters[24].Value = model.TimeNo24End;
            parameters[25].Value = model.TimeNo25St;
            parameters[26].Value = model.TimeNo25End;
            parameters[27].Value = model.TimeNo26St;
            parameters[28].Value = model.TimeNo26End;
            parameters[29].Value = model.TimeNo27St;
            parameters[30].Value = model.TimeNo27End;
            parameters[31].Value = model.TimeNo31St;
            parameters[32].Value = model.TimeNo31End;
            parameters[33].Value = model.TimeNo32St;
            parameters[34].Value = model.TimeNo32End;
            parameters[35].Value = model.TimeNo33St;
            parameters[36].Value = model.TimeNo33End;
            parameters[37].Value = model.TimeNo34St;
            parameters[38].Value = model.TimeNo34End;
            parameters[39].Value = model.TimeNo35St;
            parameters[40].Value = model.TimeNo35End;
            parameters[41].Value = model.TimeNo36St;
            parameters[42].Value = model.TimeNo36End;
            parameters[43].Value = model.TimeNo37St;
            parameters[44].Value = model.TimeNo37End;
            parameters[45].Value = model.TimeNo41St;
            parameters[46].Value = model.TimeNo41End;
            parameters[47].Value = model.TimeNo42St;
            parameters[48].Value = model.TimeNo42End;
            parameters[49].Value = model.TimeNo43St;
            parameters[50].Value = model.TimeNo43End;
            parameters[51].Value = model.TimeNo44St;
            parameters[52].Value = model.TimeNo44End;
            parameters[53].Value = model.TimeNo45St;
            parameters[54].Value = model.TimeNo45End;
            parameters[55].Value = model.TimeNo46St;
            parameters[56].Value = model.TimeNo46End;
            parameters[57].Value = model.TimeNo47St;
            parameters[58].Value = model.TimeNo47End;
            parameters[59].Value = model.TimeNo51St;
            parameters[60].Value = model.TimeNo51End;
            parameters[61].Value = model.TimeNo52St;
            parameters[62].Value = model.TimeNo52End;
            parameters[63].Value = model.TimeNo53St;
            parameters[64].Value = model.TimeNo53End;
            parameters[65].Value = model.TimeNo54St;
            parameters[66].Value = model.TimeNo54End;
            parameters[67].Value = model.TimeNo55St;
            parameters[68].Value = model.TimeNo55End;
            parameters[69].Value = model.TimeNo56St;
            parameters[70].Value = model.TimeNo56End;
            parameters[71].Value = model.TimeNo57St;
            parameters[72].Value = model.TimeNo57End;
            parameters[73].Value = model.TimeNo61St;
            parameters[74].Value = model.TimeNo61End;
            parameters[75].Value = model.TimeNo62St;
            parameters[76].Value = model.TimeNo62End;
            parameters[77].Value = model.TimeNo63St;
            parameters[78].Value = model.TimeNo63End;
            parameters[79].Value = model.TimeNo64St;
            parameters[80].Value = model.TimeNo64End;
            parameters[81].Value = model.TimeNo65St;
            parameters[82].Value = model.TimeNo65End;
            parameters[83].Value = model.TimeNo66St;
            parameters[84].Value = model.TimeNo66End;
            parameters[85].Value = model.TimeNo67St;
            parameters[86].Value = model.TimeNo67End;
            parameters[87].Value = model.TimeNo71St;
            parameters[88].Value = model.TimeNo71End;
            parameters[89].Value = model.TimeNo72St;
            parameters[90].Value = model.TimeNo72End;
            parameters[91].Value = model.TimeNo73St;
            parameters[92].Value = model.TimeNo73End;
            parameters[93].Value = model.TimeNo74St;
            parameters[94].Value = model.TimeNo74End;
            parameters[95].Value = model.TimeNo75St;
            parameters[96].Value = model.TimeNo75End;
            parameters[97].Value = model.TimeNo76St;
            parameters[98].Value = model.TimeNo76End;
            parameters[99].Value = model.TimeNo77St;
            parameters[100].Value = model.TimeNo77End;
            // The four trailing fields sit at slots 101 to 104, right after the last time pair.
            // Adding or removing any column before them means shifting these indexes and the array
            // literal together, or values land in the wrong parameters.
            parameters[101].Value = model.COperID;
            parameters[102].Value = model.CDateTime;
            parameters[103].Value = model.LMOperID;
            parameters[104].Value = model.LMDateTime;

            // The procedure name is fixed and the parameters carry their @ names, so the procedure
            // must declare the same 105 names, with @AutoID as an output. The array order only has
            // to agree with the index assignments above.
            TordeNia.CardSystem.Function.DbHelperMSSQL.RunProcedure("Acss_TimeSect_ADD", parameters, ref result);
            // The output value is turned into text and then parsed. A numeric key such as 12
            // becomes "12" and then 12. If the procedure leaves @AutoID as DBNull, the text is
            // empty and Convert.ToInt32 throws FormatException instead of returning a key.
            return Convert.ToInt32(parameters[0].Value.ToString());
        }

        #endregion

        #region 更新一条数据

        /// <summary>
        /// 更新一条数据
        /// </summary>
        /// <param name="model">The model.</param>
        public bool Update(ALROREN.AM.Entity.Acss_TimeSect model)
        {
            // Unlike Add, Update decides its outcome solely from result, which RunProcedure fills
            // through the ref argument.
            int result = 0;
            //参数
            SqlParameter[] parameters = {

                new SqlParameter("@AutoID", SqlDbType.SmallInt,2),
                    new SqlParameter("@ControlID", SqlDbType.SmallInt,2),
                    new SqlParameter("@ValidNo", SqlDbType.VarChar,10),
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
                    new SqlParameter("@LMDateTime", SqlDbType.DateTime)              };
            // Here slot 0 keeps the default input direction and carries model.AutoID. That value
            // selects the row the procedure changes, so the model must come from GetModel or the
            // list methods, or otherwise hold an existing key.
            parameters[0].Value = model.AutoID;
            parameters[1].Value = model.ControlID;
            parameters[2].Value = model.ValidNo;
            // Slots 1 to 104 repeat Add's layout exactly, so the St/End slot formula and the
            // trailing four fields apply unchanged; both methods must be edited together when
            // columns change.
            parameters[3].Value = model.TimeNo11St;
            parameters[4].Value = model.TimeNo11End;
            parameters[5].Value = model.TimeNo12St;
            parameters[6].Value = model.TimeNo12End;
            parameters[7].Value = model.TimeNo13St;
            parameters[8].Value = model.TimeNo13End;
            parameters[9].Value = model.TimeNo14St;
            parameters[10].Value = model.TimeNo14End;
            parameters[11].Value = model.TimeNo15St;
            parameters[12].Value = model.TimeNo15End;
            parameters[13].Value = model.TimeNo16St;
            parameters[14].Value = model.TimeNo16End;
            parameters[15].Value = model.TimeNo17St;
            parameters[16].Value = model.TimeNo17End;
            parameters[17].Value = model.TimeNo21St;
            parameters[18].Value = model.TimeNo21End;
            parameters[19].Value = model.TimeNo22St;
            parameters[20].Value = model.TimeNo22End;
            parameters[21].Value = model.TimeNo23St;
            parameters[22].Value = model.TimeNo23End;
            parameters[23].Value = model.TimeNo24St;
            parameters[24].Value = model.TimeNo24End;
            parameters[25].Value = model.TimeNo25St;
            parameters[26].Value = model.TimeNo25End;
            parameters[27].Value = model.TimeNo26St;
            parameters[28].Value = model.TimeNo26End;
            parameters[29].Value = model.TimeNo27St;
            parameters[30].Value = model.TimeNo27End;
            parameters[31].Value = model.TimeNo31St;
            parameters[32].Value = model.TimeNo31End;
            parameters[33].Value = model.TimeNo32St;
            parameters[34].Value = model.TimeNo32End;
            parameters[35].Value = model.TimeNo33St;
            parameters[36].Value = model.TimeNo33End;
            parameters[37].Value = model.TimeNo34St;
            parameters[38].Value = model.TimeNo34End;
            parameters[39].Value = model.TimeNo35St;
            parameters[40].Value = model.TimeNo35End;
            parameters[41].Value = model.TimeNo36St;
            parameters[42].Value = model.TimeNo36End;
            parameters[43].Value = model.TimeNo37St;
            parameters[44].Value = model.TimeNo37End;
            parameters[45].Value = model.TimeNo41St;
            parameters[46].Value = model.TimeNo41End;
            parameters[47].Value = model.TimeNo42St;
            parameters[48].Value = model.TimeNo42End;
            parameters[49].Value = model.TimeNo43St;
            parameters[50].Value = model.TimeNo43End;
            parameters[51].Value = model.TimeNo44St;
            parameters[52].Value = model.TimeNo44End;
            parameters[53].Value = model.TimeNo45St;
            parameters[54].Value = model.TimeNo45End;
            parameters[55].Value = model.TimeNo46St;
            parameters[56].Value = model.TimeNo46End;
            parameters[57].Value = model.TimeNo47St;
            parameters[58].Value = model.TimeNo47End;
            parameters[59].Value = model.TimeNo51St;
            parameters[60].Value = model.TimeNo51End;
            parameters[61].Value = model.TimeNo52St;
            parameters[62].Value = model.TimeNo52End;
            parameters[63].Value = model.TimeNo53St;
            parameters[64].Value = model.TimeNo53End;
            parameters[65].Value = model.TimeNo54St;
            parameters[66].Value = model.TimeNo54End;
            parameters[67].Value = model.TimeNo55St;
            parameters[68].Value = model.TimeNo55End;
            parameters[69].Value = model.TimeNo56St;
            parameters[70].Value = model.TimeNo56End;
            parameters[71].Value = model.TimeNo57St;
            parameters[72].Value = model.TimeNo57End;
            parameters[73].Value = model.TimeNo61St;
            parameters[74].Value = model.TimeNo61End;
            parameters[75].Value = model.TimeNo62St;
            parameters[76].Value = model.TimeNo62End;
            parameters[77].Value = model.TimeNo63St;
            parameters[78].Value = model.TimeNo63End;
            parameters[79].Value = model.TimeNo64St;
            parameters[80].Value = model.TimeNo64End;
            parameters[81].Value = model.TimeNo65St;
            parameters[82].Value = model.TimeNo65End;
            parameters[83].Value = model.TimeNo66St;
            parameters[84].Value = model.TimeNo66End;
            parameters[85].Value = model.TimeNo67St;
            parameters[86].Value = model.TimeNo67End;
            parameters[87].Value = model.TimeNo71St;
            parameters[88].Value = model.TimeNo71End;
            parameters[89].Value = model.TimeNo72St;
            parameters[90].Value = model.TimeNo72End;
            parameters[91].Value = model.TimeNo73St;
            parameters[92].Value = model.TimeNo73End;
            parameters[93].Value = model.TimeNo74St;
            parameters[94].Value = model.TimeNo74End;
            parameters[95].Value = model.TimeNo75St;
            parameters[96].Value = model.TimeNo75End;
            parameters[97].Value = model.TimeNo76St;
            parameters[98].Value = model.TimeNo76End;
            parameters[99].Value = model.TimeNo77St;
            parameters[100].Value = model.TimeNo77End;
            parameters[101].Value = model.COperID;
            parameters[102].Value = model.CDateTime;
            parameters[103].Value = model.LMOperID;
            parameters[104].Value = model.LMDateTime;
            // The same 105 parameters go to the update procedure, which must declare matching
            // names; no output value is read back afterwards.
            TordeNia.CardSystem.Function.DbHelperMSSQL.RunProcedure("Acss_TimeSect_Update", parameters, ref result);
            // Only a positive result counts as success, so zero, which is also the starting value
            // if the helper never assigns it, reports false.
            if (result > 0)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region 根据AutoID来删除一条数据

        /// <summary>
        /// 删除一条数据
        /// </summary>
        /// <param name="AutoID">索引ID.</param>
        public bool Delete(int AutoID)
        {
            // result starts at 0, so if the helper leaves it untouched the delete is reported as
            // failed.
            int result = 0;
            // SmallInt is fixed-length, so the size given to the other SmallInt parameters makes
            // no difference by its omission here.
            SqlParameter[] parameters = {

                new SqlParameter("@AutoID", SqlDbType.SmallInt)			};
            // The int AutoID must fit SmallInt's -32768 to 32767 range for the command to run.
            parameters[0].Value = AutoID;

            // The procedure is chosen by name and the row by @AutoID alone; ControlID and ValidNo
            // play no part in deleting.
            TordeNia.CardSystem.Function.DbHelperMSSQL.RunProcedure("Acss_TimeSect_Delete", parameters, ref result);
            // As in Update, only a positive result returns true; anything else, including 0,
            // returns false.
            if (result > 0)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region 获得数据实体

        /// <summary>
        /// 获得数据实体
        /// </summary>
        /// <param name="AutoID">索引ID.</param>
        public ALROREN.AM.Entity.Acss_TimeSect GetModel(int AutoID)
        {
            // Lookup is by AutoID only, with the same SmallInt range limit as Delete.
            SqlParameter[] parameters = {
                    new SqlParameter("@AutoID", SqlDbType.SmallInt)			};
            parameters[0].Value = AutoID;
            // The reader returned by RunProcedure is disposed by the using block on every path,
            // including the early return from inside it.
            using (var reader = TordeNia.CardSystem.Function.DbHelperMSSQL.RunProcedure("Acss_TimeSect_GetModel", parameters))
            {
                // Read is called once, so only the first row is mapped; any further rows the
                // procedure returns are left unread.
                if (reader.Read())
                {
                    // The entity's reader constructor maps the current row while the reader is
                    // still open, which is why the entity is built before the using block ends.
                    return new ALROREN.AM.Entity.Acss_TimeSect(reader);
                }
            }
            // Reached when the reader has no row, so callers must handle null for an unknown
            // AutoID.
            return null;
        }

        #endregion

        #region 获得数据列表

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<ALROREN.AM.Entity.Acss_TimeSect> GetList()
        {
            // An empty parameter array is passed because the full-list procedure takes no
            // arguments.
            SqlParameter[] parameters = { };
            // The list is created before the call, so a procedure with no rows yields an empty
            // list, never null.
            IList<ALROREN.AM.Entity.Acss_TimeSect> EntityList = new List<ALROREN.AM.Entity.Acss_TimeSect>();
            using (var reader = TordeNia.CardSystem.Function.DbHelperMSSQL.RunProcedure("Acss_TimeSect_GetList", parameters))
            {
                // Every row the reader yields becomes one entity, in the order the procedure
                // returns them.
                while (reader.Read())
                {
                    EntityList.Add(new ALROREN.AM.Entity.Acss_TimeSect(reader));
                }
            }
            // The reader is already disposed here; the entities are built while it is open, and
            // none of them holds it.
            return EntityList;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<ALROREN.AM.Entity.Acss_TimeSect> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // A null, empty or whitespace filter is replaced so @Condition always holds a complete
            // where clause. The string is passed on unchanged, keyword included, so a caller's
            // filter follows the same form.
            if (string.IsNullOrWhiteSpace(Where))
            {
                // 2>1 is true for every row, so the default filter selects the whole table while
                // keeping the where clause well formed.
                Where = " where 2>1 ";
            }
            // The paging procedure is generic, so the table, the selected columns and the key
            // column are sent as text alongside the page size, page index, filter and sort.
            SqlParameter[] parameters = {
                    new SqlParameter("@PageSize", SqlDbType.Int, 4),
                    new SqlParameter("@PageIndex", SqlDbType.Int, 4),
                    new SqlParameter("@Condition", SqlDbType.VarChar, 8000),
                    new SqlParameter("@TheTable", SqlDbType.VarChar, 8000),
                    new SqlParameter("@SelectField", SqlDbType.VarChar, 8000),
                    new SqlParameter("@OrderBy", SqlDbType.VarChar, 8000),
                    new SqlParameter("@TableID", SqlDbType.VarChar, 8000)};
            // PageSize and PageIndex are passed exactly as given; this method neither checks nor
            // adjusts them.
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            // The table name, the column list "*" and the key column "AutoID" are fixed here, so
            // every page holds full rows of Acss_TimeSect.
            parameters[3].Value = "Acss_TimeSect";
            parameters[4].Value = "*";
            // Unlike Where, OrderBy gets no default and is passed exactly as the caller supplies
            // it.
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";

            // This overload of RunProcedure returns a DataSet under the name "ds", from which both
            // the page rows and the total count are read.
            var ds = TordeNia.CardSystem.Function.DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            // Starting with an empty list means a null DataSet returns an empty list rather than
            // null.
            IList<ALROREN.AM.Entity.Acss_TimeSect> EntityList = new List<ALROREN.AM.Entity.Acss_TimeSect>();
            if (ds != null)
            {
                // The static GetList on the entity maps the rows of the first table into entities.
                if (ds.Tables[0] != null)
                {
                    EntityList = ALROREN.AM.Entity.Acss_TimeSect.GetList(ds.Tables[0]);
                }
                // The total comes from the first cell of the second table, so the procedure must
                // return a second result set with at least one row. If that cell holds 57,
                // RecordCount becomes 57 whatever the number of rows on this page. When ds is null
                // this line is skipped and the caller's RecordCount stays as passed in.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            // The list holds only the rows of the first table, so its length and RecordCount can
            // differ.
            return EntityList;
        }
        #endregion
    }
}
