/*
 * Polls the database for pending face comparison records and uploads them one per pass to the
 * service for the configured customer code. Run starts a background thread that calls DoWork, then
 * sleeps _interval milliseconds, in an endless loop. DoWork routes to VIORecordUpload, which reads
 * one pending row, builds a JObject from it, calls the service and marks the row uploaded only
 * when the call succeeds. _status is written by the worker thread and read by callers through
 * GetStatus. SavePicture is a separate static helper that writes image bytes into a folder tree by
 * day and hour.
 */
using ALROREN.Center.Comm;
using TordeNia.Common.Data;
using TordeNia.Common.Extensions;
using TordeNia.Common.Job;
using tordenia.os.Util;
using tordenia.os.Custom.Tellelia;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Threading;
using Logger = ALROREN.Center.Comm.Logger;
using ResResult = tordenia.os.Util.ResResult;

namespace ALROREN.Center.Jobs
{
    class VIORecordUploadJob : JobBase
    {
        Thread _thread;
        /// <summary>
        /// Holds the last outcome, prefixed with a millisecond timestamp. It stays null until a
        /// pass throws or finishes an upload, because passes that find no row leave it untouched.
        /// </summary>
        string _status;

        protected override string Name
        {
            get
            {
                return "VIORecordUploadJob";
            }
        }

        /// <summary>
        /// Pause in milliseconds after each pass. With the default 500 and one row per pass, at
        /// most two records are uploaded per second.
        /// </summary>
        int _interval = 500;
        public VIORecordUploadJob(String args) : base(args)
        {
            // The default is replaced only when the argument dictionary holds an "interval" key.
            if (this.Dic.ContainsKey("interval"))
                this._interval = this.Args.interval;
        }

        public override void Run()
        {
            // Each pass runs inside its own try, so an exception from DoWork is recorded in
            // _status and the log, and the loop keeps going instead of ending the thread.
            _thread = new Thread(new ThreadStart(() =>
            {
                while (true)
                {
                    try
                    {
                        DoWork();
                    }
                    catch (Exception ex)
                    {
                        string msg = ex.GetAllMessage();
                        _status = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + ":" + msg;
                        this.Log(string.Format("{0} VIORecordUploadJob:{1}\r\n", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), msg));
                    }
                    // The sleep also follows a failed pass, so a persistent error repeats at most
                    // once per interval.
                    System.Threading.Thread.Sleep(this._interval);
                }
            }));
            _thread.Name = Name;
            _thread.IsBackground = true;
            _thread.Start();
        }


        public override void Stop()
        {
            // If Run has not been called, _thread is null and Stop does nothing.
            if (_thread != null && _thread.ThreadState != ThreadState.Aborted)
                _thread.Abort();
        }

        public override string GetStatus()
        {
            return _status;
        }

