/*
 * Reads discount settings for a business, either all of them or one chosen by discount ID.
 */
using tordenia.os.Util;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace tordenia.os.Park.DiscountSet
{
    public interface DiscountSetDao
    {
        List<DiscountSetModel> GetDiscountSetList(int businessID);

        DiscountSetModel GetDiscountSet(int businessID, int discountID);
    }
}
