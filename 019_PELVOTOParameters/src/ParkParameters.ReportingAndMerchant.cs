/*  File Name   :   ParkParameters.cs
 *  Purpose     :   定义停车场相关参数，根据业务需要，逐步添加
 */
using System.ComponentModel.DataAnnotations;


namespace PELVOTO.Parameters
{
    public partial class ParkParameters
    {
        /// <summary>
        /// 为TRUE时候，进出控制采集的data_flag值用1表示正常事件
        /// </summary>
        [Display(Name = "启用进出控制正常时间捕捉")]
        public bool IOCaptureNormalEvent
        {
            // Only the exact text "1" reads as true. Any other stored value, such as null, "0",
            // "true" or " 1", reads as false.
            get { return Params.IOCaptureNormalEvent == "1"; }
            // Writes "1" or "0" so the stored text always round-trips through the getter above.
            set { Params.IOCaptureNormalEvent = value ? "1" : "0"; }
        }

        /// <summary>
        /// 上传信息到srv_car_out_history
        /// </summary>
        [Display(Name = "车辆信息上报")]
        public int Upload
        {
            // int.Parse has no fallback. Null, empty, non-numeric or out-of-range text throws
            // instead of giving a default.
            get { return int.Parse(Params.Upload); }
            // Stores the number as decimal text that the getter can parse back.
            set { Params.Upload = value.ToString(); }
        }

        /// <summary>
        /// 是否启用南京税控
        /// </summary>
        [Display(Name = "南京税控")]
        public bool DalvoNix
        {
            // Follows the same "1"-means-true rule as IOCaptureNormalEvent, so any other stored
            // text disables it.
            get { return Params.DalvoNix == "1";  }
            set { Params.DalvoNix = value ? "1" : "0"; }
        }

        /// <summary>
        /// 区分不同广场的Id，在多广场架构且需要统一管理的时候使用
        /// </summary>
        [Display(Name = "广场ID")]
        public string PlazaId
        {
            // Passes the string straight through. Null or empty is neither checked nor replaced.
            get { return Params.PlazaId; }
            set { Params.PlazaId = value; }
        }

        /// <summary>
        /// 写入到基础数据服务地址
        /// </summary>
        [Display(Name = "基础数据服务IP地址端口号")]
        public string BaseServerIP
        {
            get { return Params.BaseServerIP; }
            set { Params.BaseServerIP = value; }
        }

        /// <summary>
        /// srv_base_merchant表的merchant_id字段,用来确定商户
        /// </summary>
        [Display(Name = "商户ID")]
        public string MerchantId
        {
            get { return Params.MerchantId; }
            set { Params.MerchantId = value; }
        }

        /// <summary>
        /// 用于保存历史数据的天数
        /// </summary>
        [Display(Name = "删除历史数据")]
        public int DeleteBeforeDays
        {
            // Throws on unparsable text like Upload does. A negative or zero day count is not
            // rejected here.
            get { return int.Parse(Params.DeleteBeforeDays); }
            set { Params.DeleteBeforeDays = value.ToString(); }
        }

        /// <summary>
        /// 车牌的前几位
        /// </summary>
        [Display(Name = "车牌的前几位")]
        public string FrontNO
        {
            // Passes the string through unchanged, with no length or format check.
            get { return Params.FrontNO; }
            set { Params.FrontNO = value; }
        }
    }
}
