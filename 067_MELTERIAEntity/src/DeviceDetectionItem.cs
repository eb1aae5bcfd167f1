using System;

namespace MELTERIA.Entity
{
    /// <summary>
    /// 设备检测项目
    /// </summary>
    [Serializable]
    public class DeviceDetectionItem
    {
        #region Constructors

        /// <summary>
        /// Default constructor for DeviceDetectionItem.
        /// </summary>
        public DeviceDetectionItem()
        {
        }

        #endregion

        #region Private properties

        /// <summary>
        /// 设备检测项目编号
        /// </summary>
        private string _devitemno;

        /// <summary>
        /// 设备编号
        /// </summary>
        private string _devno;

        /// <summary>
        /// 车道号
        /// </summary>
        private int _lane;

        /// <summary>
        /// 停车场编号
        /// </summary>
        private string _parklotno;

        #endregion

        #region Public properties

        /// <summary>
        /// 设备检测项目编号
        /// </summary>
        public virtual string DevItemNo
        {
            get => this._devitemno;
            set => this._devitemno = value;
        }

        /// <summary>
        /// 设备编号
        /// </summary>
        public virtual string DevNo
        {
            get => this._devno;
            set => this._devno = value;
        }

        /// <summary>
        /// 车道号
        /// </summary>
        public virtual int Lane
        {
            get => this._lane;
            set => this._lane = value;
        }

        /// <summary>
        /// 停车场编号
        /// </summary>
        public virtual string ParkLotNo
        {
            get => this._parklotno;
            set => this._parklotno = value;
        }

        #endregion
    }
}
