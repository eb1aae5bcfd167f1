/*
 * Marks a parking charge as paid when a payment notice comes in. It looks up the newest
 * Park_WaitPost row for the car with CalcType -100, then runs the stored procedure
 * Post_ParkingChargeEx with that row's id and a POS number built from the order.
 * ParkWaitPostDBResult turns each result row into a ParkWaitPostPack.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

using tordenia.os.Util;

namespace tordenia.os.Custom.RENROFEN
{
	public partial class OrderDataDaoSqlServer : DaoBase, OrderDataDao, DBResultSetProcessor
	{
		/// <summary>
		/// {0} is placed inside quotes and must already have its single quotes doubled; {1} is
		/// numeric. "top 1 … order by OutDateTime desc" keeps only the latest row.
		/// </summary>
		private const string SQL_GET_Park_WaitPost = "select top 1 CalcType,OutDateTime,CardId,AutoId as CalcID, OrderNo \r\n                                                        from Park_WaitPost \r\n                                                        where CardId='{0}' and CalcType={1} \r\n                                                        order by OutDateTime desc;\r\n                                                        ";

        /// <summary>
        /// 缴费通知订单支付完成
        /// </summary>
        /// <param name="req"></param>
        /// <returns>缴费成功返回true;缴费失败返回false</returns>
        public bool PayedNotify(PayedNotifyReqPack req)
        {
            // Example: OrderNo "A1" with PayType 3 gives "A1pay_type3".
            string posNumber = req.OrderNo+"pay_type" + req.PayType;
            // With no row at CalcType -100 for this car, the method returns false without running
            // the procedure.
            ParkWaitPostPack val = GetParkWaitPostPackByCardId(req.CarNo,-100);
            if (val == null)
            {
                return false;
            }
            DBAccessor.CreateParameters(5);
            DBAccessor.AddParameters(0, "@CardId", req.CarNo);
            DBAccessor.AddParameters(1, "@PostFlag", 1);
            // The procedure's PayType is always 22. req.PayType only appears in the POSNumber
            // text.
            DBAccessor.AddParameters(2, "@PayType", 22);
            DBAccessor.AddParameters(3, "@CalcId", val.CalcID);
            DBAccessor.AddParameters(4, "@POSNumber", posNumber);
            int result = DBAccessor.ExecuteNonQuery(CommandType.StoredProcedure, "Post_ParkingChargeEx");
            // True only when the procedure reports at least one affected row.
            return result > 0;
        }

        public ParkWaitPostPack GetParkWaitPostPackByCardId(string cardId, int calcType)
        {
            List<ParkWaitPostPack> param = new List<ParkWaitPostPack>();
            StringBuilder stringBuilder = new StringBuilder();
            // Doubling single quotes keeps the card id inside its SQL string literal. A null card
            // id becomes an empty string.
            stringBuilder.AppendFormat(SQL_GET_Park_WaitPost, (cardId ?? string.Empty).Replace("'", "''"), calcType);
            param = DBAccessor.Query<ParkWaitPostPack>(stringBuilder.ToString(), (DBResultSetProcessor)new ParkWaitPostDBResult(), new object[0]);
            ParkWaitPostPack result = ((param != null && param.Count > 0) ? param[0] : null);
            return result;
        }

        public class ParkWaitPostDBResult : DBResultSetProcessor
        {
            public object ProcessResultSet(DataRow row)
            {
                ParkWaitPostPack o = new ParkWaitPostPack();
                // CalcID, the aliased AutoId, is read without a DBNull check. The other columns
                // keep their defaults when NULL.
                o.CalcID = Convert.ToInt32(row["CalcID"]);
                if (!DBNull.Value.Equals(row["CalcType"]))
                {
                    o.CalcType = Convert.ToInt32(row["CalcType"]);
                }
                if (!DBNull.Value.Equals(row["OutDateTime"]))
                {
                    o.OutDateTime = Convert.ToDateTime(row["OutDateTime"]);
                }
                if (!DBNull.Value.Equals(row["CardId"]))
                {
                    o.CardId = Convert.ToString(row["CardId"]);
                }
                if (!DBNull.Value.Equals(row["OrderNo"]))
                {
                    o.OrderNo = Convert.ToString(row["OrderNo"]);
                }
                return o;
            }
        }
    }
}
