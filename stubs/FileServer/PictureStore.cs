// Stand-in for the car-picture file server (WCF contract FileWebServices.IFileServices): the pictures it is sent are kept
// under a folder and served over HTTP at their URLs. The real server is the park's own and is not in the suite.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;

namespace FileServer
{
    /// <summary>
    /// The pictures under Root: a picture is saved under the folder its sender names and is known by its path below Root
    /// ("snap/20261214/xxx.jpg"); its URL is UrlBase followed by that path, which Serve answers with the file's bytes.
    /// </summary>
    public sealed class PictureStore : IDisposable
    {
        public string Root { get; }
        public string UrlBase { get; }
        readonly HttpListener listener = new HttpListener();

        public PictureStore(string root, string urlBase)
        {
            Root = Path.GetFullPath(root);
            UrlBase = urlBase.EndsWith("/") ? urlBase : urlBase + "/";
            Directory.CreateDirectory(Root);
        }

        /// <summary>The file of a stored path, or null when the path leaves Root or names no file.</summary>
        string FileOf(string path)
        {
            if (string.IsNullOrEmpty(path)) return null;
            string file = Path.GetFullPath(Path.Combine(Root, path.Replace('\\', '/').TrimStart('/')));
            return file.StartsWith(Root + Path.DirectorySeparatorChar) && File.Exists(file) ? file : null;
        }

        /// <summary>Saves a picture under the folder given (below Root); answers its path, or null for an empty picture or a folder outside Root.</summary>
        public string Save(byte[] picture, string folder)
        {
            if (picture == null || picture.Length == 0) return null;
            string dir = Path.GetFullPath(Path.Combine(Root, (folder ?? "").Replace('\\', '/').TrimStart('/')));
            if (dir != Root && !dir.StartsWith(Root + Path.DirectorySeparatorChar)) return null;
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, DateTime.Now.ToString("yyyyMMddHHmmssfff") + Guid.NewGuid().ToString("N").Substring(0, 6) + ".jpg");
            File.WriteAllBytes(file, picture);
            return file.Substring(Root.Length + 1).Replace(Path.DirectorySeparatorChar, '/');
        }

        public byte[] Read(string path)
        {
            string file = FileOf(path);
            return file == null ? null : File.ReadAllBytes(file);
        }

        public string Url(string path) => FileOf(path) == null ? null : UrlBase + path.Replace('\\', '/').TrimStart('/');

        /// <summary>Answers GET UrlBase + path with the picture's bytes (404 for a path that names none).</summary>
        public void Serve()
        {
            listener.Prefixes.Add(UrlBase);
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext ctx;
                    try { ctx = listener.GetContext(); } catch { return; }
                    byte[] bytes = Read(Uri.UnescapeDataString(ctx.Request.Url.AbsolutePath.Substring(new Uri(UrlBase).AbsolutePath.Length)));
                    ctx.Response.StatusCode = bytes == null ? 404 : 200;
                    if (bytes != null)
                    {
                        ctx.Response.ContentType = "image/jpeg";
                        ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    }
                    ctx.Response.Close();
                }
            }) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            if (listener.IsListening) listener.Close();
        }
    }
}