        private void DoWork()
        {
            // Only the customer codes "tellelia" and "velrotix" upload anything. For any other code the
            // job idles.
            switch (ReadDbSet.CustomerCode)
            {
                case "tellelia":
                    VIORecordUpload("tellelia");
                    break;
                case "velrotix":
                    VIORecordUpload("velrotix");
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Opens its own DbContext on each pass from the DBConnection app setting, and the finally
        /// block disposes it whichever way the pass ends.
        /// </summary>
        private void VIORecordUpload(string customcode)
        {
            var context = new DbContext(System.Configuration.ConfigurationManager.AppSettings["DBConnection"]);
            try
            {
                
                #region 人脸识别记录面推送
                // This catch logs the error but, unlike the one in Run, leaves _status unchanged,
                // so failures raised here do not show in GetStatus.
                try
                {
                    JObject jsonVIORecord = new JObject();
                    ResResult ResultInfo = new ResResult();

                    // Selects one row whose UploadStatus is '0' or NULL; with no ORDER BY, the
                    // database decides which pending row comes back. The left join keeps rows that
                    // have no matching controller, and for those SerialNo, IOFlag, Address and
                    // Location come back as DBNull.
                    var sql = string.Format(@"SELECT top 1 a.AutoID,a.ControllerNo,a.RecordID,a.CompareType,a.UserName,
                            a.CapturedImg,a.CompareImg,a.Similarity,a.Threshold,
                            a.FaceContrast,a.CompareDateTime,a.ModuleType,
                            b.RemoteDeviceID SerialNo ,b.IOFlag,b.Address,b.Location
                            from Pub_VIORecord a
                            left join Pub_VideoCtrl b on A.ControllerNo=b.ControllerNo
                            WHERE (a.UploadStatus='0' OR a.UploadStatus IS NULL)
                            ");
                    DataTable dataTable = context.QueryTable(sql);
                    if (dataTable != null && dataTable.Rows.Count > 0)
                    {
                        //抓拍数据
                        jsonVIORecord["autoId"] = dataTable.Rows[0]["AutoID"].ToString();
                        // Every column is stored as a string, and a DBNull value becomes an empty
                        // string.
                        jsonVIORecord["controllerNo"] = dataTable.Rows[0]["ControllerNo"].ToString();
                        jsonVIORecord["recordId"] = dataTable.Rows[0]["RecordID"].ToString();
                        jsonVIORecord["compareType"] = dataTable.Rows[0]["CompareType"].ToString();
                        jsonVIORecord["name"] = dataTable.Rows[0]["UserName"].ToString();

                        jsonVIORecord["capturedImg"] = dataTable.Rows[0]["CapturedImg"].ToString();
                        jsonVIORecord["compareImg"] = dataTable.Rows[0]["CompareImg"].ToString();
                        jsonVIORecord["similarity"] = dataTable.Rows[0]["Similarity"].ToString();
                        jsonVIORecord["threshold"] = dataTable.Rows[0]["Threshold"].ToString();
                        jsonVIORecord["faceContrast"] = dataTable.Rows[0]["FaceContrast"].ToString();
                        jsonVIORecord["compareDateTime"] = dataTable.Rows[0]["CompareDateTime"].ToString();
                        jsonVIORecord["moduleType"] = dataTable.Rows[0]["ModuleType"].ToString();
                        jsonVIORecord["address"] = dataTable.Rows[0]["Address"].ToString();
                        jsonVIORecord["location"] = dataTable.Rows[0]["Location"].ToString();
                        jsonVIORecord["serialno"] = dataTable.Rows[0]["SerialNo"].ToString();

                        // IOFlag falls back to 0 when the joined column is DBNull. It is passed to
                        // the service as a separate argument, not inside the JSON.
                        int IOFlag = 0;
                        if (!(dataTable.Rows[0]["IOFlag"] == DBNull.Value))
                        {
                            IOFlag = Convert.ToInt32(dataTable.Rows[0]["IOFlag"]);//1=进；2=出
                        }

                        // For an unknown code, the pass logs and returns before any UPDATE, so the
                        // row stays pending.
                        switch (customcode)
                        {
                            case "tellelia":
                                TelleliaService telleliaService = ObjectFactory.GetService<TelleliaService>();
                                // The constant 2 is passed only to the tellelia service. The velrotix
                                // call takes no such argument.
                                ResultInfo = telleliaService.UploadIoRecord(jsonVIORecord, 2, IOFlag);
                                break;
                            case "velrotix":
                                tordenia.os.Custom.VELROTIX.VelrotixService velrotixService = ObjectFactory.GetService<tordenia.os.Custom.VELROTIX.VelrotixService>();
                                ResultInfo = velrotixService.UploadIoRecord(jsonVIORecord, IOFlag);
                                break;
                            default:
                                Logger.GetRoot().Error(string.Format("{0}该客户编码未对接人脸识别记录推送{1}\r\n", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), customcode));
                                return;
                        }

                        string Msg = "";
                        // Only a successful result marks the row as uploaded. After a failure,
                        // UploadStatus stays pending and the row can be selected again on a later
                        // pass.
                        if (ResultInfo.Success == true)
                        {
                            Msg = string.Format("上传人脸识别记录成功【{0},{1}】", jsonVIORecord["autoId"], jsonVIORecord["recordId"]);
                            // AutoID is parsed back from the JSON string as a long. A non-numeric
                            // value throws and lands in the inner catch, with the row left
                            // pending.
                            sql = string.Format("UPDATE Pub_VIORecord SET UploadStatus={1},UploadTime='{2}' WHERE AutoID={0}", long.Parse(jsonVIORecord["autoId"].ToString()), 1, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                            context.QueryTable(sql);
                        }
                        else
                        {
                            Msg = string.Format("上传人脸识别记录失败【{0},{1}】", jsonVIORecord["autoId"], jsonVIORecord["recordId"]);
                        }
                        _status = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + ":" + Msg;
                        Logger.GetRoot().Info(Msg);
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("{0} VIORecordUploadJob:{1}\r\n", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), ex));
                }
                #endregion
               

            }
            finally
            {
                if (context != null)
                {
                    context.Dispose();
                }
            }
        }
        /// <summary>
        /// Returns null without touching the disk when there are no bytes or no base path;
        /// otherwise it returns the full path that was written.
        /// </summary>
        public static string SavePicture(string photoPath, DateTime dateTime, byte[] picBuff, string filename)
        {
            if (picBuff == null || picBuff.Length == 0
                || string.IsNullOrEmpty(photoPath))
            {
                return null;
            }
            // Files are grouped by day, then by hour: a picture stamped 14:05 goes under
            // photoPath, then a yyyyMMdd folder, then a folder named 14. The day folder is created
            // first, and only when the hour folder is missing.
            string typePath = Path.Combine(photoPath, dateTime.ToString("yyyyMMdd"));
            string childTypePath = Path.Combine(typePath, dateTime.ToString("HH"));
            if (!Directory.Exists(childTypePath))
            {
                if (!Directory.Exists(typePath))
                {
                    Directory.CreateDirectory(typePath);
                }
                Directory.CreateDirectory(childTypePath);
            }

            string filepath = Path.Combine(childTypePath, filename);
            // FileMode.Create overwrites an existing file with the same name in that hour folder.
            FileStream stream = new FileStream(filepath, FileMode.Create);
            stream.Write(picBuff, 0, picBuff.Length);
            stream.Close();
            stream.Dispose();

            return filepath;
        }
    }
}
