/*
 * Serves a file named by the "path" request value as a download, with a content type chosen from
 * its extension. A path that starts with http: or https: is fetched over the network only when it
 * equals the URL of the e-invoice looked up by the "id" value. Any other path is read from disk
 * only if it resolves under the application root and is not a .config file. Failures are logged in
 * Page_Load, not shown.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Web;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.Util;

namespace tordenia.CATone.Web
{
    /// <summary>
    /// 文件下载（http代理）
    /// </summary>
    public partial class FileDownload : System.Web.UI.Page
    {
        /// <summary>
        /// Page entry point; all work is done in OutputStream.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                OutputStream(this.Context);
            }
            catch (ThreadAbortException)
            {
                //客户端断开输出刷新异常，忽略
            }
            catch (Exception ex)
            {
                // A rejected path or a failed read ends here and is only logged.
                Logger.GetRoot().Error("文件下载出现错误：", ex);
            }
        }

        public static void OutputStream(HttpContext context)
        {
            String path = context.Request["path"];
            if (string.IsNullOrEmpty(path))
            {
                throw new Exception("未指定路径");
            }
            String fileName = Path.GetFileName(path);
            // Takes the text after the last dot, lowercased, so "Scan.JPG" gives "jpg"; with no
            // dot LastIndexOf is -1, so "readme" gives "readme" and falls to octet-stream.
            String format = fileName.Substring(fileName.LastIndexOf(".") + 1).ToLower();
            String contentType = null;
            byte[] retFile = null;

            if (format == "png")
            {
                contentType = "image/png";
            }
            else if (format == "jpg" || format == "jpeg")
            {
                contentType = "image/jpeg";
            }
            else if (format == "bmp")
            {
                contentType = "image/bmp";
            }
            else if (format == "gif")
            {
                contentType = "image/gif";
            }
            else if (format == "pdf")
            {
                contentType = "application/pdf";
            }
            else
            {
                contentType = "application/octet-stream";
            }

            // Headers are set before the path checks, so they are already in place when a later
            // check throws.
            context.Response.Clear();
            context.Response.ContentType = contentType;
            context.Response.AddHeader("Access-Control-Allow-Origin", "*");
            context.Response.AddHeader("content-disposition", string.Format("attachment;filename={0}", fileName));

            if (path.IndexOf("http:", StringComparison.OrdinalIgnoreCase) == 0 || path.IndexOf("https:", StringComparison.OrdinalIgnoreCase) == 0)
            {
                // Only the stored file address of the e-invoice named by id is fetched (EInvoiceFile links it so).
                ResResult result = ObjectFactory.GetWebService<CAToneInvoiceWebService>().GetEInvoice(long.Parse(context.Request["id"]));
                // A nonzero ErrCode or data of another type yields null, which the next check
                // rejects.
                EInvoiceModel einvoice = result.ErrCode == 0 ? result.Data as EInvoiceModel : null;
                // The path must equal the stored URL exactly, with case counted.
                if (einvoice == null || einvoice.URL != path)
                {
                    throw new Exception("路径不允许");
                }
                WebRequest req = WebRequest.Create(path);//允许https
                WebResponse rep = req.GetResponse();
                using (Stream stream = rep.GetResponseStream())
                {
                    BinaryReader br = new BinaryReader(stream);
                    // ContentLength is -1 when the server sends no length; the reader is then
                    // drained through FileUtil.ReadBytes.
                    if (rep.ContentLength > -1)
                    {
                        retFile = br.ReadBytes((int)rep.ContentLength);//把文件读入到二进制数组中去
                    }
                    else
                    {
                        retFile = FileUtil.ReadBytes(br);
                    }
                }
            }
            else
            {
                // Resolving first removes ".." segments before the root prefix check compares the
                // strings.
                String fullPath = Path.GetFullPath(path);
                String rootPath = Path.GetFullPath(HttpRuntime.AppDomainAppPath);
                // The prefix comparison ignores case; .config files are refused even inside the
                // root.
                if (!fullPath.StartsWith(rootPath, StringComparison.OrdinalIgnoreCase) || format == "config")
                {
                    throw new Exception("路径不允许");
                }
                retFile = File.ReadAllBytes(fullPath);//把文件读入到二进制数组中去
            }

            // The whole file is held in memory and written in one call; End stops the request and
            // can raise the ThreadAbortException that Page_Load ignores.
            context.Response.BinaryWrite(retFile);//把文件输出到页面上打开
            context.Response.Flush();
            context.Response.End();
        }
    }
}
