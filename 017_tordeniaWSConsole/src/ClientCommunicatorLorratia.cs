/*
 * Runs two background upload loops for the Lorratia platform on top of the default communicator.
 * One loop sends heartbeats. The other collects pending car entry and exit records, DES-encrypts
 * them as JSON, uploads them and then marks each record as uploaded. Both loops start from
 * StartProcess after the base start-up, check the inherited Status every 200 ms while waiting, and
 * exit once it becomes Stop. Results and failures go to both the file logger and the on-screen log
 * view through WriteInfo and WriteError.
 */
using System;
using System.Collections.Generic;
using System.Text;
using tordenia.os.Util;
using tordenia.os.Custom.Lorratia;
using System.Security.Cryptography;
using tordenia.os.Park.Car;
using tordenia.os.Communicator.Communicate;

namespace tordenia.WSConsole
{
    class ClientCommunicatorLorratia : ClientCommunicatorDefault
    {
        /// <summary>
        /// Holds the started upload threads; entries are only ever added, so each StartProcess call
        /// adds two more.
        /// </summary>
        List<System.Threading.Thread> threadList = new List<System.Threading.Thread>();
        public ClientCommunicatorLorratia(string ip, int port)
            : base(ip, port)
        {

        }
        protected override void StartProcess()
        {
            base.StartProcess();
            System.Threading.Thread t = null;
            //开启上传心跳线程
            t = new System.Threading.Thread(UploadHeartBeat);
            t.Start();
            t.IsBackground = true;
            threadList.Add(t);
            //开启上传进出场数据线程
            t = new System.Threading.Thread(UploadCarInAndOut);
            t.Start();
            t.IsBackground = true;
            threadList.Add(t);
        }

        private void UploadHeartBeat()
        {
            string throwMessage = "车场服务器上报心跳信息";
            // isNow is true only for the first pass, so the first heartbeat goes out right away
            // rather than after one full interval.
            bool isNow = true;
            // The configured value is in seconds and is converted to milliseconds to match
            // sleepCount; for example 30 gives 30000, which is 150 naps of 200 ms.
            int interval = LorratiaConfig.UploadHeartBeatInterval * 1000;//间隔时间
            int sleepCount = 0;
            var lorratiaService = ObjectFactory.GetService<tordenia.os.Custom.Lorratia.LorratiaService>();
            while (this.Status != CommunicatorStatus.Stop)
            {
                // Sleeping in 200 ms steps instead of once for the whole interval lets a Stop be
                // noticed within about 200 ms.
                while (!isNow && this.Status != CommunicatorStatus.Stop && sleepCount < interval)
                {
                    System.Threading.Thread.Sleep(200);
                    sleepCount += 200;
                }
                if (this.Status == CommunicatorStatus.Stop)
                {
                    return;
                }
                //时间过了
                sleepCount = 0;
                isNow = false;
                var request = new LorratiaHeartBeatRequest();
                try
                {
                    // A non-success status only logs an error, and exceptions are caught below, so
                    // one failed call never ends the thread and the next attempt follows after the
                    // interval.
                    var result = lorratiaService.UpLoadHeatBeat(request);
                    if (result.Status == LorratiaConfig.STATUS_SUCCESS)
                    {
                        WriteInfo("车场服务器上报心跳成功");
                    }
                    else
                    {
                        Logger.GetRoot().Error("车场服务器上报心跳数据失败：code：" + result.Status);
                    }

                }
                catch (Exception ex)
                {
                    WriteError(throwMessage + "异常", ex);
                }

            }

        }

