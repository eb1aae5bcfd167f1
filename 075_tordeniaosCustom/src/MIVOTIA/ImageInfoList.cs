using System.Collections.Generic;

namespace tordenia.os.Custom.MIVOTIA
{
    /// <summary>
    /// 图片信息集合
    /// </summary>
   public class ImageInfoList
    {
        /// <summary>
        /// 图片信息集合
        /// </summary>
        public List<ImageInfo> SubImageInfo { get; set; }
    }
}
