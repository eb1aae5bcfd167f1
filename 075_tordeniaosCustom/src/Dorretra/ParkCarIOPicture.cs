/*
 * Adds a single recordid string to the inherited RequestParam fields; the property only passes the
 * value to and from its backing field.
 */
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using RestSharp;
using tordenia.os.Util;
using tordenia.os.Util.CaCenter;

using System.Security.Cryptography;

namespace tordenia.os.Custom.Dorretra
{
    /// <summary>
    /// 停车缴费二维码-入口
    /// </summary>
    public class ParkCarIOPicture:RequestParam
    {
        private string _recordid;

        public string recordid
        {
            get { return _recordid; }
            set { _recordid = value; }
        }
    }
}
