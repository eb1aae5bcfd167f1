using System.Collections.Generic;

namespace tordenia.os.CATone.Msg
{
    /// <summary>
    /// 模板短信数据库操作接口
    /// </summary>
    public interface TempMsgConfigDao
    {
        /// <summary>
        /// 获取模板配置
        /// </summary>
        /// <param name="tempId">模板ID</param>
        TempMsgConfigModel GetTempMsgConfig(int tempId);

        /// <summary>
        /// 获取模板配置
        /// </summary>
        /// <param name="msgType">消息类型</param>
        /// <param name="platformType">平台类型</param>
        TempMsgConfigModel GetTempMsgConfig(int msgType, int platformType);

        /// <summary>
        /// 获取所有的模板配置
        /// </summary>
        List<TempMsgConfigModel> GetTempMsgConfigList();

        /// <summary>
        /// 更新平台模板ID
        /// </summary>
        /// <param name="tempId">模板ID</param>
        /// <param name="platformTempId">平台模板ID</param>
        int UpdatePlatformTempID(int tempId, string platformTempId);
    }
}
