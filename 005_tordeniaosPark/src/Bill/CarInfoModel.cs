/*
 * Holds one vehicle's parking bay code, plate number and numeric plate colour as plain get/set
 * properties over private fields, with no checks or conversions. The strings start as null and the
 * colour as 0 until a caller sets them.
 */
using tordenia.os.Common;
using tordenia.os.Park.Bill;


namespace tordenia.os.Park.Bill
{
    public class CarInfoModel
    {
        /// <summary>
        /// 泊位编号
        /// </summary>
        private string parkingCode;
        /// <summary>
        /// 泊位编号
        /// </summary>
        public string ParkingCode
        {
            set { parkingCode = value; }
            get { return parkingCode; }
        }
        /// <summary>
        /// 车牌号
        /// </summary>
        private string plateNo;
        /// <summary>
        /// 车牌号
        /// </summary>
        public string PlateNo
        {
            set { plateNo = value; }
            get { return plateNo; }
        }
        /// <summary>
        /// 车牌号颜色 
        /// </summary>
        private int plateColor;
        /// <summary>
        /// 车牌号颜色 
        /// </summary>
        public int PlateColor
        {
            // The colour is kept as a bare int, and nothing here maps a number to a colour.
            set { plateColor = value; }
            get { return plateColor; }
        }      
    }
}
