/*
 * Declares cdecl entry points of the native FaceSDK.dll. Init takes a model directory and returns
 * a long handle. Process (image file path) and Process_Buff (in-memory image bytes) take that
 * handle, as does Release.
 */
using System.Runtime.InteropServices;

namespace TordeNia.CardSystem.Server.Communicate.ZS
{
    public class FaceSDK
    {
        [DllImport("FaceSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern long FaceSDK_Init(string modelDir);

        [DllImport("FaceSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FaceSDK_GetVersion(byte[] version);

        /// <summary>
        /// The results and resultSize arrays are allocated by the caller and passed to the native
        /// side. String arguments use the default ANSI marshalling.
        /// </summary>
        [DllImport("FaceSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FaceSDK_Process(long handle, string imgPath, string savePath, byte[] results, int[] resultSize);

        [DllImport("FaceSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FaceSDK_Process_Buff(long handle, byte[] imgData, int imgDataSize, byte[] results, int[] resultSize);

        [DllImport("FaceSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FaceSDK_Release(long handle);
    }
    
}
