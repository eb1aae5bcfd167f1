using System.ServiceModel;
using tordenia.os.Util;
using tordenia.os.Common;

namespace tordenia.os.Park.NetMapObject
{
    /// <summary>
    /// 二维码相关操作接口
    /// </summary>
    [ServiceKnownType(typeof(NetMapObjectModel))]    
    [ServiceContract]
    public interface NetMapObjectService 
    {
        /// <summary>
        /// 根据二维码编号获取二维码信息
        /// </summary>
        /// <param name="no">二维码编号</param>
        [OperationContract]
        ResResult GetNetMapObject(string no);  
    }
}
