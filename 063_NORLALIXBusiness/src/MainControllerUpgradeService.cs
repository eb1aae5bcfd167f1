/*
 * Writes a firmware file to the main control board of every device in the list, one device after
 * another on the calling thread. Download reads the whole file once and splits it into 64-byte
 * sectors. For each device it checks which program the board runs; if the board runs normally, it
 * switches the board into upgrade mode and waits for confirmation through CheckStartStatus. It
 * then sends the full sectors, the shorter tail flagged as last, and an end command. Each outcome
 * goes out through ProgressChanged with the device as sender; a failure on one device moves on to
 * the next, and a handler setting Cancel stops the whole run.
 */
using System;
using System.Collections.Generic;
using NORLALIX.DeviceDeploy.Models;
using NORLALIX.Entity;
using System.Threading;
using NORLALIX.BLL;
using System.IO;
using NORLALIX.Packages;
using TordeNia.Common.Localization;
using TordeNia.CardSystem.Function;

namespace NORLALIX.Business
{
    public class MainControllerUpgradeService : IControllerDownloadService, ITranslate
    {
        public event EventHandler<ControllerDownloadProgressEventArgs> ProgressChanged;

        /// <summary>
        /// Percentage of the current device's sectors sent. It is recomputed after each full sector
        /// and is not reset between devices.
        /// </summary>
        protected int _progress;
        protected ITranslate _translate;
        protected string _file;
        /// <summary>
        /// The constructor replaces this list with the caller's list as given. Entries may be null,
        /// and each null entry is reported on its own.
        /// </summary>
        protected List<ControllerDevice> _devices = new List<ControllerDevice>();

        public MainControllerUpgradeService(
            List<ControllerDevice> devices, 
            string file,
            ITranslate translate)
        {
            _devices = devices;
            _file = file;
            _translate = translate;
        }

        /// <summary>
        /// Returns the text unchanged when no translator was passed to the constructor.
        /// </summary>
        public string T(string text)
        {
            if (_translate == null)
            {
                return text;
            }
            return _translate.T(text);
        }

