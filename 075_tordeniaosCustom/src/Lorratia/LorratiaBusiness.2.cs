using System;
using System.Collections.Generic;
using System.Linq;
using tordenia.os.Util;
using System.Net;
using System.Data;
using tordenia.os.Park.Area;
using tordenia.os.Custom;
using Newtonsoft.Json;
namespace tordenia.os.Custom.Lorratia
{
    /// <summary>
    /// Sends heartbeats and entry/exit records to the platform and reads pending records from the
    /// local database. It also maps each row of that query into a LorratiaCarInAndOutModel.
    /// </summary>
    public partial class LorratiaBusiness : DaoBase,LorratiaService,DBResultSetProcessor
    {
    }
}
