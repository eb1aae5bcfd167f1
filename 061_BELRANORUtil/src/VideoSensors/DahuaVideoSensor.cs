/*
 * Declares the connection modes for a plate-recognition camera link and a rectangle of four 16-bit
 * edges that gives a vehicle's position.
 */
using BELRANOR.Packages.CardSystem.Rendania;
using System;
using System.Collections.Concurrent;

namespace BELRANOR.Util.VideoSensors
{
    /// <summary>
    /// Each even value is a base mode, and the next odd value is its WithPwd variant, which per the
    /// comments delivers results through the WITHPWD callback instead.
    /// </summary>
    public enum ConnectMode
    {
        Preview = 0, 		//预览模式。识别结果仅在NET_VLPR_CALLBACK_RECOGNITION_RESULTS_CB返回
        PreviewWithPwd = 1, 	//预览模式。识别结果仅在NET_VLPR_CALLBACK_RECOGNITION_RESULTS_WITHPWD_CB返回
        ImageDecode = 2, 	//图像解码模式。识别结果仅在NET_VLPR_CALLBACK_RECOGNITION_RESULTS_CB返回
        ImageDecodeWithPwd = 3, 	//图像解码模式。识别结果仅在NET_VLPR_CALLBACK_RECOGNITION_RESULTS_WITHPWD_CB返回
        StreamSeparated = 4,	//码流分离模式。识别结果仅在NET_VLPR_CALLBACK_RECOGNITION_RESULTS_CB返回
        StreamSeparatedWithPwd = 5	//码流分离模式。识别结果仅在NET_VLPR_CALLBACK_RECOGNITION_RESULTS_WITHPWD_CB返回
    };

    /// <summary>
    /// 车辆位置信息
    /// </summary>
    public struct ICE_RECT_S
    {
        public Int16 s16Left;
        public Int16 s16Top;
        public Int16 s16Right;
        public Int16 s16Bottom;
    }
}
