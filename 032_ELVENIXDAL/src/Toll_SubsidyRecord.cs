/*
 * Handles Toll_SubsidyRecord rows through DbHelperMSSQL. Inserts and updates go through stored
 * procedures with ten positional parameters, while delete and single-record fetch build their SQL
 * text directly from the numeric AutoID. Reads are mapped by DataRowToModel, which copies
 * same-named columns onto properties, and GetList pages through the shared Pageation procedure
 * keyed on AutoID.
 */
using System;
using System.Data;
using System.Reflection;
using System.Collections.Generic;
using ELVENIX.Interface;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;

namespace ELVENIX.DAL
{
    public class Toll_SubsidyRecord : IToll_SubsidyRecord
    {
        public Toll_SubsidyRecord()
        { }
        #region  方法

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public Int64 Add(ELVENIX.Entity.Toll_SubsidyRecord model)
        {
            int c;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt,8),
					new SqlParameter("@CardNo", SqlDbType.VarChar,20),
					new SqlParameter("@RecType", SqlDbType.Int,4),
					new SqlParameter("@RecDateTime", SqlDbType.DateTime),
					new SqlParameter("@PrvBalance", SqlDbType.Decimal,9),
					new SqlParameter("@Amount", SqlDbType.Decimal,9),
					new SqlParameter("@CurBalance", SqlDbType.Decimal,9),
					new SqlParameter("@SubsidyDate", SqlDbType.DateTime),
					new SqlParameter("@COperID", SqlDbType.Int,4),
					new SqlParameter("@Remark", SqlDbType.VarChar,50)};
            // @AutoID is an output that the insert procedure must fill with the new key; slots 1
            // to 9 carry the model's properties in declaration order.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.CardNo;
            parameters[2].Value = model.RecType;
            parameters[3].Value = model.RecDateTime;
            parameters[4].Value = model.PrvBalance;
            parameters[5].Value = model.Amount;
            parameters[6].Value = model.CurBalance;
            parameters[7].Value = model.SubsidyDate;
            parameters[8].Value = model.COperID;
            parameters[9].Value = model.Remark;
            DbHelperMSSQL.RunProcedure("Toll_SubsidyRecord_ADD", parameters, out c);
            // The (long) cast unboxes the output, which works only if it comes back as an Int64; a
            // DBNull value throws InvalidCastException rather than giving 0.
            return (long)parameters[0].Value;
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(ELVENIX.Entity.Toll_SubsidyRecord model)
        {
            Int32 c = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt,8),
					new SqlParameter("@CardNo", SqlDbType.VarChar,20),
					new SqlParameter("@RecType", SqlDbType.Int,4),
					new SqlParameter("@RecDateTime", SqlDbType.DateTime),
					new SqlParameter("@PrvBalance", SqlDbType.Decimal,9),
					new SqlParameter("@Amount", SqlDbType.Decimal,9),
					new SqlParameter("@CurBalance", SqlDbType.Decimal,9),
					new SqlParameter("@SubsidyDate", SqlDbType.DateTime),
					new SqlParameter("@COperID", SqlDbType.Int,4),
					new SqlParameter("@Remark", SqlDbType.VarChar,50)};
            // Here AutoID is an input that picks the record to update, so the model must carry an
            // existing key.
            parameters[0].Value = model.AutoID;
            parameters[1].Value = model.CardNo;
            parameters[2].Value = model.RecType;
            parameters[3].Value = model.RecDateTime;
            parameters[4].Value = model.PrvBalance;
            parameters[5].Value = model.Amount;
            parameters[6].Value = model.CurBalance;
            parameters[7].Value = model.SubsidyDate;
            parameters[8].Value = model.COperID;
            parameters[9].Value = model.Remark;
            DbHelperMSSQL.RunProcedure("Toll_SubsidyRecord_Update", parameters, out c);
            // Success means the procedure reported a count above zero.
            if (c > 0)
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
        public bool Delete(Int64 AutoID)
        {
            // AutoID is a long, so the concatenation appends its decimal form, e.g. 42 gives "
            // delete from Toll_SubsidyRecord where AutoID = 42".
            string strSql = " delete from Toll_SubsidyRecord where AutoID = " + AutoID;
            int i = DbHelperMSSQL.ExecuteSql(strSql);
            // ExecuteSql's result is read as the deleted row count, so an AutoID with no record
            // yields false.
            return (i > 0);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public ELVENIX.Entity.Toll_SubsidyRecord GetModel(Int64 AutoID)
        {
            string strSql = " select * from Toll_SubsidyRecord where AutoID = " + AutoID;
            // Query returns the rows of the plain select; only row 0 of table 0 is mapped, and no
            // match gives null.
            DataSet ds = DbHelperMSSQL.Query(strSql);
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
        public ELVENIX.Entity.Toll_SubsidyRecord DataRowToModel(DataRow row)
        {
            // A null row yields a new entity with every property at its default.
            ELVENIX.Entity.Toll_SubsidyRecord model = new ELVENIX.Entity.Toll_SubsidyRecord();
            if (row != null)
            {
                var properties = model.GetType().GetProperties();

                foreach (PropertyInfo item in properties)
                {
                    try
                    {
                        // Each property is filled from the column with the same name. A DBNull
                        // cell, a missing column or a failed conversion (for example into a
                        // nullable property, which Convert.ChangeType cannot target) throws, and
                        // the empty catch leaves that property at its default.
                        object value = Convert.ChangeType(row[item.Name], item.PropertyType);
                        item.SetValue(model, value, null);
                    }
                    catch { }
                }
            }
            return model;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<ELVENIX.Entity.Toll_SubsidyRecord> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // A blank Where is replaced by an always-true condition; any supplied Where is passed
            // as-is and must begin with the where keyword.
            if (string.IsNullOrWhiteSpace(Where)) Where = " where 2>1 ";
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition", SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
                    new SqlParameter("@TableID", SqlDbType.VarChar,8000),
					};
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            parameters[3].Value = "Toll_SubsidyRecord";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            // AutoID is passed to the pager as the key column, together with the table name and
            // the all-columns select list.
            parameters[6].Value = "AutoID";
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<ELVENIX.Entity.Toll_SubsidyRecord> listx = new List<ELVENIX.Entity.Toll_SubsidyRecord>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    foreach (DataRow item in ds.Tables[0].Rows)
                    {
                        listx.Add(DataRowToModel(item));
                    }
                }
                // The total count comes from the first cell of table 1, e.g. "8" gives 8; it is
                // set only when ds is not null.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return listx;
        }


        #endregion  成员方法
    }
}
