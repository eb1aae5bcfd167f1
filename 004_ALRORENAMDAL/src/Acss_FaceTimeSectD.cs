/*
 * Reads and writes Acss_FaceTimeSectD rows through the shared DbHelperMSSQL helper; each row ties
 * a GroupID and WeekNo to six start and end DateTime pairs, with one AllowType byte per pair.
 * Writes and single-row or full-list reads go through Acss_FaceTimeSectD_* stored procedures,
 * paging goes through the generic Pageation procedure, and only Exists uses SQL text. Rows become
 * ALROREN.AM.Entity.Acss_FaceTimeSectD objects through the entity's reader constructor or its
 * DataTable-based GetList. Add returns the new AutoID from an output parameter, while Update and
 * Delete report success from the count the helper writes back through a ref argument, and no state
 * is kept between calls.
 */
namespace ALROREN.AM.DAL
{
    using ALROREN.AM.Entity;
    using ALROREN.AM.Interface;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Text;    

    /// <summary>
    /// Implements IAcss_FaceTimeSectD and keeps no fields, so each call stands alone.
    /// </summary>
    public class Acss_FaceTimeSectD : IAcss_FaceTimeSectD
    {
        public bool Exists()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Acss_FaceTimeSectD");
            strSql.Append(" where AutoID=@AutoID ");
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@AutoID", SqlDbType.SmallInt) };
            parameters[0].Value = 0;
            return TordeNia.CardSystem.Function.DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// Inserts one weekday's sections and returns the AutoID the procedure assigns; the count
        /// the helper writes into n plays no part in the return value.
        /// </summary>
        public int Add(ALROREN.AM.Entity.Acss_FaceTimeSectD model)
        {
            int n = 0;
            // The 21 parameters follow a fixed order: AutoID, GroupID and WeekNo, then the Start
            // and End pairs 1 to 6, then AllowType 1 to 6. Every index below depends on this
            // order.
            SqlParameter[] parameters = new SqlParameter[] { 
                new SqlParameter("@AutoID", SqlDbType.SmallInt, 2), 
                new SqlParameter("@GroupID", SqlDbType.TinyInt, 1), 
                new SqlParameter("@WeekNo", SqlDbType.TinyInt, 1), 
                new SqlParameter("@Start1", SqlDbType.DateTime), 
                new SqlParameter("@End1", SqlDbType.DateTime), 
                new SqlParameter("@Start2", SqlDbType.DateTime), 
                new SqlParameter("@End2", SqlDbType.DateTime), 
                new SqlParameter("@Start3", SqlDbType.DateTime), 
                new SqlParameter("@End3", SqlDbType.DateTime), 
                new SqlParameter("@Start4", SqlDbType.DateTime), 
                new SqlParameter("@End4", SqlDbType.DateTime), 
                new SqlParameter("@Start5", SqlDbType.DateTime), 
                new SqlParameter("@End5", SqlDbType.DateTime), 
                new SqlParameter("@Start6", SqlDbType.DateTime), 
                new SqlParameter("@End6", SqlDbType.DateTime), 
                new SqlParameter("@AllowType1", SqlDbType.TinyInt, 1), 
                new SqlParameter("@AllowType2", SqlDbType.TinyInt, 1), 
                new SqlParameter("@AllowType3", SqlDbType.TinyInt, 1), 
                new SqlParameter("@AllowType4", SqlDbType.TinyInt, 1), 
                new SqlParameter("@AllowType5", SqlDbType.TinyInt, 1), 
                new SqlParameter("@AllowType6", SqlDbType.TinyInt, 1) 
            };
            // AutoID is marked Output and given no value, so the procedure fills it in, and the
            // return statement reads it back after the call.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.GroupID;
            parameters[2].Value = model.WeekNo;
            // Section 1 is Start1 and End1 with AllowType1, and the same pattern runs up to
            // section 6.
            parameters[3].Value = model.Start1;
            parameters[4].Value = model.End1;
            parameters[5].Value = model.Start2;
            parameters[6].Value = model.End2;
            parameters[7].Value = model.Start3;
            parameters[8].Value = model.End3;
            parameters[9].Value = model.Start4;
            parameters[10].Value = model.End4;
            parameters[11].Value = model.Start5;
            parameters[12].Value = model.End5;
            parameters[13].Value = model.Start6;
            parameters[14].Value = model.End6;
            // The AllowType values are sent as TinyInt, so each must fit 0 to 255.
            parameters[15].Value = model.AllowType1;
            parameters[16].Value = model.AllowType2;
            parameters[17].Value = model.AllowType3;
            parameters[18].Value = model.AllowType4;
            parameters[19].Value = model.AllowType5;
            parameters[20].Value = model.AllowType6;

            TordeNia.CardSystem.Function.DbHelperMSSQL.RunProcedure("Acss_FaceTimeSectD_Add", parameters, ref n);
            // Takes the output value as text and parses it, so an assigned AutoID of 12 returns
            // 12.
            return Convert.ToInt32(parameters[0].Value.ToString());
        }