        public virtual void Download()
        {
            int sectorsNum = 0;
            FileInfo fi = new FileInfo(_file);
            FileStream streamRead = File.OpenRead(fi.FullName);
            byte[] bytes = new byte[streamRead.Length];
            streamRead.Read(bytes, 0, bytes.Length);
            streamRead.Close();
            // For example, a 200-byte file gives 3 full sectors (192 bytes), an 8-byte tail and a
            // sectorsNum of 4. An empty file gives 0, so only the start and end commands reach the
            // board.
            int sectorsCanComplete = bytes.Length / 64;
            sectorsNum = sectorsCanComplete;
            if (bytes.Length % 64 > 0)
            {
                sectorsNum++;
            }
            foreach (ControllerDevice item in _devices)
            {
                string msg = null;
                int sectorsSent = 0;
                bool sectorFailed = false;
                if (item == null)
                {
                    ControllerDownloadProgressEventArgs ar = new ControllerDownloadProgressEventArgs()
                    {
                        Message = T("对象为空") + "<br/>",
                        ProgressPercentage = 100,
                        Success = false
                    };
                    OnProgressChanged(null, ar);
                    continue;
                }
                // The reported status decides how sending starts. NONE counts as failure,
                // UPGRADING means the board already waits for sectors, NORMAL_RUN first requests
                // upgrade mode and must see it confirmed, and any other value goes straight to
                // sending.
                switch (item.SearchSectorProgramRunningAt())
                {
                    case (int)SectorProgStatus.NONE:
                        msg = AddRed(string.Format("<br/>" + T("{0}通道控制机主控制板升级失败!"), item.Address));
                        OnProgressChanged(item, new ControllerDownloadProgressEventArgs()
                        {
                            Message = msg,
                            ProgressPercentage = 100,
                            Success = false
                        });
                        continue;
                    case (int)SectorProgStatus.UPGRADING:
                        break;
                    case (int)SectorProgStatus.NORMAL_RUN:
                        if (!item.StartUpgradingMainBoard())
                        {
                            msg = AddRed(string.Format("<br/>" + T("{0}通道控制机主控制板升级失败!"), item.Address));
                            OnProgressChanged(item, new ControllerDownloadProgressEventArgs()
                            {
                                Message = msg,
                                ProgressPercentage = 100,
                                Success = false
                            });
                            continue;
                        }
                        // A true return from StartUpgradingMainBoard is not enough. Sending waits
                        // until the board itself reports UPGRADING, for up to 30 seconds.
                        if (!CheckStartStatus(item))
                        {
                            msg = AddRed(string.Format("<br/>" + T("{0}通道控制机主控制板升级失败!"), item.Address));
                            OnProgressChanged(item, new ControllerDownloadProgressEventArgs()
                            {
                                Message = msg,
                                ProgressPercentage = 100,
                                Success = false
                            });
                            continue;
                        }
                        break;
                    default:
                        break;
                }
                // Full sectors are sent with zero-based indexes and the last flag set to false.
                for (int i = 0; i < sectorsCanComplete; i++)
                {
                    sectorsSent++;
                    byte[] swap = new byte[64];
                    Array.Copy(bytes, i * 64, swap, 0, swap.Length);
                    if (!item.UpgradeMainBoard(i, swap, false))
                    {
                        // The bracket shows the file size and how many sectors were tried, e.g.
                        // [200,2/4] when the second of four sectors fails.
                        msg = AddRed(string.Format("<br/>" + T("{0}通道控制机主控制板升级失败!") + "[{1},{2}/{3}]", item.Address, bytes.Length, sectorsSent, sectorsNum));
                        ControllerDownloadProgressEventArgs ar = new ControllerDownloadProgressEventArgs()
                        {
                            Message = msg,
                            ProgressPercentage = 100,
                            Success = false
                        };
                        OnProgressChanged(item, ar);
                        sectorFailed = true;
                        break;
                    }
                    // Percentages divide by sectorsNum, tail included, so with 4 sectors the last
                    // full one reports 75. The tail sends no progress event, and the final success
                    // event reports 99.
                    _progress = (int)((float)(i + 1) / (float)sectorsNum * 100);
                    ControllerDownloadProgressEventArgs args = new ControllerDownloadProgressEventArgs()
                    {
                        Message = string.Empty,
                        ProgressPercentage = _progress,
                        Success = true
                    };
                    OnProgressChanged(item, args);
                    // Only success events are checked for Cancel. Setting it ends Download at
                    // once, so the remaining devices are skipped and EndUpgradingMainBoard is not
                    // sent for this one.
                    if (args.Cancel) return;
                    Thread.Sleep(100);
                }
                // The break above leaves only the sector loop. This flag keeps a failed device
                // from getting the tail and the end command.
                if (sectorFailed)
                {
                    continue;
                }
                if (bytes.Length % 64 > 0)
                {
                    sectorsSent++;
                    int swapLen = bytes.Length % 64;
                    byte[] swap1 = new byte[swapLen];
                    Array.Copy(bytes, sectorsCanComplete * 64, swap1, 0, swap1.Length);
                    // The tail is numbered sectorsNum - 1 and flagged as last. When the file
                    // length is a multiple of 64, this step is skipped and no sector carries the
                    // flag.
                    if (!item.UpgradeMainBoard(sectorsNum - 1, swap1, true))
                    {
                        msg = AddRed(string.Format("<br/>" + T("{0}通道控制机主控制板升级失败!") + "[{1},{2}/{3}]", item.Address, bytes.Length, sectorsSent, sectorsNum));
                        ControllerDownloadProgressEventArgs arl = new ControllerDownloadProgressEventArgs()
                        {
                            Message = msg,
                            ProgressPercentage = 100,
                            Success = false
                        };
                        OnProgressChanged(item, arl);
                        continue;
                    }
                    Thread.Sleep(100);
                }
                // Reached only after every sector was accepted; the result of this call alone
                // decides the device's final message.
                if (!item.EndUpgradingMainBoard())
                {
                    msg = AddRed(string.Format("<br/>" + T("{0}通道控制机主控制板升级失败!"), item.Address));
                    ControllerDownloadProgressEventArgs ar = new ControllerDownloadProgressEventArgs()
                    {
                        Message = msg,
                        ProgressPercentage = 100,
                        Success = false
                    };
                    OnProgressChanged(item, ar);
                }
                else
                {
                    // Success reports 99 rather than 100, while every failure message reports 100.
                    msg = string.Format("<br/>" + T("{0}通道控制机主控制板升级成功!"), item.Address);
                    ControllerDownloadProgressEventArgs ar = new ControllerDownloadProgressEventArgs()
                    {
                        Message = msg,
                        ProgressPercentage = 99,
                        Success = true
                    };
                    OnProgressChanged(item, ar);
                }
            }
        }
        /// <summary>
        /// Polls about once per second for up to 30 seconds until the board reports upgrade mode.
        /// Any other status value is treated the same way and also waits before polling again.
        /// </summary>
        private bool CheckStartStatus(ControllerDevice entity)
        {
            bool result = false;
            int timeOut = 30;
            // The budget is counted in milliseconds, and each poll that does not see UPGRADING
            // subtracts one 1000 ms sleep, so at most 30 polls are made.
            int loopCounter = timeOut * 1000;
            while (loopCounter > 0)
            {
                int sectorStatus = entity.SearchSectorProgramRunningAt();
                switch (sectorStatus)
                {
                    case (int)SectorProgStatus.UPGRADING:
                        return true;
                    case (int)SectorProgStatus.NONE:
                    case (int)SectorProgStatus.NORMAL_RUN:
                    default:
                        Thread.Sleep(1000);
                        loopCounter -= 1000;
                        break;
                }
            }
            // result is never changed, so a timeout returns false.
            return result;
        }
        /// <summary>
        /// Handlers run synchronously on the calling thread, so a Cancel flag they set is visible
        /// to Download right after this returns.
        /// </summary>
        private void OnProgressChanged(ControllerDevice entity, ControllerDownloadProgressEventArgs args)
        {
            if (this.ProgressChanged != null)
            {
                ProgressChanged(entity, args);
            }
        }

        private string AddRed(string msg)
        {
            return Common.AddRed(msg);
        }
    }
}
