/*
 * Describes one vehicle exit for the Lordevel side and maps a parking-leave record into it through
 * From. From refuses records without an HZfile value and scales both money fields down by 100. It
 * also formats the exit time as text and embeds the image as Base64, leaving ImgList unset.
 */
using System.Runtime.Serialization;
using tordenia.os.Pub.Sync.HstParkLeave;
using tordenia.os.Util;

namespace tordenia.os.Custom.Lordevel
{
    [DataContract]
    public class LordevelCarOutRequest
    {
        private string id;
        private string plateNum;
        /// <summary>
        /// From always writes "0" here, so this class produces no other plate colour.
        /// </summary>
        private string platecolor;
        private string outTime;
        private string outSn;
        /// <summary>
        /// Decimal money fields. From fills Consumer and Realpay with the source amount divided by
        /// 100, and Discount with 0.
        /// </summary>
        private decimal consumer;
        private decimal realpay;
        private decimal discount;
        private string imgBase64;
        /// <summary>
        /// From never fills this field; when a record is mapped, only ImgBase64 carries the image.
        /// </summary>
        private string imgList;

        [DataMember(Name = "id")]
        public string Id
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        [DataMember(Name = "plateNum")]
        public string PlateNum
        {
            get
            {
                return plateNum;
            }
            set
            {
                plateNum = value;
            }
        }

        [DataMember(Name = "platecolor")]
        public string Platecolor
        {
            get
            {
                return platecolor;
            }
            set
            {
                platecolor = value;
            }
        }

        [DataMember(Name = "outTime")]
        public string OutTime
        {
            get
            {
                return outTime;
            }
            set
            {
                outTime = value;
            }
        }

        [DataMember(Name = "outSn")]
        public string OutSn
        {
            get
            {
                return outSn;
            }
            set
            {
                outSn = value;
            }
        }

        [DataMember(Name = "consumer")]
        public decimal Consumer
        {
            get
            {
                return consumer;
            }
            set
            {
                consumer = value;
            }
        }

        [DataMember(Name = "realpay")]
        public decimal Realpay
        {
            get
            {
                return realpay;
            }
            set
            {
                realpay = value;
            }
        }

        [DataMember(Name = "discount")]
        public decimal Discount
        {
            get
            {
                return discount;
            }
            set
            {
                discount = value;
            }
        }

        [DataMember(Name = "imgBase64")]
        public string ImgBase64
        {
            get
            {
                return imgBase64;
            }
            set
            {
                imgBase64 = value;
            }
        }

        [DataMember(Name = "imgList")]
        public string ImgList
        {
            get
            {
                return imgList;
            }
            set
            {
                imgList = value;
            }
        }
        public LordevelCarOutRequest()
        {
        }


        /// <summary>
        /// Returns null instead of throwing when the model is null or has no HZfile, so callers
        /// must check for null before sending.
        /// </summary>
        public static LordevelCarOutRequest From(HstParkLeaveModel model)
        {
            if(model==null|| string.IsNullOrEmpty(model.HZfile))
            {
                return null;
            }
            // Example: Aeceivable 1250 and PayMoney 1000 give Consumer 12.5 and Realpay 10.
            // ActTime goes through DateUtil.FromLongText and is written as yyyy-MM-dd HH:mm:ss.
            LordevelCarOutRequest request = new LordevelCarOutRequest
            {
                Id = model.HZuId,
                PlateNum = model.CarNumber,
                Platecolor = "0",
                Consumer = System.Convert.ToDecimal(model.Aeceivable) / 100,
                Realpay = System.Convert.ToDecimal(model.PayMoney) / 100,
                Discount = 0,
                OutTime = DateUtil.FromLongText(model.ActTime).ToString("yyyy-MM-dd HH:mm:ss"),
                OutSn = model.ControllerNo,
                ImgBase64 = ImageConvertUtil.ImageToBase64String(model.HZfile)
            };
            return request;
        }
    }
}
