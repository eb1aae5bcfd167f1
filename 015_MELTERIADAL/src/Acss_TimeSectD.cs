/*
 * Reads and writes rows of the Acss_TimeSectD table, where each row carries a GroupID, a WeekNo
 * and six Start/End DateTime pairs. Insert, update, delete and single-row reads go through named
 * stored procedures via DbHelperMSSQL, each built from a freshly made SqlParameter array whose
 * order must match the procedure's parameters. Readers are turned into entities by the entity's
 * IDataReader constructor, and paged lists use the shared Pageation procedure. No state is kept
 * between calls, so methods can be called in any order.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using MELTERIA.Interface;
using TordeNia.CardSystem.Function;
using System.Collections.Generic;
using MELTERIA.Entity;

namespace MELTERIA.DAL
{
	/// <summary>
	/// 数据表分段 数据访问类:Acss_TimeSectD
	/// </summary>
	public class Acss_TimeSectD:IAcss_TimeSectD
	{
        #region 生成

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists()
        {
            // Builds a count query that DbHelperMSSQL.Exists runs with one bound parameter.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Acss_TimeSectD");
            strSql.Append(" where AutoID=@AutoID");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt)			};
            // The method takes no key, so the AutoID parameter is always bound to 0 and the result
            // only tells whether a row with AutoID 0 exists.
            parameters[0].Value = 0;

            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(MELTERIA.Entity.Acss_TimeSectD model)
        {
            int rows = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt,2),
					new SqlParameter("@GroupID", SqlDbType.TinyInt,1),
					new SqlParameter("@WeekNo", SqlDbType.TinyInt,1),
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
					new SqlParameter("@End6", SqlDbType.DateTime)};
            // AutoID is not sent in; it is declared as output so the procedure can hand back the
            // key it assigns to the new row.
            parameters[0].Direction = ParameterDirection.Output;
            // GroupID and WeekNo go as TinyInt, so values outside 0 to 255 cannot be stored
            // through this call.
            parameters[1].Value = model.GroupID;
            parameters[2].Value = model.WeekNo;
            // The six Start/End pairs fill slots 3 to 14 in order; Start1 lands at index 3 and
            // End6 at index 14, and changing one position would shift every later value.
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

            // The affected-row count is written to rows but not used; success here is read only
            // from the output key.
            DbHelperMSSQL.RunProcedure("Acss_TimeSectD_ADD", parameters, out rows);
            // Returns the key the procedure wrote into the output parameter, converted through its
            // string form to an int.
            return Convert.ToInt32(parameters[0].Value.ToString());
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(MELTERIA.Entity.Acss_TimeSectD model)
        {
            int rows = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt,2),
					new SqlParameter("@GroupID", SqlDbType.TinyInt,1),
					new SqlParameter("@WeekNo", SqlDbType.TinyInt,1),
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
					new SqlParameter("@End6", SqlDbType.DateTime)};
            // Unlike Add, AutoID is an input here and picks the row that the other fourteen values
            // overwrite.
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

            DbHelperMSSQL.RunProcedure("Acss_TimeSectD_Update", parameters, out rows);
            // True only when the procedure reports at least one changed row; a missing AutoID
            // gives 0 rows and so false.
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
            int rows = 0;

            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt)			};
            // The int argument is sent as SmallInt, so it must lie within -32768 to 32767 for the
            // command to run.
            parameters[0].Value = AutoID;


            DbHelperMSSQL.RunProcedure("Acss_TimeSectD_Delete", parameters, out rows);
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
        public MELTERIA.Entity.Acss_TimeSectD GetModel(int AutoID)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt)			};
            parameters[0].Value = AutoID;

            // The using block closes the reader on both the found and the not-found return.
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Acss_TimeSectD_GetModel", parameters))
            {
                if (dr.Read())
                {
                    // Only the first row is read; the entity constructor pulls its fields from the
                    // reader's current row.
                    return new MELTERIA.Entity.Acss_TimeSectD(dr);
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public MELTERIA.Entity.Acss_TimeSectD GetModel(int GroupID, int WeekNo)
        {
            // Both keys go as Int here, not TinyInt as in Add, so the procedure receives them at
            // the wider type.
            SqlParameter[] parameters = {
                    new SqlParameter("@GroupID", SqlDbType.Int,4),
					new SqlParameter("@WeekNo", SqlDbType.Int,4)			};
            parameters[0].Value = GroupID;
            parameters[1].Value = WeekNo;

            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Acss_TimeSectD_GetModelByGroupID", parameters))
            {
                // When several rows share a GroupID and WeekNo, only the first one the procedure
                // returns becomes the result.
                if (dr.Read()) 
                {
                    return new MELTERIA.Entity.Acss_TimeSectD(dr);
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<MELTERIA.Entity.Acss_TimeSectD> GetList()
        {
            // The list procedure takes no parameters, so an empty array is passed.
            SqlParameter[] parameters = { };

            IList<MELTERIA.Entity.Acss_TimeSectD> list = new List<MELTERIA.Entity.Acss_TimeSectD>();
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Acss_TimeSectD_GetList", parameters))
            {
                while (dr.Read())
                {
                    list.Add(new MELTERIA.Entity.Acss_TimeSectD(dr));
                }
            }
            return list;
        }
        /// <summary>
        /// 获得数据列表(分页)
        /// </summary>
        public IList<MELTERIA.Entity.Acss_TimeSectD> GetList(Int32 PageSize, Int32 PageIndex, string Where, string OrderBy, ref Int32 RecordCount)
        {
            // A null, empty or blank filter becomes an always-true clause, so the caller's text is
            // expected to start with the where keyword as this default does.
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }
            // Parameters for the generic paging procedure: page size and index, the filter text,
            // table name, column list, sort text and key column.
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
            parameters[3].Value = "Acss_TimeSectD";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";
            // The dataset is expected to hold the page rows in its first table and the total row
            // count in its second.
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<MELTERIA.Entity.Acss_TimeSectD> list = new List<MELTERIA.Entity.Acss_TimeSectD>();
            if (ds != null)
            {
                if (ds.Tables[0] != null) 
                {
                    // The entity's static GetList converts the page table into entity objects.
                    list = MELTERIA.Entity.Acss_TimeSectD.GetList(ds.Tables[0]);
                }
                // RecordCount is read from the first cell of the second table; when ds is null it
                // keeps the value the caller passed in.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            // When the procedure returns no dataset the caller gets an empty list, never null.
            return list;
        }
        #endregion
	}
}
