/*
 * Reuses WelsanorElevShowLightProcess's token check, controller lookup and reply unchanged. It
 * overrides only the X2400 request, which here uses control type 2 and a configured open time, and
 * the failure message format.
 */
using ALROREN.AC.Services.Packages.Welsanor;
using System.Net;
using System.Configuration;
using ALROREN.AC.Services.Packages;
using TordeNia.CardSystem.Server.Packages;

namespace ALROREN.AC.Monitor.Handlers
{
    public class WelsanorElevOpenFloorRightProcess : WelsanorElevShowLightProcess
    {
        /// <summary>
        /// Read from configuration on each access; a missing or non-numeric value falls back to 60.
        /// </summary>
        public virtual int DelayTime
        {
            get
            {
                try
                {
                    return int.Parse(ConfigurationManager.AppSettings["OpenFloorRightDelayTime"]);
                }
                catch
                {
                    return 60;
                }
            }
        }

        protected string ErrorMsg = "梯控节点地址【{0}】控制机【{1}】地址【{2}】授权楼层【{3}】失败";

        public WelsanorElevOpenFloorRightProcess(IWelsanorServerCommunicate comm, IPEndPoint remoteIpep)
            : base(comm, remoteIpep)
        {
            // The base constructor runs first, so this assignment replaces the base's message for
            // every failure this instance reports.
            errorMsg = ErrorMsg;
        }

        protected override X2400ReqPackage GetX2400ReqPackage(int address, string relayNo)
        {
            X2400ReqPackage reqPackage = new X2400ReqPackage();
            reqPackage.DestAddr = reqPackage.SetAddr(this.Controller.NodeAddress, address);
            reqPackage.CtrlType = 2;
            // Same relay-to-floor step as the base: relay "4" becomes FloorNo "5".
            reqPackage.FloorNo = (int.Parse(relayNo) + 1).ToString();
            reqPackage.OpenTime = DelayTime;
            return reqPackage;
        }
    }
}
