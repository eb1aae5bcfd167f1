/*
 * Builds an order-operation request for the Valvotor interface. The constructor fills the parking
 * code from configuration plus fixed operation type, car type and colour defaults. The caller then
 * sets the record ID, plate number and remark.
 */
using System.Runtime.Serialization;

using tordenia.os.Util;

namespace tordenia.os.Custom.Valvotor
{
    /// <summary>
    /// JSON names match the camelCase property names exactly through DataMember.
    /// </summary>
    [DataContract]
    public class ValvotorOperateOrderRequest
    {
        #region 私有变量
        private string sysParkingCode;
        private string recordId;
        private int operateType;
        private string carNumber;
        private string carType;
        private string carColor;
        private string remark;
        #endregion

        #region 公共属性
        /// <summary>
        /// This value is filled from ValvotorConfig when the object is constructed.
        /// </summary>
        [DataMember(Name = "sysParkingCode")]
        public string SysParkingCode
        {
            get { return sysParkingCode; }
            set { sysParkingCode = value; }
        }

        [DataMember(Name = "recordId")]
        public string RecordId
        {
            get { return recordId; }
            set { recordId = value; }
        }

        [DataMember(Name = "operateType")]
        public int OperateType
        {
            get { return operateType; }
            set { operateType = value; }
        }

        [DataMember(Name = "carNumber")]
        public string CarNumber
        {
            get { return carNumber; }
            set { carNumber = value; }
        }

        [DataMember(Name = "carType")]
        public string CarType
        {
            get { return carType; }
            set { carType = value; }
        }

        [DataMember(Name = "carColor")]
        public string CarColor
        {
            get { return carColor; }
            set { carColor = value; }
        }

        [DataMember(Name = "remark")]
        public string Remark
        {
            get { return remark; }
            set { remark = value; }
        }
        #endregion

        public ValvotorOperateOrderRequest()
        {
            this.SysParkingCode = ValvotorConfig.SysParkingCode;
            // These are defaults only. Values set in an object initializer or later assignments
            // replace them, because the constructor runs first.
            this.OperateType = 0;  // 车辆信息由停车平台保存，此处为0
            this.CarType = "02";   // 车辆类型为02,小型车
            this.CarColor = "02";  // 车辆颜色为02,蓝牌
        }
    }
}
