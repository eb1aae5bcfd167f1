using tordenia.os.Acss;
using tordenia.os.CATone;
using tordenia.os.Common;
using tordenia.os.Gate;
using tordenia.os.Park;
using tordenia.os.WSProxy;
using System;

namespace tordenia.WSConsole
{
    /// <summary>
    /// The fields are eight ushort values in the order year, month, day of week, day, hour, minute,
    /// second, milliseconds; reordering them changes the memory layout.
    /// </summary>
    public struct SystemTime
    {
        public ushort wYear;
        public ushort wMonth;
        public ushort wDayOfWeek;
        public ushort wDay;
        public ushort wHour;
        public ushort wMinute;
        public ushort wSecond;
        public ushort wMiliseconds;
    }

    /// <summary>
    /// app类型
    /// </summary>
    public enum AppType
    {
        /// <summary>
        /// winform
        /// </summary>
        WinForm,
        /// <summary>
        /// 控制台
        /// </summary>
        Console
    }

    /// <summary>
    /// 落闸类型
    /// </summary>
    public enum UpLoadTypeEnum
    {
        /// <summary>
        /// 只入场
        /// </summary>
        OlnyIn = 0,
        /// <summary>
        /// 已出场
        /// </summary>
        Outed,
        /// <summary>
        /// 已出场但有有数据可以入场
        /// </summary>
        OutedIn,
        /// <summary>
        /// 出场时入场
        /// </summary>
        OutIn,
        /// <summary>
        /// 出场中
        /// </summary>
        OutIned
    }
}
