/*
 * Streams an image file from disk to the client. It falls back to a fixed placeholder GIF when the
 * requested path does not exist, resolves outside the web application root, or has an extension
 * other than png, jpg, jpeg, bmp or gif.
 */
using TordeNia.Web.Handlers;
using TordeNia.Web.Result;
using System;
using System.Web;

namespace PELVOTO.WebUI {
    /// <summary>
    /// Summary description for ImageAgent
    /// </summary>
    public class ImageAgent : DefaultHandler {
        /// <summary>
        /// Returning true lets every caller reach GetImage without authentication.
        /// </summary>
        protected override bool IsAuthenticate(HttpContextBase context) {
            return true;
        }
        public ActionResult GetImage(string path) {
            if (!System.IO.File.Exists(path)) {
                return GetDefaultImage();
            }
            // The root gets exactly one trailing separator, so the prefix test cannot match a
            // sibling folder whose name only begins with the root's name, such as C:\site2 against
            // C:\site\.
            var root = System.IO.Path.GetFullPath(System.Web.HttpContext.Current.Server.MapPath("~/")).TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
            path = System.IO.Path.GetFullPath(path);
            if (!path.StartsWith(root, StringComparison.OrdinalIgnoreCase)) {
                return GetDefaultImage();
            }
            var filename = System.IO.Path.GetFileName(path);

            // The extension test is case-sensitive, so a name ending in PNG falls through to the
            // placeholder.
            var fileType = filename.Substring(filename.LastIndexOf(".") + 1);
             var type = fileType;
            if (fileType == "png") {
                 type = "image/png";
            } else if (fileType == "jpg" || fileType == "jpeg") {
                type = "image/jpeg";
            } else if (fileType == "bmp") {
                type = "image/bmp";
            } else if (fileType == "gif") {
                type = "image/gif";
            } else {
                return GetDefaultImage();
            }
            var fs = new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
            return new FileStreamResult(fs) { FileName = filename, ContentType= type};
        }

        private ActionResult GetDefaultImage()
        {
            var path = System.Web.HttpContext.Current.Server.MapPath("~/Images/404.gif");
            var fs = new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            return new FileStreamResult(fs) { FileName = "notfound", ContentType = "image/gif" };
        }
    }
}
