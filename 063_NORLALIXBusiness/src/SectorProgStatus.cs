namespace NORLALIX.Business
{
    /// <summary>
    /// Where the gate controller's main board reports its program running (X1343 reply): no program,
    /// the upgrade (boot) sector, or the normal program.
    /// </summary>
    public enum SectorProgStatus
    {
        NONE = 0,
        UPGRADING = 1,
        NORMAL_RUN = 2
    }
}
