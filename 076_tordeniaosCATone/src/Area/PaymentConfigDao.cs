/*
 * Data access for payment configurations, read by area or by user and written one model at a time.
 * Deletion covers a whole area or one PayType in it, and settlement rates are updated in bulk from
 * two arrays.
 */
using System.Collections.Generic;
using tordenia.os.Common;
using tordenia.os.Park;
using tordenia.os.Park.Area;

namespace tordenia.os.CATone.Area
{
    public interface PaymentConfigDao
    {
        List<PaymentConfigModel> GetPaymentConfigsByUserId(int userId);

 	    List<PaymentConfigModel> GetPaymentConfigs(int areaId);

	    int InsertPaymentConfig(PaymentConfigModel paymentConfig);

  	    int UpdatePaymentConfig(PaymentConfigModel paymentConfig);

        int UpdateSettlementRates(int areaId, int[] payTypes, decimal[] settlementRates);

	    int DeletePaymentConfig(int areaId);

	    int DeletePaymentConfig(int areaId, PayType paySystem);
    }
}
