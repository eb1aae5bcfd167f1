namespace TordeNia.Touch.Models
{
    /// <summary>
    /// 条码
    /// </summary>
    public class Barcode
    {
        #region 属性

        /// <summary>
        /// 条码号
        /// </summary>
        public string BarCodeNo
        {
            get;
            set;
        }

        /// <summary>
        /// 名称
        /// </summary>
        public string FullName
        {
            get;
            set;
        }

        /// <summary>
        /// 地图号
        /// </summary>
        public string MapNo
        {
            get;
            set;
        }

        /// <summary>
        /// 地图名称
        /// </summary>
        public string MapName
        {
            get;
            set;
        }

        /// <summary>
        /// X坐标
        /// </summary>
        public int PointX
        {
            get;
            set;
        }

        /// <summary>
        /// Y坐标
        /// </summary>
        public int PointY
        {
            get;
            set;
        }

        /// <summary>
        /// 图片数据
        /// </summary>
        public string ImgData
        {
            get;
            set;
        }

        #endregion
    }
}
