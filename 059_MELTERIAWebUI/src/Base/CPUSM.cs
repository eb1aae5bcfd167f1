 
/*
 * Declares static P/Invoke entry points into two native libraries, UCD_API.dll and CPU_SM1.dll,
 * together with two enums of constants; the class holds no managed state of its own. Each call
 * goes straight to the native function, and the numeric results are the native side's own codes,
 * passed back to callers unchanged.
 */
using System.Runtime.InteropServices;

namespace MELTERIA.WebUI.Base
{
    public class CPUSM
    {
        public enum enumPCDSetMode
        {
            ISO14443_TYPEA = 0,
            ISO14443_TYPEB = 1,
            ISO18092_NFCIP =2
        }

        /// <summary>
        /// Each member is a separate bit (1, 2, 4, 8), so members can be OR-combined into one
        /// value; for example BEEP | LED_G gives 5.
        /// </summary>
        public enum enumBEEPLED
        {
            BEEP= 1,
            LED_R = 2,
            LED_G = 4,
            LED_B = 8
        }


        /// <summary>
        /// CharSet.Ansi only matters for string parameters, and of these declarations only
        /// Load_XML_ConfigFile takes one.
        /// </summary>
        [DllImport("UCD_API.dll", CharSet = CharSet.Ansi)]
        public static extern int UCD_API_Init();

        [DllImport("UCD_API.dll", CharSet = CharSet.Ansi)]
        public static extern byte UCD_API_Open(byte ucDvcIndex);

        [DllImport("UCD_API.dll", CharSet = CharSet.Ansi)]
        public static extern uint UCD_API_Reset();

        [DllImport("UCD_API.dll", CharSet = CharSet.Ansi)]
        public static extern byte UCD_API_Exit();

        [DllImport("UCD_API.dll", CharSet = CharSet.Ansi)]
        public static extern byte PcdConfig(int ucType);

        [DllImport("UCD_API.dll", CharSet = CharSet.Ansi)]
        public static extern uint SetIO(uint ucContrl, uint ucOpenTm, uint ucCloseTm, uint ucRepCnt);




        [DllImport("CPU_SM1.dll", CharSet = CharSet.Ansi)]
        public static extern byte Load_XML_ConfigFile(string configFileName);

        [DllImport("CPU_SM1.dll", CharSet = CharSet.Ansi)]
        public static extern byte InitUserCard(byte sourceSAM, byte targetSAM, [In]byte[] pCPUTransferKey);

        [DllImport("CPU_SM1.dll", CharSet = CharSet.Ansi)]
        public static extern byte MakeUserCard(byte SourceSAM, byte TargetSAM, byte[] pUserData);

        [DllImport("CPU_SM1.dll", CharSet = CharSet.Ansi)]
        public static extern byte ReadUserCard(byte SourceSAM, byte TargetSAM, byte[] pUserData);

        [DllImport("CPU_SM1.dll", CharSet = CharSet.Ansi)]
        public static extern byte RecoveryUserCard(byte[] pKey);

    }
}
