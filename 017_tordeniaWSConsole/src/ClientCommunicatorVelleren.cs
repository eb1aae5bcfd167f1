/*
 * Extends the default communicator with a background thread that periodically exports monthly-card
 * vehicle records as XML files and pushes them to an FTP server. A card is marked uploaded only
 * when the FTP call returns a non-blank result. Entry and exit records get the same XML-and-FTP
 * treatment in a second loop built the same way. Each loop waits in 200 ms steps and checks Status
 * between steps, so closing the communicator ends it within about one step. Two logging helpers
 * write to both the logger and the on-screen log list. A DES helper encrypts a byte array with a
 * given key.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Threading;
using System.Diagnostics;
using Newtonsoft.Json;
using System.Xml.Serialization;

using tordenia.os.Common;
using tordenia.os.Communicator;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Custom.Velleren;
using tordenia.os.Park.Card;
using tordenia.os.Park.Coupon;
using tordenia.os.Pub.Sync;
using tordenia.os.Pub.Sync.HstParkEnter;
using tordenia.os.Pub.Sync.HstParkLeave;
using tordenia.os.Util;
using System.Net.Http;
using System.Data;

namespace tordenia.WSConsole
{
    /// <summary>
    /// 道闸通讯器
    /// </summary>
    class ClientCommunicatorVelleren : ClientCommunicatorDefault
    {
        /// <summary>
        /// 存储已开启的线程资源
        /// </summary>
        private List<Thread> threadList = new List<Thread>();

        /// <summary>
        /// 创建车辆道闸通讯器的实例
        /// </summary>
        /// <param name="ip">客户端（本机）IP地址</param>
        /// <param name="port">客户端（本机）UDP端口号</param>
        public ClientCommunicatorVelleren(string ip, int port) : base(ip, port)
        {

        }

        /// <summary>
        /// 开始运行
        /// </summary>
        protected override void StartProcess()
        {
            // The base start runs first, so the default communicator's own processing is already
            // set up when the sync thread begins.
            base.StartProcess();
            Thread thread = null;
            thread = new Thread(ParkMonthCarSync);  //实有车辆数据上传
            thread.Start();
            // A background thread does not keep the process alive after the foreground threads
            // end; the reference is kept in threadList.
            thread.IsBackground = true;
            threadList.Add(thread);
        }

        /// <summary>
        /// 实有车辆同步
        /// </summary>
        private void ParkMonthCarSync()
        {
            // The configured sync interval is in seconds and is turned into milliseconds here; for
            // example, 60 becomes 60000, which is 300 sleeps of 200 ms.
            var Interval = VellerenConfig.SyclInterval * 1000;
            int temp = 0;
            bool first = true;
            var infoType = "实有车辆同步";
            var cardService = ObjectFactory.GetService<CardService>();
            // Status is read on every pass and inside the wait, and it is the only way out of the
            // loop.
            while (this.Status != CommunicatorStatus.Closed)
            {
                // On the first pass first is true, so the wait is skipped and the sync runs at
                // once; after that, each pass waits until temp reaches Interval or the
                // communicator closes.
                while (!first && this.Status != CommunicatorStatus.Closed && temp < Interval)
                {
                    Thread.Sleep(200);
                    temp += 200;
                }

                // This check stops a sync from running after a close that happened during the
                // wait.
                if (this.Status == CommunicatorStatus.Closed)
                {
                    break;
                }

                // Resetting temp here starts the next wait from zero, so the interval counts from
                // the start of one sync to the start of the next, plus the time the sync itself
                // takes.
                temp = 0;
                first = false;

                /***********************************下面是需要定时执行的部份***********************************/
                try
                {
                    //1.获取待上传的卡信息列表
                    var cardInfoList = cardService.GetUploadCarUserInfoList(ParkCardType.Monthly);
                    // With nothing to upload, continue goes straight to the next wait.
                    if (cardInfoList.Any() == false)
                    {
                        continue;
                    }

                    //2.循环上传车辆月卡数据
                    Random rm = new Random();
                    foreach (var item in cardInfoList)
                    {
                        //2.1 组织车辆月卡数据
                        VellerenSycl xmlMonthCarInfo = new VellerenSycl
                        {
                            CzXm = item.UserInfo.FstName,                                           //车主姓名
                            CzLxdh = item.UserInfo.Mobile,                                          //车主联系电话
                            Cph = item.CarInfo.LicensePlate                                         //车牌号
                        };

                        //2.2生成XML文件并上传到Ftp服务器
                        // The name joins config fields, a date string and a random six-digit
                        // number from 100000 to 999998, drawn from one Random for the whole list.
                        var xmlFileName = string.Format("{0}_{1}_{2}_{3}_{4}_{5}", VellerenConfig.Xqmc, VellerenConfig.Cs, "Sycl", VellerenConfig.fjqhdm, VellerenUtil.GetData(DateTime.Now), rm.Next(100000, 999999));
                        // ObjectToXml writes the record to a file under SyclUrl using the
                        // generated name; a false return throws, which ends this pass over the
                        // list in the catch below.
                        if (VellerenUtil.ObjectToXml(xmlFileName, VellerenConfig.SyclUrl, xmlMonthCarInfo))
                        {
                            // The whole SyclUrl location is passed to Ftp, not the single file
                            // name.
                            var result = VellerenUtil.Ftp(VellerenConfig.FTPAddr, VellerenConfig.FTPUser, VellerenConfig.FTPPwd, VellerenConfig.SyclUrl);

                            // A blank or null result counts as failure, and the card is not
                            // marked, so it is picked up again on the next pass.
                            if (string.IsNullOrWhiteSpace(result))
                            {
                                //3.上传xml文件到FTP服务器失败
                                WriteError($"实有车辆同步失败：{result}");
                            }
                            else
                            {
                                // A card is marked uploaded only after a non-blank FTP result;
                                // cards later in the list are not reached if an exception occurs
                                // first.
                                WriteInfo($"实有车辆同步成功：车牌 = {item.CarInfo.LicensePlate}");
                                //4.上传XML文件到FTP服务器成功后更新本地数据库
                                cardService.UpdateUploadCarUser(item.CardNo);
                            }
                        }
                        else
                        {
                            throw new Exception("生成XML文件失败！");
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The catch is inside the outer loop, so an exception ends only this pass and
                    // the next one starts after the usual wait.
                    WriteError($"{infoType}异常", ex);
                }
                /*********************************上面是需要定时执行的部份************************************/
            }
        }

        /// <summary>
        /// 上传车辆入场与出场信息（入场与出场各一条数据）
        /// </summary>
        private void UploadCarInAndOut()
        {
            // Unlike the card sync, this interval is used as milliseconds directly, with no
            // multiplication.
            int Interval = VellerenConfig.CldzInterval;
            int temp = 0;
            bool first = true;
            HstParkEnterService parkEnterSer = ObjectFactory.GetService<HstParkEnterService>();
            HstParkLeaveService parkLeaveSer = ObjectFactory.GetService<HstParkLeaveService>();
            // One Random serves every file name built by this loop, for both entry and exit
            // records.
            Random rm = new Random();

            while (this.Status != CommunicatorStatus.Closed)
            {
                while (!first && this.Status != CommunicatorStatus.Closed && temp < Interval)
                {
                    Thread.Sleep(200);
                    temp += 200;
                }

                if (this.Status == CommunicatorStatus.Closed)
                {
                    break;
                }

                temp = 0;
                first = false;

                //1.获取需要上传的入场信息
                List<HstParkEnterModel> parkEnterUploadList = null;
                List<HstParkLeaveModel> parkLeaveUploadList = null;

                try
                {
                    // Both lists cover records from one year back to one day ahead of now.
                    parkEnterUploadList = parkEnterSer.GetUnuploadListByTime(DateTime.Now.AddYears(-1), DateTime.Now.AddDays(1), 1);
                    parkLeaveUploadList = parkLeaveSer.GetUnuploadListByTime(DateTime.Now.AddYears(-1), DateTime.Now.AddDays(1), 1);
                }
                catch (Exception ex)
                {
                    // If fetching fails, a list stays null and the null checks below skip it, so
                    // the pass ends without uploading.
                    WriteError($"获取未上传的场库进出场记录列表时出现错误。", ex);
                }

                //2.上传数据入场和出场数据到服务器
                try
                {
                    //2.1场库入场记录上传
                    if (parkEnterUploadList != null && parkEnterUploadList.Count > 0)
                    {
                        // Each entry record becomes one XML file with behaviour "in"; the time is
                        // rebuilt from ActTime in year/month/day hour:minute:second form.
                        foreach (var item in parkEnterUploadList)
                        {
                            //1. 组织车辆出入记录数据
                            VellerenCldzzp jcView = new VellerenCldzzp
                            {
                                Id = item.HZuId,                                                                      //唯一ID（主键）
                                Jckbm = item.ControllerNo,                                                             //进出口编码（道闸进出口编码）
                                Jckmc = item.ControllerName,                                                            //进出口名称（道闸名称）
                                Cph = item.CarNumber,                                                                 //车牌号
                                Sj = DateUtil.FromLongText(item.ActTime).ToString("yyyy/MM/dd HH:mm:ss"),       //时间
                                ZpxpUrl = item.HZfile,                                                               //照片（图片绝对路径，图片上传到FTP服务器上）
                                Xw = "in",                                                                              //行为（读卡开闸：读卡进，读卡出。识别进行识别进，识别出）
                                Sbbh = VellerenConfig.SBBH,                                                                //设备编号（道闸编号）

                            };

                            //2.生成XML文件并上传到Ftp服务器
                            var xmlFileName = string.Format("{0}_{1}_{2}_{3}_{4}_{5}", VellerenConfig.Xqmc, VellerenConfig.Cs, "Clcrjl", VellerenConfig.fjqhdm, VellerenUtil.GetData(DateTime.Now), rm.Next(100000, 999999));
                            // Entry and exit files share the same prefix and the CldzUrl location,
                            // and are told apart only by the random suffix and the behaviour value
                            // inside.
                            if (VellerenUtil.ObjectToXml(xmlFileName, VellerenConfig.CldzUrl, jcView))
                            {
                                var result = VellerenUtil.Ftp(VellerenConfig.FTPAddr, VellerenConfig.FTPUser, VellerenConfig.FTPPwd, VellerenConfig.CldzUrl);

                                // As with cards, a blank result leaves the record unmarked so that
                                // a later pass retries it.
                                if (string.IsNullOrWhiteSpace(result))
                                {
                                    //3.上传XML文件数据到FTP服务器失败
                                    WriteError($"车辆道闸同步失败：{result}");
                                }
                                else
                                {
                                    WriteInfo($"车辆道闸同步车辆入场数据成功：车牌 = {item.CarNumber}");
                                    //4.上传XML文件到FTP服务器成功后更新本地场库进出场数据
                                    parkEnterSer.UpdateHisHstParkEnterSuccess(item);
                                }
                            }
                            else
                            {
                                // This throw also skips the whole exit list for this pass, since
                                // both lists share one try block.
                                throw new Exception("生成XML文件失败！");
                            }
                        }
                    }

                    //2.2场库出场记录上传
                    if (parkLeaveUploadList != null && parkLeaveUploadList.Count > 0)
                    {
                        // Exit records follow the same steps as entry records, with behaviour
                        // "out" and UpdateHisHstParkLeaveSuccess on success.
                        foreach (var item in parkLeaveUploadList)
                        {
                            //1. 组织车辆出入记录数据
                            VellerenCldzzp jcView = new VellerenCldzzp
                            {
                                Id = item.HZuId,                                                                      //唯一ID（主键）
                                Jckbm = item.ControllerNo,                                                             //进出口编码（道闸进出口编码）
                                Jckmc = item.ControllerName,                                                            //进出口名称（道闸名称）
                                Cph = item.CarNumber,                                                                 //车牌号
                                Sj = DateUtil.FromLongText(item.ActTime).ToString("yyyy/MM/dd HH:mm:ss"),       //时间
                                ZpxpUrl = item.HZfile,                                                               //照片（图片绝对路径，图片上传到FTP服务器上）
                                Xw = "out",                                                                            //行为（读卡开闸：读卡进，读卡出。识别进行识别进，识别出）
                                Sbbh = VellerenConfig.SBBH,                                                                //设备编号（道闸编号）

                            };

                            //2.生成XML文件并上传到Ftp服务器
                            var xmlFileName = string.Format("{0}_{1}_{2}_{3}_{4}_{5}", VellerenConfig.Xqmc, VellerenConfig.Cs, "Clcrjl", VellerenConfig.fjqhdm, VellerenUtil.GetData(DateTime.Now), rm.Next(100000, 999999));
                            if (VellerenUtil.ObjectToXml(xmlFileName, VellerenConfig.CldzUrl, jcView))
                            {
                                var result = VellerenUtil.Ftp(VellerenConfig.FTPAddr, VellerenConfig.FTPUser, VellerenConfig.FTPPwd, VellerenConfig.CldzUrl);

                                if (string.IsNullOrWhiteSpace(result))
                                {
                                    //3.上传XML文件数据到FTP服务器失败
                                    WriteError($"车辆道闸同步失败：{result}");
                                }
                                else
                                {
                                    WriteInfo($"车辆道闸同步车辆出场数据成功：车牌 = {item.CarNumber}");
                                    //4.上传XML文件到FTP服务器成功后更新本地场库进出场数据
                                    parkLeaveSer.UpdateHisHstParkLeaveSuccess(item);
                                }
                            }
                            else
                            {
                                throw new Exception("生成XML文件失败！");
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // One catch covers both lists; records already marked stay marked, and the
                    // rest are retried on a later pass.
                    WriteError($"上报停车场动态出场发生异常", ex);
                }
            }
        }

        /// <summary>
        /// 输出错误信息
        /// </summary>
        /// <param name="str">错误信息</param>
        /// <param name="ex">异常</param>
        private void WriteError(string str, Exception ex = null)
        {
            // A null message becomes empty, so an exception alone is still logged, and a call with
            // neither a message nor an exception does nothing.
            str = str ?? "";
            if (string.IsNullOrWhiteSpace(str) && ex == null)
            {
                return;
            }

            if (ex == null)
            {
                // GetFrame(1) is the method that called WriteError, and its name and line go in
                // front of the log text; the line shows as 0 when no debug symbols are available.
                var stack = new StackTrace(true).GetFrame(1);
                var prefix = string.Format("({0}:{1})", stack.GetMethod().Name, stack.GetFileLineNumber());
                Logger.Log.Error(prefix + str);
                LogListView.Error(LogType.WebService上报信息, str);
            }
            else
            {
                // The inner exception is logged when there is one, otherwise the exception itself;
                // this branch adds no caller prefix.
                Logger.Log.Error(str + " : ", ex.InnerException ?? ex);
                LogListView.Error(LogType.WebService上报信息, str + " : ", ex.InnerException ?? ex);
            }
        }

        /// <summary>
        /// 输出一般信息
        /// </summary>
        /// <param name="str">一般信息</param>
        private void WriteInfo(string str)
        {
            if (string.IsNullOrWhiteSpace(str))
            {
                return;
            }

            // As in WriteError, the caller's method name and line prefix the logger entry, while
            // the list view gets the bare message.
            var stack = new StackTrace(true).GetFrame(1);
            var prefix = string.Format("({0}:{1})", stack.GetMethod().Name, stack.GetFileLineNumber());
            Logger.Log.Info(prefix + str);
            LogListView.Info(LogType.WebService上报成功信息, str);
        }

        /// <summary>
        /// DES加密示例
        /// </summary>
        /// <param name="plain">字节数组</param>
        /// <param name="key">密钥</param>
        /// <returns></returns>
        private static byte[] DESEncrypt(byte[] plain, byte[] key)
        {
            System.Security.Cryptography.DESCryptoServiceProvider desObj = new System.Security.Cryptography.DESCryptoServiceProvider();
            desObj.Mode = System.Security.Cryptography.CipherMode.ECB; // 默认这个模式通用
            desObj.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
            System.Security.Cryptography.ICryptoTransform desEncrypt = desObj.CreateEncryptor(key, key);
            // TransformFinalBlock encrypts the whole array in one call; with PKCS7 padding the
            // output length rounds up to the next multiple of 8 bytes, so 10 bytes become 16 and 8
            // bytes become 16.
            byte[] encryptPkt = desEncrypt.TransformFinalBlock(plain, 0, plain.Length);
            return encryptPkt;
        }
    }
}
