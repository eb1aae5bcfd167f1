/*
 * Reads and writes OCS_EBPARAM rows the same way as the other DAL classes. Add, Update, Delete and
 * GetModel call table-named stored procedures through DbHelperMSSQL with parameters filled by
 * position. GetList pages through the shared Pageation procedure keyed on ID, and DataRowToModel
 * maps every read by copying result columns onto entity properties of the same name. Add lets the
 * database assign ID and returns it, while Update and Delete send ID as an input, and no state is
 * kept between calls.
 */
using ELVENIX.Entity;
using ELVENIX.Interface;
using TordeNia.CardSystem.Function;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace ELVENIX.DAL
{
    public class OCS_EBPARAM : IOCS_EBPARAM, BaseClass<ELVENIX.Entity.OCS_EBPARAM>
    {
        public OCS_EBPARAM()
        { }
        #region  BasicMethod


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public long Add(ELVENIX.Entity.OCS_EBPARAM model)
        {
            // The VarChar sizes cap each text value, for example 8 characters for sm and 32 for
            // root_cpu_keys and cpu_keys; the parameter order must match the index-based
            // assignments below.
            SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4),
					new SqlParameter("@sm", SqlDbType.VarChar,8),
					new SqlParameter("@old_eb_key", SqlDbType.VarChar,12),
					new SqlParameter("@eb_sector", SqlDbType.Int,4),
					new SqlParameter("@eb_type", SqlDbType.Int,4),
					new SqlParameter("@eb_key", SqlDbType.VarChar,12),
					new SqlParameter("@root_cpu_keys", SqlDbType.VarChar,32),
					new SqlParameter("@cpu_km", SqlDbType.Int,4),
					new SqlParameter("@cpu_flen", SqlDbType.Int,4),
					new SqlParameter("@cpu_aid", SqlDbType.VarChar,4),
					new SqlParameter("@cpu_fid", SqlDbType.VarChar,4),
					new SqlParameter("@cpu_keys", SqlDbType.VarChar,32),
					new SqlParameter("@psam_aid", SqlDbType.VarChar,4),
					new SqlParameter("@psam_fid", SqlDbType.VarChar,4)};
            // @ID is output only, so model.ID is ignored and OCS_EBPARAM_ADD supplies the new key.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.sm;
            parameters[2].Value = model.old_eb_key;
            parameters[3].Value = model.eb_sector;
            parameters[4].Value = model.eb_type;
            parameters[5].Value = model.eb_key;
            parameters[6].Value = model.root_cpu_keys;
            parameters[7].Value = model.cpu_km;
            parameters[8].Value = model.cpu_flen;
            parameters[9].Value = model.cpu_aid;
            parameters[10].Value = model.cpu_fid;
            parameters[11].Value = model.cpu_keys;
            parameters[12].Value = model.psam_aid;
            parameters[13].Value = model.psam_fid;
            DbHelperMSSQL.RunProcedure("OCS_EBPARAM_ADD", parameters, out int rows);

            // The result is the ID read back from the output parameter after the call, not a row
            // count, and Convert.ToInt64 throws if the procedure leaves it as DBNull.
            return Convert.ToInt64(parameters[0].Value);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(ELVENIX.Entity.OCS_EBPARAM model)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4),
					new SqlParameter("@sm", SqlDbType.VarChar,8),
					new SqlParameter("@old_eb_key", SqlDbType.VarChar,12),
					new SqlParameter("@eb_sector", SqlDbType.Int,4),
					new SqlParameter("@eb_type", SqlDbType.Int,4),
					new SqlParameter("@eb_key", SqlDbType.VarChar,12),
					new SqlParameter("@root_cpu_keys", SqlDbType.VarChar,32),
					new SqlParameter("@cpu_km", SqlDbType.Int,4),
					new SqlParameter("@cpu_flen", SqlDbType.Int,4),
					new SqlParameter("@cpu_aid", SqlDbType.VarChar,4),
					new SqlParameter("@cpu_fid", SqlDbType.VarChar,4),
					new SqlParameter("@cpu_keys", SqlDbType.VarChar,32),
					new SqlParameter("@psam_aid", SqlDbType.VarChar,4),
					new SqlParameter("@psam_fid", SqlDbType.VarChar,4)};
            // Unlike in Add, ID is sent here as an input alongside the thirteen other fields.
            parameters[0].Value = model.ID;
            parameters[1].Value = model.sm;
            parameters[2].Value = model.old_eb_key;
            parameters[3].Value = model.eb_sector;
            parameters[4].Value = model.eb_type;
            parameters[5].Value = model.eb_key;
            parameters[6].Value = model.root_cpu_keys;
            parameters[7].Value = model.cpu_km;
            parameters[8].Value = model.cpu_flen;
            parameters[9].Value = model.cpu_aid;
            parameters[10].Value = model.cpu_fid;
            parameters[11].Value = model.cpu_keys;
            parameters[12].Value = model.psam_aid;
            parameters[13].Value = model.psam_fid;

            DbHelperMSSQL.RunProcedure("OCS_EBPARAM_Update", parameters, out int rows);
            // Any positive affected-row count means success, and zero gives false.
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
        public bool Delete(long ID)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)};
            // The long ID is sent as a 4-byte Int, and the result is true only when
            // OCS_EBPARAM_Delete reports affected rows.
            parameters[0].Value = ID;

            DbHelperMSSQL.RunProcedure("OCS_EBPARAM_Delete", parameters, out int rows);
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
        public ELVENIX.Entity.OCS_EBPARAM GetModel(long ID)
        {

            SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
            parameters[0].Value = ID;

            DataSet ds = DbHelperMSSQL.RunProcedure("OCS_EBPARAM_GetModel", parameters, "ds");
            // Only the first row of the first result table is mapped, and no rows gives null.
            if (ds.Tables[0].Rows.Count > 0)
            {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public ELVENIX.Entity.OCS_EBPARAM DataRowToModel(DataRow row)
        {
            ELVENIX.Entity.OCS_EBPARAM model = new ELVENIX.Entity.OCS_EBPARAM();
            if (row != null)
            {
                // A null row yields a default-filled entity. Otherwise each property is read from
                // its same-named column and converted to its type, and a property whose column is
                // missing or whose value cannot be converted, such as DBNull, keeps its default
                // because the exception is swallowed.
                foreach (System.Reflection.PropertyInfo p in model.GetType().GetProperties())
                {
                    try
                    {
                        object _value = Convert.ChangeType(row[p.Name], p.PropertyType);
                        p.SetValue(model, _value, null);
                    }
                    catch { continue; }
                }
            }
            return model;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<ELVENIX.Entity.OCS_EBPARAM> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // A blank filter is replaced with an always-true where clause, so Pageation always
            // receives a condition.
            if (string.IsNullOrWhiteSpace(Where))
                Where = " where 2>1 ";
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition", SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
					new SqlParameter("@TableID", SqlDbType.VarChar,8000)
                    };
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            // Pageation is told the table, all columns and ID as the key column, together with the
            // caller's page size, index and sort order.
            parameters[3].Value = "OCS_EBPARAM";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "ID";
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<ELVENIX.Entity.OCS_EBPARAM> list = new List<ELVENIX.Entity.OCS_EBPARAM>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        list.Add(DataRowToModel(dr));
                    }
                }
                // The rows of the first result table become the page, and the second table's first
                // cell is the total returned through RecordCount, which keeps the caller's value
                // only when ds is null.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }
        #endregion  BasicMethod
    }
}
