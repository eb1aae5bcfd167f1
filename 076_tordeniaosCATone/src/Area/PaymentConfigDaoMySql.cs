/*
 * Saves payment-system configurations for MySQL by overriding two write methods of
 * PaymentConfigDaoSqlServer, while its SQL builders and read methods are reused. The upsert runs
 * an UPDATE first and an INSERT only when no row matched, and settlement rates are written one
 * statement per pay type.
 */
using System;
using tordenia.os.Util;
using tordenia.os.Park.Area;
using tordenia.os.Common;

namespace tordenia.os.CATone.Area
{
    /// <summary>
    /// 支付系統配置檯接口
    /// </summary>
    public class PaymentConfigDaoMySql : PaymentConfigDaoSqlServer
    {
        #region PaymentConfigDao members

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="paymentConfig"></param>
        /// <returns></returns>
        public override int UpdatePaymentConfig(PaymentConfigModel paymentConfig)
        {
            // One timestamp fills both missing dates, so a new record gets equal create and update
            // times.
            DateTime dt = DateTime.Now;

            if (DateUtil.IsEmpty(paymentConfig.CreateDate))
            {
                paymentConfig.CreateDate = dt;
            }
            if (DateUtil.IsEmpty(paymentConfig.UpdateDate))
            {
                paymentConfig.UpdateDate = dt;
            }

            string sqlUpdate = GetUpdateSql(paymentConfig);
            int i = DBAccessor.ExecuteNonQuery(sqlUpdate);
             
            // Zero rows affected means no row has this AreaID and PaySystem, so the model is
            // inserted and the insert's count is returned instead.
            if(i == 0){
               string sqlInsert = GetInsertSql(paymentConfig);
              i = DBAccessor.ExecuteNonQuery(sqlInsert);
            }
            
            return i;
        }

        /// <summary>
        /// 更新缴费系统的结算比例
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="payTypes"></param>
        /// <param name="settlementRates"></param>
        /// <returns></returns>
        public override int UpdateSettlementRates(int areaId, int[] payTypes, decimal[] settlementRates)
        {
            int cnt = 0;
            // payTypes[i] is paired with settlementRates[i], so the rate array needs at least as
            // many items; the result sums each UPDATE's count, and an empty payTypes returns 0.
            for (int i = 0; i < payTypes.Length; i++)
            {
                string sql = string.Format("UPDATE Cat_PaymentConfig SET SettlementRate={2},LMDateTime={3} WHERE AreaID={0} AND PaySystem={1};", areaId, payTypes[i], settlementRates[i], GetFieldValueSql(DateTime.Now));
                cnt += DBAccessor.ExecuteNonQuery(sql);
            }
            return cnt;
        }

        #endregion
    }
}
