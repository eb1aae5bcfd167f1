/*
 * WCF contract over gate entry/exit records. Add returns a bare int while the other operations
 * return ResResult.
 */
using tordenia.os.Util;
using System.ServiceModel;

namespace tordenia.os.CATone.GateInOut
{
    [ServiceKnownType(typeof(GateInOutModel))]
    [ServiceContract]
    public interface GateInOutService
    {
        //查询出入口
        [OperationContract]
        ResResult GetList(GateInOutCondition condition, int rowCount, int pageNo);
        [OperationContract]
        int Add(GateInOutModel model);
        [OperationContract]
        ResResult Get(int autoId);
    }
}
