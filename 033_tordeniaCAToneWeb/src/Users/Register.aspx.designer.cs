namespace tordenia.CATone.Web.Users {
    
    
    /// <summary>
    /// Register 页.
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    public partial class Register {
        
        /// <summary>
        /// breadcrumbNav 控件.
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::tordenia.CATone.Web.Controls.BreadcrumbNav breadcrumbNav;
        
        /// <summary>
        /// ucUserRegister 控件.
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::tordenia.CATone.Web.Controls.UserRegister ucUserRegister;
    }
}
