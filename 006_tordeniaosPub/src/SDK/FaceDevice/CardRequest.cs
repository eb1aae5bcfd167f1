/*
 * Carries the data of a card or face request, with CardTypeDesc turning the numeric CardType into
 * a Chinese label.
 */
using System;

namespace tordenia.os.Pub.SDK.FaceDevice
{
    public class CardRequest
    {
        public int CardType { get; set; }
        /// <summary>
        /// Computed from CardType on every read. Values 0 to 5 map to a label, and any other value
        /// returns null.
        /// </summary>
        public string CardTypeDesc
        {
            get
            {
                string type = null;
                switch (this.CardType)
                {
                    case 0:
                        type = "IC卡";
                        break;
                    case 1:
                        type = "身份证";
                        break;
                    case 2:
                        type = "二维码";
                        break;
                    case 3:
                        type = "人脸+卡";
                        break;
                    case 4:
                        type = "人脸";
                        break;
                    case 5:
                        type = "人脸+身份证";
                        break;
                }
                return type;
            }
        }
        /// <summary>
        /// This is set independently and is not derived from CardType, even though CardType values
        /// 3 to 5 have face labels.
        /// </summary>
        public bool IsFaceRequest { get; set; }
        public string SerialNo { get; set; }
        public DateTime CreateTime { get; set; }
        public string CardNo { get; set; }
        public string IDCard { get; set; }
        public bool HasPic { get; set; }
        public string CapturedImg { get; set; }
        public string UserName { get; set; }
        public string PersonUUID { get; set; }
        /// <summary>
        /// This is a separate property from CapturedImg, and nothing in this class fills one from
        /// the other.
        /// </summary>
        public string CapturedImgPath { get; set; }
    }
}
