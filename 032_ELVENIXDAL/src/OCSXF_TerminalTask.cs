/*
 * Reads and writes OCSXF_TerminalTask rows through DbHelperMSSQL. Add, update, delete and
 * single-row fetch each call a stored procedure named after the table, and paged lists use the
 * shared Pageation procedure. Each write copies every entity property into a fixed SqlParameter
 * array, so the index in each Value assignment must match the order in which the array was built.
 * All reads go through DataRowToModel, which matches columns to properties by name, so the columns
 * the procedures return decide how complete the entities are. The class holds no fields and keeps
 * no state between calls.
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
    public class OCSXF_TerminalTask : IOCSXF_TerminalTask
    {
        public OCSXF_TerminalTask()
        { }
        #region  方法

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public Int64 Add(ELVENIX.Entity.OCSXF_TerminalTask model)
        {
            int c;
            SqlParameter[] parameters = {
					new SqlParameter("@TaskID", SqlDbType.Int,4),
					new SqlParameter("@Tasklevel", SqlDbType.TinyInt,1),
					new SqlParameter("@TaskType", SqlDbType.VarChar,50),
					new SqlParameter("@TerMac", SqlDbType.Int,4),
					new SqlParameter("@TerName", SqlDbType.VarChar,50),
					new SqlParameter("@EmpID", SqlDbType.VarChar,50),
					new SqlParameter("@EmpName", SqlDbType.VarChar,50),
					new SqlParameter("@CardFID", SqlDbType.VarChar,20),
					new SqlParameter("@CardID", SqlDbType.VarChar,20),
					new SqlParameter("@OperTime", SqlDbType.DateTime),
					new SqlParameter("@OperatorID", SqlDbType.VarChar,10),
					new SqlParameter("@ExecReturn", SqlDbType.TinyInt,1),
					new SqlParameter("@ExecRetry", SqlDbType.TinyInt,1),
					new SqlParameter("@ExecTime", SqlDbType.DateTime),
					new SqlParameter("@ComputerName", SqlDbType.VarChar,50),
					new SqlParameter("@LCNO", SqlDbType.Int,4),
					new SqlParameter("@comment", SqlDbType.VarChar,300),
					new SqlParameter("@str01", SqlDbType.VarChar,50),
					new SqlParameter("@str02", SqlDbType.VarChar,50),
					new SqlParameter("@int01", SqlDbType.Int,4),
					new SqlParameter("@int02", SqlDbType.Int,4),
					new SqlParameter("@dec01", SqlDbType.Decimal,9),
					new SqlParameter("@dec02", SqlDbType.Decimal,9),
					new SqlParameter("@date01", SqlDbType.DateTime),
					new SqlParameter("@date02", SqlDbType.DateTime)};
            // Index 0 (@TaskID) is marked Output and gets no value, so the insert procedure is
            // expected to fill it with the new row's key; slots 1 to 24 carry the model's
            // properties in the order the array declares them.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.Tasklevel;
            parameters[2].Value = model.TaskType;
            parameters[3].Value = model.TerMac;
            parameters[4].Value = model.TerName;
            parameters[5].Value = model.EmpID;
            parameters[6].Value = model.EmpName;
            parameters[7].Value = model.CardFID;
            parameters[8].Value = model.CardID;
            parameters[9].Value = model.OperTime;
            parameters[10].Value = model.OperatorID;
            parameters[11].Value = model.ExecReturn;
            parameters[12].Value = model.ExecRetry;
            parameters[13].Value = model.ExecTime;
            parameters[14].Value = model.ComputerName;
            parameters[15].Value = model.LCNO;
            parameters[16].Value = model.comment;
            parameters[17].Value = model.str01;
            parameters[18].Value = model.str02;
            parameters[19].Value = model.int01;
            parameters[20].Value = model.int02;
            parameters[21].Value = model.dec01;
            parameters[22].Value = model.dec02;
            parameters[23].Value = model.date01;
            parameters[24].Value = model.date02;
            DbHelperMSSQL.RunProcedure("OCSXF_TerminalTask_ADD", parameters, out c);
            // Convert.ToInt64 widens the Int output, e.g. a boxed int 1057 becomes 1057L; if the
            // procedure leaves the output as DBNull, the conversion throws InvalidCastException
            // instead of returning a value.
            return Convert.ToInt64(parameters[0].Value);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(ELVENIX.Entity.OCSXF_TerminalTask model)
        {
            Int32 c = 0;
            // These are the same 25 parameters in the same order as in Add, but @TaskID is an
            // input here and selects the row to change, so model.TaskID must already hold an
            // existing key.
            SqlParameter[] parameters = {
					new SqlParameter("@TaskID", SqlDbType.Int,4),
					new SqlParameter("@Tasklevel", SqlDbType.TinyInt,1),
					new SqlParameter("@TaskType", SqlDbType.VarChar,50),
					new SqlParameter("@TerMac", SqlDbType.Int,4),
					new SqlParameter("@TerName", SqlDbType.VarChar,50),
					new SqlParameter("@EmpID", SqlDbType.VarChar,50),
					new SqlParameter("@EmpName", SqlDbType.VarChar,50),
					new SqlParameter("@CardFID", SqlDbType.VarChar,20),
					new SqlParameter("@CardID", SqlDbType.VarChar,20),
					new SqlParameter("@OperTime", SqlDbType.DateTime),
					new SqlParameter("@OperatorID", SqlDbType.VarChar,10),
					new SqlParameter("@ExecReturn", SqlDbType.TinyInt,1),
					new SqlParameter("@ExecRetry", SqlDbType.TinyInt,1),
					new SqlParameter("@ExecTime", SqlDbType.DateTime),
					new SqlParameter("@ComputerName", SqlDbType.VarChar,50),
					new SqlParameter("@LCNO", SqlDbType.Int,4),
					new SqlParameter("@comment", SqlDbType.VarChar,300),
					new SqlParameter("@str01", SqlDbType.VarChar,50),
					new SqlParameter("@str02", SqlDbType.VarChar,50),
					new SqlParameter("@int01", SqlDbType.Int,4),
					new SqlParameter("@int02", SqlDbType.Int,4),
					new SqlParameter("@dec01", SqlDbType.Decimal,9),
					new SqlParameter("@dec02", SqlDbType.Decimal,9),
					new SqlParameter("@date01", SqlDbType.DateTime),
					new SqlParameter("@date02", SqlDbType.DateTime)};
            parameters[0].Value = model.TaskID;
            parameters[1].Value = model.Tasklevel;
            parameters[2].Value = model.TaskType;
            parameters[3].Value = model.TerMac;
            parameters[4].Value = model.TerName;
            parameters[5].Value = model.EmpID;
            parameters[6].Value = model.EmpName;
            parameters[7].Value = model.CardFID;
            parameters[8].Value = model.CardID;
            parameters[9].Value = model.OperTime;
            parameters[10].Value = model.OperatorID;
            parameters[11].Value = model.ExecReturn;
            parameters[12].Value = model.ExecRetry;
            parameters[13].Value = model.ExecTime;
            parameters[14].Value = model.ComputerName;
            parameters[15].Value = model.LCNO;
            parameters[16].Value = model.comment;
            parameters[17].Value = model.str01;
            parameters[18].Value = model.str02;
            parameters[19].Value = model.int01;
            parameters[20].Value = model.int02;
            parameters[21].Value = model.dec01;
            parameters[22].Value = model.dec02;
            parameters[23].Value = model.date01;
            parameters[24].Value = model.date02;
            DbHelperMSSQL.RunProcedure("OCSXF_TerminalTask_Update", parameters, out c);
            // Success depends only on c: a count above zero gives true, and 0 gives false without
            // raising an error.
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
        public bool Delete(Int64 TaskID)
        {
            Int32 c = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@TaskID", SqlDbType.Int,4)			};
            parameters[0].Value = TaskID;

            DbHelperMSSQL.RunProcedure("OCSXF_TerminalTask_Delete", parameters, out c);
            // Returns true only when the procedure reports a count above zero, so deleting a
            // TaskID that matches nothing yields false rather than an exception.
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
        /// 得到一个对象实体
        /// </summary>
        public ELVENIX.Entity.OCSXF_TerminalTask GetModel(Int64 TaskID)
        {

            SqlParameter[] parameters = {
					new SqlParameter("@TaskID", SqlDbType.Int,4)			};
            parameters[0].Value = TaskID;

            ELVENIX.Entity.OCSXF_TerminalTask model = new ELVENIX.Entity.OCSXF_TerminalTask();
            DataSet ds = DbHelperMSSQL.RunProcedure("OCSXF_TerminalTask_GetModel", parameters, "ds");
            // Only row 0 of the first returned table is mapped, so any further rows the procedure
            // sends back are ignored.
            if (ds.Tables[0].Rows.Count > 0)
            {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            }
            else
            {
                // null, not an empty entity, signals that nothing matched, so callers must test
                // for null before using the result.
                return null;
            }
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public ELVENIX.Entity.OCSXF_TerminalTask DataRowToModel(DataRow row)
        {
            // A fresh entity is created even when row is null, so a null row yields an entity with
            // every property at its default, never null.
            ELVENIX.Entity.OCSXF_TerminalTask model = new ELVENIX.Entity.OCSXF_TerminalTask();
            if (row != null)
            {
                // Every public property of the entity is looked up as a column of the same name,
                // so the entity's property names decide which columns are read.
                var properties = model.GetType().GetProperties();
                foreach (PropertyInfo item in properties)
                {
                    try
                    {
                        // Convert.ChangeType turns the cell into the property type, e.g. a decimal
                        // 3.0 read into an int property gives 3. A DBNull cell, a missing column
                        // or a failed conversion throws, and the empty catch leaves that property
                        // at its default and moves on.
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
        public IList<ELVENIX.Entity.OCSXF_TerminalTask> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // A blank or whitespace Where is replaced by a condition that is always true, so every
            // row is paged. A supplied Where is passed through whole, so it must begin with the
            // where keyword just as the default does.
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
            // The pager is generic: the table name, the select list and the key column (@TableID,
            // here AutoID) go in as text alongside the caller's page size, page index, condition
            // and order.
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            parameters[3].Value = "OCSXF_TerminalTask";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";
            // The returned DataSet is read as two tables: table 0 holds the page's rows and table
            // 1 holds the total match count in its first cell.
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<ELVENIX.Entity.OCSXF_TerminalTask> listx = new List<ELVENIX.Entity.OCSXF_TerminalTask>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    foreach (DataRow item in ds.Tables[0].Rows)
                    {
                        listx.Add(DataRowToModel(item));
                    }
                }
                // The count passes through ToString and Convert.ToInt32, so a cell holding 57 sets
                // RecordCount to 57. RecordCount is written only when ds is not null; otherwise
                // the caller's value is left as it was.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return listx;
        }


        #endregion  成员方法
    }
}
