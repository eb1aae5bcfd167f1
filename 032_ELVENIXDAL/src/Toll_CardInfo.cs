/*
 * Stores and reads Toll_CardInfo rows through DbHelperMSSQL, mostly through table-named stored
 * procedures, with direct SQL for deleting by card number and for extending a card's expiry. Add
 * and Update send the same fourteen parameters in one fixed order, and rows are looked up either
 * by AutoID or by CardNo. All reads pass through DataRowToModel, which copies columns onto
 * properties by name and unwraps nullable property types before converting. Paged lists go through
 * the shared Pageation procedure with CardNo as the key column.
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
    public class Toll_CardInfo : IToll_CardInfo
    {
        public Toll_CardInfo() { }
        #region  方法

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public Int64 Add(ELVENIX.Entity.Toll_CardInfo model)
        {
            Int32 c;
            // No output parameter is declared here, so the method can only return what
            // RunProcedure reports through c.
            SqlParameter[] parameters = {
					new SqlParameter("@CardNo", SqlDbType.VarChar,20),
					new SqlParameter("@CardID", SqlDbType.VarChar,20),
					new SqlParameter("@TollCardID", SqlDbType.VarChar,20),
					new SqlParameter("@OpenCnt", SqlDbType.SmallInt,2),
					new SqlParameter("@TollPsw", SqlDbType.VarChar,6),
					new SqlParameter("@ExpiryDate", SqlDbType.DateTime),
					new SqlParameter("@HasTollPsw", SqlDbType.Bit,1),
					new SqlParameter("@LCNO", SqlDbType.SmallInt,2),
					new SqlParameter("@ConsumeLimitType", SqlDbType.Int),
					new SqlParameter("@ConsumeLimitValue", SqlDbType.Int),
					new SqlParameter("@RechargeRuleID", SqlDbType.BigInt),
					new SqlParameter("@RechargeType", SqlDbType.Int),
					new SqlParameter("@StartDateTime", SqlDbType.DateTime),
					new SqlParameter("@IsServant", SqlDbType.Bit)};
            parameters[0].Value = model.CardNo;
            parameters[1].Value = model.CardID;
            parameters[2].Value = model.TollCardID;
            parameters[3].Value = model.OpenCnt;
            parameters[4].Value = model.TollPsw;
            parameters[5].Value = model.ExpiryDate;
            parameters[6].Value = model.HasTollPsw;
            parameters[7].Value = model.LCNO;
            parameters[8].Value = model.ConsumeLimitType;
            parameters[9].Value = model.ConsumeLimitValue;
            parameters[10].Value = model.RechargeRuleID;
            parameters[11].Value = model.RechargeType;
            parameters[12].Value = model.StartDateTime;
            parameters[13].Value = model.IsServant;
            DbHelperMSSQL.RunProcedure("Toll_CardInfo_ADD", parameters, out c);
            // The result is the count c widened to Int64, not a key of the new row; use
            // GetModelForCardNO to fetch the stored card.
            return c;
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(ELVENIX.Entity.Toll_CardInfo model)
        {
            Int32 c = 0;
            // No AutoID is sent, so the update procedure can only locate the row from these
            // values, such as CardNo; the array order must stay identical to Add's.
            SqlParameter[] parameters = {
					new SqlParameter("@CardNo", SqlDbType.VarChar,20),
					new SqlParameter("@CardID", SqlDbType.VarChar,20),
					new SqlParameter("@TollCardID", SqlDbType.VarChar,20),
					new SqlParameter("@OpenCnt", SqlDbType.SmallInt,2),
					new SqlParameter("@TollPsw", SqlDbType.VarChar,6),
					new SqlParameter("@ExpiryDate", SqlDbType.DateTime),
					new SqlParameter("@HasTollPsw", SqlDbType.Bit,1),
					new SqlParameter("@LCNO", SqlDbType.SmallInt,2),
					new SqlParameter("@ConsumeLimitType", SqlDbType.Int),
					new SqlParameter("@ConsumeLimitValue", SqlDbType.Int),
					new SqlParameter("@RechargeRuleID", SqlDbType.BigInt),
					new SqlParameter("@RechargeType", SqlDbType.Int),
					new SqlParameter("@StartDateTime", SqlDbType.DateTime),
					new SqlParameter("@IsServant", SqlDbType.Bit)};
            parameters[0].Value = model.CardNo;
            parameters[1].Value = model.CardID;
            parameters[2].Value = model.TollCardID;
            parameters[3].Value = model.OpenCnt;
            parameters[4].Value = model.TollPsw;
            parameters[5].Value = model.ExpiryDate;
            parameters[6].Value = model.HasTollPsw;
            parameters[7].Value = model.LCNO;
            parameters[8].Value = model.ConsumeLimitType;
            parameters[9].Value = model.ConsumeLimitValue;
            parameters[10].Value = model.RechargeRuleID;
            parameters[11].Value = model.RechargeType;
            parameters[12].Value = model.StartDateTime;
            parameters[13].Value = model.IsServant;

            DbHelperMSSQL.RunProcedure("Toll_CardInfo_Update", parameters, out c);

            // True only when the procedure reports a count above zero.
            return c > 0;
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(Int64 AutoID)
        {
            Int32 c = 0;
            // Unlike DeleteForCardNO, this deletes by the BigInt AutoID and goes through the
            // delete procedure.
            SqlParameter[] parameters = { new SqlParameter("@AutoID", SqlDbType.BigInt) };
            parameters[0].Value = AutoID;
            DbHelperMSSQL.RunProcedure("Toll_CardInfo_Delete", parameters, out c);
            return c > 0;
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool DeleteForCardNO(string CardNO)
        {
            Int32 c = 0;
            SqlParameter[] parameters = { new SqlParameter("@CardNO", SqlDbType.VarChar, 20) };
            parameters[0].Value = CardNO;
            // ExecuteSql runs the parameterized text directly, and its result is taken as the
            // number of deleted rows. Every row with that CardNo is removed, and an unknown card
            // number gives 0 and so false.
            c = DbHelperMSSQL.ExecuteSql(" delete from Toll_CardInfo where CardNo = @CardNO ", parameters);
            return c > 0;
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public ELVENIX.Entity.Toll_CardInfo GetModel(Int64 AutoID)
        {
            SqlParameter[] parameters = { new SqlParameter("@AutoID", SqlDbType.BigInt) };
            parameters[0].Value = AutoID;

            ELVENIX.Entity.Toll_CardInfo model = new ELVENIX.Entity.Toll_CardInfo();
            DataSet ds = DbHelperMSSQL.RunProcedure("Toll_CardInfo_GetModel", parameters, "ds");
            // Only row 0 of the first table is mapped; an empty table gives null rather than a
            // blank entity.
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
        public ELVENIX.Entity.Toll_CardInfo GetModelForCardNO(string CardNO)
        {
            SqlParameter[] parameters = { new SqlParameter("@CardNO", SqlDbType.VarChar, 20) };
            parameters[0].Value = CardNO;
            ELVENIX.Entity.Toll_CardInfo model = new ELVENIX.Entity.Toll_CardInfo();
            // Follows the same flow as GetModel but looks the card up by its card number through
            // its own procedure, so callers need not know the AutoID.
            DataSet ds = DbHelperMSSQL.RunProcedure("Toll_CardInfo_GetModel_ForCardNO", parameters, "ds");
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
        public ELVENIX.Entity.Toll_CardInfo DataRowToModel(DataRow row)
        {
            // A null row still returns a new entity whose properties are all at their defaults.
            ELVENIX.Entity.Toll_CardInfo model = new ELVENIX.Entity.Toll_CardInfo();
            if (row != null)
            {
                var properties = model.GetType().GetProperties();
                foreach (PropertyInfo item in properties)
                {
                    try
                    {
                        // A column missing from the row makes the indexer throw, and the catch
                        // below skips that property, so the entity may hold only part of the row.
                        var obj = row[item.Name];
                        object objs = null;
                        // The check skips only a real null; a DBNull cell is not null and goes on
                        // to conversion.
                        if (obj != null)
                        {
                            // Convert.ChangeType cannot target Nullable<T>, so for such properties
                            // the value is first converted to T, e.g. a long 12 read into an int?
                            // property becomes the int 12 and is then stored through the nullable
                            // setter. For a DBNull cell the conversion throws, and the property
                            // keeps its null default.
                            Type type = Nullable.GetUnderlyingType(item.PropertyType);
                            if (type != null)
                            {
                                objs = Convert.ChangeType(obj, type);
                            }
                            else
                            {
                                objs = Convert.ChangeType(obj, item.PropertyType);
                            }
                        }

                        item.SetValue(model, objs, null);
                    }
                    catch (Exception) { }
                }
            }
            return model;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<ELVENIX.Entity.Toll_CardInfo> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // A blank Where falls back to a condition that always holds; a supplied Where must
            // carry its own where keyword, as the default does.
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
            parameters[3].Value = "Toll_CardInfo";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            // CardNo, not AutoID, is handed to the pager as the key column for this table.
            parameters[6].Value = "CardNo";

            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<ELVENIX.Entity.Toll_CardInfo> listx = new List<ELVENIX.Entity.Toll_CardInfo>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    foreach (DataRow item in ds.Tables[0].Rows)
                    {
                        listx.Add(DataRowToModel(item));
                    }
                }
                // The first cell of table 1 is taken as the total match count, e.g. "120" gives
                // RecordCount 120. When ds is null the list comes back empty and RecordCount is
                // left untouched.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return listx;
        }
        #endregion  成员方法

        /// <summary>
        /// 续期
        /// </summary>
        /// <param name="cardNo">logic卡号</param>
        /// <param name="expiryDate">有效期</param>
        /// <returns></returns>
        public bool Postpone(string cardNo, DateTime expiryDate)
        {
            // {1} receives the expiry, formatted year-month-day with a 24-hour time and
            // milliseconds, and {0} receives the card number with every single quote doubled, e.g.
            // O'1 becomes O''1 inside the SQL literal.
            string str = string.Format(" update Toll_CardInfo set ExpiryDate ='{1}' where CardNo = '{0}' ", cardNo.Replace("'", "''"), expiryDate.ToString("yyyy-MM-dd HH:mm:ss.fff"));
            int i = DbHelperMSSQL.ExecuteSql(str);
            // Returns true when ExecuteSql reports at least one updated row, and false when no
            // card has that CardNo.
            if (i > 0)
            {
                return true;
            }
            return false;
        }
    }
}
