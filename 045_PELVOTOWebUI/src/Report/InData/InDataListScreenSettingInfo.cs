using System;

namespace PELVOTO.WebUI.Report.InData
{
    /// <summary>
    /// Serializable so the big-screen settings can be saved and restored as a whole.
    /// </summary>
    [Serializable]
    public class InDataListScreenSettingInfo
    {
        /// <summary>
        /// 大屏显示：标题
        /// </summary>
        public string InDataListScreenTitle { get; set; }

        /// <summary>
        /// 大屏显示：刷新时间（单位：秒）
        /// </summary>
        public int InDataListScreenRefreshInterval { get; set; }

        /// <summary>
        /// 大屏显示：滚动时间（单位：秒）
        /// </summary>
        public int InDataListScreenPageInterval { get; set; }

        /// <summary>
        /// 大屏显示：滚动数量（单位：条）
        /// </summary>
        public int InDataListScreenPageSize { get; set; }
    }
}
