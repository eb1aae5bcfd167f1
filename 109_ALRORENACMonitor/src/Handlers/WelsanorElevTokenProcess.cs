/*
 * Answers a token request with a token that WelsanorPackageUtil.GeneralToken makes for the
 * sender's IP. WelsanorElevShowLightProcess later compares request tokens with the one stored for
 * that IP. Other package types get no reply, and the answer goes to the endpoint given to the
 * constructor.
 */
using System;
using ALROREN.AC.Services.Packages.Welsanor;
using System.Net;

namespace ALROREN.AC.Monitor.Handlers
{
    public class WelsanorElevTokenProcess : IWelsanorProcess
    {
        private IWelsanorServerCommunicate _comm;
        private IPEndPoint _remoteIpep;
        public WelsanorElevTokenProcess(IWelsanorServerCommunicate comm, IPEndPoint remoteIpep)
        {
            _comm = comm;
            _remoteIpep = remoteIpep;
        }

        #region IWelsanorProcess 成员

        public void Process(WelsanorPackage package, IPEndPoint remoteIpep)
        {
            WelsanorTokenGetReqPackage req = package as WelsanorTokenGetReqPackage;
            if (req == null)
                return;

            string token = WelsanorPackageUtil.GeneralToken(remoteIpep.Address.ToString());
            WelsanorTokenGetResPackage rsp = new WelsanorTokenGetResPackage(req.Version, req.CommandID, token);
            _comm.Send(rsp, _remoteIpep);
        }

        #endregion
    }
}
