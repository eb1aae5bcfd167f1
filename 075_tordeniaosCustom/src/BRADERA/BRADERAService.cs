using System.Collections.Generic;
using System.ServiceModel;

namespace tordenia.os.Custom.BRADERA
{ 
    /// <summary>
    /// Exposes the same booking query as BRADERABookDao over WCF.
    /// </summary>
    [ServiceContract]
    public interface BRADERAService
    {

        /// <summary>
        /// Takes no arguments, so callers always get the full booking list.
        /// </summary>
        [OperationContract]
        List<BookModel> GetBookDate();
    }
   
}
