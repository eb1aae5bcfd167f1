using System;
namespace tordenia.os.Park.AbnormalData
{
    //是否人工开闸
    public interface ManualOpenDao
    {
        /// <summary>
        /// 是否人工开闸
        /// </summary>
        /// <param name="cardInid">卡片流水号</param>
        /// <returns></returns>
        Boolean ExistManualOpen(long cardInid);
    }
}
