/*
 * Maps rows of the Pub_CardReader table, named after the class, for LINQ to SQL, with each
 * property bound to the column of the same name.
 */
namespace NORLALIX.DeviceDeploy.Repositories.Linq
{
    using System;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;

    [Table]
    public class Pub_CardReader
    {
        /// <summary>
        /// The database produces AutoID, so LINQ to SQL leaves it out of inserts, but it is not the
        /// key used to track rows.
        /// </summary>
        [Column(IsDbGenerated=true)]
        public long AutoID { get; set; }

        [Column]
        public string CardReaderNo { get; set; }

        /// <summary>
        /// DeviceID is the key the DataContext uses to match rows for updates and deletes, so it
        /// must be set and unique before insert.
        /// </summary>
        [Column(IsPrimaryKey=true)]
        public short DeviceID { get; set; }

        [Column]
        public string PCNo { get; set; }

        [Column]
        public short? CommType { get; set; }

        [Column]
        public string Channel { get; set; }

        [Column]
        public string Address { get; set; }

        [Column]
        public short? ReaderType { get; set; }

        [Column]
        public bool? AutoSend { get; set; }

        [Column]
        public bool? ScanDiscount { get; set; }

        [Column]
        public bool? CenterCharge { get; set; }

        [Column]
        public string Remark { get; set; }

        [Column]
        public short? COperID { get; set; }

        [Column]
        public DateTime? CDateTime { get; set; }

        [Column]
        public short? LMOperID { get; set; }

        [Column]
        public DateTime? LMDateTime { get; set; }
    }
}
