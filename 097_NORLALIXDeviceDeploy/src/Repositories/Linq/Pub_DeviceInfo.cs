/*
 * Maps the Pub_DeviceInfo table for LINQ to SQL, with one property per same-named column.
 */
namespace NORLALIX.DeviceDeploy.Repositories.Linq
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;

    [Table]
    public class Pub_DeviceInfo
    {
        /// <summary>
        /// The database assigns DeviceID on insert, and AutoSync.OnInsert copies the new value back
        /// into the object after SubmitChanges.
        /// </summary>
        [Column(AutoSync=AutoSync.OnInsert, IsDbGenerated=true, IsPrimaryKey=true, CanBeNull=false)]
        public short DeviceID { get; set; }

        [Column]
        public string DeviceName { get; set; }

        [Column]
        public short DeviceTypeID { get; set; }

        [Column]
        public short? PDeviceID { get; set; }

        [Column]
        public int? RealDeviceID { get; set; }

        [Column]
        public string AliasName { get; set; }
    }
}
