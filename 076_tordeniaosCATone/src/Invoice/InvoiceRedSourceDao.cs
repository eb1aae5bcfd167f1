/*
 * Keeps the list of invoices waiting for a red reversal in Cat_InvoiceRedSource. The SQL Server
 * DAO reads the rows whose Status is 0 and sets a row's Status by invoice number. The MySQL DAO
 * reuses the same SQL unchanged. Setting a row's Status to anything other than 0 removes it from
 * the next pending list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using tordenia.os.Util;

namespace tordenia.os.CATone.Invoice
{
    /// <summary>
    /// 待红冲发票数据源（Cat_InvoiceRedSource）：Status 0 待红冲，1 已红冲
    /// </summary>
    public class InvoiceRedSourceModel : ResultData
    {
        /// <summary>
        /// 发票号码
        /// </summary>
        public string EInvoiceNumber { get; set; }

        /// <summary>
        /// 购方名称
        /// </summary>
        public string Gfmc { get; set; }

        /// <summary>
        /// 状态：0 待红冲，1 已红冲
        /// </summary>
        public int Status { get; set; }
    }

    /// <summary>
    /// 待红冲发票数据源的数据提供者
    /// </summary>
    public interface InvoiceRedSourceDao
    {
        /// <summary>
        /// 待红冲（Status 0）的发票
        /// </summary>
        List<InvoiceRedSourceModel> GetInvoiceRedSourceList();

        /// <summary>
        /// 修改发票数据源的状态
        /// </summary>
        int UpdateInvoiceRedSource(string eInvoiceNumber, int status);
    }

    public class InvoiceRedSourceDaoSqlServer : DaoBase, InvoiceRedSourceDao, DBResultSetProcessor
    {
        /// <summary>
        /// Only pending rows, with Status 0, are read, and they come back in no set order.
        /// </summary>
        private const string SQL_GET_LIST = "SELECT EInvoiceNumber,Gfmc,Status FROM Cat_InvoiceRedSource WHERE Status=0";
        private const string SQL_UPDATE_STATUS = "UPDATE Cat_InvoiceRedSource SET Status=@Status WHERE EInvoiceNumber=@EInvoiceNumber";

        /// <summary>
        /// A NULL Status leaves the model's default of 0.
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
            InvoiceRedSourceModel model = new InvoiceRedSourceModel();
            model.EInvoiceNumber = Convert.ToString(row["EInvoiceNumber"]);
            model.Gfmc = Convert.ToString(row["Gfmc"]);
            if (DBNull.Value != row["Status"])
            {
                model.Status = Convert.ToInt32(row["Status"]);
            }
            return model;
        }

        public List<InvoiceRedSourceModel> GetInvoiceRedSourceList()
        {
            return DBAccessor.Query<InvoiceRedSourceModel>(CommandType.Text, SQL_GET_LIST, this);
        }

        public int UpdateInvoiceRedSource(string eInvoiceNumber, int status)
        {
            // Two positional parameters are bound and then cleared after the update, so the shared
            // DBAccessor starts empty for the next command.
            this.DBAccessor.CreateParameters(2);
            this.DBAccessor.AddParameters(0, "@Status", status);
            this.DBAccessor.AddParameters(1, "@EInvoiceNumber", eInvoiceNumber);
            // Returns the number of rows changed: 0 when no row has that invoice number, and more
            // than one when the number appears more than once.
            int count = this.DBAccessor.ExecuteNonQuery(CommandType.Text, SQL_UPDATE_STATUS);
            this.DBAccessor.ClearParameters();
            return count;
        }
    }

    /// <summary>
    /// Inherits every query, so MySQL runs exactly the same SQL text.
    /// </summary>
    public class InvoiceRedSourceDaoMySql : InvoiceRedSourceDaoSqlServer
    {
    }
}
