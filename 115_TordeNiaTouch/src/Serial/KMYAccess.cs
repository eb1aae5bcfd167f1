/*
 * Declares three stdcall entry points of a native DLL: close, initialize with an integer argument,
 * and a state check that returns a single status byte. Callers receive only the raw return codes.
 */
namespace TordeNia.Touch.Serial
{
    using System.Runtime.InteropServices;

    public class KMYAccess
    {
        [DllImport("KMY200.dll", EntryPoint="G_Close", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        public static extern int G_Close();
        [DllImport("KMY200.dll", EntryPoint="G_Initialize", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        public static extern int G_Initialize(int inetAddr);
        [DllImport("KMY200.dll", EntryPoint="G_StateCheck", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        public static extern byte G_StateCheck();
    }
}
