/*
 * Entry request that adds the entrance name, the operator's name and identity code, the vehicle's
 * type, brand and color, and an image to the fields of ReqBase. The DataMember attributes set no
 * Name, so each member is serialized under its property name.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.LANVAREN
{
    [DataContract]
    public class ReqEntryParking : ReqBase
    {
        private string inCross;
        /// <summary>
        /// Kept apart from the operator name so that the code and the name are both sent.
        /// </summary>
        private string inIdentity;
        private string inOperatorName;
        private string carType;
        private string carBrand;
        private string carColor;
        /// <summary>
        /// A string rather than bytes, so the image has to be carried in text form inside the
        /// serialized request.
        /// </summary>
        private string inImage;
        /// <summary>
        /// 人行进口名称
        /// </summary>
        [DataMember]
        public string InCross
        {
            set { inCross = value; }
            get { return inCross; }
        }
        /// <summary>
        /// 进口操作员身份识别码
        /// </summary>
        [DataMember]
        public string InIdentity
        {
            set { inIdentity = value; }
            get { return inIdentity; }
        }
        /// <summary>
        /// 进口操作员
        /// </summary>
        [DataMember]
        public string InOperatorName
        {
            set { inOperatorName = value; }
            get { return inOperatorName; }
        }
        /// <summary>
        /// 车辆类型
        /// </summary>
        [DataMember]
        public string CarType
        {
            set { carType = value; }
            get { return carType; }
        }
        /// <summary>
        /// 车辆品牌
        /// </summary>
        [DataMember]
        public string CarBrand
        {
            set { carBrand = value; }
            get { return carBrand; }
        }
        /// <summary>
        /// 车辆颜色
        /// </summary>
        [DataMember]
        public string CarColor
        {
            set { carColor = value; }
            get { return carColor; }
        }
        /// <summary>
        /// 车辆识别图像
        /// </summary>
        [DataMember]
        public string InImage
        {
            set { inImage = value; }
            get { return inImage; }
        }
    }
}
