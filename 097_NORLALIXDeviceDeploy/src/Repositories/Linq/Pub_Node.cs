/*
 * Maps the Pub_Node table for LINQ to SQL. No association attributes are declared, so any link to
 * other tables by DeviceID has to be joined explicitly in queries.
 */
namespace NORLALIX.DeviceDeploy.Repositories.Linq
{
    using System;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;

    [Table]
    public class Pub_Node
    {
        [Column]
        public string NodeNo { get; set; }

        /// <summary>
        /// DeviceID is the key, not NodeNo, and the caller sets it rather than the database.
        /// </summary>
        [Column(IsPrimaryKey=true)]
        public short DeviceID { get; set; }

        [Column]
        public int? Address { get; set; }

        [Column]
        public short? ModuleID { get; set; }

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
