// Stand-in for the kiosk's serial receipt-printer driver (CeShiCommControl) as 118 calls it: no printer is attached, so
// the port never opens, the state is always "offline", the status reply is empty and nothing is printed.
namespace TordeNia.Touch.Serial
{
    public static class CeShiCommControl
    {
        /// <summary>Printer states; the callers name the ready state Good, Normal, Success, S_READY and En.</summary>
        public enum StateCode
        {
            Good = 0,
            Normal = Good,
            Success = Good,
            S_READY = Good,
            En = Good,
            Offline = 1,
        }

        /// <summary>Line alignment; the callers name the centre Center, Mid and Middle.</summary>
        public enum HorPos
        {
            Left = 0,
            Center = 1,
            Mid = Center,
            Middle = Center,
            Right = 2,
        }

        public static void IcnCeShiCommControl(string portName) { }

        public static bool IsOpen() { return false; }

        public static void Ispaper() { }

        /// <summary>The printer's status reply: none without a printer.</summary>
        public static byte[] Ret() { return new byte[0]; }

        public static StateCode CheckPrinterState() { return StateCode.Offline; }

        public static string GetStateDescription(StateCode state, bool english)
        {
            return state == StateCode.Good ? (english ? "Ready" : "正常") : (english ? "Printer offline" : "打印机未连接");
        }

        public static void WriteLine(string text) { }

        public static void WriteLine(string text, HorPos pos) { }

        public static void PrintLine() { }

        public static void NewRow(int dots) { }

        public static void CutPaper() { }

        public static void Dispose() { }
    }
}
