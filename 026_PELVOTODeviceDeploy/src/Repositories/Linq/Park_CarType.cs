/*
 * Maps rows of a table named Park_CarType for LINQ to SQL, with one mapped property per column,
 * each passing through to its private field.
 */
using System;
using System.Data.Linq.Mapping;
namespace PELVOTO.DeviceDeploy.Repositories.Linq
{
    /// <summary>
    /// No member is marked IsPrimaryKey, so LINQ to SQL can query these rows but throws if asked to
    /// insert, update or delete them through this type, and it does not cache instances by
    /// identity.
    /// </summary>
    [Table]
    public class Park_CarType
    {
        private string cartypename;
        private Nullable<decimal> height;
        private Nullable<decimal> weight;
        private string description;
        private Nullable<short> coperid;
        private Nullable<System.DateTime> cdatetime;
        private Nullable<short> lmoperid;
        private Nullable<System.DateTime> lmdatetime;
        private short cartariffid;
        private short cartypeid;
        private Nullable<bool> defaultcharge;
        private Nullable<short> aouidentify;
        private Nullable<int> freemin;
        private Nullable<bool> timeltd;

        [Column]
        public string CarTypeName { get => cartypename; set => cartypename = value; }

        [Column]
        public Nullable<decimal> Height { get => height; set => height = value; }

        [Column]
        public Nullable<decimal> Weight { get => weight; set => weight = value; }

        [Column]
        public string Description { get => description; set => description = value; }

        [Column]
        public Nullable<short> COperID { get => coperid; set => coperid = value; }

        [Column]
        public Nullable<System.DateTime> CDateTime { get => cdatetime; set => cdatetime = value; }

        [Column]
        public Nullable<short> LMOperID { get => lmoperid; set => lmoperid = value; }

        [Column]
        public Nullable<System.DateTime> LMDateTime { get => lmdatetime; set => lmdatetime = value; }

        /// <summary>
        /// CarTariffID and CarTypeID are non-nullable shorts, unlike most columns here, so a new
        /// instance carries 0 for each until set. The Nullable members start as null and map to SQL
        /// NULL.
        /// </summary>
        [Column]
        public short CarTariffID { get => cartariffid; set => cartariffid = value; }

        [Column]
        public short CarTypeID { get => cartypeid; set => cartypeid = value; }

        /// <summary>
        /// DefaultCharge and TimeLtd have three states, so null is distinct from false. For
        /// example, TimeLtd == true evaluates to false when the value is null.
        /// </summary>
        [Column]
        public Nullable<bool> DefaultCharge { get => defaultcharge; set => defaultcharge = value; }
        [Column]
        public Nullable<short> AuoIdentify { get => aouidentify; set => aouidentify = value; }

        [Column]
        public Nullable<int> FreeMin { get => freemin; set => freemin = value; }

        [Column]
        public Nullable<bool> TimeLtd { get => timeltd; set => timeltd = value; }
    }
}
