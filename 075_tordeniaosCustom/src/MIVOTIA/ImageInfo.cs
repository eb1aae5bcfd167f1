namespace tordenia.os.Custom.MIVOTIA
{
   /// <summary>
   /// Data carries the file content as a hexadecimal string, and FileFormat names its format.
   /// </summary>
   public class ImageInfo
    {
        /// <summary>
        /// 文件格式
        /// </summary>

        public string FileFormat { get; set; }
        /// <summary>
        /// 文件格式(16进制字符串)
        /// </summary>
        public string Data { get; set; }
    }
}
