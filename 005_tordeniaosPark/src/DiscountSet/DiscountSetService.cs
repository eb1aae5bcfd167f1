/*
 * Exposes the two DiscountSetDao reads with the same signatures as a WCF service contract, so each
 * is callable as a remote operation.
 */
using tordenia.os.Util;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.ServiceModel;

namespace tordenia.os.Park.DiscountSet
{
    [ServiceContract]
    public interface DiscountSetService
    {
        [OperationContract]
        List<DiscountSetModel> GetDiscountSetList(int businessID);

        [OperationContract]
        DiscountSetModel GetDiscountSet(int businessID, int discountID);
    }
}
