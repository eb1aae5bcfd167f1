/*
 * Copies settings from a dynamically typed argument object onto an AllInOne model, one property at
 * a time, with no validation or defaults. Each member of args is looked up by name at run time,
 * and its value is converted to the model property's type as it is assigned. The method is
 * protected and virtual, so a derived page can replace or extend the mapping.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Security.Cryptography;

using TordeNia.Web.Handlers;
using PELVOTO.BLL;
using PELVOTO.Parameters;

namespace PELVOTO.WebUI.Business.ParkAllInOne
{
    /// <summary>
    /// 车场设置LED相关信息参数
    /// </summary>
    public partial class Service : Base.JsonPage
    {
        /// <summary>
        /// The model is updated in place and nothing is returned; the caller supplies both objects.
        /// Assignments run in order, so if one lookup or conversion fails at run time, the
        /// exception stops the copy and leaves the properties set before it already changed on the
        /// model.
        /// </summary>
        protected virtual void ArgsToModel(dynamic args, PELVOTO.Business.Models.AllInOne model)
        {
            // Connection and identity settings come first: controller number, LED address, plate
            // device IP and the four fixed information lines.
            model.ControllerNo = args.ControllerNo;
            model.LedAddress = args.LedAddress;
            model.PlateDevIp = args.PlateDevIp;
            model.FixInfo1 = args.FixInfo1;
            model.FixInfo2 = args.FixInfo2;
            model.FixInfo3 = args.FixInfo3;
            model.FixInfo4 = args.FixInfo4;

            // Every remaining property is copied under the same name. A name that differs between
            // args and the model would fail only at run time, because dynamic binding gives no
            // compile-time check.
            model.AllInOne4 = args.AllInOne4;
            model.ShowParkingSpace = args.ShowParkingSpace;
            model.Line3To2 = args.Line3To2;
            model.OnlyShowTime1 = args.OnlyShowTime1;
            model.DelaySecond = args.DelaySecond;
            model.FrontStatic1 = args.FrontStatic1;
            model.FrontAreaNo1 = args.FrontAreaNo1;
            model.FrontContent1 = args.FrontContent1;
            model.BackStatic1 = args.BackStatic1;
            model.BackAreaNo1 = args.BackAreaNo1;
            model.BackContent1 = args.BackContent1;
            model.FrontStatic2 = args.FrontStatic2;
            model.FrontContent2 = args.FrontContent2;
            model.BackStatic2 = args.BackStatic2;
            model.FrontAreaNo2 = args.FrontAreaNo2;
            model.BackAreaNo2 = args.BackAreaNo2;
            model.BackContent2 = args.BackContent2;
            model.TempcarHint1 = args.TempcarHint1;
            model.TempcarHint2 = args.TempcarHint2;
            model.MonthcarHint1 = args.MonthcarHint1;
            model.MonthcarHint2 = args.MonthcarHint2;
            model.PlayPlateNo = args.PlayPlateNo;
            model.LedPlaySound = args.LedPlaySound;
            model.DoubleColor = args.DoubleColor;
            model.AllInOneTypeB = args.AllInOneTypeB;
            model.ReadIC = args.ReadIC;
            model.LCDIp = args.LCDIp;
            model.UseLCD = args.UseLCD;
            model.ShowTime = args.ShowTime;
            model.OneCard = args.OneCard;
            model.SystemType = args.SystemType;
            model.LCDSize = args.LCDSize;
            model.UseCom1 = args.UseCom1;
            model.ComName1 = args.ComName1;
            model.BaudRate1 = args.BaudRate1;
            model.LCDSpeak = args.LCDSpeak;
            model.PayType = args.PayType;
            model.UpgradePath = args.UpgradePath;
            model.LCDCash = args.LCDCash;
            model.LCDIp2 = args.LCDIp2;
            model.VIPCustomPlay = args.VIPCustomPlay;
            model.VIPCustomDisplay1 = args.VIPCustomDisplay1;
            model.VIPCustomDisplay2 = args.VIPCustomDisplay2;
            model.Volume = args.Volume;
            model.SpeechRate = args.SpeechRate;
            model.InOutMessage = args.InOutMessage;
            model.LCDTypeB = args.LCDTypeB;
            model.DisplayType = args.DisplayType;
            model.LCDOpenGate = args.LCDOpenGate;
            // The font colour is stored both as separate R, G and B parts and as
            // AllInOneFontColor16; this method copies each as given and does not derive one from
            // the other.
            model.AllInOneFontColorR = args.AllInOneFontColorR;
            model.AllInOneFontColorG = args.AllInOneFontColorG;
            model.AllInOneFontColorB = args.AllInOneFontColorB;
            model.AllInOneFontSize = args.AllInOneFontSize;
            model.AllInOneFontColor16 = args.AllInOneFontColor16;
            model.LCDSenseCoil = args.LCDSenseCoil;
            model.LCDSenseCoilDuration = args.LCDSenseCoilDuration;
            model.CardNumHEX = args.CardNumHEX;
            // A new model setting needs a matching line here, otherwise that property keeps
            // whatever value the model already held.
            model.Antitone = args.Antitone;
        }
    }
}
