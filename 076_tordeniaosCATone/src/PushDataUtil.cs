/*
 * Collects multi-packet push data by sequence number in a static Hashtable, so that a complete set
 * can be picked up later. Only the credentials method is stored; packets for any other method are
 * dropped.
 */
namespace tordenia.os.CATone
{
    /// <summary>
    /// 推送数据帮助类
    /// </summary>
    public class PushDataUtil
    {
        /// <summary>
        /// 杭州公共服务平台推送-设备登录凭证写入指令方法
        /// </summary>
        public const string PUSH_METHOD_BELLENO_DEVICE_CREDENTIALS = "BellenoCatDeviceCredentialsController";

        #region 透传推送数据

        /// <summary>
        /// 保存伪透传推送数据
        /// </summary>
        /// <param name="pushData"></param>
        public static void AddPushData(PushData pushData)
        {
            // Example: with PackTotal 3, packets 1 and 2 are not finished and packet 3 is;
            // PackTotal 0 means a single push that is not split.
            var finished = pushData.PackTotal == 0 || pushData.PackTotal == pushData.CurrPackNo;
            switch (pushData.Method)
            {
                case PUSH_METHOD_BELLENO_DEVICE_CREDENTIALS:  //杭州公共服务平台设备登录凭证写入命令
                    // The same map is locked here and during removal; IsReceivedFinish is
                    // overwritten by each packet, so it reflects the one added most recently.
                    lock (_bellenoReceiveData)
                    {
                        ReceiveData rd = null;
                        if (_bellenoReceiveData.ContainsKey(pushData.SeqNo))
                        {
                            rd = _bellenoReceiveData[pushData.SeqNo] as ReceiveData;
                        }
                        else
                        {
                            rd = new ReceiveData(pushData.SeqNo);
                            _bellenoReceiveData.Add(pushData.SeqNo, rd);
                        }
                        rd.IsReceivedFinish = finished;
                        rd.PushDataList.Add(pushData);
                    }
                    break;
                default:
                    break;
            }
        }

        #endregion

        #region 杭州公共服务平台设备登录凭证

        /// <summary>
        /// 缓存的杭州公共服务平台设备登录凭证推送数据
        /// </summary>
        private static System.Collections.Hashtable _bellenoReceiveData = new System.Collections.Hashtable();

        /// <summary>
        /// 获取缓存的杭州公共服务平台设备登录凭证推送数据
        /// </summary>
        /// <param name="commandId"></param>
        /// <returns></returns>
        public static ReceiveData GetBellenoReceiveData(string commandId)
        {
            // Returns null when the id is unknown, still incomplete or already collected; a
            // finished entry is removed, so it can be taken only once.
            var rd = _bellenoReceiveData[commandId] as ReceiveData;
            if (rd != null && rd.IsReceivedFinish)
            {
                lock (_bellenoReceiveData)
                {
                    _bellenoReceiveData.Remove(commandId);
                }
                return rd;
            }
            return null;
        }

        #endregion
    }
}
