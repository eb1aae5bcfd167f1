using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using tordenia.CATone.Common;
using tordenia.Util;

namespace tordenia.CATone.Web.Controls
{
    /// <summary>
    /// 注册
    /// </summary>
    public partial class UserRegister : UserControlBase
    {
        #region 属性

        /// <summary>
        /// 是否启用复杂密码(系统设置参数)
        /// </summary>
        public bool IsEnabledComplexPsw { get; set; }

        /// <summary>
        /// 验证码图片
        /// </summary>
        public string VerificationCodeImage
        {
            set
            {
                this.imgVerificationCodeImage.ImageUrl = value;
            }
        }

        #endregion 属性

        #region 页面事件

        protected void Page_Load(object sender, EventArgs e)
        {
            this.IsEnabledComplexPsw = AppUtil.IsEnabledComplexPsw;
        }

        #endregion 页面事件
    }
}
