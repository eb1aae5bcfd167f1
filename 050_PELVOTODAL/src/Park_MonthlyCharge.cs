/*
 * Stores and reads monthly card payment records through stored procedures run by DbHelperMSSQL.
 * Each record holds the previous and new expiry times, payment method, amounts and operator.
 * Writes fill a positional array of twenty-two parameters; Add gets the generated MonthlyChargeID
 * back from an output parameter, and Update and Delete treat a positive retint as success. Reads
 * wrap the first row, or every row, of a reader in the entity and return null or an empty list
 * when nothing comes back. The paged list passes the table, key column, filter and order to the
 * shared Pageation procedure and takes the total from its second result table.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;

using TordeNia.CardSystem.Function;
using CurrentCarModel = PELVOTO.Entity.Park_MonthlyCharge;
namespace PELVOTO.DAL
{
    /// <summary>
    /// 数据访问类:Park_MonthlyCharge
    /// </summary>
    public class Park_MonthlyCharge : PELVOTO.Interface.IPark_MonthlyCharge
    {
        #region  BasicMethod

        /// <summary>
        /// 存在该表记录？
        /// </summary>
        public bool Exists()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Park_MonthlyCharge");
            strSql.Append(" where ");
            return false;
        }

        /// <summary>
        /// 增加一条表数据
        /// </summary>
        public int Add(CurrentCarModel model)
        {
            int retint = 0;
            // Index order here is the contract: each parameters[i] below must refer to the field
            // at the same place, for example index 4 is PaymentType with codes 0 to 5 as listed
            // beside it. Adding a field means renumbering the later indexes in both Add and
            // Update.
            SqlParameter[] parameters = {
					new SqlParameter("@MonthlyChargeID", SqlDbType.Int,4),//缴费ID，自增
                    new SqlParameter("@PreExpiry", SqlDbType.DateTime),//上期到期时间
                    new SqlParameter("@CurrencyID", SqlDbType.TinyInt,1),//币种代码
                    new SqlParameter("@BankID", SqlDbType.SmallInt,2),//银行代码
                    new SqlParameter("@PaymentType", SqlDbType.SmallInt,2),//支付方式： 0：现金 1：POS机  2：汇款单  3：其他方式  4：微信 5：支付宝                   
                    new SqlParameter("@Account", SqlDbType.VarChar,20),//付（汇）款账户
                    new SqlParameter("@Payer", SqlDbType.VarChar,10),//付款人
                    new SqlParameter("@Charger", SqlDbType.SmallInt,2),//收费员
                    new SqlParameter("@Remark", SqlDbType.VarChar,50),//备注
                    new SqlParameter("@CurBasementExpiry", SqlDbType.DateTime),//本期主管部门到期时间
                    new SqlParameter("@PrvBasementExpiry", SqlDbType.DateTime),//上期主管部门到期时间
                    new SqlParameter("@CardNo", SqlDbType.VarChar,20),//会员卡号                    
                    new SqlParameter("@GiftMonth", SqlDbType.SmallInt,2),//赠送月
                    new SqlParameter("@ChargeWorkStationNo", SqlDbType.VarChar,20),//收费工作站编号
                    new SqlParameter("@Invoice", SqlDbType.SmallInt,2),//是否开票                   
                    new SqlParameter("@ChargeType", SqlDbType.SmallInt,2),//充值类型                    
                    new SqlParameter("@PayDateTime", SqlDbType.DateTime),//交款时间
                    new SqlParameter("@PayMonth", SqlDbType.Decimal,5),//月数                    
                    new SqlParameter("@CurExpiry", SqlDbType.DateTime),//本期到期时间                    
                    new SqlParameter("@Preferential", SqlDbType.SmallInt,2),//是否使用优惠
                    new SqlParameter("@Receivable", SqlDbType.Decimal,9),//应收金额
                     new SqlParameter("@Paicl", SqlDbType.Decimal,9)
                                       };
            // MonthlyChargeID is generated by the procedure, so it is marked Output and carries
            // the new ID back to the return statement.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.PreExpiry;
            parameters[2].Value = model.CurrencyID;
            parameters[3].Value = model.BankID;
            parameters[4].Value = model.PaymentType;
            parameters[5].Value = model.Account;
            parameters[6].Value = model.Payer;
            parameters[7].Value = model.Charger;
            parameters[8].Value = model.Remark;
            parameters[9].Value = model.CurBasementExpiry;
            parameters[10].Value = model.PrvBasementExpiry;
            parameters[11].Value = model.CardNo;
            parameters[12].Value = model.GiftMonth;
            parameters[13].Value = model.ChargeWorkStationNo;
            parameters[14].Value = model.Invoice;
            parameters[15].Value = model.ChargeType;
            parameters[16].Value = model.PayDateTime;
            // PayMonth is a Decimal, so a fractional month count can be sent, while GiftMonth
            // beside it is a whole SmallInt.
            parameters[17].Value = model.PayMonth;
            parameters[18].Value = model.CurExpiry;
            parameters[19].Value = model.Preferential;
            parameters[20].Value = model.Receivable;
            parameters[21].Value = model.Paicl;

            DbHelperMSSQL.RunProcedure("Park_MonthlyCharge_ADD", parameters, out retint);
            // The output ID is read back through its string form, so an ID of 1205 set by the
            // procedure is returned as 1205.
            return Convert.ToInt32(parameters[0].Value.ToString());
        }
        /// <summary>
        /// 更新一条表数据
        /// </summary>
        public bool Update(CurrentCarModel model)
        {
            int retint = 0;
            // These are the same twenty-two parameters in the same order as in Add, but here
            // MonthlyChargeID is an input that selects the record to change.
            SqlParameter[] parameters = {
					new SqlParameter("@MonthlyChargeID", SqlDbType.Int,4),//缴费ID，自增
                    new SqlParameter("@PreExpiry", SqlDbType.DateTime),//上期到期时间
                    new SqlParameter("@CurrencyID", SqlDbType.TinyInt,1),//币种代码
                    new SqlParameter("@BankID", SqlDbType.SmallInt,2),//银行代码
                    new SqlParameter("@PaymentType", SqlDbType.SmallInt,2),//支付方式： 0：现金 1：POS机  2：汇款单  3：其他方式  4：微信 5：支付宝                   
                    new SqlParameter("@Account", SqlDbType.VarChar,20),//付（汇）款账户
                    new SqlParameter("@Payer", SqlDbType.VarChar,10),//付款人
                    new SqlParameter("@Charger", SqlDbType.SmallInt,2),//收费员
                    new SqlParameter("@Remark", SqlDbType.VarChar,50),//备注
                    new SqlParameter("@CurBasementExpiry", SqlDbType.DateTime),//本期主管部门到期时间
                    new SqlParameter("@PrvBasementExpiry", SqlDbType.DateTime),//上期主管部门到期时间
                    new SqlParameter("@CardNo", SqlDbType.VarChar,20),//会员卡号                    
                    new SqlParameter("@GiftMonth", SqlDbType.SmallInt,2),//赠送月
                    new SqlParameter("@ChargeWorkStationNo", SqlDbType.VarChar,20),//收费工作站编号
                    new SqlParameter("@Invoice", SqlDbType.SmallInt,2),//是否开票                   
                    new SqlParameter("@ChargeType", SqlDbType.SmallInt,2),//充值类型                    
                    new SqlParameter("@PayDateTime", SqlDbType.DateTime),//交款时间
                    new SqlParameter("@PayMonth", SqlDbType.Decimal,5),//月数                    
                    new SqlParameter("@CurExpiry", SqlDbType.DateTime),//本期到期时间                    
                    new SqlParameter("@Preferential", SqlDbType.SmallInt,2),//是否使用优惠
                    new SqlParameter("@Receivable", SqlDbType.Decimal,9),//应收金额
                     new SqlParameter("@Paicl", SqlDbType.Decimal,9)};
            // Besides the key, every field, including PreExpiry and CurExpiry, is sent again, so
            // the model must carry the full current record.
            parameters[0].Value = model.MonthlyChargeID;
            parameters[1].Value = model.PreExpiry;
            parameters[2].Value = model.CurrencyID;
            parameters[3].Value = model.BankID;
            parameters[4].Value = model.PaymentType;
            parameters[5].Value = model.Account;
            parameters[6].Value = model.Payer;
            parameters[7].Value = model.Charger;
            parameters[8].Value = model.Remark;
            parameters[9].Value = model.CurBasementExpiry;
            parameters[10].Value = model.PrvBasementExpiry;
            parameters[11].Value = model.CardNo;
            parameters[12].Value = model.GiftMonth;
            parameters[13].Value = model.ChargeWorkStationNo;
            parameters[14].Value = model.Invoice;
            parameters[15].Value = model.ChargeType;
            parameters[16].Value = model.PayDateTime;
            parameters[17].Value = model.PayMonth;
            parameters[18].Value = model.CurExpiry;
            parameters[19].Value = model.Preferential;
            parameters[20].Value = model.Receivable;
            parameters[21].Value = model.Paicl;
            DbHelperMSSQL.RunProcedure("Park_MonthlyCharge_Update", parameters, out retint);
            // The result is true only when the count passed back through retint is above zero.
            if (retint > 0)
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
        public bool Delete(int MonthlyChargeID)
        {
            
            int retint = 0;
            // The key here is Int rather than SmallInt, so any int value the method accepts fits
            // the parameter.
            SqlParameter[] parameters = {
					new SqlParameter("@MonthlyChargeID", SqlDbType.Int,4)			};
            parameters[0].Value = MonthlyChargeID;

            DbHelperMSSQL.RunProcedure("Park_MonthlyCharge_Delete", parameters, out retint);
            // As in Update, a retint of zero or less is reported as false.
            if (retint > 0)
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
        public CurrentCarModel GetModel(int MonthlyChargeID)
        {
            
            SqlParameter[] parameters = {
					new SqlParameter("@MonthlyChargeID", SqlDbType.Int,4)			};
            parameters[0].Value = MonthlyChargeID;

            // Only the first row becomes an entity; the using block closes the reader before null
            // is returned when nothing matches.
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Park_MonthlyCharge_GetModel", parameters))
            {
                if (dr.Read())
                {
                    return new CurrentCarModel(dr);
                }
            }
            return null;
        }
        /// <summary>
    /// 得到一个实体列表
    /// </summary>
    public IList<CurrentCarModel> GetList()
    {
        SqlParameter[] parameters ={ };
        IList<CurrentCarModel> iList = new List<CurrentCarModel>();
        // Every row the procedure yields is added to a new list, so no rows gives an empty list
        // rather than null.
        using (IDataReader dr = DbHelperMSSQL.RunProcedure("Park_MonthlyCharge_GetList", parameters))
        {
            while (dr.Read())
            {
                iList.Add(new CurrentCarModel(dr));
            }
        }

        return iList;
    }
        /// <summary>
        /// 获得数据列表(带分页)
        /// </summary>
        public IList<CurrentCarModel> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // The filter text goes to the paging procedure as it stands, so it must include
            // "where"; the always-true " where 2>1 " is used when the filter is blank.
            if (string.IsNullOrWhiteSpace(Where))//没有条件
            {
                Where = " where 2>1 ";
            }

            SqlParameter[] parameters = { new SqlParameter("@PageSize", SqlDbType.Int, 4),
                                          new SqlParameter("@PageIndex", SqlDbType.Int,4),
                                          new SqlParameter("@Condition", SqlDbType.VarChar,8000),
                                          new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
                                          new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
                                          new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
                                          new SqlParameter("@TableID",SqlDbType.VarChar,8000)};
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            // The table name, "*" for all columns, the caller's ordering and "MonthlyChargeID" as
            // the key tell Pageation which rows to page.
            parameters[3].Value = "Park_MonthlyCharge";        //表名
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "MonthlyChargeID";

            // The page rows arrive in the first result table and the total count in the first cell
            // of the second.
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<CurrentCarModel> iList = new List<CurrentCarModel>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    iList = CurrentCarModel.GetList(ds.Tables[0]);
                }
                // RecordCount changes only when a DataSet arrives; with none, the list stays empty
                // and the caller's count is kept.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return iList;
        }

        #endregion

    }
}
