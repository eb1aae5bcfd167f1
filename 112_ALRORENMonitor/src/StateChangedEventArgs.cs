using System;

namespace ALROREN.Monitor
{
    /// <summary>
    /// 状态改变事件参数
    /// </summary>
    public class StateChangedEventArgs : EventArgs
    {
        #region 公共属性
        /// <summary>
        /// 原状态
        /// </summary>
        public int OldState { get; private set; }

        /// <summary>
        /// 新状态
        /// </summary>
        public int NewState { get; private set; }

        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="oldState"></param>
        /// <param name="newState"></param>
        public StateChangedEventArgs(int oldState, int newState)
        {
            // Both values are set only here; the private setters keep them read-only for handlers.
            OldState = oldState;
            NewState = newState;
        }
        #endregion
    }
}
