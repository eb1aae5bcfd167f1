/*
 * Links a detector device item to a detector number, a lane and a parking space number. It derives
 * from EntityBase with itself as the type argument and adds only virtual pass-through properties.
 * There is no constructor that reads a data row, so values come from the property setters.
 */
using System;
using System.Runtime.CompilerServices;




namespace TordeNia.ParkLotSystem.Entity
{
    /// <summary>
    /// 车位检测设备项
    /// </summary>
    [Serializable]
    public class PLS_ParkLotDetectionDevItem:EntityBase<PLS_ParkLotDetectionDevItem>
    {
        #region Model
        private string _devitemno;
        private string _devno;
        /// <summary>
        /// Lane is a plain int with no range check; an unset value reads as 0.
        /// </summary>
        private int _lane;
        private string _parklotno;
        #endregion
        #region 构造

        /// <summary>
        /// 车位检测设备项
        /// </summary>
        public PLS_ParkLotDetectionDevItem()
		{
        }

        /// <summary>
        /// 设备项编号
        /// </summary>
        public virtual string DevItemNo
        {
            get { return this._devitemno; }
            set { this._devitemno = value; }
        }
        
        /// <summary>
        /// 探测器ip编号
        /// </summary>
        public virtual string DevNo
        {
            get { return this._devno; }
            set { this._devno = value; }
        }
        
        /// <summary>
        /// 探测器对应车道
        /// </summary>
        public virtual int Lane
        {
            get { return this._lane; }
            set { this._lane = value; }
        }
        
        /// <summary>
        /// 车位编号
        /// </summary>
        public virtual string ParkLotNo
        {
            get { return this._parklotno; }
            set { this._parklotno = value; }
        }
        #endregion
    }
}
