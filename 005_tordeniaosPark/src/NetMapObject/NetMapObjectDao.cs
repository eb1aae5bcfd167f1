using tordenia.os.Util;
using tordenia.os.Pub;

namespace tordenia.os.Park.NetMapObject
{
    /// <summary>
    /// 二维码相关操作接口
    /// Data access for NetMapObject, keyed by a string number.
    /// </summary>
    public interface NetMapObjectDao
    {
        /// <summary>
        /// 根据二维码编号获取二维码信息
        /// </summary>
        /// <param name="no">二维码编号</param>
        NetMapObjectModel GetNetMapObject(string no);
    }

}
