/*
 * Maps controller rows for LINQ to SQL, keyed by the string ControllerNo rather than the generated
 * AutoId.
 */
using System;
using System.Data.Linq.Mapping;

namespace BELRANOR.Entity
{
    
    [Table]
    public class ElevCar_Controller : Entity
    {
        /// <summary>
        /// The database fills this on insert, and LINQ to SQL reads it back instead of writing it.
        /// </summary>
        [Column(IsDbGenerated = true)]
        public int AutoId { get; set; }
        [Column]
        public int DeviceId { get; set; }
        /// <summary>
        /// Rows that share a ControllerNo conflict in change tracking.
        /// </summary>
        [Column(IsPrimaryKey = true)]
        public string ControllerNo { get; set; }
        [Column]
        public string FullName { get; set; }
        [Column]
        public string WorkStationNo { get; set; }
        [Column]
        public bool MulRead { get; set; }
        [Column]
        public short? Addr { get; set; }
        [Column]
        public short? LogicAddr { get; set; }
        [Column]
        public int? COperID { get; set; }
        [Column]
        public DateTime? CDateTime { get; set; }
        [Column]
        public int? LMOperID { get; set; }
        [Column]
        public DateTime? LMDateTime { get; set; }
     
       
    }
}
