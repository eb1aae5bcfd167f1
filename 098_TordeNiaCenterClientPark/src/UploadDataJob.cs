/*
 * Uploads rows from configured database queries to a remote HTTP endpoint at a fixed interval and
 * marks the uploaded rows as sent. The constructor reads JSON arguments and an XML list of items,
 * each with a select query, a table name and a key column. Run starts a background thread that
 * sleeps and then calls DoWork, over and over. For each item, DoWork queries the rows, posts them
 * as a RowsReqPackage and reads a ResPackage reply. On success it sets HasSend=1 on each row by
 * its key value, while failures are stored as the status text and logged under ~/log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Configuration;
using TordeNia.CardSystem.Function;
using TordeNia.Common.Log;
using TordeNia.Common.Data;
using System.Xml.Linq;
using System.IO;
using TordeNia.Center.Transport.Pakcages;
using System.Threading;
using System.Net;
using TordeNia.Center.Transport.Network;
using System.Web.Script.Serialization;
using TordeNia.Center.Transport.Model;
using TordeNia.Center.Transport;
using TordeNia.Center.Transport.Configuration;
using TordeNia.Common.Job;
using System.Web;

namespace TordeNia.Center.Client.Park
{
    public class UploadDataJob : TordeNia.Common.Job.IJob
    {
        /// <summary>
        /// Seconds between passes; the default of 5 gives Thread.Sleep(5000). A non-numeric
        /// "interval" makes TryParse store 0, so passes run back to back.
        /// </summary>
        private int _interval = 5;
		
		private Thread _thread;
		
        private IList<TableConfig> _items;

        /// <summary>
        /// Last error message with its timestamp. It is set only on failure and never cleared, so
        /// GetStatus returns null until the first error.
        /// </summary>
        private string _status;
		
		private string _address;
		
		private string _code;

        private bool _debug;
        
        private string _path;

        /// <summary>
        /// The JSON must contain "url", "code" and "config", or the indexer throws; "interval" is
        /// optional. HttpContext.Current is used, so the job must be built during a web request.
        /// </summary>
        public UploadDataJob(string args)
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer();

            IDictionary<string, object> argsDic = serializer.DeserializeObject(args) as IDictionary<string, object>;
			
			_address = (string)argsDic["url"];
			
			_code = (string)argsDic["code"];

            string cfgpath = (string)argsDic["config"];

            if (argsDic.ContainsKey("interval"))
            {
                int.TryParse(argsDic["interval"].ToString(), out this._interval);
            }
			
			string webroot = HttpContext.Current.Server.MapPath("~/");


            //转换成绝对路径：即相对路径为站点根目录。
            XDocument doc = XDocument.Load(Path.Combine(webroot, cfgpath));
			// Each item element's text is the query, and its "table" and "key" attributes are
			// required; a missing attribute makes .Value throw a NullReferenceException.
			_items = doc.Root.Descendants("item").Select(i => new TableConfig{ Select = i.Value, TableName = i.Attribute("table").Value, Key = i.Attribute("key").Value }).ToList();

            TransportSection section = System.Configuration.ConfigurationManager.GetSection("transport") as TransportSection;

            // Debug output is written to _path only when the "transport" section exists and has
            // Debug.Enable set.
            if (section != null && section.Debug.Enable)
            {
                _debug = true;

                _path = section.Debug.Path;
            }
        }
		
		public void Run()
		{
			// Without a url, no thread is started and the job stays idle.
			if (string.IsNullOrWhiteSpace(this._address))
				return;
						
			// The log folder is resolved here, on the calling thread, before the worker thread
			// starts.
			string dir = HttpContext.Current.Server.MapPath("~/log");
			ILog log = new FileLog(dir);
			
			_thread = new Thread(() => {
				while (true)
				{
					try
					{
						// The sleep comes before the work, so the first upload happens one
						// interval after Run.
						Thread.Sleep(1000 * this._interval);
						
						this.DoWork();
					}
					catch (Exception ex)
					{
						// Catching inside the loop keeps the thread alive. Rows that were not
						// marked stay unsent and are picked up again on the next pass.
						_status = ex.Message + ":" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
						
						log.Write(_status + "\r\n");
					}
				}
			});

            _thread.Name = "UploadDataJob";
			
			_thread.Start();
		}
		
		private void DoWork()
		{
			foreach (TableConfig item in _items)
			{
				string select = item.Select;
				
				//检索要上传的数据
				IEnumerable<dynamic> lines;
				using (DbContext context = new DbContext(XMLHelp.RoleConnectionString))
                {
                    lines = context.Query(select);
                }
				
				if (lines == null || lines.Count() == 0)
					continue;
						
				//生成包
				RowsReqPackage package = new RowsReqPackage();
				
				package.Src = _code;
				
				package.Data = lines.ToArray();
				
				package.DataType = item.TableName;
				
				//注意这里是主键配置项的名称，并不是主键
				package.KeyField = item.Key;
				
				HttpWebRequest request = HttpWebRequest.Create(_address) as HttpWebRequest;
				
				request.Method = "POST";

                using (Stream stream = request.GetRequestStream())
				{
					//写到远程
					PackageStreamWriter writer = new PackageStreamWriter(stream);

					writer.WritePackage(package);

					stream.Close();

					// The response is requested after the whole package has been written and the
					// request stream closed.
					HttpWebResponse response = request.GetResponse() as HttpWebResponse;

					using (response)
					{
						Stream resStream = response.GetResponseStream();
						
						// Any other status leaves the rows unmarked.
						if (response.StatusCode == HttpStatusCode.OK)
						{
							//收到响应
							PackageStreamReader reader = new PackageStreamReader(resStream);
							
							ResPackage res = reader.ReadPackage() as ResPackage;

                            // Returning ends the whole pass, so the remaining items wait for the
                            // next interval.
                            if (res == null)
                            {
                                if (_debug)
                                    File.AppendAllText(_path, "包解析错误\r\n");
                                
                                return;
                            }

                            if (res.Status == ResultStatus.Exception)
                            {
                                if (_debug)
                                    File.AppendAllText(_path, res.Message + "\r\n");

                                return;
                            }

                            using (DbContext context = new DbContext(XMLHelp.RoleConnectionString))
                            {
                                string update = @"UPDATE {0} SET HasSend=1 WHERE {1}='{2}'";
                                foreach (IDictionary<string, object> obj in lines)
                                {
                                    string prima = item.Key;

                                    // Each row must expose the key column by name, and single
                                    // quotes are doubled: O'Neil becomes UPDATE T SET HasSend=1
                                    // WHERE Id='O''Neil'.
                                    string value = Convert.ToString(obj[prima]).Replace("'", "''");

                                    string sql = string.Format(update, item.TableName, prima, value);
									
									context.Excute(sql);
								}
							}
						}
					}
				}
			}
		}
		
		
		public void Stop()
		{
			// Aborts the worker unless it is already aborted; calling this before Run does
			// nothing.
			if (_thread != null && _thread.ThreadState != ThreadState.Aborted)
			_thread.Abort();
		}
		
		public string GetStatus()
		{
			return _status;
		}
    }
	
	/// <summary>
	/// One configured upload: the query to run, the table to mark and the key column used in the
	/// update.
	/// </summary>
	public class TableConfig
	{
		public string TableName;
		
		public string Select;
		
		public string Key;

        public int Count;
	}
}
