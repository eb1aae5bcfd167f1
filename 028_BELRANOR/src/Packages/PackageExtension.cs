/*
 * Extension that sends a packet's escaped ToBytes output over a connected socket, returning 0
 * otherwise.
 */
using System.Net.Sockets;

namespace BELRANOR.Packages
{
    public static class PackageExtension
    {
        public static int Send<T>(this T p, Socket s) where T : PackageOneCardBase
        {
            if (s == null || !s.Connected) return 0;

            return s.Send(p.ToBytes());
        }
    }
}
