/*
 * Copies the settings held by an AllInOne model onto a dynamic argument object, one same-named
 * member at a time, as part of the partial Service page class. Each value is assigned as is, with
 * no conversion, check or default, so args ends up holding the model's values for the members
 * listed here.
 */
using System.Data.SqlClient;

using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using TordeNia;
using TordeNia.Common;
using TordeNia.CardSystem.Role.BLL;
using TordeNia.CardSystem.Role.WebUI;
using TordeNia.CardSystem.Role.Entity;
using TordeNia.Web.Handlers;

using PELVOTO.Business.Models;
using ALROREN.Center.Comm;
using PELVOTO.Entity;

namespace PELVOTO.WebUI.Business.ParkAllInOne
{
    public partial class Service : PELVOTO.WebUI.Base.JsonPage
    {
        #region 方法
        /// <summary>
        /// Because args is dynamic, each member is bound at run time. An ExpandoObject gains any
        /// member it lacks. A typed object must already expose a settable member of a compatible
        /// type, or that line throws a RuntimeBinderException and leaves the earlier members
        /// already written. A null model throws on the first read. The method is virtual, so a
        /// derived page can replace or extend the copy.
        /// </summary>
        protected virtual void ModelToArgs(AllInOne model, dynamic args)
        {
            // The 65 assignments run in source order, and none reads a value written by another,
            // so their order only matters if args runs setter logic that depends on other members.
            args.ControllerNo = model.ControllerNo;
            args.LedAddress = model.LedAddress;
            args.PlateDevIp = model.PlateDevIp;
            args.FixInfo1 = model.FixInfo1;
            args.FixInfo2 = model.FixInfo2;
            args.FixInfo3 = model.FixInfo3;
            args.FixInfo4 = model.FixInfo4;
            args.AllInOne4 = model.AllInOne4;
            args.ShowParkingSpace = model.ShowParkingSpace;
            args.Line3To2 = model.Line3To2;
            args.OnlyShowTime1 = model.OnlyShowTime1;
            args.DelaySecond = model.DelaySecond;
            args.FrontStatic1 = model.FrontStatic1;
            args.FrontAreaNo1 = model.FrontAreaNo1;
            args.FrontContent1 = model.FrontContent1;
            args.DisplayType = model.DisplayType;
            args.BackStatic1 = model.BackStatic1;
            args.BackAreaNo1 = model.BackAreaNo1;
            args.BackContent1 = model.BackContent1;
            args.FrontStatic2 = model.FrontStatic2;
            args.FrontContent2 = model.FrontContent2;
            args.BackStatic2 = model.BackStatic2;
            args.FrontAreaNo2 = model.FrontAreaNo2;
            args.BackAreaNo2 = model.BackAreaNo2;
            args.BackContent2 = model.BackContent2;
            args.TempcarHint1 = model.TempcarHint1;
            args.TempcarHint2 = model.TempcarHint2;
            args.MonthcarHint1 = model.MonthcarHint1;
            args.MonthcarHint2 = model.MonthcarHint2;
            args.PlayPlateNo = model.PlayPlateNo;
            args.LedPlaySound = model.LedPlaySound;
            args.DoubleColor = model.DoubleColor;
            args.AllInOneTypeB = model.AllInOneTypeB;
            args.ReadIC = model.ReadIC;
            args.LCDIp = model.LCDIp;
            args.LCDIp2 = model.LCDIp2;
            args.UseLCD = model.UseLCD;
            args.ShowTime = model.ShowTime;
            args.OneCard = model.OneCard;
            args.SystemType = model.SystemType;
            args.LCDSize = model.LCDSize;
            args.UseCom1 = model.UseCom1;
            args.ComName1 = model.ComName1;
            args.BaudRate1 = model.BaudRate1;
            args.LCDSpeak = model.LCDSpeak;
            args.PayType = model.PayType;
            args.UpgradePath = model.UpgradePath;
            args.LCDCash = model.LCDCash;
            args.VIPCustomPlay = model.VIPCustomPlay;
            args.VIPCustomDisplay1 = model.VIPCustomDisplay1;
            args.VIPCustomDisplay2 = model.VIPCustomDisplay2;
            args.Volume = model.Volume;
            args.SpeechRate = model.SpeechRate;
            args.InOutMessage = model.InOutMessage;
            args.LCDTypeB = model.LCDTypeB;
            args.LCDOpenGate = model.LCDOpenGate;
            // The R, G and B values and the 16 value are copied separately, and nothing here keeps
            // them consistent with each other, so any agreement between them must already hold in
            // the model.
            args.AllInOneFontColorR = model.AllInOneFontColorR;
            args.AllInOneFontColorG = model.AllInOneFontColorG;
            args.AllInOneFontColorB = model.AllInOneFontColorB;
            args.AllInOneFontSize = model.AllInOneFontSize;
            args.AllInOneFontColor16 = model.AllInOneFontColor16;
            args.LCDSenseCoil = model.LCDSenseCoil;
            args.LCDSenseCoilDuration = model.LCDSenseCoilDuration;
            args.CardNumHEX = model.CardNumHEX;
            // The method returns nothing, so callers read the result from the same object they
            // passed in as args.
            args.Antitone = model.Antitone;
        }
        #endregion
    }
}
