using System.Collections.Generic;

namespace tordenia.os.CATone.Msg
{
    /// <summary>
    /// 模板字段数据库操作接口
    /// </summary>
    public partial interface TempMsgFieldDao
    {

        /// <summary>
        /// 添加模板字段
        /// </summary>
        /// <param name="field">模板字段信息</param>
        int AddTempMsgField(TempMsgFieldModel @field);
    }
}
