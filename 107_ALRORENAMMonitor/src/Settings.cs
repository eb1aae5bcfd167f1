/*
 * Shared settings, loaded once when Instance is first used. They hold the connection string from
 * the "monitor" section and, as members of an ExpandoObject, every ItemName/ItemValue pair of
 * systype 'Access' in sys_infoset. Properties such as SnapPath read those members by name, and
 * later changes to the table are not seen.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Dynamic;
using System.Linq;
using TordeNia.Common.Data;
using System.Data.SqlClient;
using ALROREN.AM.Monitor.Configuration;

namespace ALROREN.AM.Monitor
{
    /// <summary>
    /// 共用参数
    /// </summary>
    public class Settings
    {
        public static readonly Settings Instance = new Settings();

        private dynamic args;
        private string _conn;
        private Settings()
        {
            //Global parameters
            MonitorSection section = ConfigurationManager.GetSection("monitor") as MonitorSection;
            _conn = section.Connection.ConnectionString;

            InitArgs();
        }

        private void InitArgs()
        {
            args = new ExpandoObject();
            IDictionary<string, object> dict = args as IDictionary<string, object>;

            IEnumerable<dynamic> query = null;
            using (DbContext ctx = new DbContext(_conn))
            {
                query = ctx.Query("select ItemName Name,ItemValue Value from sys_infoset where systype='Access'");
            }

            foreach (var row in query)
            {
                // ExpandoObject's dictionary Add throws on a repeated name, which would fail the
                // static initializer.
                dict.Add(row.Name, row.Value);
            }
        }

        public string ConnStr
        {
            get
            {
                return _conn;
            }
        }

        public string SnapPath
        {
            // Needs a row named CameraPath that holds a string; otherwise the dynamic lookup or
            // the cast throws.
            get { return (string)args.CameraPath; }
        }
    }
}
