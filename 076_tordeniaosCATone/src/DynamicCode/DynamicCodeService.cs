/*
 * WCF contract for dynamic codes exposing lookup, paged list, insert and expired cleanup. Unlike
 * DynamicCodeDao, it has no single-code delete.
 */
using tordenia.os.Common;
using tordenia.os.Util;
using System.ServiceModel;
namespace tordenia.os.CATone.DynamicCode
{
    [ServiceContract]
    [ServiceKnownType(typeof(DynamicCodeModel))]
    public interface DynamicCodeService
    {
        [OperationContract]
        ResResult GetDynamicCode(string dynamicCode);
        [OperationContract]
        ResResult GetDynamicCodeList(DynamicCodeModel condition,
            DBQueryFormat queryFormat = null);
        [OperationContract]
        ResResult AddDynamicCode(DynamicCodeModel model);
        [OperationContract]
        ResResult DeleteExpireDynamicCode();
    }
}
