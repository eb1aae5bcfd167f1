/*
 * Takes an Excel file posted from a form, saves it under the Upload directory in a per-day folder,
 * and reports the outcome to the parent window through a startup script. On postback, doUpload
 * gets the extension with GetExtension and builds the target path from the path request value and
 * the current date. IsUnderUploadRoot then checks that both the folder and the file resolve inside
 * Upload, a size limit is applied, and the file is saved. Outcomes are reported by WriteJs calling
 * parent.uploadsuccess or parent.uploaderror with the caller's id.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TordeNia.CardSystem.Role.WebUI;
namespace PELVOTO.WebUI.Business.ParkDiscount
{
	public partial class upfileforexcel : BasePage
	{
		protected System.Web.UI.HtmlControls.HtmlForm frmUpload;
		protected System.Web.UI.HtmlControls.HtmlInputFile File1;
		protected void Page_Load(object sender, System.EventArgs e)
		{
            if (IsPostBack) // 只有提交时才执行操作
            {
                doUpload();

            }
		}


        protected void doUpload()
        {
            DateTime dtSaveTime = System.DateTime.Now;
            HttpPostedFile thefile = File1.PostedFile;
            string fileType = thefile.ContentType;
            // The id is JavaScript-string-encoded because it is placed inside single-quoted
            // strings in every script this method emits.
            string strId = HttpUtility.JavaScriptStringEncode(Request["id"]);
            // The path value is appended to "/Upload" as given, so "/a/" yields "/Upload/a/" and
            // newFilePath becomes that plus the eight-digit date and a slash.
            string strUploadPath = "/Upload" + Request["path"];
            //文件名后缀
            string fileSuffix = GetExtension(thefile.FileName);
            //文件存储的路径
            string newFilePath = strUploadPath + dtSaveTime.ToString("yyyyMMdd") + "/";

            //获取文件名
            string[] strTemp1 = thefile.FileName.Split('\\', '/');
            // Splitting on both slash kinds keeps only the last segment, so a name sent as
            // C:\x\a.xls becomes a.xls.
            string orgFileName = strTemp1[strTemp1.Length - 1];

            //文件存储的路径
            string strSavePath = Server.MapPath(newFilePath);
            string strFileName = orgFileName;//不修改名字存储
            string strSaveFilePath = strSavePath + strFileName;
            // The comparison is case-sensitive, so ".XLS" is rejected, and a name with no dot
            // gives an empty suffix and is rejected too.
            if (fileSuffix == ".xls" || fileSuffix == ".xlsx") //判断文件是不是 excel 文件类型
            {
                try
                {
                    //判断文件大小
                    if (!IsUnderUploadRoot(strSavePath) || !IsUnderUploadRoot(strSaveFilePath))
                    {
                        WriteJs("parent.uploaderror('" + strId + "','" + HttpUtility.JavaScriptStringEncode(T("上传路径无效")) + "')");
                        return;
                    }
                    // The limit is strictly below 10,000,000 bytes; a file of exactly that size
                    // takes the else branch and reports error code '1'.
                    if (thefile.ContentLength < 10000000)
                    {
                        if (!System.IO.Directory.Exists(Server.MapPath(strUploadPath)))
                            System.IO.Directory.CreateDirectory(Server.MapPath(strUploadPath));
                        if (!System.IO.Directory.Exists(strSavePath))
                            System.IO.Directory.CreateDirectory(strSavePath);
                        //保存上传文件
                        thefile.SaveAs(strSaveFilePath);
                        //执行返回的JS代码
                        WriteJs("parent.uploadsuccess('" + strId + "','" + HttpUtility.JavaScriptStringEncode(newFilePath) + "','" + HttpUtility.JavaScriptStringEncode(strFileName) + "');");
                    }
                    else
                    {
                        WriteJs("parent.uploaderror('" + strId + "','1')");
                        return;
                    }
                }
                catch (Exception ex)
                {
                    // The exception message, save path and file name are encoded together and
                    // passed to the parent as the error text.
                    WriteJs("parent.uploaderror('" + strId + "','" + HttpUtility.JavaScriptStringEncode(ex.Message + strSaveFilePath + "," + strFileName) + "');");//发生异常
                }
            }
            else
            {
                WriteJs("parent.uploaderror('" + strId + "','" + T("只能上传xls或xlsx的文件") + "')");
            }
        }

        /// <summary>
        /// 判断路径是否位于上传目录之内
        /// </summary>
        /// <param name="path">物理路径</param>
        /// <returns>是否位于上传目录之内</returns>
        private bool IsUnderUploadRoot(string path)
        {
            char sep = System.IO.Path.DirectorySeparatorChar;
            // The root is normalized to end in exactly one separator, so a sibling folder such as
            // Upload2 does not pass the prefix test for Upload.
            string root = System.IO.Path.GetFullPath(Server.MapPath("/Upload")).TrimEnd(sep) + sep;
            return System.IO.Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 获取路径的扩展名
        /// </summary>
        /// <param name="fileName">文件名</param>
        /// <returns>扩展名</returns>
        private string GetExtension(string fileName)
        {
            try
            {
                // "a.b.xls" gives ".xls"; with no dot the index is -1, Substring throws, and the
                // catch returns an empty string.
                int i = fileName.LastIndexOf(".");
                string x = fileName.Substring(i, fileName.Length - i);
                return x;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 执行分配的JS
        /// </summary>
        /// <param name="jsCnt">Js内容</param>
        protected void WriteJs(string jsCnt)
        {
            // The fixed key "writejs" means a second call in the same request would not register
            // another script.
            Page.ClientScript.RegisterStartupScript(Page.GetType(), "writejs", "<script type='text/javascript'>" + jsCnt + "</script>");
        }
	}
}
