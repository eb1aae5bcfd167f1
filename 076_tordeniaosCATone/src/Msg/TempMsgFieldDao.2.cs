using System.Collections.Generic;

namespace tordenia.os.CATone.Msg
{
    /// <summary>
    /// 模板字段数据库操作接口
    /// </summary>
    public interface TempMsgFieldDao
    {
        /// <summary>
        /// 获取模板字段列表
        /// </summary>
        /// <param name="tempId">模板ID</param>
        /// <returns></returns>
        List<TempMsgFieldModel> GetTempMsgFieldList(int tempId);

        /// <summary>
        /// 获取模板字段列表
        /// </summary>
        /// <param name="msgType">消息类型</param>
        /// <param name="platformType">平台类型</param>
        /// <returns></returns>
        List<TempMsgFieldModel> GetTempMsgFieldList(int msgType, int platformType);

        /// <summary>
        /// 添加模板字段
        /// </summary>
        /// <param name="field">模板字段信息</param>
        int AddTempMsgField(TempMsgFieldModel @field);

        /// <summary>
        /// 删除模板的所有字段
        /// </summary>
        /// <param name="tempId">模板ID</param>
        int DeleteTempMsgField(int tempId);
    }
}
