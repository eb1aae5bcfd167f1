// TordeNia.ParkLotSystem.Common.IProcessForVideo: a handler of the video detection SDK's analyser callbacks (written for this build from LotProcessBaseForVideo).
using System;

namespace TordeNia.ParkLotSystem.Common
{
    public interface IProcessForVideo
    {
        int Process(int lAnalyzerHandle, uint dwAlarmType, IntPtr pAlarmInfo, IntPtr pBuffer, uint dwBufSize, uint dwUser, int nSequence, IntPtr reserved);
        SystemStatus Status { get; set; }
        bool IsClose { get; }
    }
}
