using System.Collections.Generic;

namespace tordenia.os.CATone.Msg
{
    /// <summary>
    /// 模板信息字段数据访问类
    /// </summary>
    public partial interface TempMsgFieldDao
    {
        #region 模板信息字段
        
        /// <summary>
        /// 获取模板信息字段列表
        /// </summary>
        /// <returns></returns>
        List<TempMsgFieldModel> GetTempMsgFieldList(int tempId);

        /// <summary>
        /// 获取模板信息字段列表
        /// </summary>
        /// <returns></returns>
        List<TempMsgFieldModel> GetTempMsgFieldList(int msgType, int platformType);

        /// <summary>
        /// 删除模板信息字段
        /// </summary>
        /// <param name="tempId"></param>
        /// <returns></returns>
        int DeleteTempMsgField(int tempId);

        #endregion

    }
}
