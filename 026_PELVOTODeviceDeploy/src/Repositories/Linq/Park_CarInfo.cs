/*
 * Maps one row of a table named Park_CarInfo to an object for LINQ to SQL. The class-level Table
 * attribute takes the table name from the class, and each Column attribute maps a column named
 * like its property. Each property reads and writes only its own private field, so a DataContext
 * loads, tracks and saves the entity through these accessors. The class holds no logic and no
 * defaults beyond those of its field types.
 */
using System;
using System.Data.Linq.Mapping;
namespace PELVOTO.DeviceDeploy.Repositories.Linq
{
    [Table]
    public class Park_CarInfo
    {
        private short carid;
        private string licenseplateno;
        private string licenseplateno2;
        private Nullable<short> cartype;
        private Nullable<short> brandid;
        private Nullable<short> colorid;
        private string cardno;
        private Nullable<short> groupid;
        private string description;
        private byte[] photo;
        private Nullable<short> coperid;
        private Nullable<System.DateTime> cdatetime;
        private Nullable<short> lmoperid;
        private Nullable<System.DateTime> lmdatetime;
        private string cardot;

        /// <summary>
        /// CarID is both the key and database-generated. LINQ to SQL leaves it out of INSERT
        /// statements and reads the new value back after SubmitChanges, and it uses CarID to find
        /// the row for updates and deletes. As a short, it cannot exceed 32767.
        /// </summary>
        [Column(IsDbGenerated = true, IsPrimaryKey = true)]
        public short CarID { get => carid; set => carid = value; }

        [Column]
        public string LicensePlateNo { get => licenseplateno; set => licenseplateno = value; }

        [Column]
        public string LicensePlateNo2 { get => licenseplateno2; set => licenseplateno2 = value; }

        [Column]
        public Nullable<short> CarType { get => cartype; set => cartype = value; }

        [Column]
        public Nullable<short> BrandID { get => brandid; set => brandid = value; }

        [Column]
        public Nullable<short> ColorID { get => colorid; set => colorid = value; }

        [Column]
        public string CardNo { get => cardno; set => cardno = value; }

        [Column]
        public Nullable<short> GroupID { get => groupid; set => groupid = value; }

        [Column]
        public string Description { get => description; set => description = value; }

        [Column]
        public byte[] Photo { get => photo; set => photo = value; }

        [Column]
        public Nullable<short> COperID { get => coperid; set => coperid = value; }

        [Column]
        public Nullable<System.DateTime> CDateTime { get => cdatetime; set => cdatetime = value; }

        [Column]
        public Nullable<short> LMOperID { get => lmoperid; set => lmoperid = value; }

        [Column]
        public Nullable<System.DateTime> LMDateTime { get => lmdatetime; set => lmdatetime = value; }

        [Column]
        public string CarDot { get => cardot; set => cardot = value; }
    }
}
