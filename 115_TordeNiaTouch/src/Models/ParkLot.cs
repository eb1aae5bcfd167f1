/*
 * Describes a parking space on a map by extending Position with its number, name, plate, park
 * time, status, images and pixel location. Tip builds the text shown to the user from the map's
 * category name, the plate, and either the space name or, for status 13, a related space. X and Y
 * turn the pixel coordinates into grid cells by dividing by the cell size, and they cache the
 * result on first read. PixelX, PixelY, CellWidth and CellHeight must therefore be set before X or
 * Y is read, and later changes to them are not picked up.
 */
namespace TordeNia.Touch.Models
{
    /// <summary>
    /// 车位对象 
    /// </summary>
    public class ParkLot : Position
    {
        /// <summary>
        /// 车位编号
        /// </summary>
        public string No { get; set; }
        /// <summary>
        /// 车位名称 
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 进入车位车辆的车牌号 
        /// </summary>
        public string PlateNo { get; set; }
        /// <summary>
        /// 停车时间
        /// </summary>
        public System.DateTime? ParkTime { get; set; }
        /// <summary>
        /// 车位状态 
        /// </summary>
        public int Status { get; set; }
        /// <summary>
        /// 车主缩略图 
        /// </summary>
        public byte[] ThumbImageData { get; set; }
        /// <summary>
        /// 车主图片 
        /// </summary>
        public byte[] ImageData { get; set; }
        /// <summary>
        /// 界面显示提示文本
        /// </summary>
        public override string Tip
        {
            get
            {
                // Placeholders are out of order: {0} is the map category, {1} the plate and {2}
                // the space name, so the plate prints last. For example, category "B1", no plate
                // and name "A-12" give "请前往B1 车位号:A-12 车牌号:无".
                string template = "请前往{0} 车位号:{2} 车牌号:{1}";
                string cPNname = this.Name;
                // Status 13 switches to area wording, and a non-empty RelationParkLot replaces the
                // space name in the text.
                if (Status == 13)
                {
                    if (!string.IsNullOrEmpty(RelationParkLot))
                    {
                        template = "请前往{0} {2}附近 车牌号:{1}";
                        cPNname = RelationParkLot;
                    }
                    else
                    {
                        template = "请前往{0} 区域:{2} 车牌号:{1}";
                    }
                }
                // A null or empty plate is shown as "无", and a null Map throws
                // NullReferenceException here.
                string msg = string.Format(template, this.Map.CategoryName, string.IsNullOrEmpty(PlateNo) ? "无" : PlateNo, cPNname);
                return msg;
            }
        }
        public int PixelX { get; set; }
        public int PixelY { get; set; }
        /// <summary>
        /// -1 means "not computed yet". A division that itself yields -1 (PixelX -5, CellWidth 4
        /// truncates to -1) is therefore recomputed on every read.
        /// </summary>
        private int _x = -1;
        public override int X
        {
            get
            {
                // Integer division truncates, so PixelX 250 with CellWidth 100 gives cell 2. A
                // CellWidth of 0 throws DivideByZeroException.
                if (this._x == -1) this._x = PixelX / this.CellWidth;
                return this._x;
            }
        }
        private int _y = -1;
        public override int Y
        {
            get
            {
                // Same caching and truncation as X, using PixelY and CellHeight.
                if (this._y == -1) this._y = PixelY / CellHeight;
                return this._y;
            }
        }

        public int CellHeight { get; set; }
        public int CellWidth { get; set; }

        public string ImgDataPath { get; set; }
        /// <summary>
        /// 扫描车位标识
        /// </summary>
        public int SimId { get; set; }
        /// <summary>
        /// 区域
        /// </summary>
        public string ParkAddress { get; set; }
        /// <summary>
        /// 添加时间
        /// </summary>
        public string CdateTime { get; set; }
        /// <summary>
        /// 地下层级
        /// </summary>
        public string floorS { get; set; }

        public string ImgDataLotPath { get; set; }

        /// <summary>
        /// 关联车位号
        /// </summary>
        /// 锁定状态使用
        public string RelationParkLot { get; set; }
    }
}
