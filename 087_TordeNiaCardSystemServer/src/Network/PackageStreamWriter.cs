/*
 * Packs each package with BytePack and writes the resulting bytes straight to the wrapped stream.
 * Flush passes through to the stream, and NetworkConnection calls it after every write. Disposing
 * flushes and closes the stream and drops the references, after which WritePackage throws
 * ObjectDisposedException.
 */
using TordeNia.CardSystem.Server.Packages;
using System;
using System.IO;

namespace TordeNia.CardSystem.Server.Network
{
    /// <summary>
    /// 将数据包封包后写入流中
    /// </summary>
    public class PackageStreamWriter : IDisposable
    {
        private Stream stream;

        /// <summary>
        /// 封包器
        /// </summary>
        private BytePack pack = null;

        public PackageStreamWriter(Stream stream)
        {
            this.stream = stream;

            pack = new BytePack();
        }

        /// <summary>
        /// 清除当前编写器的所有缓冲区 
        /// </summary>
        public void Flush()
        {
            stream.Flush();
        }

        /// <summary>
        /// 发送一个封包并写入流中
        /// </summary>
        /// <param name="p"></param>
        public void WritePackage(Package p)
        {
            if (stream == null)
            {
                throw new ObjectDisposedException(null, "ObjectDisposed_ReaderClosed");
            }

            // The whole packed frame goes out in one Write call, so one package is never split
            // across two WritePackage calls.
            byte[] data = pack.Pack(p);
            stream.Write(data, 0, data.Length);
        }

        protected void Dispose(bool disposing)
        {
            try
            {
                // Flush runs before Close so that buffered bytes reach the stream first.
                if (disposing && stream != null)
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
