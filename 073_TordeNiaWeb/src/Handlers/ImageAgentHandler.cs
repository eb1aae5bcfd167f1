/*
 * Streams an image file from disk, falling back to a default GIF whenever the file is missing,
 * lies outside the site root, or has an extension other than png, jpg, jpeg, bmp or gif.
 * Subclasses can change the fallback by overriding GetDefaultImage or GetDefaultImagePath.
 */
using System;
using System.Web;
using System.Web.Script.Serialization;
using TordeNia.Web.Result;
using TordeNia.Common;
using System.IO;

namespace TordeNia.Web.Handlers
{
    public class ImageAgentHandler : DefaultHandler
    {
        public ActionResult GetImage(string path)
        {
            if (!File.Exists(path))
            {
                return GetDefaultImage();
            }

            // The root gets exactly one trailing separator so the prefix test cannot match a
            // sibling folder such as C:\site2 against C:\site.
            string root = Path.GetFullPath(HttpContext.Current.Server.MapPath("~/")).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            path = Path.GetFullPath(path);
            if (!path.StartsWith(root, StringComparison.OrdinalIgnoreCase))
            {
                return GetDefaultImage();
            }

            string fileName = Path.GetFileName(path);

            // Takes the text after the last dot; a name without a dot yields the whole name, which
            // then falls through to the default image.
            string ext = fileName.Substring(fileName.LastIndexOf(".") + 1).ToLowerInvariant();
            string contentType = ext;

            if (ext == "png")
            {
                contentType = "image/png";
            }
            else if (ext == "jpg" || ext == "jpeg")
            {
                contentType = "image/jpeg";
            }
            else if (ext == "bmp")
            {
                contentType = "image/bmp";
            }
            else if (ext == "gif")
            {
                contentType = "image/gif";
            }
            else
            {
                return GetDefaultImage();
            }


            // The open stream is handed to FileStreamResult and not disposed here.
            var str = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
            var action = new FileStreamResult(str);
            action.FileName = fileName;

            action.ContentType = contentType;
            return action;
        }

        protected virtual ActionResult GetDefaultImage()
        {
            var path = GetDefaultImagePath();

            var str = new FileStream(path, FileMode.Open, FileAccess.Read);
            var action = new FileStreamResult(str);
            action.FileName = "notfound";

            action.ContentType = "image/gif";
            return action;
        }

        /// <summary>
        /// The fallback must exist under the application root, or opening it throws.
        /// </summary>
        protected virtual string GetDefaultImagePath()
        {
            return HttpContext.Current.Server.MapPath("~/Images/404.gif");
        }

    }
}
