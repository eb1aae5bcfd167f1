namespace tordenia.os.Pub.Face
{
    /// <summary>
    /// Data-access contract for face enrolments and for the grant records that track which
    /// controllers a face grant has been pushed to.
    /// </summary>
    public partial interface FaceDao
    {
    }
}
