/*
 * Data-access contract that returns booking records as a list of BookModel.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace tordenia.os.Custom.BRADERA
{
    public interface BRADERABookDao
    {
        List<BookModel> GetBookDate();
    }
   
}
