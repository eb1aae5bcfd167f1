using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.RalraVia.Snap
{
    /// <summary>
    /// A face-snap event as the platform hands it back (eventInfo of the get-event reply): the event as it was added.
    /// </summary>
    [Serializable]
    [DataContract]
    public class SnapGetEventData : SnapAddEventData
    {
    }
}
