/*
 * Reads and writes the Park_BusinessSet table of business settings through DbHelperMSSQL. The name
 * check and the balance change build SQL text directly. Add, update, delete and the single and
 * full reads call named stored procedures. The paged list passes table name, columns, filter,
 * order and key column to the shared Pageation procedure. The class has no fields, so calls carry
 * nothing between them and need no set order, and rows come back as entity objects built from a
 * reader or a DataTable.
 */
using System;
using System.Data;
using System.Text;
using TordeNia.CardSystem.Function;
using PELVOTO.Interface;
using PELVOTO.Entity;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace PELVOTO.DAL
{
    /// <summary>
    /// Has no fields and an empty constructor, so an instance holds nothing between calls.
    /// </summary>
    public class Park_BusinessSet : IPark_BusinessSet
    {
        #region 构造函数
        /// <summary> 
        /// 构造函数
        /// </summary>
        public Park_BusinessSet()
        { }
        #endregion

        #region  成员方法

        #region 基本方法
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string BusinessName, int BusinessID=0)
        {
            // Counts rows holding the given name. With BusinessID 0, the default, every row
            // counts, which is the check for a new record.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Park_BusinessSet");
            strSql.Append(" where ");
            strSql.Append(" BusinessName = @BusinessName  ");
            // For an edit, the record's own row is left out. Checking name 'A' with BusinessID 5
            // appends ' and BusinessID<>5', so record 5 keeping its own name is not a clash, while
            // any other row named 'A' is. Negative IDs act like 0.
            if (BusinessID > 0) 
            {
                strSql.Append(" and BusinessID<>" + BusinessID.ToString());
            }
            SqlParameter[] parameters ={
					new SqlParameter("@BusinessName", SqlDbType.VarChar,40)			};
            parameters[0].Value = BusinessName;

            // The bool from DbHelperMSSQL.Exists is returned unchanged.
            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(PELVOTO.Entity.Park_BusinessSet model)
        {
            // Receives the procedure's ref result, but this method does not return it.
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@BusinessID", SqlDbType.SmallInt,2),
					new SqlParameter("@BusinessName", SqlDbType.VarChar,40),
					new SqlParameter("@IfConsume", SqlDbType.Bit,1),
					new SqlParameter("@IfScore", SqlDbType.Bit,1),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
                    new SqlParameter("@ResetFlag", SqlDbType.Bit),
                    new SqlParameter("@ResetTimeValue", SqlDbType.Int),
                    new SqlParameter("@ResetMoneyValue", SqlDbType.Int),
                    new SqlParameter("@DiscountPeriodBegin", SqlDbType.DateTime),
                    new SqlParameter("@DiscountPeriodEnd", SqlDbType.DateTime),
                    new SqlParameter("@ResetCycle", SqlDbType.VarChar,2),
                    new SqlParameter("@ResetData", SqlDbType.Int)};
            // BusinessID is filled by Park_BusinessSet_ADD rather than sent. Indexes 1 to 15 must
            // line up with the array above, so a new field needs both a SqlParameter entry and a
            // matching index.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.BusinessName;
            parameters[2].Value = model.IfConsume;
            parameters[3].Value = model.IfScore;
            parameters[4].Value = model.Remark;
            parameters[5].Value = model.COperID;
            parameters[6].Value = model.CDateTime;
            parameters[7].Value = model.LMOperID;
            parameters[8].Value = model.LMDateTime;
            parameters[9].Value = model.ResetFlag;
            parameters[10].Value = model.ResetTimeValue;
            parameters[11].Value = model.ResetMoneyValue;
            parameters[12].Value = model.DiscountPeriodBegin;
            parameters[13].Value = model.DiscountPeriodEnd;
            parameters[14].Value = model.ResetCycle;
            parameters[15].Value = model.ResetData;
            DbHelperMSSQL.RunProcedure("Park_BusinessSet_ADD", parameters, ref result);
            // The new ID is read from the output parameter, which is filled only once RunProcedure
            // has run.
            return Convert.ToInt32(parameters[0].Value.ToString());
        }

        /// <summary>
        /// 更新余额
        /// </summary>
        public int AddDiscountRate(int businessId,int presentType,int discountRate)
        {
            string sql;
            int result;
            // A presentType of 1 changes the amount balance. Any other value, such as 0 or 2,
            // changes the time balance.
            if (presentType == 1)
            {
                // The parentheses keep negative values valid: discountRate -30 for business 4
                // gives 'DiscountAmountBalance+(-30) WHERE BusinessID =4', lowering the balance by
                // 30.
                sql = string.Format("UPDATE Park_BusinessSet SET DiscountAmountBalance=DiscountAmountBalance+({0}) WHERE BusinessID ={1}", discountRate, businessId);
                result = DbHelperMSSQL.ExecuteSql(sql);
            }
            else
            {
                sql = string.Format("UPDATE Park_BusinessSet SET DiscountTimeBalance=DiscountTimeBalance+({0}) WHERE BusinessID ={1}", discountRate, businessId);
                result = DbHelperMSSQL.ExecuteSql(sql);
            }

            // Returns the count that DbHelperMSSQL.ExecuteSql gives for whichever update ran.
            return result;
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(PELVOTO.Entity.Park_BusinessSet model)
        {
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@BusinessID", SqlDbType.SmallInt,2),
					new SqlParameter("@BusinessName", SqlDbType.VarChar,40),
					new SqlParameter("@IfConsume", SqlDbType.Bit,1),
					new SqlParameter("@IfScore", SqlDbType.Bit,1),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
                    new SqlParameter("@ResetFlag", SqlDbType.Bit),
                    new SqlParameter("@ResetTimeValue", SqlDbType.Int),
                    new SqlParameter("@ResetMoneyValue", SqlDbType.Int),
                    new SqlParameter("@DiscountPeriodBegin", SqlDbType.DateTime),
                    new SqlParameter("@DiscountPeriodEnd", SqlDbType.DateTime),
                    new SqlParameter("@ResetCycle", SqlDbType.VarChar,2),
                    new SqlParameter("@ResetData", SqlDbType.Int)};
            // Unlike in Add, BusinessID is an input here and picks the row that
            // Park_BusinessSet_Update changes.
            parameters[0].Value = model.BusinessID;
            parameters[1].Value = model.BusinessName;
            parameters[2].Value = model.IfConsume;
            parameters[3].Value = model.IfScore;
            parameters[4].Value = model.Remark;
            parameters[5].Value = model.COperID;
            parameters[6].Value = model.CDateTime;
            parameters[7].Value = model.LMOperID;
            parameters[8].Value = model.LMDateTime;
            parameters[9].Value = model.ResetFlag;
            parameters[10].Value = model.ResetTimeValue;
            parameters[11].Value = model.ResetMoneyValue;
            parameters[12].Value = model.DiscountPeriodBegin;
            parameters[13].Value = model.DiscountPeriodEnd;
            parameters[14].Value = model.ResetCycle;
            parameters[15].Value = model.ResetData;

            DbHelperMSSQL.RunProcedure("Park_BusinessSet_Update", parameters, ref result);
            // Returns true only when the procedure reports a positive value through the ref
            // argument. A value of 0 or less gives false.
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
        /// 删除一条数据
        /// </summary>
        public bool Delete(int BusinessID)
        {

            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@BusinessID", SqlDbType.SmallInt)			};
            parameters[0].Value = BusinessID;

            // Follows the same rule as Update: only a positive ref result counts as success.
            DbHelperMSSQL.RunProcedure("Park_BusinessSet_Delete", parameters, ref result);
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
        public PELVOTO.Entity.Park_BusinessSet GetModel(int BusinessID)
        {

            SqlParameter[] parameters = {
					new SqlParameter("@BusinessID", SqlDbType.SmallInt)			};
            parameters[0].Value = BusinessID;
            using (IDataReader rdr = DbHelperMSSQL.RunProcedure("Park_BusinessSet_GetModel", parameters))
            {
                // Only the first row is read. The result is null when the procedure returns no
                // row, so callers must check for null.
                if (rdr.Read())
                {
                    return new PELVOTO.Entity.Park_BusinessSet(rdr);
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
        public IList<PELVOTO.Entity.Park_BusinessSet> GetList()
        {
            SqlParameter[] parameters = { };
            IList<PELVOTO.Entity.Park_BusinessSet> list = new List<PELVOTO.Entity.Park_BusinessSet>();
            // Each row the procedure returns becomes one entity. With no rows the list is empty,
            // not null.
            using (IDataReader rdr = DbHelperMSSQL.RunProcedure("Park_BusinessSet_GetList", parameters))
            {
                while (rdr.Read())
                {
                    list.Add(new PELVOTO.Entity.Park_BusinessSet(rdr));
                }
            }
            return list;
        }


        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public IList<PELVOTO.Entity.Park_BusinessSet> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize",SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition", SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
					new SqlParameter("@TableID", SqlDbType.VarChar,8000)
					         };
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            // A blank or whitespace filter becomes ' where 2>1 ', a condition true for every row,
            // so the procedure still receives a where clause.
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }
            parameters[2].Value = Where;
            parameters[3].Value = "Park_BusinessSet";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;

            // BusinessID is named as the key column for the paging procedure.
            parameters[6].Value = "BusinessID";
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<PELVOTO.Entity.Park_BusinessSet> result = new List<PELVOTO.Entity.Park_BusinessSet>();
            // Table 0 holds the page of rows and the first cell of table 1 holds the total count.
            // If ds is null, the list stays empty and RecordCount keeps the caller's value.
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    result = PELVOTO.Entity.Park_BusinessSet.GetList(ds.Tables[0]);
                }
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return result;
        }

        #endregion
        #endregion
    }
    
}
