/*
 * Full vehicle entry/exit record that adds a convenience constructor on top of CarInBase.
 */
using System;
using System.Runtime.Serialization;
using tordenia.os.Common;
using tordenia.os.Pub;
using tordenia.os.Util;
using tordenia.os.Park.Car;

namespace tordenia.os.CATone.Car
{
    /// <summary>
    /// 完整的车辆出入记录信息
    /// </summary>
    [DataContract]
    public partial class CarInOutModel : CarInBase
    {
        public CarInOutModel() { }

        /// <summary>
        /// cardInId is stored in SeqNo, not in a field of its own. The other arguments fill the
        /// inherited properties of the same name.
        /// </summary>
        public CarInOutModel(int areaId, int cardInId, string cardNo, string licensePlate,
           DateTime inDate, int userId, string plateColor, int freeTime)
        {
            this.AreaID = areaId;
            this.SeqNo = cardInId;
            this.CardNo = cardNo;
            this.LicensePlate = licensePlate;
            this.InDate = inDate;
            this.UserID = userId;
            this.PlateColor = plateColor;
            this.FreeTime = freeTime;
        }

    }
}
