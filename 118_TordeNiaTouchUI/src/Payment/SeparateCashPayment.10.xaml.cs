using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TordeNia.Touch.Services;
using System.Windows.Threading;
using TordeNia.Touch.Common;
using Common;
using TordeNia.Touch.Entities.DB;
using System.ServiceModel;
using TordeNia.Touch.Models;
using TordeNia.Common;

namespace TordeNia.Touch.UI.Payment
{
    /// <summary>
    /// 计时卡缴费模块
    /// </summary>
    public partial class SeparateCashPayment : Page
    {
        #region "点击确认付款 或 上闸 按鈕 (1)"

        /// <summary>
        /// The parameter list matches a method that returns an int and is meant to be run
        /// asynchronously through BeginInvoke on this delegate type.
        /// </summary>
        private delegate int AsyncEnrolldelegate(string serverUrl, string pk, int credentialType, string credential, string wsNo, int OneLoad);
        #endregion
    }
}
