/*
 * Forwards to sm the requests for an IP range scan, traffic and red/green light commands in three
 * variants, and the automatic/manual brake mode. Apart from ScanIP, which first updates the
 * center's scan status, each method passes its arguments on unchanged. No checks are made here, so
 * any range rule on the byte and ushort values is left to sm.
 */
using System.Threading;
using System;



using TordeNia.Common.Data;

using TordeNia.CardSystem.Function;

using TordeNia.CardSystem.Server.Packages;
using ALROREN.Monitor.Devices;
using TordeNia.CardSystem.Server.Communicate;
using ALROREN.Monitor.Models;
using System.Diagnostics;


namespace ALROREN.Monitor.Services
{
    /// <summary>
    /// 功能模块服务功能，当底层数据接收到之后，各个模块的数据处理
    /// </summary>
    public partial class AcssDataService : DataServiceBase
    {
        

        #region 扫描ip号的相关事件

        int threadCount;//线程的总数
        int overThreadCount;//已经完成的线程数
        System.Diagnostics.Stopwatch watch;
        /// <summary>
        /// Sets the center's scan status to true before handing the start and end addresses to sm
        /// unchanged. This method does not reset that status.
        /// </summary>
        public void ScanIP(string startIP, string endIP)
        {
            Monitor.CaCenter.CenterStub.Instance().UpdateScanIPStatu(true);
          
            sm.ScanIP(startIP, endIP);

           
        }

        #endregion


        #region 进出场线路上红绿灯交通灯控制指令
        /// <summary>
        /// 红绿灯交通灯控制指令下发
        /// </summary>
        /// <param name="unitAddr">所在控制器单元地址</param>
        /// <param name="UnitId">设备编号，让其唯一</param>
        /// <param name="roadNum">线路编号</param>
        /// <param name="cmd">命令类型,1表示交通信号灯，2表示红灯和绿灯</param>
        /// <param name="trafficLightState">交通信号灯颜色状态，0表示全灭，1表示红灯亮，2表示绿灯亮，3表示黄灯亮</param>
        /// <param name="redLightState">控制红灯状态，0表示全灭，1表示红灯亮</param>
        /// <param name="greenLightState">控制绿灯状态，0表示全灭，2表示绿灯亮</param>
        /// <param name="durationTime">亮10秒为单位，一直亮到设定的时间</param>
        /// <param name="shineTime">闪烁的总时间，一直闪烁到设定的时间</param>
        /// <param name="FlashTime">亮灭的时间（毫秒）分别为设定的时间</param>
        /// <param name="textStyle">文本灯显示字样”0123 4567 89ABCDEF“</param>
        public void IssueTrafficTrafficLights(ushort unitAddr, int UnitId, byte roadNum, byte cmd, byte trafficLightState, byte redLightState, byte greenLightState, byte durationTime, byte shineTime, UInt16 FlashTime,UInt16 textStyle)
        {
            // The arguments go to sm in the same order as the parameters; nothing is validated or
            // converted here.
            sm.IssueTrafficTrafficLights(unitAddr, UnitId, roadNum, cmd, trafficLightState, redLightState, greenLightState, durationTime, shineTime, FlashTime, textStyle);
        }



        /// <summary>
        /// 红绿灯命令下发2
        /// </summary>
        public void IssueTrafficTrafficLights2(ushort unitAddr, int UnitId, byte roadNum, byte cmd, byte trafficLightState, byte redLightState, byte greenLightState, byte trafficLightState2, byte redLightState2, byte greenLightState2, byte durationTime, byte shineTime, UInt16 FlashTime, UInt16 textStyle, byte publisharea)
        {
            // Takes a second set of traffic, red and green light states plus publisharea, and
            // passes them on positionally.
            sm.IssueTrafficTrafficLights2(unitAddr, UnitId, roadNum, cmd, trafficLightState, redLightState, greenLightState, trafficLightState2, redLightState2, greenLightState2, durationTime, shineTime, FlashTime, textStyle, publisharea);
        }

        /// <summary>
        /// 红绿灯命令下发3
        /// </summary>
        public void IssueTrafficTrafficLights3(ushort unitAddr, int UnitId, byte roadNum, byte cmd, byte trafficLightState, byte redLightState, byte greenLightState, byte trafficLightState2, byte redLightState2, byte greenLightState2, byte trafficLightState3, byte redLightState3, byte greenLightState3, byte weektrafficLightState3, byte weekredLightState3, byte weekgreenLightState3, byte durationTime, byte shineTime, UInt16 FlashTime, UInt16 textStyle, byte publisharea,byte SpecialWeek)
        {
            // Many adjacent byte parameters are passed by position, so swapping two of them still
            // compiles and sends the wrong values without any error.
            sm.IssueTrafficTrafficLights3(unitAddr, UnitId, roadNum, cmd, trafficLightState, redLightState, greenLightState, trafficLightState2, redLightState2, greenLightState2, trafficLightState3, redLightState3, greenLightState3, weektrafficLightState3, weekredLightState3, weekgreenLightState3, durationTime, shineTime, FlashTime, textStyle, publisharea, SpecialWeek);
        }


        public void IssueAutoManualBrake(ushort unitAddr, int UnitId, byte autoManual)
        {
            // The autoManual byte is passed on as received; this method gives no meaning to its
            // values.
            sm.IssueAutoManualBrake(unitAddr, UnitId, autoManual);
        }

        #endregion

    }
}
