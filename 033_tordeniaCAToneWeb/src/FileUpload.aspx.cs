/*
 * Accepts a file posted back with action uploadFile, checks it, saves it in a folder below the
 * application root, and answers with a script that calls the parent window's UploadFileCallback.
 * Every path ends in exactly one ResultModel call, where status 0 means success and 1 means
 * failure.
 */
using System;
using System.IO;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace tordenia.CATone.Web
{
    public class FileUpload : Page
	{
        protected HtmlForm frmUpload;
        protected HtmlInputFile FileControl;
		

		protected void Page_Load(object sender, EventArgs e)
		{	
            UploadedFileName = "";
			// Only postbacks are handled. Any action other than uploadFile, including a missing
			// one, is answered with status 1.
			if (IsPostBack)
			{
				string action = Request["action"];
				switch (action)
				{					
					case "uploadFile":
						ProcessUploadFile();
						break;
					default:
						UploadResult result = new UploadResult();
						result.status = 1;
						result.statusMessage = "不受支持的操作";
						ResultModel(result);
						break;
				}
			}
		}

		/// <summary>
		/// 客户端的文件上传
		/// </summary>
		protected void ProcessUploadFile()
		{
			UploadResult result = new UploadResult();
			result.status = 0;
			result.statusMessage = "";

			HttpPostedFile file = FileControl.PostedFile;

			if (file == null || string.IsNullOrEmpty(file.FileName))
			{
				result.status = 1;
				result.statusMessage = "请选择需要上传的文件";
				ResultModel(result);
				return;
			}
			
			// GetFileName drops any directory part sent by the client, so only the bare name is
			// checked and used for the saved file.
			string fileName = UploadedFileName = Path.GetFileName(file.FileName);
			string folderPath = "";
			// The limit is 4*1024*1024 = 4194304 bytes, so a file of exactly that size is still
			// accepted.
			if (file.ContentLength > 4*1024*1024)
			{
				result.status = 1;
				result.statusMessage = "上传的文件不能大于4M";
				ResultModel(result);
				return;
			}
			if (IsBlockedExtension(fileName))
			{
				result.status = 1;
				result.statusMessage = "不允许上传该类型的文件";
				ResultModel(result);
				return;
			}
			
			try
			{
				string id = Request["id"];
                if(!string.IsNullOrEmpty(id))
				{
					// A null path makes Path.Combine throw, and a rooted path replaces the
					// application root. Both cases end with status 1, either in the catch or at
					// the folder check below.
					folderPath = Path.Combine(HttpRuntime.AppDomainAppPath, Request["path"],id);
				}
				else
				{
					folderPath = Path.Combine(HttpRuntime.AppDomainAppPath, Request["path"]);
				}
				// GetFullPath resolves segments such as .., so a path of ../other ends up outside
				// the root and IsUnderFolder refuses it.
				folderPath = Path.GetFullPath(folderPath);
				if (!IsUnderFolder(folderPath, HttpRuntime.AppDomainAppPath))
					throw new Exception("上传路径无效");
				if (!Directory.Exists(folderPath))
					Directory.CreateDirectory(folderPath);
				string fileFullName = Path.Combine(folderPath, fileName);
				file.SaveAs(fileFullName);
				result.status = 0;
				result.statusMessage = "上传文件成功";
				result.fileName = fileName;
                result.fileFullName = fileFullName;
			}
			catch (Exception ex)
			{ 
				result.status = 1;
				result.statusMessage = ex.Message;
			}
			ResultModel(result);
		}

		protected void ResultModel(UploadResult result)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("{");
			// Each value sits in single quotes inside a script literal, so it is escaped with
			// JavaScriptStringEncode. A null fileName encodes as an empty string.
			sb.AppendFormat("status:{0},statusMessage:'{1}',fileName:'{2}',fileFullName:'{3}'",
				result.status, HttpUtility.JavaScriptStringEncode(result.statusMessage), HttpUtility.JavaScriptStringEncode(result.fileName), HttpUtility.JavaScriptStringEncode(result.fileFullName ?? ""));
			sb.Append("}");
            string scripts = string.Format("<script type='text/javascript'> parent.UploadFileCallback('{0}',{1});</script>", HttpUtility.JavaScriptStringEncode(Request["senderId"]), sb);
            this.Page.ClientScript.RegisterStartupScript(this.Page.GetType(), "runCallback", scripts);
		}
		private static readonly string[] BlockedExtensions = new string[] {
			".aspx", ".asp", ".asa", ".ascx", ".ashx", ".asmx", ".asax", ".axd", ".cer", ".cdx",
			".config", ".cs", ".vb", ".cshtml", ".vbhtml", ".master", ".svc", ".soap", ".rem",
			".shtml", ".shtm", ".stm", ".idc", ".htr", ".php", ".jsp", ".exe", ".dll", ".bat", ".cmd" };
		private static bool IsBlockedExtension(string fileName)
		{
			// Trailing dots and spaces are trimmed and the extension is lowercased, so "run.ASPX.
			// " yields .aspx and is blocked.
			string ext = Path.GetExtension(fileName.TrimEnd('.', ' ')) ?? "";
			return Array.IndexOf(BlockedExtensions, ext.ToLowerInvariant()) >= 0;
		}
		private static bool IsUnderFolder(string path, string baseFolder)
		{
			char[] separators = new char[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar };
			// Both paths end with exactly one separator, so a root of C:\app does not match
			// C:\application, while the root itself still matches.
			string root = Path.GetFullPath(baseFolder).TrimEnd(separators) + Path.DirectorySeparatorChar;
			string full = Path.GetFullPath(path).TrimEnd(separators) + Path.DirectorySeparatorChar;
			return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
		}
        public string UploadedFileName { get; set; }
    }
}