        /// <summary>
        /// Success here is judged from the count in result together with the AutoID read back after
        /// the call.
        /// </summary>
        public bool Update(ALROREN.AM.Entity.Acss_FaceTimeSectD model)
        {
            int result = 0;
            SqlParameter[] parameters = new SqlParameter[] { 
                new SqlParameter("@AutoID", SqlDbType.SmallInt, 2), 
                new SqlParameter("@GroupID", SqlDbType.TinyInt, 1), 
                new SqlParameter("@WeekNo", SqlDbType.TinyInt, 1), 
                new SqlParameter("@Start1", SqlDbType.DateTime), 
                new SqlParameter("@End1", SqlDbType.DateTime), 
                new SqlParameter("@Start2", SqlDbType.DateTime), 
                new SqlParameter("@End2", SqlDbType.DateTime), 
                new SqlParameter("@Start3", SqlDbType.DateTime), 
                new SqlParameter("@End3", SqlDbType.DateTime), 
                new SqlParameter("@Start4", SqlDbType.DateTime), 
                new SqlParameter("@End4", SqlDbType.DateTime), 
                new SqlParameter("@Start5", SqlDbType.DateTime), 
                new SqlParameter("@End5", SqlDbType.DateTime), 
                new SqlParameter("@Start6", SqlDbType.DateTime), 
                new SqlParameter("@End6", SqlDbType.DateTime), 
                new SqlParameter("@AllowType1", SqlDbType.TinyInt, 1), 
                new SqlParameter("@AllowType2", SqlDbType.TinyInt, 1), 
                new SqlParameter("@AllowType3", SqlDbType.TinyInt, 1), 
                new SqlParameter("@AllowType4", SqlDbType.TinyInt, 1), 
                new SqlParameter("@AllowType5", SqlDbType.TinyInt, 1), 
                new SqlParameter("@AllowType6", SqlDbType.TinyInt, 1) 
            };
            // Here AutoID keeps the default input direction, unlike Add, and is SmallInt, so the
            // model's value must fit -32768 to 32767.
            parameters[0].Value = model.AutoID;
            parameters[1].Value = model.GroupID;
            parameters[2].Value = model.WeekNo;
            parameters[3].Value = model.Start1;
            parameters[4].Value = model.End1;
            parameters[5].Value = model.Start2;
            parameters[6].Value = model.End2;
            parameters[7].Value = model.Start3;
            parameters[8].Value = model.End3;
            parameters[9].Value = model.Start4;
            parameters[10].Value = model.End4;
            parameters[11].Value = model.Start5;
            parameters[12].Value = model.End5;
            parameters[13].Value = model.Start6;
            parameters[14].Value = model.End6;
            parameters[15].Value = model.AllowType1;
            parameters[16].Value = model.AllowType2;
            parameters[17].Value = model.AllowType3;
            parameters[18].Value = model.AllowType4;
            parameters[19].Value = model.AllowType5;
            parameters[20].Value = model.AllowType6;

            // Runs Acss_FaceTimeSectD_Update with all 21 values; result starts at 0 and stays 0 if
            // the helper writes nothing back.
            TordeNia.CardSystem.Function.DbHelperMSSQL.RunProcedure("Acss_FaceTimeSectD_Update", parameters, ref result);
            // The ref result from the call and the AutoID read back must both be positive.
            int autoID = Convert.ToInt32(parameters[0].Value.ToString());
            // With a result of 1 and an AutoID of 7 this returns true, while a result of 0 or an
            // AutoID of 0 gives false.
            if (result > 0 && autoID > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Deletes one row by its SmallInt AutoID through Acss_FaceTimeSectD_Delete; a positive
        /// result from the helper means success.
        /// </summary>
        public bool Delete(int AutoID)
        {
            int result = 0;
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@AutoID", SqlDbType.SmallInt) };
            parameters[0].Value = AutoID;
            TordeNia.CardSystem.Function.DbHelperMSSQL.RunProcedure("Acss_FaceTimeSectD_Delete", parameters, ref result);
            if (result > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns an entity built from the first row of Acss_FaceTimeSectD_GetModel for the
        /// AutoID, or null when the reader is empty; the using block closes the reader either way.
        /// </summary>
        public ALROREN.AM.Entity.Acss_FaceTimeSectD GetModel(int AutoID)
        {
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@AutoID", SqlDbType.SmallInt) };
            parameters[0].Value = AutoID;
            using (IDataReader reader = TordeNia.CardSystem.Function.DbHelperMSSQL.RunProcedure("Acss_FaceTimeSectD_GetModel", parameters))
            {
                if (reader.Read())
                {
                    return new ALROREN.AM.Entity.Acss_FaceTimeSectD(reader);
                }
            }
            return null;
        }

        /// <summary>
        /// Finds the row for one group and weekday through Acss_FaceTimeSectD_GetModelByGroupID,
        /// sending both keys as Int instead of the TinyInt used when writing. Only the first row is
        /// read, and null comes back when there is none.
        /// </summary>
        public ALROREN.AM.Entity.Acss_FaceTimeSectD GetModel(int GroupID, int WeekNo)
        {
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@GroupID", SqlDbType.Int, 4), new SqlParameter("@WeekNo", SqlDbType.Int, 4) };
            parameters[0].Value = GroupID;
            parameters[1].Value = WeekNo;
            using (IDataReader reader = TordeNia.CardSystem.Function.DbHelperMSSQL.RunProcedure("Acss_FaceTimeSectD_GetModelByGroupID", parameters))
            {
                if (reader.Read())
                {
                    return new ALROREN.AM.Entity.Acss_FaceTimeSectD(reader);
                }
            }
            return null;
        }


        /// <summary>
        /// Loads every row from Acss_FaceTimeSectD_GetList with no parameters; no rows give an
        /// empty list, not null.
        /// </summary>
        public IList<ALROREN.AM.Entity.Acss_FaceTimeSectD> GetList()
        {
            SqlParameter[] parameters = new SqlParameter[0];
            IList<ALROREN.AM.Entity.Acss_FaceTimeSectD> list = new List<ALROREN.AM.Entity.Acss_FaceTimeSectD>();
            using (IDataReader reader = TordeNia.CardSystem.Function.DbHelperMSSQL.RunProcedure("Acss_FaceTimeSectD_GetList", parameters))
            {
                while (reader.Read())
                {
                    list.Add(new ALROREN.AM.Entity.Acss_FaceTimeSectD(reader));
                }
            }
            return list;
        }

        public IList<ALROREN.AM.Entity.Acss_FaceTimeSectD> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            if (string.IsNullOrWhiteSpace(Where))
            {
                // A blank filter becomes an always-true clause, so Pageation still receives a
                // well-formed condition and every row qualifies.
                Where = " where 2>1 ";
            }
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@PageSize", SqlDbType.Int, 4), new SqlParameter("@PageIndex", SqlDbType.Int, 4), new SqlParameter("@Condition", SqlDbType.VarChar, 0x1f40), new SqlParameter("@TheTable", SqlDbType.VarChar, 0x1f40), new SqlParameter("@SelectField", SqlDbType.VarChar, 0x1f40), new SqlParameter("@OrderBy", SqlDbType.VarChar, 0x1f40), new SqlParameter("@TableID", SqlDbType.VarChar, 0x1f40) };
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            parameters[3].Value = "Acss_FaceTimeSectD";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";

            DataSet ds = TordeNia.CardSystem.Function.DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");

            IList<ALROREN.AM.Entity.Acss_FaceTimeSectD> list = new List<ALROREN.AM.Entity.Acss_FaceTimeSectD>();
            // With no DataSet the empty list is returned and RecordCount is left as passed in.
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    list = ALROREN.AM.Entity.Acss_FaceTimeSectD.GetList(ds.Tables[0]);
                }
                // The total row count is parsed from the text of the first cell of the second
                // result table, so a result without a second table throws here instead of leaving
                // the count unchanged.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }
    }
}
