/*
 * 门禁推送数据包
 */
using System;
using ALROREN.AM.Entity;
using ALROREN.AM.Unity;
using System.Threading;
using MELTERIA.Entity;
using ALROREN.Monitor.CaCenter;
using ALROREN.Monitor.Models.Acss;

namespace ALROREN.Monitor.Models.Notify
{
    /// <summary>
    /// 通知包
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class NoticePackage<T>
    {
        /// <summary>
        /// 控制器
        /// </summary>
        public Controller Controller { get; set; }

        /// <summary>
        /// 发生时间
        /// </summary>
        public DateTime OccurTime { get; set; }

        public int SendCount { get; set; } = 0;

        /// <summary>
        /// Raw state code from the source; the door notify worker adds 1000 for status pushes and
        /// 2000 for fault pushes, so 3 becomes 1003 or 2003.
        /// </summary>
        public int OriginState { get; set; } = 0;

        /// <summary>
        /// Picks the send path in DoorUnitNotifyWork, where only DoorStatus and DoorFault are sent
        /// and other types are dequeued and dropped.
        /// </summary>
        public NoticeType NoticeType { get; set; }

        /// <summary>
        /// 通知包内容
        /// </summary>
        public T Content { get; set; }

        /// <summary>
        /// Stores every argument as given, with no null checks on controller or content.
        /// </summary>
        public NoticePackage(Controller controller, NoticeType noticeType, DateTime occurTime, int originState, T content)
        {
            NoticeType = noticeType;
            Controller = controller;
            OccurTime = occurTime;
            Content = content;
            OriginState = originState;
        }
    }
}
