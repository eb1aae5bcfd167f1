using Newtonsoft.Json;


namespace tordenia.os.CATone.Berth
{
    /// <summary>
    /// One road segment and the map it is drawn on. The JSON keys are lower-case names fixed by the
    /// attributes, so renaming the properties does not change the wire format.
    /// </summary>
    public partial class PathInfo
    {


    }
}
