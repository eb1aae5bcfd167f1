/*
 * Plain data holder for an image: its source, width and height, an optional nested list of further
 * images of the same type, and a column number. The properties read and write their backing fields
 * directly, with no validation or defaults beyond the type defaults.
 */
using System.Collections.Generic;

namespace TordeNia.Touch.Models
{
    public class CombinedImage
    {
        private string imageSrc;
        private int height;
        private int width;
        /// <summary>
        /// Children use the same type, so images can be nested to any depth; the list stays null
        /// until a caller assigns one.
        /// </summary>
        private List<CombinedImage> imageList;

        /// <summary>
        /// Zero unless set; neither constructor assigns it.
        /// </summary>
        private int columnNumber;
        public string ImageSrc
        {
            get { return imageSrc; }
            set { imageSrc = value; }
        }

        public int Height
        {
            get { return height; }
            set { height = value; }
        }
        public int Width
        {
            get { return width; }
            set { width = value; }
        }
        public List<CombinedImage> ImageList
        {
            get { return imageList; }
            set { imageList = value; }
        }
        public int ColumnNumber
        {
            get { return columnNumber; }
            set { columnNumber = value; }
        }


        /// <summary>
        /// 无参数的构造函数
        /// </summary>
        public CombinedImage()
        { }

        /// <summary>
        /// 带参数图片信息的构造函数
        /// </summary>
        /// <param name="imageSrc">图片地址</param>
        /// <param name="width">图片宽度</param>
        /// <param name="height">图片高度</param>
        public CombinedImage(string imageSrc, int width, int height)
        {
            // The parameters come in the order width then height, so a call such as new
            // CombinedImage(src, 800, 600) stores Width 800 and Height 600.
            this.ImageSrc = imageSrc;
            this.Height = height;
            this.Width = width;
        }

    }
}
