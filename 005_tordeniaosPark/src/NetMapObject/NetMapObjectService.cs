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
    public partial interface NetMapObjectService 
    {
    }
}
