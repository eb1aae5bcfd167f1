using System;

namespace ALROREN.Monitor.Models.Acss
{
    /// <summary>
    /// 卡片解锁事件
    /// </summary>
    public class CardOpenEventArgs : EventArgs
    {
        /// <summary>
        /// 开门方式
        /// 0	卡开门
        /// 1	指纹开门
        /// 2	卡+指纹开门
        /// 3	密码开门
        /// 4	密码+卡 开门
        /// 5	挂失的卡
        /// 6	黑名单中的卡
        /// 7	非法的卡(没有发放过的卡)
        /// 8	非法的时间段
        /// 9	非法的时区
        /// 10	禁止通行
        /// 11	禁止通行状态
        /// 12	间距开门时间没到
        /// 13	疲劳读卡时间间隔没到
        /// 14	卡未生效
        /// 15	卡已过失效期
        /// 16	非法到访者
        /// 17	没有按进/出，卡非法
        /// 18	卡密码不符
        /// 19	输入密码超时
        /// 20	多卡开门，第一张卡的状态
        /// 21	多卡开门，等待其他卡刷卡超时
        /// </summary>
        public int OpenMode { get; private set; }

        /// <summary>
        /// 卡片id
        /// </summary>
        public string CardId { get; private set; }

        /// <summary>
        /// 卡片材质
        /// </summary>
        public int CardMaterial { get; private set; }

        /// <summary>
        /// 卡片日期
        /// </summary>
        public DateTime UpdateTime { get; private set; }
    }
}
