/*
 * User control that holds the names of client-side script functions to call when binding a card
 * succeeds, when binding is cancelled, or when the car park is chosen again. The names are kept in
 * plain backing fields and are not processed on the server. ClientInitMethod is derived from the
 * control's ClientID, so each instance on a page gets its own init function name.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using tordenia.CATone.Common;
using tordenia.CATone.WSProxy;
using tordenia.CATone.WSModel;

using tordenia.Util;

namespace tordenia.CATone.Web.Controls
{
    /// <summary>
    /// 绑定IC卡控制
    /// </summary>
    public class CardBind : UserControlBase
    {
        private string _onClientBindSuccess;
        private string _onClientBindCancel;
        private string _onClientResetArea;

        #region 属性
        /// <summary>
        /// 绑定成功时调用的客户端方法，在该方法的参数中传入绑定的卡号。格式：methodname(cardNo);
        /// </summary>
        public string OnClientBindSuccess
        {
            get { return _onClientBindSuccess; }
            set { _onClientBindSuccess = value; }
        }

        /// <summary>
        /// 取消绑定时调用的客户端方法，无参数。格式：methodname();
        /// </summary>
        public string OnClientBindCancel
        {
            get { return _onClientBindCancel; }
            set { _onClientBindCancel = value; }
        }

        /// <summary>
        /// 重新选择停车场时调用的客户端方法，无参数。格式：methodname();
        /// </summary>
        public string OnClientResetArea
        {
            get { return _onClientResetArea; }
            set { _onClientResetArea = value; }
        }

        /// <summary>
        /// 窗口级的初始化方法，格式：ClientID_Init();
        /// </summary>
        public string ClientInitMethod
        {
            // For example, a ClientID of "ucCardBind" yields "ucCardBind_Init", so the client-side
            // function must be emitted under that exact name.
            get { return this.ClientID + "_Init"; }
        }
        #endregion

        #region Page_Load
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        #endregion
    }
}
