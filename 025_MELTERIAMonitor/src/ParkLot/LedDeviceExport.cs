/*
 * Supplies the query that DeviceExportBase uses to export LED guidance screens. The base fills in
 * {0} with the mapped type ID, {1} with the module ID and {2} with the quoted map keys, then
 * inserts the rows into Pub_MonDeviceInfo.
 */
namespace MELTERIA.Monitor.ParkLot
{
    /// <summary>
    /// 诱导屏导出类
    /// </summary>
    public class LedDeviceExport : DeviceExportBase
    {
        /// <summary>
        /// NodeAddress and Address take up to three characters after the last dot of an IP as an
        /// int. For a 12-character IP ending in ".25", charindex on the reversed text gives 3, so
        /// the substring starts at 12 - 3 + 2 = 11 and yields 25.
        /// </summary>
        private string _sqlTemplate = @"
            SELECT a.LedNo DevNo,a.LedName DevName,
                a.LedX X,a.LedY Y,0 Z,a.Angle Angle,
                c.MapNo MapNo,a.NodePlace PartAddress,
                cast(substring(d.SwitchIP,len(d.SwitchIP) -charindex('.',reverse(d.SwitchIP))+2,3) as int) NodeAddress,
                cast(substring(c.NodeIP,len(c.NodeIP) -charindex('.',reverse(c.NodeIP))+2,3) as int) [Address],
                1 IsView,{0} TypeID,{1} ModuleID
            FROM PLS_LedInfo as a
            inner join PLS_NodeInfo c on a.NodeNo=c.NodeNo
            inner join PLS_SwitchInfo d on c.SwitchNo=d.SwitchNo
            WHERE a.MapNo in ({2})";
        public LedDeviceExport(ExportContext context,int typeID)
            : base(context, typeID) { }
        /// <summary>
        /// 根据设备类型设定不同的sql语句模板
        /// </summary>
        protected override string SqlTemplate
        {
            get { return _sqlTemplate; }
        }
    }
}
