using System;
using System.Runtime.Serialization;
using tordenia.os.Common;

namespace tordenia.os.CATone.Invoice.TCIS
{
    public partial class TCISResponseMap
    {
    }
}
