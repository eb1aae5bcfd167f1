/*
 * Periodically reads the rows selected by each enabled "Data" item of an upload configuration
 * file, sends them signed as JSON to the center's HTTP API, and then sets HasSend=1 on every sent
 * row. The constructor collects the interval, config and action arguments, the DBConnection
 * setting, the "c" section and the upload section. Run starts a thread that calls DoWork in an
 * endless loop. Any exception is stored with a timestamp in _status, which GetStatus returns.
 * BuildKeys turns each sent row into the WHERE clause of its update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TordeNia.Common.Job;
using System.Configuration;
using ALROREN.Center.Configurations;
using TordeNia.Common.Data;
using System.IO;
using TordeNia.Common.Configuration;
using System.Threading;
using TordeNia.Common.Extensions;
using ALROREN.Center.Comm.Packets;
using Newtonsoft.Json.Linq;
using ALROREN.Center.Comm;

namespace ALROREN.Center.Jobs
{
    public class DefaultDataUploadJob : JobBase
    {
        private Thread _thread;
        private int _interval = 5;
        private string _status;
        private string _conn;
        private CenterSection _section;
        private UploadSection _s;

        public DefaultDataUploadJob(string args)
            : base(args)
        {
            // Args is checked for keys through a dictionary view, but its values are read
            // dynamically.
            var d = Args as IDictionary<string, object>;
            _conn = ConfigurationManager.AppSettings["DBConnection"];

            if (d.ContainsKey("interval"))
            {
                _interval = Args.interval;
            }
            // A missing config or action argument is only logged, and construction goes on.
            if (!d.ContainsKey("config"))
            {
                Log("任务缺少参数:'config'");
            }
            if (!d.ContainsKey("action"))
            {
                Log("任务缺少参数:'action'");
            }

            var l = Directory.GetCurrentDirectory();
            var f = Path.Combine(l, Args.config);
            if (!File.Exists(f))
            {
                Log("找不到参数config所指的文件");
            }
            // This section supplies the branch number, center address, port and private key used
            // by DoWork.
            _section = ConfigurationManager.GetSection("c") as CenterSection;
            _s = SectionFactory.Create<UploadSection>(f);
        }

        protected override void Log(string msg)
        {
            // Writes the job name, the message and a millisecond timestamp, ending with CRLF.
            string _msg = string.Format("{0}:{1}\t{2}\r\n", Name, msg, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
            base.Log(_msg);
        }

        public override void Run()
        {
            // Each pass runs DoWork and then sleeps _interval milliseconds. A caught exception
            // stops only the current pass, not the loop.
            _thread = new Thread(() =>
            {
                while (true)
                {
                    try
                    {
                    DoWork();
                    }
                    catch (Exception e)
                    {
                        var m = e.GetAllMessage();
                        _status = m + ":" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        Log(m);
                    }
                    Thread.Sleep(_interval);
                }
            });
            _thread.Name = Name;
            _thread.Start();
        }

        void DoWork()
        {
            // Only items that are enabled and whose Type is exactly "Data" are uploaded.
            var commands = _s.Items.Where(i => i.Enabled && i.Type == "Data");
            foreach (var cmd in commands)
            {
                var sql = cmd.Sql.Value;
                IEnumerable<object> rows;
                // The query context is disposed before sending, and the rows stay in memory for
                // the later update.
                using (var cw = new DbContext(_conn))
                {
                    rows = cw.Query(sql);
                }
                if (rows == null || rows.Count() == 0) continue;
                var packet = new ReqJsonPacket();
                packet.BranchNo = _section.Branch.No;
                packet.From = packet.BranchNo;
                var jObj = new JObject();
                var jMeta = new JObject();
                jMeta["tb"] = cmd.Table;
                jMeta["keys"] = cmd.Keys;
                jMeta["type"] = cmd.Type;
                jMeta["method"] = cmd.Method;
                // The resulting payload is {meta:{tb,keys,type,method}, data:rows}.
                var jData = JsonUtility.ConvertTo(rows);
                jObj["meta"] = jMeta;
                jObj["data"] = jData;
                packet.Data = jObj;
                // Signing uses the center's private key and is done after BranchNo, From and Data
                // are set.
                packet.Signs(_section.Center.PrivateKey);

                var url = string.Format("http://{0}:{1}/api.aspx/{2}", _section.Center.Ip,
                                                                        _section.Center.Port,
                                                                        Args.action);
                DefaultHttpCommunicate client = new DefaultHttpCommunicate(url);
                // Uses a 5000 ms timeout. If the reply has a false status, the throw skips marking
                // these rows and the remaining items of this pass.
                var ret = client.Send(packet.ToJObject(), 5 * 1000);
                if (!ret["status"].ToObject<bool>())
                    throw new Exception(ret["message"].ToObject<string>());

                using (var cw = new DbContext(_conn))
                {
                    string sql1 = "UPDATE {0} SET HasSend=1 WHERE {1}";

                    // Each row gets its own UPDATE, matched on its key columns.
                    foreach (var record in rows)
                    {
                        var dict = (IDictionary<string, object>)record;
                        var _keys = cmd.Keys;
                        var updateSql = string.Format(sql1, cmd.Table, BuildKeys(dict, _keys));
                        cw.Excute(updateSql);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the clause from keys "Id,Code" and a row with Id=5 and Code=O'K as Id='5' and
        /// Code='O''K'. Single quotes are doubled. Key names are used exactly as split, and a name
        /// missing from the row makes the dictionary indexer throw.
        /// </summary>
        string BuildKeys(IDictionary<string, object> record, string keys)
        {
            var ks = keys.Split(',');
            StringBuilder sb = new StringBuilder();
            string str = "";
            foreach (var k in ks)
            {
                sb.Append(str);
                sb.AppendFormat("{0}='{1}'", k, Convert.ToString(record[k]).Replace("'", "''"));
                str = " and ";
            }
            return sb.ToString();
        }

        /// <summary>
        /// Aborts only when the thread exists and is not already aborted.
        /// </summary>
        public override void Stop()
        {
            if (_thread != null && _thread.ThreadState != System.Threading.ThreadState.Aborted)
                _thread.Abort();
        }

        /// <summary>
        /// Returns the last error message with its time, or null if no error has happened yet.
        /// </summary>
        public override string GetStatus()
        {
            return _status;
        }

        protected override string Name
        {
            get { return "DefaultDataUploadJob"; }
        }
    }
}
