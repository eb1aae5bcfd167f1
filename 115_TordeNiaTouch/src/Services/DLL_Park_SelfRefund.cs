/*
 * Writes one refund record to Park_SelfRefund through the DataService base, building the INSERT
 * text directly from the model's fields.
 */
namespace TordeNia.Touch.Services
{
    using TordeNia.Common.Data;
    using TordeNia.Touch.Models;
    using System;
    using System.Data;

    public class DLL_Park_SelfRefund : DataService
    {
        public DLL_Park_SelfRefund(string conn, DbType type) : base(conn, type)
        {
        }

        /// <summary>
        /// Converts any value to text and doubles its single quotes; a null becomes an empty
        /// string.
        /// </summary>
        private static string Escape(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// Returns true only when at least one row was inserted. Any exception, such as a failed
        /// connection, is swallowed and reported as false.
        /// </summary>
        public override bool insertPark_Refund(Park_SelfRefund model)
        {
            int rowsAffected = 0;
            try
            {
                string sqlStr = "insert into Park_SelfRefund (CardNo,RefundState , RefundOrder ,RefundMoney) values ('" + Escape(model.CardNo) + "','" + Escape(model.RefundState) + "','" + Escape(model.RefundOrder) + "','" + Escape(model.RefundMoney) + "')";
                using (DbContext context = base.CreateDbContext())
                {
                    rowsAffected = context.Excute(sqlStr);
                }
                if (rowsAffected > 0)
                {
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }
    }
}