        private void UploadCarInAndOut()
        {
            // This value is compared directly with the millisecond counter below, as it stands.
            var interval = LorratiaConfig.UploadCarInAndOutInterval;
            var sleepCount = 0;
            var isNow = true;
            var lorratiaService = ObjectFactory.GetService<tordenia.os.Custom.Lorratia.LorratiaService>();
            var carService = ObjectFactory.GetService<tordenia.os.Park.Car.CarService>();
            while (Status != CommunicatorStatus.Stop)
            {
                while (!isNow && this.Status != CommunicatorStatus.Stop && sleepCount < interval)
                {
                    System.Threading.Thread.Sleep(200);
                    sleepCount += 200;
                }
                if (this.Status == CommunicatorStatus.Stop)
                {
                    break;
                }

                //时间过了
                sleepCount = 0;
                isNow = false;
                try
                {
                    #region 上传进出场数据
                    // When no pending records come back, nothing is sent and the loop waits for
                    // the next interval.
                    List<LorratiaCarInAndOutModel> records = lorratiaService.GetCarInAndOutData();
                    if (records != null && records.Count > 0)
                    {
                        string recordInfoJson = ObjectFactory.JsonSerializeNoFormat(records);
                        #region des加密
                        Logger.Log.Info(string.Format("示范广场上传进出场数据【待】DES加密的数据：{0}", recordInfoJson));
                        // The key's ASCII bytes serve as both key and IV in DESEncrypt, and DES
                        // requires them to be 8 bytes long.
                        byte[] keyBytes = Encoding.ASCII.GetBytes(LorratiaConfig.Key);
                        var demStrBytes = Encoding.UTF8.GetBytes(recordInfoJson);
                        byte[] demStrBytes2 = DESEncrypt(demStrBytes, keyBytes);
                        // The Base64 text of the ciphertext is the whole payload and travels in
                        // the request's Sign field.
                        string sign = Convert.ToBase64String(demStrBytes2);
                        Logger.Log.Info(string.Format("示范广场上传进出场数据DES加密的数据：{0}", recordInfoJson));
                        #endregion
                        var request = new LorratiaCarInAndOutRequest();
                        request.Sign = sign;
                        var result = lorratiaService.UpLoadCarInAndOut(request);
                        if (result.Status == LorratiaConfig.STATUS_SUCCESS)
                        {
                            WriteInfo("车场服务器上报进出场数据成功");
                            // Records are marked only after a success status, so after a failed
                            // status or an exception they are left unmarked.
                            foreach (var record in records)
                            {
                                // IoType "O" maps to "1" and any other value, including null, maps
                                // to "0".
                                var inOutType = record.IoType == "O" ? "1" : "0";//“0”进场，“1”出场
                                bool updateResult = carService.UpdateParkInDataDetail("Uploaded", "1", record.ClientRecordId, inOutType);
                            }
                        }
                        else
                        {
                            Logger.GetRoot().Error("车场服务器上报进出场数据失败：code：" + result.Status);
                            WriteInfo("车辆进出场数据上传发生异常" + result.Msg);
                        }

                    }
                    #endregion
                }
                catch (Exception ex)
                {
                    WriteError("车辆进出场数据上传发生异常", ex);
                }
            }
        }

        private void WriteError(string str, Exception ex = null)
        {
            // A null message with no exception returns without logging; with an exception it is
            // logged after empty text.
            str = str ?? "";
            if (string.IsNullOrWhiteSpace(str) && ex == null)
            {
                return;
            }
            if (ex == null)
            {
                // Frame 1 is the caller of WriteError, so the file log line is prefixed with the
                // caller's method name and source line.
                System.Diagnostics.StackFrame sf = new System.Diagnostics.StackTrace(true).GetFrame(1);
                string msg = string.Format("({0}:{1})", sf.GetMethod().Name, sf.GetFileLineNumber());
                Logger.Log.Error(msg + str);
                this.LogListView.Error(LogType._远程客户端_, str);
            }
            else
            {
                // The inner exception is logged in place of the outer one whenever there is one.
                Logger.Log.Error(str + " : ", ex.InnerException ?? ex);
                this.LogListView.Error(LogType._远程客户端_, str + " : ", ex.InnerException ?? ex);
            }
        }

        private void WriteInfo(string str)
        {
            if (string.IsNullOrWhiteSpace(str))
            {
                return;
            }
            // This is the same caller prefix as in WriteError; only the file logger gets it, and
            // the view shows the bare text.
            System.Diagnostics.StackFrame sf = new System.Diagnostics.StackTrace(true).GetFrame(1);
            string msg = string.Format("({0}:{1})", sf.GetMethod().Name, sf.GetFileLineNumber());
            Logger.Log.Info(msg + str);
            this.LogListView.Info(LogType._数据上传_, str);
        }

        private static byte[] DESEncrypt(byte[] plain, byte[] key)
        {
            // With PKCS7 padding the output rounds up to the next multiple of 8 bytes: 20 bytes of
            // JSON become 24, and a 16-byte input gains a full extra block, also giving 24. ECB
            // ignores the IV.
            DES _des = new DESCryptoServiceProvider();
            _des.Mode = CipherMode.ECB;
            _des.Padding = PaddingMode.PKCS7;
            return _des.CreateEncryptor(key, key).TransformFinalBlock(plain, 0, plain.Length);
        }
    }
}
