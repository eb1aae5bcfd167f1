/*
 * Declares stdcall P/Invoke entry points into the native SCPPRINT.dll for opening, initializing,
 * printing to, querying and closing a printer on a serial port. The class holds no state, so call
 * order and connection lifetime are left to the native library and its callers. Each function
 * returns a native int that is passed back unchanged; its meaning is defined by the library.
 */
using System;
using System.Runtime.InteropServices;

namespace TordeNia.Touch.Serial
{
    /// <summary>
    /// Every member is static extern, so the runtime loads the DLL on the first call; a missing DLL
    /// surfaces as DllNotFoundException at that call, not when the class is referenced.
    /// </summary>
    public class PrintJZ
    {

        /// <summary>
        /// 连接打印机
        /// </summary>
        /// <param name="PortNo">串口号</param>
        /// <param name="bBaudRate">波特率</param>
        /// <returns></returns>
        [DllImport("SCPPRINT.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int GFS_CMD_SCPPTR_OPEN(UInt32 PortNo, UInt32 bBaudRate);
        /// <summary>
        ///  打印机初始化
        /// </summary>
        /// <param name="n"></param>
        /// <returns></returns>
        [DllImport("SCPPRINT.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int GFS_CMD_SCPPTR_INIT(int n);
        /// <summary>
        /// 关闭打印机
        /// </summary>
        /// <returns></returns>
        [DllImport("SCPPRINT.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int GFS_CMD_SCPPTR_CLOSE();
        /// <summary>
        /// 打印
        /// </summary>
        /// <param name="ContentType"></param>
        /// <param name="lpPrintData"></param>
        /// <returns></returns>
        [DllImport("SCPPRINT.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int GFS_CMD_SCPPTR_PRINT(int ContentType, byte[] lpPrintData);

        [DllImport("SCPPRINT.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int GFS_INF_SCPPTR_STATUS();

        /// <summary>
        /// The [In] Byte parameter is marshaled as a single unsigned byte passed by value.
        /// </summary>
        [DllImport("SCPPRINT.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int GFS_CMD_SET_FONTSIZE([In]Byte cbFontSize);

        /// <summary>
        /// 打印结束切纸
        /// </summary>
        /// <param name="cbCutMode"></param>
        /// <param name="cbLines"></param>
        /// <returns></returns>
        [DllImport("SCPPRINT.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int GFS_CMD_SCPPTR_ENDDOC([In]Byte cbCutMode, [In]Byte cbLines);
    }
}
