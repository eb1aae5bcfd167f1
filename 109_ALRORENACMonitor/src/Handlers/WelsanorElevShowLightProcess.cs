/*
 * Handles an elevator control request from a remote peer. It checks the request token against the
 * one stored for the sender's IP, then finds the controller linked to the endpoint held since
 * construction. It turns the requested floor into relay numbers through database lookups, sends an
 * X2400 request synchronously, and replies with the outcome. The reply is sent before any error is
 * thrown, so the peer gets an answer on failure too. Controller is assigned per call and read by
 * GetRelayNo and GetX2400ReqPackage, so both must run after it is set. Subclasses change the
 * request through GetX2400ReqPackage and the failure text through errorMsg.
 */
using System;
using System.Collections.Generic;
using ALROREN.AC.Services.Packages.Welsanor;
using System.Net;
using TordeNia.CardSystem.Server.Packages;
using ALROREN.AC.Services.Packages;
using ALROREN.AC.Entity;
using ALROREN.AC.BLL;
using PackageException = ALROREN.AC.Services.Packages.Welsanor.PackageException;

namespace ALROREN.AC.Monitor.Handlers
{
    public class WelsanorElevShowLightProcess : IWelsanorProcess
    {
        private IWelsanorServerCommunicate _comm;
        private IPEndPoint _remoteIpep;
        protected VW_Elev_ControllerAndNode Controller { get; set; }
        /// <summary>
        /// Format placeholders, in order: node address, controller number, controller address,
        /// requested floor.
        /// </summary>
        protected string errorMsg = "梯控节点地址【{0}】控制机【{1}】地址【{2}】直达楼层【{3}】失败";
        public WelsanorElevShowLightProcess(IWelsanorServerCommunicate comm, IPEndPoint remoteIpep)
        {
            _comm = comm;
            _remoteIpep = remoteIpep;
        }

        #region IWelsanorProcess 成员

        /// <summary>
        /// Packages that are not control requests are ignored with no reply. The token is looked up
        /// by the IP of the remoteIpep argument. The controller lookup and the reply use the
        /// endpoint given to the constructor.
        /// </summary>
        public void Process(WelsanorPackage package, IPEndPoint remoteIpep)
        {
            Exception exception = null;
            WelsanorElevControllResPackage rsp = null;
            WelsanorElevControllReqPackage req = package as WelsanorElevControllReqPackage;
            if (req == null)
                return;

            PackageToken token = WelsanorPackageUtil.GetToken(remoteIpep.Address.ToString());
            if (token == null || string.IsNullOrEmpty(token.Token) || !token.Token.Equals(req.Token))
            {
                // A token mismatch gets a reply built with status 0 and no lookup or controller
                // request.
                rsp = new WelsanorElevControllResPackage(req.Version, req.CommandID, 0);
                exception = new PackageException(0, "无效的Token", package);
            }
            else
            {
                bool success = false;
                string relayNo = string.Empty;

                string address = _remoteIpep.Address.ToString();
                try
                {
                    this.Controller = GetControllerAndNode(address);
                    if (this.Controller == null)
                    {
                        throw new Exception(string.Format("无法找到关联IP地址为【{0}】的控制器", address));
                    }

                    // GetRelayNo can return several relay numbers joined by commas; the reply
                    // carries the first of them.
                    relayNo = GetRelayNo(req.Floor.ToString());
                    // A comma list such as "3,7", or an empty relayNo, makes int.Parse in
                    // GetX2400ReqPackage throw. The catch below turns that into a failure reply.
                    X2400ReqPackage reqPackage = GetX2400ReqPackage(this.Controller.Address, relayNo);

                    TordeNia.CardSystem.Server.Packages.Package res = reqPackage.SyncSend();
                    if (res == null || res.Status != ServerStatus.Sucess)
                    {
                        success = false;
                        exception = new PackageException(0, string.Format(errorMsg, this.Controller.NodeAddress, this.Controller.ControllerNo, this.Controller.Address, req.Floor), package);
                    }
                    else
                    {
                        success = true;
                    }
                }
                catch (Exception ex)
                {
                    success = false;
                    // Any failure in lookup or sending becomes a plain Exception that carries
                    // address, floor, relay numbers and the original message.
                    exception = new Exception(string.Format("请求（地址：{0}，楼层：{1}，继电器编号：{2}）出错：{3}", address, req.Floor, relayNo, ex.Message));
                }
                // The reply carries the first relay number, for example 3 from "3,7", or 0 when
                // none was found. Status is 1 on success and 2 on failure.
                rsp = new WelsanorElevControllResPackage(req.Version, req.CommandID, req.Floor, string.IsNullOrEmpty(relayNo) ? 0 : int.Parse(relayNo.Split(',')[0]), success ? 1 : 2);
            }
            _comm.Send(rsp, _remoteIpep);

            if (exception != null)
            {
                // Thrown only after the reply has gone out, so the caller sees the error and the
                // peer still has its answer.
                throw exception;
            }
        }

        protected virtual X2400ReqPackage GetX2400ReqPackage(int address, string relayNo)
        {
            X2400ReqPackage reqPackage = new X2400ReqPackage();
            // SetAddr combines the controller's node address with its own address to give the
            // destination.
            reqPackage.DestAddr = reqPackage.SetAddr(this.Controller.NodeAddress, address);
            reqPackage.CtrlType = 1;
            // The floor sent is one above the relay number: relay "4" becomes FloorNo "5".
            reqPackage.FloorNo = (int.Parse(relayNo) + 1).ToString();
            return reqPackage;
        }

        private VW_Elev_ControllerAndNode GetControllerAndNode(string relateIPAddress)
        {
            string relayWhere = " where RelateIPAddress='{0}'";
            int relayCount = 0;
            // Single quotes are doubled so the IP stays inside the SQL literal. Only the first
            // matching row's controller is used, and no match gives null.
            IList<Entity.Elev_ControllerRelateIP> cIPs = BLL.Elev_ControllerRelateIP.Instance().GetList(int.MaxValue, 1, string.Format(relayWhere, relateIPAddress.Replace("'", "''")), "", ref relayCount);
            if (cIPs == null || cIPs.Count == 0)
            {
                return null;
            }

            VW_Elev_ControllerAndNode c = BLL.Elev_Controller.Instance().GetControllerAndNode(cIPs[0].ControllerNo);
            return c;
        }

        private string GetRelayNo(string floorNo)
        {
            // floorNo goes into the IN list as given, and Controller must already be set for
            // ControllerNo.
            string relayWhere = " where ControllerNo='{0}' and FloorNo in ({1})";
            int relayCount = 0;
            string relayNo = string.Empty;
            IList<Entity.Elev_Relay> relays = BLL.Elev_Relay.Instance().GetList(int.MaxValue, 1, string.Format(relayWhere, Controller.ControllerNo, floorNo), "", ref relayCount);

            if (relays != null && relays.Count > 0)
            {
                // Joins the RelayNo of each matching row with commas in the order returned. No
                // rows gives an empty string.
                foreach (Entity.Elev_Relay r in relays)
                {
                    if (!string.IsNullOrWhiteSpace(relayNo))
                    {
                        relayNo += ",";
                    }
                    relayNo += r.RelayNo;
                }
            }
            return relayNo;
        }
        #endregion
    }
}
