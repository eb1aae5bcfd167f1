/*
 * Runs a background upload loop: on each pass it runs every SQL query configured in the
 * UploadImageSection, reads the image files named in the result rows, base64-encodes them and
 * POSTs one ImagesReqPackage per row to Args.url. The constructor loads configuration, and Run
 * starts the worker thread that alternates sleeping and DoWork. Any exception ends only the
 * current pass; it is stored in _status and written to the file log. When the server returns a
 * parsed response whose status is not 500, the row is marked with ImageHasSend=1, so the two
 * database steps and the HTTP call work as a read–send–acknowledge cycle.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Threading;
using System.Web;
using TordeNia.Center.Client.Park.UploadImage.Configuration;
using TordeNia.CardSystem.Function;
using TordeNia.Center.Transport.Configuration;
using TordeNia.Common.Configuration;
using TordeNia.Common.Data;

using TordeNia.Common.Log;
using TordeNia.Center.Transport.Network;
using TordeNia.Center.Transport.Pakcages;
using TordeNia.Common.Job;
using System.Drawing;
using System.Drawing.Imaging;
using System.Dynamic;
using System.Net;

namespace TordeNia.Center.Client.Park.UploadImage
{
    public class UploadImageJob : JobBase
    {
        /// <summary>
        /// Passed straight to Thread.Sleep, so it is in milliseconds. The constructor replaces the
        /// default with Args.interval.
        /// </summary>
        private int _interval = 5;
        private Thread _thread;
        private string _status;
        /// <summary>
        /// At 100, files are sent byte for byte. Any lower value makes .jpg and .jpeg files be
        /// re-encoded by CompressImage at that quality.
        /// </summary>
        private long _jpegQuality = 100;
        /// <summary>
        /// When the transport section enables debug, response errors are appended to the file at
        /// _path.
        /// </summary>
        private bool _debug;
        private string _path;
        private UploadImageSection _section;

        protected override string Name
        {
            get { return "UploadImageJob"; }
        }

        public UploadImageJob(string args)
            : base(args)
        {
            TransportSection transportSection = ConfigurationManager.GetSection("transport") as TransportSection;
            if (transportSection != null && transportSection.Debug.Enable)
            {
                this._debug = true;
                this._path = transportSection.Debug.Path;
            }

            // The config argument is a path relative to the web application root. It is resolved
            // through MapPath, so the constructor needs a live HttpContext.Current.
            dynamic config = base.Args.config;
            this._interval = base.Args.interval;
            if (base.Dic.ContainsKey("quality"))
            {
                // The quality is read only when the key is present. If parsing fails, TryParse
                // writes 0, which is below 100, so JPEGs would then be compressed at quality 0.
                long.TryParse(base.Args.quality.ToString(), out this._jpegQuality);
            }
            string path = HttpContext.Current.Server.MapPath("~/");
            this._section = SectionFactory.Create<UploadImageSection>(Path.Combine(path, config));
        }

        public override void Run()
        {
            // If any required argument is blank, no thread is started and the job does nothing.
            if (string.IsNullOrWhiteSpace(Args.url) || string.IsNullOrWhiteSpace(Args.code) || string.IsNullOrWhiteSpace(Args.config))
            {
                return;
            }
            // The log path is resolved here on the calling thread because HttpContext.Current is
            // not available inside the new worker thread.
            string logPath = HttpContext.Current.Server.MapPath("~/log");
            ILog log = new FileLog(logPath);

            this._thread = new Thread(() =>
            {
                while (true)
                {
                    try
                    {
                        // The sleep comes before the work, so even the first pass waits one
                        // interval.
                        Thread.Sleep(_interval);
                        DoWork();

                    }
                    catch (Exception ex)
                    {
                        // _status is only set on failure and is never cleared. GetStatus therefore
                        // shows the latest error with its timestamp.
                        _status = ex.Message + ":" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        log.Write(_status + "\r\n");
                    }
                }
            });
            this._thread.Name = "UploadImageJob";
            this._thread.Start();
        }

        private void DoWork()
        {
            if (this._section == null)
            {
                return;
            }
            foreach (ItemElement item in this._section.Items)
            {
                string sql = item.Sql.Value;
                IEnumerable<object> records;
                // Every configured item opens its own connection to run its query. Send opens
                // another one for each acknowledged row.
                using (DbContext db = new DbContext(XMLHelp.RoleConnectionString))
                {
                    records = db.Query(sql);
                }
                if (records == null || records.Count() == 0)
                {
                    continue;
                }
                foreach (object record in records)
                {
                    // Rows that are not exposed as a name/value dictionary are skipped.
                    IDictionary<string, object> fields = record as IDictionary<string, object>;
                    if (fields == null)
                    {
                        continue;
                    }
                    ImagesReqPackage reqPackage = new ImagesReqPackage();
                    reqPackage.Src = Args.code;
                    // The key column's value becomes the package ID and is later used in the
                    // UPDATE. If the column is missing, the indexer throws and the rest of the
                    // pass is abandoned.
                    reqPackage.ID = fields[item.Key].ToString();
                    List<object> datas = new List<object>();
                    foreach (ImageFieldElement imageField in item.ImageFields)
                    {
                        // Each image column is expected to hold a file path. A non-string value
                        // becomes null, which ConvertData treats as a missing file.
                        string value = fields[imageField.Name] as string;
                        var data = this.ConvertData(imageField.Name, value, imageField.MapName);
                        datas.Add(data);
                    }
                    reqPackage.Data = datas.ToArray();
                    reqPackage.DataType = item.Table;
                    reqPackage.KeyField = item.Key;
                    this.Send(reqPackage);
                }
            }
        }

        public override void Stop()
        {
            // Aborting ends the endless loop. Nothing else signals the thread to stop.
            if (this._thread != null && this._thread.ThreadState != ThreadState.Aborted)
            {
                this._thread.Abort();
            }
        }

        public override string GetStatus()
        {
            return this._status;
        }

        /// <summary>
        /// Builds one entry with Field, Ext, ImgData, ImgPath and MapField. If the file does not
        /// exist, ImgData stays empty but the entry is still sent. Example: with quality 80 and
        /// "a.JPG", the case-insensitive comparison matches and the file is compressed.
        /// </summary>
        private dynamic ConvertData(string field, string path, string mapField)
        {
            dynamic data = new ExpandoObject();
            string base64 = string.Empty;
            string ext = Path.GetExtension(path);
            if (File.Exists(path))
            {
                if (this._jpegQuality < 100 && (string.Compare(ext, ".jpg", true) == 0 || string.Compare(ext, ".jpeg", true) == 0))//压缩图片
                {
                    var bytes = this.CompressImage(path);
                    base64 = Convert.ToBase64String(bytes);
                }
                else
                {
                    byte[] bytes = File.ReadAllBytes(path);
                    base64 = Convert.ToBase64String(bytes);
                }
            }
            data.Field = field;
            data.Ext = ext;
            data.ImgData = base64;
            data.ImgPath = path;
            data.MapField = mapField;
            return data;
        }

        /// <summary>
        /// Redraws the image onto a new bitmap of the same size and encodes it as JPEG in memory
        /// with the configured quality. The source file is left unchanged.
        /// </summary>
        private byte[] CompressImage(string path)
        {
            using (Bitmap img = new Bitmap(path))
            {
                using (Bitmap bitmap = new Bitmap(img.Width, img.Height))
                {
                    using (MemoryStream stream = new MemoryStream())
                    {
                        using (Graphics graphic = Graphics.FromImage(bitmap))
                        {
                            graphic.DrawImage(img, 0, 0, img.Width, img.Height);
                        }
                        Encoder myEncoder = Encoder.Quality;
                        EncoderParameters myEncoderParameters = new EncoderParameters(1);
                        EncoderParameter myEncoderParameter = new EncoderParameter(myEncoder, this._jpegQuality);
                        myEncoderParameters.Param[0] = myEncoderParameter;
                        ImageCodecInfo jpgEncoder = ImageCodecInfo.GetImageDecoders().SingleOrDefault(c => c.FormatID == ImageFormat.Jpeg.Guid);
                        bitmap.Save(stream, jpgEncoder, myEncoderParameters);
                        return stream.ToArray();
                    }
                }
            }
        }

        /// <summary>
        /// The request stream is disposed before GetResponse so the POST body is complete. A non-OK
        /// status leaves the row unmarked, and GetResponse throws on HTTP error codes, which ends
        /// the current pass in Run's catch.
        /// </summary>
        private void Send(ImagesReqPackage package)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Args.url);
            request.Method = "POST";
            using (Stream stream = request.GetRequestStream())
            {
                PackageStreamWriter writer = new PackageStreamWriter(stream);
                writer.WritePackage(package);
            }
                using (HttpWebResponse rsp = (HttpWebResponse)request.GetResponse())
                {
                    Stream streamRsp = rsp.GetResponseStream();
                    if (rsp.StatusCode == HttpStatusCode.OK)
                    {
                        PackageStreamReader reader = new PackageStreamReader(streamRsp);
                        ResPackage resPackage = reader.ReadPackage() as ResPackage;
                        // An unreadable response only logs in debug mode. The row is not marked,
                        // so whether it is resent depends on the configured SQL.
                        if (resPackage == null)
                        {
                            if (this._debug)
                            {
                                File.AppendAllText(this._path, "包解析错误\r\n");
                            }
                            return;
                        }
                        else if (resPackage.Status == 500)
                        {
                            if (this._debug)
                            {
                                File.AppendAllText(this._path, resPackage.Message + "\r\n");
                            }
                            return;
                        }
                        else
                        {
                            // Any parsed status other than 500 counts as success.
                            using (DbContext db = new DbContext(XMLHelp.RoleConnectionString))
                            {
                                string sql = "UPDATE {0} SET ImageHasSend=1 WHERE {1}='{2}'";
                                // Single quotes in the ID are doubled, so an ID of O'Neil is
                                // written as 'O''Neil'.
                                string id = package.ID == null ? null : package.ID.Replace("'", "''");
                                string excuteSql = string.Format(sql, package.DataType, package.KeyField, id);
                                db.Excute(excuteSql);
                            }
                        }
                    }
                }
        }
    }
}
