using System.ServiceModel;
using tordenia.os.Common;
using tordenia.os.Pub;
using System.Data.SqlClient;
using System.Data;

namespace tordenia.os.Park.InOutData
{
    /// <summary>
    /// 进出异常接口
    /// </summary>
    [ServiceContract]
    public interface InOutAbnormalDao
    {
        #region Public Methods
        /// <summary>
        /// 获取进出异常记录
        /// </summary>
        [OperationContract]
        DataTable GetAbnormalRecord();		
        #endregion

    }
}
