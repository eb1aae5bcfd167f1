/*
 * Wraps one transparent serial channel of a camera device opened through the NetSDK client.
 * CreateTransComChannel opens the channel and stores its handle, SendTransComData writes bytes
 * with up to three attempts and then closes the channel, and DestroyTransComChannel releases the
 * handle. The close runs on a separate thread while the sender polls a status flag, so a hung
 * close blocks the caller only for a bounded time. Because that flag is static, every instance
 * shares it. The finalizer releases any handle still open.
 */
using TordeNia.ParkLotSystem.Common;
using TordeNia.ParkLotSystem.Entity;
using NetSDKCS;
using System;
using System.Configuration;
using System.Threading;

namespace TordeNia.ParkLotSystem.Server.Video485.dh
{
    public class TransComOpetate
    {
        /// <summary>
        /// Close status written by DestroyTransComChannel: -1 means pending, 0 means failed and 1
        /// means succeeded.
        /// </summary>
        private static Int32 _destroyPassed = -1;

        /// <summary>
        /// SDK handle of the open channel; IntPtr.Zero means no channel is open, and sends are then
        /// refused.
        /// </summary>
        public IntPtr lTransComChannel = IntPtr.Zero;

        public bool CreateTransComChannel(IntPtr lLoginID, EM_SerialType serialtype, int channelnumber, EM_BaudRate baudrate, EM_DataBits databits, EM_StopBits stopbits, EM_Parity parity, fTransComCallBack TransComCallBack)
        {
            try
            {
                Int32 ichannelnumber = 1;
                Log.Debug(string.Format("准备打开串口:{0},lTransComChannel:{1}", lLoginID, lTransComChannel));
                //开启串口
                lTransComChannel = NETClient.CreateTransComChannel(lLoginID, ichannelnumber, (uint)baudrate, (uint)databits, (uint)stopbits, (uint)parity, TransComCallBack, IntPtr.Zero);
                Log.Debug(string.Format("串口打开结果:{0},lTransComChannel:{1}", lLoginID, lTransComChannel));
                // A zero handle from the SDK means the open failed, so false is returned.
                if (lTransComChannel != IntPtr.Zero)
                {
                    return true;
                }
            }
            catch (NETClientExcetion e)
            {
                Log.Error(string.Format("串口打开时出现错误:{0},lTransComChannel:{1}", lLoginID, lTransComChannel), e);
            }
            return false;
        }

        /// <summary>
        /// 发送数据
        /// </summary>
        /// <param name="byDatas">待发送数据</param>
        /// <param name="ip">相机IP</param>
        /// <param name="sendNum">发送次数</param>
        /// <returns></returns>
        public bool SendTransComData(byte[] byDatas, string ip, int sendNum = 1)
        {
            Boolean result = false;

            if (lTransComChannel == IntPtr.Zero)
            {
                Log.Error(string.Format("Channel为0，相机透传数据失败:{0}", ip));
                return false;
            }

            try
            {
                string sendstring = "";
                // Each byte becomes the char with the same code only to build a readable log line;
                // the bytes themselves are sent unchanged.
                for (int i = 0; i < byDatas.Length; i++)
                {
                    sendstring = sendstring + Convert.ToChar(byDatas[i]);
                }

                Log.Debug(string.Format("相机准备透传数据:{0}\t,sendNum:{1}\t,ip:{2}\t,lTransComChannel:{3}", sendstring, sendNum, ip, lTransComChannel));
                result = NETClient.SendTransComData(lTransComChannel, byDatas);
                Log.Debug(string.Format("相机透传数据结果:{0}", result));

                // The interval is in milliseconds, since it is passed to Thread.Sleep; zero or a
                // negative value means no pause.
                int timeout = Convert.ToInt32(ConfigurationManager.AppSettings["TransComInterval"].ToString());
                bool isSuccess = false;
                // Success follows the SDK send result. With a positive interval the thread then
                // waits that many milliseconds before the channel is closed.
                if (result)
                {
                    isSuccess = true;
                    Log.Info(string.Format("相机透传数据成功:IP={0},Channel={1},Data={2},[{3}]。", ip, lTransComChannel, sendstring, sendNum));
                    if (timeout > 0)
                    {
                        Thread.Sleep(timeout);
                    }
                }
                else
                {
                    Log.Error(string.Format("相机透传数据失败:IP={0},Channel={1},Data={2},[{3}]。", ip, lTransComChannel, sendstring, sendNum));
                    sendNum++;
                }

                if (!isSuccess)
                {
                    // With the default sendNum of 1, failures at 1 and 2 recurse, while a failure
                    // at 3 raises it to 4 and stops, so at most three sends are made.
                    if (sendNum < 4)
                    {
                        // The retry closes the channel itself, and its result is returned.
                        return SendTransComData(byDatas, ip, sendNum);
                    }
                }
            }
            catch (NETClientExcetion e)
            {
                Log.Error(string.Format("相机透传数据时出现错误:IP={0},Channel={1},[{2}]:", ip, lTransComChannel, sendNum), e);
            }

            //关闭串口
            try
            {
                Thread closeTransComChanelThread = new Thread(new ThreadStart(DestroyTransComChannel));
                // Reset before the thread starts so the poll below cannot see a status left by an
                // earlier close.
                _destroyPassed = -1;
                closeTransComChanelThread.Start();

                // DeviceConnectTimeout counts seconds: with 5, the loop checks every 20 ms for at
                // most 5000 ms, then gives up and leaves the close thread running.
                for (int i = 0; i < Video485strapper.DeviceConnectTimeout * 1000; i += 20)
                {
                    if (_destroyPassed != -1)
                    {
                        break;
                    }

                    Thread.Sleep(20);
                }

                switch (_destroyPassed)
                {
                    case -1:
                        Log.Warn(string.Format("相机关闭串口超时:IP={0},Channel={1}。", ip, lTransComChannel));
                        break;
                    case 0:
                        Log.Error(string.Format("相机关闭串口失败:IP={0},Channel={1}。", ip, lTransComChannel));
                        break;
                    case 1:
                        Log.Debug(string.Format("相机关闭串口成功:IP={0},Channel={1}。", ip, lTransComChannel));
                        break;
                }
            }
            catch (Exception e)
            {
                Log.Error(string.Format("相机关闭串口时出现错误:IP={0},Channel={1}:", ip, lTransComChannel), e);
            }

            // The send result is returned whatever the close outcome.
            return result;
        }

        /// <summary>
        /// 关闭串口
        /// </summary>
        public void DestroyTransComChannel()
        {
            try
            {
                _destroyPassed = -1;
                bool result = NETClient.DestroyTransComChannel(lTransComChannel);
                if (result)
                {
                    // The handle is cleared only on success, so after a failed close the finalizer
                    // tries once more.
                    lTransComChannel = IntPtr.Zero;
                    _destroyPassed = 1;
                }
                else
                {
                    _destroyPassed = 0;
                }
            }
            catch (Exception e)
            {
                _destroyPassed = 0;
                Log.Error(string.Format("相机关闭串口时出现错误:Channel={0}:", lTransComChannel), e);
            }
        }

        /// <summary>
        /// Releases a channel that was never closed and swallows errors, because an exception
        /// escaping a finalizer would end the process.
        /// </summary>
        ~TransComOpetate()
        {
            if (lTransComChannel != IntPtr.Zero)
            {
                try
                {
                    NETClient.DestroyTransComChannel(lTransComChannel);
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
