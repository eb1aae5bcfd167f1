/*
 * Turns a Package into bytes with BytePack and writes them to the stream in one call, flushing at
 * once so each packet leaves immediately. Disposing flushes and closes the underlying stream, so a
 * caller sharing a port's stream must not dispose the writer.
 */
using System;
using System.IO;
using TordeNia.CardSystem.Server.Packages;

namespace TordeNia.CardSystem.Server.Com
{
    /// <summary>
    /// 写输出到流的通讯包
    /// </summary>
    public class PackageStreamWriter : IDisposable
    {
        private Stream stream;
        private IPack pack;
        public PackageStreamWriter(Stream stream)
        {
            this.stream = stream;
            pack = new BytePack();
        }

        public void Flush()
        {
            stream.Flush();
        }

        public void WritePackage(Package p)
        {
            if (stream == null)
            {
                throw new ObjectDisposedException(null, "ObjectDisposed_ReaderClosed");
            }
            var bytes = pack.Pack(p);
            stream.Write(bytes, 0, bytes.Length);
            stream.Flush();
        }

        /// <summary>
        /// The fields are cleared in finally. A second Dispose then does nothing, and a later
        /// WritePackage throws ObjectDisposedException.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            try
            {
                if (disposing && (stream != null))
                {
                    Flush();
                    stream.Close();
                }
            }
            finally
            {
                if (stream != null)
                {
                    stream = null;
                    pack = null;
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
