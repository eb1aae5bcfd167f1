/*
 * Maps rows of a table named Park_CardInfo for LINQ to SQL, with one property per column, each
 * reading and writing only its own private field. The row is identified by the string CardNo,
 * while the database also fills an integer AutoID, and every other column is nullable and stays
 * null on a new instance unless set. No UpdateCheck setting is given, so updates use the default
 * optimistic check: SubmitChanges compares the values loaded earlier with the current row and
 * raises a ChangeConflictException if another writer has changed it since.
 */
using System;
using System.Data.Linq.Mapping;
namespace PELVOTO.DeviceDeploy.Repositories.Linq
{
    [Table]
    public class Park_CardInfo
    {
        private int autoid;
        private string cardno;
        private Nullable<short> parkcardtypeid;
        private Nullable<short> parkcardstatusid;
        private Nullable<short> cardgrouptype;
        private string cardgroupname;
        private Nullable<short> usergroupid;
        private Nullable<bool> ismastercard;
        private string alleyways;
        private Nullable<short> cardgrade;
        private Nullable<bool> reserved;
        private string parkingarea;
        private Nullable<decimal> areatimeratio;
        private Nullable<byte> timegroupid;
        private Nullable<int> grantid;
        private Nullable<bool> ifowe;
        private string photo;
        private Nullable<int> colorid;
        private Nullable<int> modelid;
        private Nullable<int> brandid;
        private Nullable<System.DateTime> expirydate;
        private Nullable<int> areatime;
        private Nullable<short> monthtariff;
        private Nullable<bool> haspsw;
        private string psw;
        private Nullable<System.DateTime> suspenddatetime;
        private Nullable<bool> allgrant;
        private Nullable<bool> hasbasement;
        private Nullable<System.DateTime> basementexpiry;
        private string relatecardno;
        private Nullable<int> sumfree;
        private Nullable<int> curfree;
        private Nullable<System.DateTime> cleardatetime;
        private Nullable<int> timeltdcartypeid;
        private Nullable<int> storedcardmaxdeductionamount;

        /// <summary>
        /// AutoID is generated by the database but is not the key. It is not sent in INSERTs and is
        /// replaced by the database value after SubmitChanges, so any value set before the insert
        /// has no effect.
        /// </summary>
        [Column(IsDbGenerated = true)]
        public int AutoID { get => autoid; set => autoid = value; }
        /// <summary>
        /// CardNo is the key that LINQ to SQL uses to build WHERE clauses for updates and deletes
        /// and to cache identity, so it must be set before insert. Changing it on an entity already
        /// tracked by a DataContext makes the context throw, because a key member cannot change.
        /// </summary>
        [Column(IsPrimaryKey = true)]
        public string CardNo { get => cardno; set => cardno = value; }

        [Column]
        public Nullable<short> ParkCardTypeID { get => parkcardtypeid; set => parkcardtypeid = value; }

        [Column]
        public Nullable<short> ParkCardStatusID { get => parkcardstatusid; set => parkcardstatusid = value; }

        [Column]
        public Nullable<short> CardGroupType { get => cardgrouptype; set => cardgrouptype = value; }

        [Column]
        public string CardGroupName { get => cardgroupname; set => cardgroupname = value; }

        [Column]
        public Nullable<short> UserGroupID { get => usergroupid; set => usergroupid = value; }

        [Column]
        public Nullable<bool> IsMasterCard { get => ismastercard; set => ismastercard = value; }

        [Column]
        public string AlleyWays { get => alleyways; set => alleyways = value; }

        [Column]
        public Nullable<short> CardGrade { get => cardgrade; set => cardgrade = value; }

        [Column]
        public Nullable<bool> Reserved { get => reserved; set => reserved = value; }

        [Column]
        public string ParkingArea { get => parkingarea; set => parkingarea = value; }

        [Column]
        public Nullable<decimal> AreaTimeRatio { get => areatimeratio; set => areatimeratio = value; }

        /// <summary>
        /// TimeGroupID is a byte (0 to 255), the same type as Park_GrantD.TimeGroupID, and GrantID
        /// is an int like Park_GrantD.GrantID, so values of the two types can be compared without
        /// conversion.
        /// </summary>
        [Column]
        public Nullable<byte> TimeGroupID { get => timegroupid; set => timegroupid = value; }

        [Column]
        public Nullable<int> GrantID { get => grantid; set => grantid = value; }

        [Column]
        public Nullable<bool> IfOwe { get => ifowe; set => ifowe = value; }

        /// <summary>
        /// Photo is a string here, while Park_CarInfo.Photo is a byte array, so the two cannot be
        /// assigned to each other directly.
        /// </summary>
        [Column]
        public string Photo { get => photo; set => photo = value; }

        [Column]
        public Nullable<int> ColorID { get => colorid; set => colorid = value; }

        [Column]
        public Nullable<int> ModelID { get => modelid; set => modelid = value; }

        [Column]
        public Nullable<int> BrandID { get => brandid; set => brandid = value; }
        [Column]
        public Nullable<System.DateTime> ExpiryDate { get => expirydate; set => expirydate = value; }

        [Column]
        public Nullable<int> AreaTime { get => areatime; set => areatime = value; }

        [Column]
        public Nullable<short> MonthTariff { get => monthtariff; set => monthtariff = value; }
        [Column]
        public Nullable<bool> HasPsw { get => haspsw; set => haspsw = value; }

        /// <summary>
        /// Psw is mapped as a plain string column, so whatever is assigned is stored and read back
        /// unchanged.
        /// </summary>
        [Column]
        public string Psw { get => psw; set => psw = value; }

        [Column]
        public Nullable<System.DateTime> SuspendDateTime { get => suspenddatetime; set => suspenddatetime = value; }

        [Column]
        public Nullable<bool> AllGrant { get => allgrant; set => allgrant = value; }

        [Column]
        public Nullable<bool> HasBasement { get => hasbasement; set => hasbasement = value; }

        [Column]
        public Nullable<System.DateTime> BasementExpiry { get => basementexpiry; set => basementexpiry = value; }

        [Column]
        public string RelateCardNo { get => relatecardno; set => relatecardno = value; }

        [Column]
        public Nullable<int> SumFree { get => sumfree; set => sumfree = value; }

        [Column]
        public Nullable<int> CurFree { get => curfree; set => curfree = value; }

        [Column]
        public Nullable<System.DateTime> ClearDateTime { get => cleardatetime; set => cleardatetime = value; }

        [Column]
        public Nullable<int> TimeLtdCarTypeID { get => timeltdcartypeid; set => timeltdcartypeid = value; }

        [Column]
        public Nullable<int> StoredCardMaxDeductionAmount { get => storedcardmaxdeductionamount; set => storedcardmaxdeductionamount = value; }
    }
}
