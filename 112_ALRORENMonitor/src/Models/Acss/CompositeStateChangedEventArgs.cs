/*
 * Event arguments reporting that a state of a given StateType moved from OldState to NewState; the
 * values are set once in the constructor and are read-only afterwards.
 */
using System;

namespace ALROREN.Monitor.Models.Acss
{
    /// <summary>
    /// 状态变化事件参数
    /// </summary>
    public class CompositeStateChangedEventArgs : EventArgs
    {
        /// <summary>
        /// 前状态
        /// </summary>
        public int OldState { get; private set; }

        /// <summary>
        /// 后状态
        /// </summary>
        public int NewState { get; private set; }

        /// <summary>
        /// 状态类型
        /// </summary>
        public StateType StateType { get; private set; }

        public CompositeStateChangedEventArgs(StateType type, int oldState, int newState)
        {
            this.StateType = type;
            OldState = oldState;
            NewState = newState;
        }
    }
}
