/*
 * Maps rows of a table named Park_GrantD for LINQ to SQL, with each property passing through to
 * its own private field.
 */
using System;
using System.Data.Linq.Mapping;
namespace PELVOTO.DeviceDeploy.Repositories.Linq
{
    /// <summary>
    /// No member is marked IsPrimaryKey, so the mapping supports queries only, and LINQ to SQL
    /// throws on any insert, update or delete of these rows through this type.
    /// </summary>
    [Table]
    public class Park_GrantD
    {
        private int autoid;
        private int grantid;
        private byte timegroupid;
        private Nullable<bool> isdeleted;
        private Nullable<short> coperid;
        private Nullable<System.DateTime> cdatetime;
        private Nullable<short> lmoperid;
        private Nullable<System.DateTime> lmdatetime;
        private Nullable<short> ctrlgroupid;
        private Nullable<short> areaid;
        private string controllerno;

        /// <summary>
        /// AutoID is a plain mapped int, not database-generated, so on a new instance it is 0
        /// unless the caller sets it. GrantID and TimeGroupID are likewise non-nullable and default
        /// to 0.
        /// </summary>
        [Column]
        public int AutoID { get => autoid; set => autoid = value; }
        [Column]
        public int GrantID { get => grantid; set => grantid = value; }

        [Column]
        public byte TimeGroupID { get => timegroupid; set => timegroupid = value; }

        [Column]
        public Nullable<bool> IsDeleted { get => isdeleted; set => isdeleted = value; }

        [Column]
        public Nullable<short> COperID { get => coperid; set => coperid = value; }

        [Column]
        public Nullable<System.DateTime> CDateTime { get => cdatetime; set => cdatetime = value; }

        [Column]
        public Nullable<short> LMOperID { get => lmoperid; set => lmoperid = value; }

        [Column]
        public Nullable<System.DateTime> LMDateTime { get => lmdatetime; set => lmdatetime = value; }

        [Column]
        public Nullable<short> CtrlGroupID { get => ctrlgroupid; set => ctrlgroupid = value; }

        [Column]
        public Nullable<short> AreaID { get => areaid; set => areaid = value; }

        [Column]
        public string ControllerNo { get => controllerno; set => controllerno = value; }
    }
}
