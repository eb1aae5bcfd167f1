
/*
 * Seven methods, one for each service-package kind, each take a file path and a file name and
 * return an empty string. None of them reads its arguments or touches the file system, and the
 * class holds no state, so the methods can be called in any order and on any instance.
 */
namespace tordenia.WSConsole
{
    /// <summary>
    /// 控制器通讯包解析器。
    /// </summary>
    public class PackageParserLandedor
    {
        /// <summary>
        /// BLE预约记录服务包。
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public string ReservationRecord(string filePath, string fileName)
        {
            // Null or nonexistent paths give the same empty string as valid ones.
            return "";
        }

        /// <summary>
        /// BLE增添或修改或删除黑白名单服务包。
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public string BlackAndWhiteList(string filePath, string fileName)
        {
            return "";
        }

        /// <summary>
        /// BLE开锁/关锁状态服务包。
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public string LockState(string filePath, string fileName)
        {
            return "";
        }

        /// <summary>
        /// BLE卡片续费及充值服务包。
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public string RenewAndRecharge(string filePath, string fileName)
        {
            return "";
        }

        /// <summary>
        /// 卡片增加或删除(扩展)服务包。
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public string CardAddOrDelete(string filePath, string fileName)
        {
            return "";
        }

        /// <summary>
        /// 临时停车服务包。
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public string TemporaryParking(string filePath, string fileName)
        {
            return "";
        }

        /// <summary>
        /// 线上缴费服务包。
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public string PaymentMessage(string filePath, string fileName)
        {
            // Like the other methods, this one gives callers an empty result for every input.
            return "";
        }
    }
}
