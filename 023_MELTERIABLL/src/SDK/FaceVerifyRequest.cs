/*
 * Represents a pass verification request that may or may not involve a face. The constructor marks
 * it as a face request, and setting CompareType derives the inherited CardType and may clear that
 * mark. CardType follows the last compare type set, but nothing in this class sets IsFaceRequest
 * back to true except the constructor.
 */
namespace MELTERIA.BLL.SDK
{
    /// <summary>
    /// 刷脸验证请求基类
    /// </summary>
    public class FaceVerifyRequest : CardRequest
    {
        /// <summary>
        /// Holds 0 until the setter runs; the getter returns it without touching CardType.
        /// </summary>
        private short _compareType = 0;

        public FaceVerifyRequest()
        {
            IsFaceRequest = true;
        }

        /// <summary>
        /// 认证图片
        /// </summary>
        public string CompareImg { get; set; }

        /// <summary>
        /// 认证类型
        /// </summary>
        public short CompareType
        {
            get
            {
                return _compareType;
            }
            set
            {
                _compareType = value;
                // The three identity compare types map to the identity-card CardType and leave
                // IsFaceRequest as it was. The QR code and WD compare types map to their own card
                // types and clear it.
                switch (_compareType)
                {
                    case (short)PassCompareType.IDPass:
                    case (short)PassCompareType.CardIDPass:
                    case (short)PassCompareType.IDPPass:
                        {
                            CardType = (int)SwipeCardType.IDCard; break;
                        }
                    case (short)PassCompareType.QRCodePass:
                        {
                            CardType = (int)SwipeCardType.QRCode;
                            IsFaceRequest = false;
                            break;
                        }
                    case (short)PassCompareType.WDPass:
                        {
                            CardType = (int)SwipeCardType.IDCARDManual;
                            IsFaceRequest = false;
                            break;
                        }
                    default:
                        {
                            // Any other compare value is copied into CardType as is and also
                            // clears IsFaceRequest.
                            CardType = _compareType;
                            IsFaceRequest = false;
                            break;
                        }
                }
            }
        }


        /// <summary>
        /// 是否比对
        /// </summary>
        public bool FaceContrast { get; set; }

        /// <summary>
        /// 相似度<=100
        /// </summary>
        public decimal Similarity { get; set; }

        /// <summary>
        /// 是否含有温度数据
        /// </summary>
        public bool ExistTemperature { get; set; }

        /// <summary>
        /// 温度
        /// </summary>
        public float Temperature { get; set; }

        /// <summary>
        /// 温度校验结果-0:未校验；1:校验通过；2:温度过低；3:温度过高
        /// </summary>
        public int VerifyStatus { get; set; }
    }
}
