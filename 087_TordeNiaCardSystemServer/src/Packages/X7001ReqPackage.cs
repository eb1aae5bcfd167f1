/*
 * Discovers networked controllers by broadcasting this request over UDP and collecting replies for
 * a fixed time. Send packs the package and sends it from local port 15800 to broadcast port 15801.
 * A worker thread then unpacks each reply into an X7001ResPackage tagged with the sender's IP
 * until the timeout ends the wait.
 */
using System.Collections.Generic;
using System.Net.Sockets;
using System.Net;
using System.Threading;
namespace TordeNia.CardSystem.Server.Packages
{
    public class X7001ReqPackage : Package
    {
        public X7001ReqPackage()
        {
            Command = 0x7001;
            ReqRes = 0;
        }

        /// <summary>
        /// 广播本命令，以查询联网控制器列表
        /// </summary>
        public IEnumerable<X7001ResPackage> Send(int timeout = 2000)
        {
            var ret = new List<X7001ResPackage>();
            try
            {
                using (UdpClient client = new UdpClient(15800))
                {
                    IPEndPoint iep = new IPEndPoint(IPAddress.Broadcast, 15801);
                    BytePack pack = new BytePack();
                    var bytes = pack.Pack(this);
                    client.Send(bytes, bytes.Length, iep);
                    Thread t = new Thread(new ThreadStart(() =>
                    {
                        while (true)
                        {
                            // Receive overwrites iep with each reply's sender, which is why the IP
                            // is read from it right after.
                            var data = client.Receive(ref iep);
                            // Datagrams of 15 bytes or fewer are skipped before unpacking.
                            if (data.Length > 15)
                            {
                                var p = pack.UnPack(data);
                                if (p != null)
                                {
                                    var x = p.Create<X7001ResPackage>();
                                    x.IP = iep.Address.ToString();
                                    ret.Add(x);
                                }
                            }
                        }
                    }));
                    t.Start();
                    Thread.Sleep(timeout);
                    t.Abort();
                    client.Close();
                }
            }
            catch { }
            // Any exception, such as the local port already being taken, is swallowed, and the
            // replies gathered so far, possibly none, are returned.
            return ret;
        }
    }
}
