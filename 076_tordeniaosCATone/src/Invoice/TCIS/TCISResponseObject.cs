using System;
using tordenia.os.CATone.Invoice.TCIS;

namespace tordenia.os.CATone.Invoice.TCIS
{
    /// <summary>
    /// TCIS响应对象
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class TCISResponseObject
    {

    }
}
