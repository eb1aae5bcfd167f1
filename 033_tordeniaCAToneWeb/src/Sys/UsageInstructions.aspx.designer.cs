#pragma warning disable 1591

namespace tordenia.CATone.Web.Sys {
    
    
    public partial class UsageInstructions {
        
        /// <summary>
        /// ucPageHeader 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::tordenia.CATone.Web.Controls.TordeniaToolbar ucPageHeader;
    }
}

#pragma warning restore 1591
