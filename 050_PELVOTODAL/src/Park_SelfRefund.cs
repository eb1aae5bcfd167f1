/*
 * Records self-service refunds, updates them and the charge records tied to them, and reads them
 * back, all through DbHelperMSSQL. Each write fills a SqlParameter array by index from its
 * arguments or entity and calls a stored procedure. Success is judged from the count that
 * RunProcedure writes into its ref argument. Reads return one refund built from a data reader, a
 * page of refund-view rows plus a total count, or a raw DataSet for one refund order. The paged
 * read uses the same Pageation procedure and result shape as the other data classes.
 */
using System;
using System.Collections.Generic;
using TordeNia.CardSystem.Function;
using PELVOTO.Entity;
using System.Data.SqlClient;
using System.Data;
using PELVOTO.Interface;
namespace PELVOTO.DAL
{
    public class Park_SelfRefund : IPark_SelfRefund
    {
        /// <summary>
        /// 退款记录
        /// </summary>
        public int Add(PELVOTO.Entity.Park_SelfRefund modelRefund)
        {
            // Stays 0 unless RunProcedure writes a count back through the ref argument, and this
            // value is what the caller receives.
            int cmdResult = 0;

            SqlParameter[] parameters = {
					new SqlParameter("@CardNo", SqlDbType.VarChar,20),
					new SqlParameter("@RefundMoney", SqlDbType.Decimal),
					new SqlParameter("@RefundState", SqlDbType.TinyInt,1),
					new SqlParameter("@RefundTime", SqlDbType.DateTime),
                    new SqlParameter("@RefundOrder",SqlDbType.VarChar,50),
                    new SqlParameter("@DeviceName",SqlDbType.VarChar,50)
					};
            // Values are assigned by array index, so they must follow the order in which the
            // parameters were created above. Inserting a parameter in the middle shifts every
            // index after it.
            parameters[0].Value = modelRefund.CardNo;
            parameters[1].Value = modelRefund.RefundMoney;
            parameters[2].Value = modelRefund.RefundState;
            parameters[3].Value = modelRefund.RefundTime;
            parameters[4].Value = modelRefund.RefundOrder;
            parameters[5].Value = modelRefund.DeviceName;
            string descAlert;
            try
            {
                // Park_SelfRefund_ADD stores the refund row, and the count it reports through
                // cmdResult is returned as it is.
                DbHelperMSSQL.RunProcedure("Park_SelfRefund_ADD", parameters, ref cmdResult);
            }
            catch (Exception ex)
            {
                descAlert = ex.Message;
            }
            return cmdResult;
        }

        /// <summary>
        /// 修改FullChange字段为退款成功
        /// </summary>
        /// <param name="fullChange">退款是否成功</param>
        /// <param name="refundMoney">退款金额</param>
        /// <param name="orderNo">退款订单号</param>
        public bool UpdateLcdCharge(int fullChange, decimal refundMoney, string orderNo)
        {
            int cmdResult = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@FullChange", SqlDbType.TinyInt,1),
					new SqlParameter("@RefundMoney", SqlDbType.Decimal),
                    new SqlParameter("@OrderNo",SqlDbType.VarChar,50)
					};
            parameters[0].Value = fullChange;
            parameters[1].Value = refundMoney;
            parameters[2].Value = orderNo;
            DbHelperMSSQL.RunProcedure("Park_LcdCharge_Update", parameters, ref cmdResult);
            // True only when the procedure reports at least one affected row through cmdResult;
            // zero or a negative count gives false.
            if (cmdResult > 0)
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
        public PELVOTO.Entity.Park_SelfRefund GetModel(int AutoID)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
            parameters[0].Value = AutoID;

            // The reader is opened before the try, so the finally below closes it whether a row is
            // found, none is found, or the entity constructor throws.
            IDataReader dr = DbHelperMSSQL.RunProcedure("Park_SelfRefund_GetModel", parameters);
            try
            {
                // Only the first row is used; when the procedure yields none, control falls
                // through to return null.
                if (dr.Read())
                {
                    return new PELVOTO.Entity.Park_SelfRefund(dr);
                }
            }
            finally
            {
                if (dr != null) dr.Dispose();
            }
            return null;
        }
        
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(PELVOTO.Entity.Park_SelfRefund model)
        {
            int cmdresult = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@CardNo", SqlDbType.VarChar,20),
					new SqlParameter("@RefundMoney", SqlDbType.Decimal),
					new SqlParameter("@RefundState", SqlDbType.Int,2),
					new SqlParameter("@RefundTime", SqlDbType.DateTime),
					new SqlParameter("@Operator", SqlDbType.SmallInt,2),
                    new SqlParameter("@RefundOrder",SqlDbType.VarChar,50)
					};
            parameters[0].Value = model.AutoID;
            parameters[1].Value = model.CardNo;
            parameters[2].Value = model.RefundMoney;
            parameters[3].Value = model.RefundState;
            parameters[4].Value = model.RefundTime;
            parameters[5].Value = model.Operator;
            parameters[6].Value = model.RefundOrder;
            // Proc_Park_SelfRefund receives the whole entity keyed by AutoID, including Operator,
            // which Add does not send. Success again means cmdResult above 0.
            DbHelperMSSQL.RunProcedure("Proc_Park_SelfRefund", parameters, ref cmdresult);
            if (cmdresult > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public System.Collections.Generic.IList<PELVOTO.Entity.VW_Park_SelfRefund> GetListVW(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // A blank filter becomes a condition that is always true, so the pager always gets a
            // complete where clause. A caller-supplied Where must therefore carry its own where
            // keyword.
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }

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
            // Tells the pager to read the refund view, select every column, and use AutoID as the
            // key column for paging.
            parameters[3].Value = "VW_Park_SelfRefund";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";

            // The result is read as two tables: the page rows first, then a table whose first cell
            // is the total count.
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");

            System.Collections.Generic.IList<VW_Park_SelfRefund> List = new System.Collections.Generic.List<VW_Park_SelfRefund>();

            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    List = VW_Park_SelfRefund.GetList(ds.Tables[0]);
                }
                // RecordCount is set only when a DataSet comes back; otherwise the caller's value
                // is left as it was and the empty list is returned.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }

            return List;
        }

        /// <summary>
        /// 根据退款订单号获取自助退款信息
        /// </summary>
        public DataSet getSelfRefundByRO(string refundOrder)
        {
            // A null order becomes an empty string, and each single quote is doubled so the value
            // stays inside the SQL string literal, e.g. a'b is sent as 'a''b'.
            string strSql = string.Format("SELECT * FROM VW_Park_SelfRefund WHERE RefundOrder='{0}'",(refundOrder ?? string.Empty).Replace("'", "''"));

            DataSet ds = DbHelperMSSQL.Query(strSql);
            return ds;
        }
        /// <summary>
        /// 修改自动缴费记录表
        /// </summary>
        public bool UpdateSelfChargeRecord(string refundOrder, decimal dipenseAmount)
        {
            int cmdResult = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@RecordOrder", SqlDbType.VarChar,20),
					new SqlParameter("@DipenseAmount", SqlDbType.Decimal)
					};
            parameters[0].Value = refundOrder;
            parameters[1].Value = dipenseAmount;
            // Sends the refund order as @RecordOrder together with the dispensed amount. The
            // result is true only when cmdResult comes back above 0.
            DbHelperMSSQL.RunProcedure("Proc_UpdateSelfChargeRecord",parameters,ref cmdResult);
            if (cmdResult>0)
            {
                return true;
            }
            else
            {
                return false;
            }

        }
    }
}
