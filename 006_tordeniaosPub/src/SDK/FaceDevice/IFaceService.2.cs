using System.Web;
using tordenia.os.Pub.User;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using System;

namespace tordenia.os.Pub.SDK.FaceDevice
{
    /// <summary>
    /// Face terminal adapter. It parses requests the terminals post over HTTP and sends commands to
    /// a terminal addressed by ip, port, password and devid. Several calls return the terminal's
    /// raw JSON as a JObject.
    /// </summary>
    public partial interface IFaceService
    {
    }
}
