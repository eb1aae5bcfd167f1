using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TordeNia.Touch.Services;
using System.Windows.Threading;
using TordeNia.Touch.Common;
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

        #endregion
    }
}
