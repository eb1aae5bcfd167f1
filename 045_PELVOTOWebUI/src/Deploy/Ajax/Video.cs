/*
 * Runs a small JSON endpoint on an ASP.NET page: JsonPage reads an action name and an optional
 * json argument from the request, finds a public method of that name on the concrete page by
 * reflection, calls it and writes back a Ret object holding either the result or the error
 * message. VideoService plugs into this by calling Handle from Page_Load and exposing query, load,
 * save and delete operations on video devices as actions.
 */
using System;
using System.Collections.Generic;

using System.Web;
using Newtonsoft.Json;
using PELVOTO.BLL;
using PELVOTO.Charge.Default;
using PELVOTO.DeviceDeploy.Models;
using TordeNia.Common;
using TordeNia.Common.Data;
using TordeNia.CardSystem.Role.BLL;
using TordeNia.CardSystem.Function;
using TordeNia.CardSystem.Role.WebUI;
using TordeNia.CardSystem.Report;

namespace PELVOTO.WebUI.Deploy.Ajax
{
    public class JsonPage : BasePage
    {
        protected string Serialize(object obj)
        {
            var serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
            return serializer.Serialize(obj);
        }

        protected object Deserialize(string json)
        {
            var serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
            // The registered converter shapes the untyped result that methods taking dynamic read
            // through members, as Gets does with arg.No.
            serializer.RegisterConverters(new[] { new DynamicJsonConverter() });
            return serializer.Deserialize(json, typeof(object));
        }

        public void Handle()
        {
            var ctx = Context;
            ctx.Response.ContentType = "application/json";

            string action = ctx.Request["action"];
            string json = ctx.Request["json"];

            object arg = null;
            if (!string.IsNullOrWhiteSpace(json)) arg = Deserialize(json);

            if (string.IsNullOrWhiteSpace(action))
            {
                throw new HttpException(404, "file not found");
            }

            var t = this.GetType();
            // IgnoreCase lets an action of gets reach Gets.
            var method = t.GetMethod(action, System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.IgnoreCase | System.Reflection.BindingFlags.Public);
            // The method must be declared on a class deriving from JsonPage, so Handle itself and
            // methods inherited from the page base classes cannot be called; these checks run
            // outside the try, so a refused action ends in an exception rather than a JSON error
            // reply.
            if (method == null || !method.GetBaseDefinition().DeclaringType.IsSubclassOf(typeof(JsonPage))) throw new Exception("method is null");
            string data = string.Empty;
            try
            {
                object ret = null;
                var ps = method.GetParameters();
                // Arguments are chosen three ways: with no json the method gets none, so one that
                // needs a parameter fails inside the try and returns Success false; a single typed
                // parameter gets the raw json deserialized again to that type, so json=5 calls
                // Get(5) and a JSON object gives Update a VideoDevice; anything else receives the
                // dynamic value.
                if (arg == null)
                    ret = method.Invoke(this, new object[0]);
                else if (ps.Length == 1 && ps[0].ParameterType != typeof(object))
                    ret = method.Invoke(this, new[] { new System.Web.Script.Serialization.JavaScriptSerializer().Deserialize(json, ps[0].ParameterType) });
                else
                    ret = method.Invoke(this, new[] { arg });
                data = Serialize(new Ret() { Success = true, Record = ret });
            }
            catch (Exception ex)
            {
                data = Serialize(new Ret() { Success = false, Error = ex.Message });
            }

            ctx.Response.Write(data);
        }
    }

    public class VideoService : JsonPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Handle();
        }

        public object Gets(dynamic arg)
        {
            string key = arg.No;

            // Doubling single quotes keeps a value such as A'1, which becomes A''1, inside the
            // quoted literal of the WHERE clause.
            key = key.Replace("'", "''");

            string sql = @"select A.*,B.FullName WorkStationNoDisplay,
	                C.FullName ControllerNo1Display 
                from Park_VideoSet A
                left join Park_WorkStation B on A.WorkStationNo=B.WorkStationNo
                left join Park_Controller C on A.ControllerNo1=C.ControllerNo
                Where A.workstationno='{0}'";
            string cmd = string.Format(sql, key);
            IEnumerable<object> items=null;
            using (var db = new DbContext(XMLHelp.RoleConnectionString))
            {
                items = db.Query(cmd);
            }
            return items;
        }

        public VideoDevice Get(int id)
        {
            return VideoDevice.Get(id);
        }

        public bool Update(VideoDevice record)
        {
            return record.Save();
        }

        public bool Delete(int id)
        {
            var item = VideoDevice.Get(id);
            if (item != null) return item.Delete();
            return false;
        }
    }
}
