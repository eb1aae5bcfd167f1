using System;

using System.Runtime.Serialization;
using System.Xml.XPath;
using tordenia.os.Common;
using tordenia.os.Util;
using tordenia.os.WSModel;
using tordenia.os.Park.Order;
using tordenia.os.Park.Area;
using tordenia.os.CATone.Area;

namespace tordenia.os.CATone.Charging.Telaidian {
    public partial class TelaidianAccessToken {
    }
    public partial class TelaidianResquest {
    }
}
