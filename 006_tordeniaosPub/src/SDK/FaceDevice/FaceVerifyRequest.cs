/*
 * Request for a face-device verification that reuses the card request base and adds a comparison
 * image, face matching options, a temperature and a verify status. Setting CompareType rewrites
 * the inherited CardType and IsFaceRequest. A later direct write to either of those two overrides
 * what the setter chose.
 */
using tordenia.os;

namespace tordenia.os.Pub.SDK.FaceDevice
{
    public class FaceVerifyRequest : CardRequest
    {
        public FaceVerifyRequest()
        {
            // Every new request starts as a face request; within this class only the CompareType
            // setter clears the flag.
            this.IsFaceRequest = true;
        }

        /// <summary>
        /// base64字符串的人证图片
        /// </summary>
        private string _CompareImg;

        /// <summary>
        /// base64字符串的人证图片
        /// </summary>
        public string CompareImg { get { return _CompareImg; } set { _CompareImg = value; } }

        /// <summary>
        /// The initializer sets the field directly, so the setter's mapping does not run. CardType
        /// keeps whatever the base class gives it until CompareType is assigned.
        /// </summary>
        private short _compareType = 0;

        /// <summary>
        /// 卡类型（0：无卡号概念；1：ID卡；2：IC卡；3：二维码；4：身份证）
        /// </summary>
        public short CompareType
        {
            get { return _compareType; }
            set
            {
                _compareType = value;
                // Maps the comparison type to the base card type. 0, 1 and 3 give CardType 4 and
                // leave IsFaceRequest untouched. 2 gives 0, 4 gives 1, 5 gives 5, and any other
                // value is copied as is, all of these clearing IsFaceRequest. For example, setting
                // 4 yields CardType 1 and IsFaceRequest false; setting 3 afterwards gives CardType
                // 4, but IsFaceRequest stays false.
                switch (_compareType)
                {
                    case 0:
                    case 1:
                    case 3:
                        this.CardType = 4;
                        break;
                    case 2:
                        this.CardType = 0;
                        this.IsFaceRequest = false;
                        break;
                    case 4:
                        this.CardType = 1;
                        this.IsFaceRequest = false;
                        break;
                    case 5:
                        this.CardType = 5;
                        this.IsFaceRequest = false;
                        break;
                    default:
                        this.CardType = _compareType;
                        this.IsFaceRequest = false;
                        break;
                }
            }
        }

        /// <summary>
        /// 是否开启人脸匹配
        /// </summary>
        private bool _faceContrast;

        /// <summary>
        /// 是否开启人脸匹配
        /// </summary>
        public bool FaceContrast { get { return _faceContrast; } set { _faceContrast = value; } }

        /// <summary>
        /// 相似度
        /// </summary>
        private decimal _similarity;

        /// <summary>
        /// 相似度
        /// </summary>
        public decimal Similarity { get { return _similarity; } set { _similarity = value; } }

        /// <summary>
        /// 是否存在体温
        /// </summary>
        private bool _existTemperature;

        /// <summary>
        ///  是否存在体温
        /// </summary>
        public bool ExistTemperature { get { return _existTemperature; } set { _existTemperature = value; } }

        /// <summary>
        /// 体温
        /// </summary>
        private float _temperature;

        /// <summary>
        /// 体温
        /// </summary>
        public float Temperature { get { return _temperature; } set { _temperature = value; } }

        /// <summary>
        /// 校验状态
        /// </summary>
        private int _verifyStatus;

        /// <summary>
        /// 校验状态
        /// </summary>
        public int VerifyStatus { get { return _verifyStatus; } set { _verifyStatus = value; } }
    }
}
