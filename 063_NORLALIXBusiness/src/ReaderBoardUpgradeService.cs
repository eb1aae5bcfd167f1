/*
 * Writes a firmware file to one numbered reader board on every device in the list, one device
 * after another on the calling thread. Download reads the file once and splits it into 64-byte
 * sectors. For each device it sends a prepare command, waits two seconds, sends a start command,
 * and waits one second. It then sends the sectors and an end command, all tagged with the board
 * number. No board status is polled, so the fixed sleeps are the only waits between steps.
 * Outcomes go out through ProgressChanged with the device as sender; a failure moves on to the
 * next device, and a handler setting Cancel stops the run.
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
    public class ReaderBoardUpgradeService : IControllerDownloadService, ITranslate
    {
        public event EventHandler<ControllerDownloadProgressEventArgs> ProgressChanged;

        protected int _progress;
        protected ITranslate _translate;
        /// <summary>
        /// Board number passed to every device call and shown in every message.
        /// </summary>
        protected int _readerBoardNo;
        protected string _file;
        protected List<ControllerDevice> _devices = new List<ControllerDevice>();

        public ReaderBoardUpgradeService(
            List<ControllerDevice> devices, 
            int readerBoardNo,
            string file,
            ITranslate translate)
        {
            _devices = devices;
            _readerBoardNo = readerBoardNo;
            _file = file;
            _translate = translate;
        }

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
            // For example, a 130-byte file gives 2 full sectors, a 2-byte tail and a sectorsNum of
            // 3.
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
                // Prepare is called with a fixed second argument of 1. A false return from either
                // prepare or start ends work on this device.
                if (!item.PrepareUpgradingReaderBoard(_readerBoardNo, 1))
                {
                    msg = AddRed(string.Format("<br/>" + T("{0}通道控制机读头板{1}升级失败!"), item.Address, _readerBoardNo));
                    OnProgressChanged(item, new ControllerDownloadProgressEventArgs()
                    {
                        Message = msg,
                        ProgressPercentage = 100,
                        Success = false
                    });
                    continue;
                }
                Thread.Sleep(2000);
                if (!item.StartUpgradingReaderBoard(_readerBoardNo))
                {
                    msg = AddRed(string.Format("<br/>" + T("{0}通道控制机读头板{1}升级失败!"), item.Address, _readerBoardNo));
                    OnProgressChanged(item, new ControllerDownloadProgressEventArgs()
                    {
                        Message = msg,
                        ProgressPercentage = 100,
                        Success = false
                    });
                    continue;
                }
                Thread.Sleep(1000);


                for (int i = 0; i < sectorsCanComplete; i++)
                {
                    sectorsSent++;
                    byte[] swap = new byte[64];
                    Array.Copy(bytes, i * 64, swap, 0, swap.Length);
                    // Sectors here are numbered from 1, e.g. 1 and 2 for the full sectors of a
                    // 130-byte file.
                    if (!item.UpgradeReaderBoard(_readerBoardNo, i + 1, swap))
                    {
                        msg = AddRed(string.Format("<br/>" + T("{0}通道控制机读头板{1}升级失败!") + "[{2},{3}/{4}]", item.Address, _readerBoardNo, bytes.Length, sectorsSent, sectorsNum));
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
                    // Divides by sectorsNum, tail included, so the last full sector of 3 reports
                    // 66. The tail sends no progress event.
                    _progress = (int)((float)(i + 1) / (float)sectorsNum * 100);
                    ControllerDownloadProgressEventArgs args = new ControllerDownloadProgressEventArgs()
                    {
                        Message = string.Empty,
                        ProgressPercentage = _progress,
                        Success = true
                    };
                    OnProgressChanged(item, args);
                    // Setting Cancel ends Download at once. The remaining devices are skipped, and
                    // no end command goes to this board.
                    if (args.Cancel) return;
                    Thread.Sleep(100);
                }
                // The break leaves only the sector loop. This flag keeps a failed device from
                // getting the tail and the end command.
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
                    // The tail carries number sectorsNum, 3 in the 130-byte case, and no
                    // last-sector marker.
                    if (!item.UpgradeReaderBoard(_readerBoardNo, sectorsNum, swap1))
                    {
                        msg = AddRed(string.Format("<br/>" + T("{0}通道控制机读头板{1}升级失败!") + "[{2},{3}/{4}]", item.Address, _readerBoardNo, bytes.Length, sectorsSent, sectorsNum));
                        ControllerDownloadProgressEventArgs ar = new ControllerDownloadProgressEventArgs()
                        {
                            Message = msg,
                            ProgressPercentage = 100,
                            Success = false
                        };
                        OnProgressChanged(item, ar);
                        continue;
                    }
                    Thread.Sleep(100);
                }
                // Reached only when every sector was accepted.
                if (!item.EndUpgradingReaderBoard(_readerBoardNo))
                {
                    msg = AddRed(string.Format("<br/>" + T("{0}通道控制机读头板{1}升级失败!"), item.Address, _readerBoardNo));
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
                    // Success reports 99, while every failure reports 100.
                    msg = string.Format("<br/>" + T("{0}通道控制机读头板{1}升级成功!"), item.Address, _readerBoardNo);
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
        /// Handlers run synchronously, so a Cancel they set is seen by Download right after this
        /// returns.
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
