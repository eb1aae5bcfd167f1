/*
 * Holds one advertising placement setting for an area: which page and position it targets, whether
 * it shows an image or a video (1 or 2), how long it shows, the original image size, the minimum
 * pop-up margin, the vendor and the vendor's slot ID. Four flags choose which clients play it (Mp,
 * Mini, App, Fuwu). Creator, updater, client IP and User Agent fields travel alongside. Every
 * member is marked IsRequired = false, so a payload missing any of them still deserializes, and
 * the absent members keep their type defaults (0, false, null, DateTime.MinValue).
 */
using System;
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Park.Area
{
    /// <summary>
    /// 广告配置
    /// </summary>
    [DataContract]
    public class AdConfigModel: ResultData
    {
        /// <summary>
        /// 唯一标识
        /// </summary>
        [DataMember(IsRequired = false)]
        public long AutoID { get; set; }

        /// <summary>
        /// 区域ID
        /// </summary>
        [DataMember(IsRequired = false)]
        public int AreaID { get; set; }

        /// <summary>
        /// 广告投放页面
        /// </summary>
        [DataMember(IsRequired = false)]
        public int Page { get; set; }

        /// <summary>
        /// 广告投放位置
        /// </summary>
        [DataMember(IsRequired = false)]
        public int Position { get; set; }

        /// <summary>
        /// 显示类型【1-图片 2-视频】
        /// </summary>
        [DataMember(IsRequired = false)]
        public int ShowType { get; set; }

        /// <summary>
        /// 广告时长
        /// </summary>
        [DataMember(IsRequired = false)]
        public int ShowTime { get; set; }

        /// <summary>
        /// 原图广告高
        /// </summary>
        [DataMember(IsRequired = false)]
        public int OriginalAdHeight { get; set; }

        /// <summary>
        /// 原图广告宽
        /// </summary>
        [DataMember(IsRequired = false)]
        public int OriginalAdWidth { get; set; }

        /// <summary>
        /// 最小的间距边距大小
        /// </summary>
        [DataMember(IsRequired = false)]
        public int MinPopMargin { get; set; }

        /// <summary>
        /// 广告供应商
        /// </summary>
        [DataMember(IsRequired = false)]
        public int Vendor { get; set; }

        /// <summary>
        /// 供应商广告位ID
        /// </summary>
        [DataMember(IsRequired = false)]
        public string VendorPositionID { get; set; }

        /// <summary>
        /// Mp端播放
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool PlayInMp { get; set; }

        /// <summary>
        /// Mini端播放
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool PlayInMini { get; set; }

        /// <summary>
        /// App端播放
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool PlayInApp { get; set; }

        /// <summary>
        /// Fuwu广告播放
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool PlayInFuwu { get; set; }

        /// <summary>
        /// 创建人
        /// </summary>
        [DataMember(IsRequired = false)]
        public int CreateOperID { get; set; }

        /// <summary>
        /// 创建日期
        /// </summary>
        [DataMember(IsRequired = false)]
        public DateTime CreateDate { get; set; }

        /// <summary>
        /// 更新人
        /// </summary>
        [DataMember(IsRequired = false)]
        public int UpdateOperID { get; set; }

        /// <summary>
        /// 更新日期
        /// </summary>
        [DataMember(IsRequired = false)]
        public DateTime UpdateDate { get; set; }
        /// <summary>
        /// 客户端IP地址
        /// </summary>
        [DataMember(IsRequired = false)]
        public string ClientIP { get; set; }

        /// <summary>
        /// 客户端User Agent
        /// </summary>
        [DataMember(IsRequired = false)]
        public string UserAgent { get; set; }

        /// <summary>
        /// 广告投放位置
        /// </summary>
        [DataMember(IsRequired = false)]
        public string Positions { get; set; }

        /// <summary>
        /// Returns a new instance that carries only the placement and playback settings. The audit
        /// fields (CreateOperID, CreateDate, UpdateOperID, UpdateDate), ClientIP, UserAgent,
        /// Positions and any members inherited from ResultData are not copied. In the clone they
        /// keep their defaults: 0, DateTime.MinValue or null.
        /// </summary>
        public AdConfigModel Clone()
        {
            // Every copied member is a value type or a string. Since strings are immutable,
            // assigning a new VendorPositionID on the clone does not change the original object.
            return new AdConfigModel
            {
                AutoID = AutoID,
                AreaID = AreaID,
                Page = Page,
                Position = Position,
                ShowType = ShowType,
                ShowTime = ShowTime,
                OriginalAdHeight = OriginalAdHeight,
                OriginalAdWidth = OriginalAdWidth,
                MinPopMargin = MinPopMargin,
                Vendor = Vendor,
                VendorPositionID = VendorPositionID,
                PlayInMp = PlayInMp,
                PlayInMini = PlayInMini,
                PlayInApp = PlayInApp,
                PlayInFuwu = PlayInFuwu
            };
        }
    }
}
