using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Qzzhafpt
{
    /// <summary>
    /// Base of the Qzzhafpt platform's messages: QzzhafptUtil signs and sends any of them from their own fields, and
    /// reads none here (written from its callers; the same empty base as HznpscResquest).
    /// </summary>
    [Serializable]
    [DataContract]
    public class QzzhafptResquest
    {
    }
}
