/*
 * Streams a firmware file to one numbered driver board on each controller device in a list, and
 * reports every step through the ProgressChanged event. Download reads the whole file once. For
 * each device it then runs a fixed sequence: a start command, a retried prepare check, numbered
 * 64-byte packets plus one shorter tail packet, and an end command. A failure on one device raises
 * a failed event at 100 percent and moves on to the next device. A subscriber that sets Cancel on
 * a progress event stops the whole run. The device list, board number, file path and translator
 * are all fixed by the constructor.
 */
using NORLALIX.DeviceDeploy;
using NORLALIX.DeviceDeploy.Models;
using TordeNia.CardSystem.Function;
using TordeNia.Common.Localization;
using System;
using System.Collections.Generic;
using System.IO;
using NORLALIX.Packages;
using NORLALIX.Business.SDK.CaCenter;
using System.Threading;
using System.Net.Http;
using System.Net.Http.Headers;

namespace NORLALIX.Business
{
    public class DriverBoardUpgradeService : IControllerDownloadService, ITranslate
    {
        /// <summary>
        /// 升级进度程序
        /// </summary>
        public event EventHandler<ControllerDownloadProgressEventArgs> ProgressChanged;

        /// <summary>
        /// 升级时的进度
        /// </summary>
        protected int _progress = 0;
        /// <summary>
        /// 要升级的通道控制机
        /// </summary>
        protected List<ControllerDevice> _devices = new List<ControllerDevice>();
        /// <summary>
        /// 翻译器
        /// </summary>
        protected ITranslate _translate = null;
        /// <summary>
        /// 要要升级的驱动板编号
        /// </summary>
        protected int _driverBoardNo = 0;
        /// <summary>
        /// 要烧验的文件
        /// </summary>
        protected string _file = string.Empty;

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="devices"></param>
        /// <param name="driverBoardNo"></param>
        /// <param name="file"></param>
        /// <param name="translate"></param>
        public DriverBoardUpgradeService(List<ControllerDevice> devices, int driverBoardNo, string file, ITranslate translate)
        {
            _devices = devices;
            _driverBoardNo = driverBoardNo;
            _file = file; 
            _translate = translate;
        }
        /// <summary>
        /// 翻译
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public string T(string text)
        {
            // With no translator supplied, the text is returned unchanged, so messages still read,
            // only untranslated.
            if (_translate == null)
            {
                return text;
            }
            return _translate.T(text);
        }
        /// <summary>
        /// 升级
        /// </summary>
        public virtual void Download()
        {
            #region 建烧死记

            // The file is read whole into memory before any device is touched, so one read serves
            // every device. An unreadable path throws out of Download before any event is raised.
            int allPacketCount = 0;
            FileInfo info = new FileInfo(this._file);
            FileStream fs = File.OpenRead(info.FullName);
            byte[] allFileData = new byte[fs.Length];
            fs.Read(allFileData, 0, allFileData.Length);
            fs.Close();

            // allPacketCount1 counts the full 64-byte packets, and allPacketCount adds one when
            // there is a shorter tail. For example, a 130-byte file gives 2 full packets, a 2-byte
            // tail and an allPacketCount of 3, while a 128-byte file gives 2 and 2.
            int allPacketCount1 = allFileData.Length / 64;
            allPacketCount = allPacketCount1;
            if (allFileData.Length % 64 > 0)
            {
                allPacketCount++;
            }

            #endregion

            foreach (var device in this._devices)
            {
                string msg = string.Empty;
                int thiscount = 0;
                bool packetFailed = false;

                // A null entry is reported with a null sender and skipped, and the loop carries on
                // with the remaining devices.
                if (device == null)
                {
                    ControllerDownloadProgressEventArgs args = new ControllerDownloadProgressEventArgs()
                    {
                        Message = T("对象为空")+"<br/>",
                        ProgressPercentage = 100,
                        Success = false
                    };
                    OnProgressChanged(null, args);
                    continue;
                }

                if (device.StartUpgradingDriverBoard(this._driverBoardNo) == false)
                {
                    msg = AddRed(string.Format("<br/>"+T("{0}通道控制机驱动板{1}升级失败!"), device.Address, this._driverBoardNo));
                    OnProgressChanged(device, new ControllerDownloadProgressEventArgs()
                    {
                        Message = msg,
                        ProgressPercentage = 100,
                        Success = false
                    });
                    continue;//继续下一个设备的升级
                }

                // The board gets two seconds after the start command before prepare is first
                // called.
                Thread.Sleep(2000);//延迟两秒钟

                #region 升级包验证

                // Prepare is retried with one-second pauses. allcount rises from 0 to 10 over the
                // failed tries, so the eleventh failure, about ten seconds in, marks the device as
                // failed.
                int allcount = 0;

                while (true)
                {
                    if (device.PrepareUpgradingDriverBoard(this._driverBoardNo, 0) == false)//第一步验正包
                    {
                        if (allcount < 10)
                        {
                            Thread.Sleep(1000);
                            allcount++;
                            continue;
                        }
                        else
                        {
                            msg = AddRed(string.Format("<br/>"+T("{0}通道控制机驱动板{1}升级失败!"), device.Address, this._driverBoardNo));
                            OnProgressChanged(device, new ControllerDownloadProgressEventArgs()
                            {
                                Message = msg,
                                ProgressPercentage = 100,
                                Success = false
                            });
                            packetFailed = true;
                            break;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
                #endregion
                if (packetFailed)
                {
                    continue;//继续下一个设备的升级
                }

                // Packets are numbered from 1 and copied out of the file buffer at offset
                // count*64. Only full packets go through this loop.
                for (int count = 0; count < allPacketCount1; count++)
                {
                    thiscount++;//这次已处理的
                    byte[] aOnePacketData = new byte[64];//从当前64个位置开始读取的数据
                    Array.Copy(allFileData, count * 64, aOnePacketData, 0, aOnePacketData.Length);

                    if (device.UpgradeDriverBoard(this._driverBoardNo, count + 1, aOnePacketData) == false)
                    {
                        // The bracketed suffix gives file length, packets tried so far and total
                        // packets, so the failure of the second of three packets in a 130-byte
                        // file reads [130,2/3].
                        msg = AddRed(string.Format("<br/>"+T("{0}通道控制机驱动板{1}升级失败!")+"[{2},{3}/{4}]", device.Address, _driverBoardNo,allFileData.Length,thiscount,allPacketCount));
                        ControllerDownloadProgressEventArgs args = new ControllerDownloadProgressEventArgs()
                        {
                            //这次已处理的，及其它数据,即总共要处理的,总的数据,以便在出错时能知道是在哪一步中出错
                            Message = msg,
                            ProgressPercentage = 100,
                            Success = false
                        };
                        OnProgressChanged(device, args);
                        packetFailed = true;
                        break;
                    }

                    #region 发送进度包

                    // Progress is measured against allPacketCount, which includes the tail. With
                    // three packets, the two full ones report 33 and 66, and a file that divides
                    // evenly into packets reaches 100 on its last packet.
                    _progress = (int)(((float)(count + 1) / (float)(allPacketCount)) * 100);
                    ControllerDownloadProgressEventArgs args2 = new ControllerDownloadProgressEventArgs()
                    {
                        Message = string.Empty,
                        ProgressPercentage = _progress,
                        Success = true
                    };
                    OnProgressChanged(device, args2);
                    // The same args object the subscriber received is checked afterwards. A
                    // handler that sets Cancel ends Download for this device and all later ones,
                    // and no end command is sent.
                    if (args2.Cancel)
                    {
                        return;
                    }

                    #endregion

                    // Each packet write is followed by a 100 ms pause before the next one.
                    Thread.Sleep(100);
                }
                if (packetFailed)
                {
                    continue;//继续下一个设备的升级
                }
                // The tail is sent as its own shorter array under the last packet number,
                // allPacketCount. If it fails, the end command is skipped for this device.
                if (allFileData.Length % 64 > 0)
                {
                    thiscount++;//这次已处理的
                    int nLeaveData = allFileData.Length % 64;
                    byte[] aLeaveDate = new byte[nLeaveData];
                    Array.Copy(allFileData, allPacketCount1 * 64, aLeaveDate, 0, aLeaveDate.Length);
                    if (device.UpgradeDriverBoard(this._driverBoardNo, allPacketCount, aLeaveDate) == false)
                    {
                        msg = AddRed(string.Format("<br/>" + T("{0}通道控制机驱动板{1}升级失败!") + "[{2},{3}/{4}]", device.Address, _driverBoardNo, allFileData.Length, thiscount, allPacketCount));
                        ControllerDownloadProgressEventArgs args = new ControllerDownloadProgressEventArgs()
                        {
                            //这次已处理的，及其它数据,即总共要处理的,总的数据,以便在出错时能知道是在哪一步中出错
                            Message = msg,
                            ProgressPercentage = 100,
                            Success = false
                        };
                        OnProgressChanged(device, args);
                        continue;//继续下一个设备的升级
                    }
                    Thread.Sleep(100);
                }

                // The end command runs only after every packet has succeeded. For an empty file no
                // packets are sent, and the device goes straight from prepare to end.
                if (device.EndUpgradingDriverBoard(this._driverBoardNo) == false)
                {
                    msg = AddRed(string.Format("<br/>"+T("{0}通道控制机驱动板{1}升级失败!"), device.Address, this._driverBoardNo));
                    var args = new ControllerDownloadProgressEventArgs()
                    {
                        Message = msg,
                        ProgressPercentage = 100,
                        Success = false
                    };
                    OnProgressChanged(device, args);
                    continue;//继续下一个设备的升级
                }
                msg = string.Format("<br/>"+T("{0}通道控制机驱动板{1}升级成功!"), device.Address, this._driverBoardNo);
                // Success is reported at 99 percent, not 100, so a subscriber must read Success
                // rather than the percentage to tell the two outcomes apart.
                ControllerDownloadProgressEventArgs argsResult = new ControllerDownloadProgressEventArgs()
                {
                    Message = msg,
                    ProgressPercentage = 99,
                    Success = true
                };
                OnProgressChanged(device, argsResult);
            }
        }
        /// <summary>
        /// 升级过程响应函数
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="args"></param>
        private void OnProgressChanged(ControllerDevice entity, ControllerDownloadProgressEventArgs args)
        {
            // Handlers run synchronously on the calling thread, so a slow handler delays the
            // upload.
            if (ProgressChanged != null) {
                ProgressChanged(entity, args);
            }
        }
        private string AddRed(string msg)
        {
            return Common.AddRed(msg);
        }
    }
}
