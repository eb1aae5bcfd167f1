/*
 * Sends a whole stream to the HTTP response as the body of a file download. The constructor
 * rejects a null stream, and ExecuteResult copies the stream to the client and then ends the
 * response.
 */
using System;
using System.Web;

namespace TordeNia.CardSystem.Report.Result
{
    public class FileStreamResult : ActionResult
    {
        public System.IO.Stream FileStream { get; private set; }
        public string FileName { get; set; }
        public FileStreamResult(System.IO.Stream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("fileStream");
            }
            this.FileStream = stream;
        }
        public override void ExecuteResult(HttpContextBase context)
        {
            HttpResponseBase response = context.Response;
            response.Clear();
            if (!String.IsNullOrEmpty(this.ContentType))
            {
                response.ContentType = this.ContentType;
            }
            else
            {
                response.ContentType = "application/json";
            }
            context.Response.AddHeader("content-disposition", string.Format("filename={0}", this.FileName));
            // The stream must be seekable and have a known Length. It is rewound, read with a
            // single Read call and then closed, so the result can be executed only once.
            byte[] buffer = new byte[this.FileStream.Length];
            this.FileStream.Position = 0;
            this.FileStream.Read(buffer, 0, (int)this.FileStream.Length);
            this.FileStream.Close();
            this.FileStream.Dispose();
            response.BinaryWrite(buffer);
            // Ending the response stops any further output after the file bytes.
            response.End();
        }

        public string ContentType { get; set; }
    }
}
