/*
 * Sends raw bytes to a display through a camera's 485 pass-through, using one lazily created
 * HxSdkHanddler shared by all calls and retrying on failure.
 */
using TordeNia.ParkLotSystem.Common;
using TordeNia.ParkLotSystem.Server.SDK;
using TordeNia.ParkLotSystem.Server.SDK.HX;
using System;

namespace TordeNia.ParkLotSystem.Server.Video485.hx
{
    public class Video485strapper
    {
        private static ISdkHanddler _sdkHanddler = null;
        private static ISdkHanddler SdkHanddler
        {
            get
            {
                if (_sdkHanddler == null)
                {
                    _sdkHanddler = new HxSdkHanddler();
                }
                return _sdkHanddler;
            }
        }

        public static bool SetPlay(string ip, byte[] data, int tryNo = 0) {
            bool ret = false;
            // InitSdk is called on every attempt, including each retry.
            SdkHanddler.InitSdk(false);
            try
            {
                ret = SdkHanddler.SendBy485(ip, data);
            }
            catch (Exception ex)
            {
                Log.Error(string.Format("指定相机[{0}]通过485透传数据到显示屏时出现错误。", ip), ex);
            }
            //发送失败重试最大次数2次
            if (!ret && tryNo < 2)
            {
                tryNo++;
                return SetPlay(ip, data, tryNo);
            }
            return ret;
        }
    }
}
