/*
 * Authenticates JSON requests by matching the "tordeniainfo" cookie to an operator row, checks
 * resource access by role, and writes operation logs. IsAuthenticate fills OperID and the report
 * fields that CanAccess and Log read later. All database work goes through one lazily created
 * DbContext, which OnEndProcess disposes.
 */
using TordeNia.Common.Data;
using TordeNia.Common.Localization;
using TordeNia.Web.Translators;
using System;
using System.Linq;
using System.Web;
using TordeNia.Web.BasePages;
using System.Configuration;
using TordeNia.Common;
namespace TordeNia.Web.Handlers
{
	public class DefaultHandler : JsonHandler, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState
	{
		private DbContext _service=null;
		private ITranslate _t=null ;
        /// <summary>
        /// The cookie value fills both placeholders, so a row matches on either operno or opername.
        /// </summary>
        private static readonly string SQL_USER_TEMPLATE = "select * from pub_operator where operno='{0}' or opername='{0}'";
        private static readonly string SQL_ACCESS_TEMPLATE = @"select 1 as ret
                  from Pub_Operator A
                  inner join Pub_Role_Info C on C.AutoID=A.LoginRoleID
                  left join Pub_Role_Resource_Relation B on B.RoleID=C.AutoID
                  left join Pub_Role_Resource D on B.ResourceID= D.AutoID
                  where A.OperID=@OperID and C.IsEnable=1 and (C.FullName='Admin' or D.Code=@Code)";
		protected ITranslate T {
			get {
				if (_t == null) {
					_t = new WebTranslate ();
				}
				return _t;
			}
		}
		protected DbContext Service {
			get {
                if (_service == null)
                {
                    // One context per handler instance, built from the DBConnection setting in
                    // conn.
                    _service = new DbContext(conn );
                }
                return _service;
			}
		}
        protected override bool IsAuthenticate(HttpContextBase context)
        {
            var cookie = context.Request.Cookies["tordeniainfo"];
            if (cookie != null)
            {
                // Single quotes are doubled so the value stays inside the quoted SQL literal.
                var user = cookie.Value == null ? null : cookie.Value.Replace("'", "''");
                var sql = string.Format(SQL_USER_TEMPLATE, user);
                var item = Service.Query(sql).FirstOrDefault();
                if (item != null)
                {
                    // These values come from the first matching row and stay set for the request.
                    OperID = (short)item.OperID;
                    AQReportScope = (int)item.AQReportScope;
                    AQReportDeptID = (int)item.AQReportDeptID;
                    return true;
                }
            }
            return false;
        }

        //登陆的操作员的角色有此权限: Admin 有全部权限
        protected override bool CanAccess(string id)
        {
            // Reuses the Service connection, which must be a SqlConnection. ExecuteScalar returns
            // null when no row matches, so any matching row grants access.
            using (var cmd = new System.Data.SqlClient.SqlCommand(SQL_ACCESS_TEMPLATE, (System.Data.SqlClient.SqlConnection)Service.Connection))
            {
                cmd.Parameters.AddWithValue("@OperID", OperID);
                cmd.Parameters.AddWithValue("@Code", id);
                return cmd.ExecuteScalar() != null;
            }
        }

        public short OperID
        {
            get
            {
                // _operID starts at -1, so reading OperID before IsAuthenticate succeeds throws.
                if (_operID == -1)
                    throw new Exception("没有登录");
                return _operID;
            }
            set
            {
                _operID = value;
            }
        }

        public int AQReportScope { get; set; }

        public int AQReportDeptID { get; set; }


		protected override void OnEndProcess (HttpContextBase context)
		{
			// Disposes only if Service was ever read during the request.
			if (_service != null) {
				_service.Dispose ();
			}
			base.OnEndProcess (context);
		}


		protected void Log(string code,int type,string modelType,string modelNo)
		{
			// Passes 13 as logId2.
			Log (code,13,type,modelType,modelNo);

		}

		protected void Log (string logId1,int logId2, int logId3, string modelType,string modelNo)
		{
			
			// logId3 of 1, 2 or 3 gives the add, modify or delete prefix; any other value gives no
			// prefix.
			string os =
				(logId3 == 1 ? "新增" :
					logId3 == 2 ? "修改" :
					logId3 == 3 ? "删除" : "");
			string template = "{0}{1}{2}";
			// For example, logId3=3, modelType "Dept", modelNo "D1" gives "删除DeptD1".
			var tempStr = string.Format (template, os, modelType, modelNo);
            var log = new
            {
                OperID = OperID,
                LogId3 = logId3,
                LogId2 = logId2,
                LogId1 = logId1,
                LogId4 = 0,
                LogId5 = 0,
                LogInfo = tempStr,
                DeviceDetail = string.Empty,
                EventTime = DateTime.Now
            };
            // Reading OperID here throws if no operator was authenticated.
            Service.Insert(log,null,false,"Sys_OperLog");
		}
		protected   string  conn = ConfigurationManager.AppSettings ["DBConnection"];
		private short _operID=-1;
		
	}
}
