/*
 * Handles a parking-entry notification posted to this page. A shared ParkInNotify processor reads
 * the request, and the data it hands to the attached handler is deserialized into a
 * ParkInNotifyModel. That model is mapped to an area, a no-password payment flag and a plate
 * colour name, which are sent to the car web service's UpdateNopswPayCar. The result is logged,
 * and an exception is logged and rethrown.
 */
using System;
using System.Web.UI;
using tordenia.WXServices;
using tordenia.WXServices.WXPayV3;
using tordenia.Util;
using tordenia.CATone.Common;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.os.CATone;

namespace tordenia.CATone.Web.Park
{
    public partial class WXParkInNotify : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            
            //调用公共处理类
            ParkInNotify parkInNotify = new ParkInNotify(this as Page);
            //处理微信服务器返回信息
            parkInNotify.NotifyProcessedHandler += ParkInNotify_UpdateNopswPayCar;
            //处理通知
            parkInNotify.ProcessNotify();
        }

        private void ParkInNotify_UpdateNopswPayCar(object sender, NotifyProcessedEventArgs e)
        {
            try
            {
                // A notification with no data is ignored.
                if (string.IsNullOrEmpty(e.NotifyData))
                {
                    return;
                }
              var parkInNotifyModel = ObjectFactory.JsonDeserialize<ParkInNotifyModel>(e.NotifyData);
              var areaId = AppUtil.GetAreaNo(parkInNotifyModel.parking_name);
              // A parking_state of "NORMAL" gives 0 and any other state gives 1. The same value is
              // passed for both flag arguments of UpdateNopswPayCar.
              var isNopwPay = parkInNotifyModel.parking_state == "NORMAL"?0:1;
              var retPlateColor = GetRetPlateColor(parkInNotifyModel.plate_color);
              var caToneCarWebService = ObjectFactory.GetWebService<CAToneCarWebService>();
              var res = caToneCarWebService.UpdateNopswPayCar(areaId, parkInNotifyModel.plate_number, isNopwPay,isNopwPay,retPlateColor);
              Logger.GetRoot().Info(string.Format("更新无感支付车辆: {0} {1}" , res.ErrCode, res.ErrMsg));
            }
            catch(Exception ex)
            {
              Logger.GetRoot().Error(string.Format("更新无感支付车辆的事件异常:{0}", ex.Message));
              // After logging, the exception is rethrown so the request itself fails.
              throw;
            }
        }

      /// <summary>
    /// 获取车牌颜色
    /// </summary>
    public static string GetRetPlateColor(string color)
    {
      var platecolor = "";
      // The English colour names are mapped to Chinese colour names. Any other value, including
      // null, falls back to 蓝 (blue).
      switch (color)
      {
        case "BLUE": platecolor = "蓝";break;
        case "GREEN": platecolor = "绿"; break;
        case "YELLOW": platecolor = "黄"; break;
        case "BLACK": platecolor = "黑"; break;
        case "WHITE": platecolor = "白"; break;
        case "LIMEGREEN": platecolor = "黄绿"; break;
        default: platecolor = "蓝"; break;
      }
      return platecolor;
    }

}
}
