/*
 * Writes packages to a stream. Each one is encoded by BytePack.Pack and written with a single
 * Write call, without flushing. Only Dispose flushes and closes the stream; after that,
 * WritePackage throws ObjectDisposedException.
 */
using System;
using System.IO;
using TordeNia.CardSystem.Server.Packages;

namespace ALROREN.AM.Monitor.Network
{
    public class PackageStreamWriter:IDisposable
    {
        private Stream stream;
        private BytePack pack;

        public PackageStreamWriter(Stream stream)
        {
            this.stream = stream;
            this.pack=new BytePack();
        }

        public void Flush()
        {
            this.stream.Flush();
        }

        public void WritePackage(Package p)
        {
            if (this.stream == null)
            {
                throw new ObjectDisposedException(null, "ObjectDisposed_ReaderClosed");
            }

            byte[] buffer = pack.Pack(p);
            this.stream.Write(buffer, 0, buffer.Length);
        }

        protected void Dispose(bool disposing)
        {
            try
            {
                if (disposing && (this.stream != null))
                {
                    // Flushing before Close pushes out any bytes the stream still buffers.
                    this.Flush();
                    this.stream.Close();
                }
            }
            finally
            {
                if (this.stream != null)
                {
                    this.stream = null;
                    this.pack = null;
                }
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
