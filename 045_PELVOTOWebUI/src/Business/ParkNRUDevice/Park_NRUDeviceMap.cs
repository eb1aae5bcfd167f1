/*
 * Holds one record's values as a mutable object. Each private field is read and written only
 * through the public property of the same name, with no validation, conversion or side effects, so
 * whatever a caller assigns is returned unchanged. Nullable fields start as null, which lets a
 * caller tell an unset value apart from zero or false.
 */
using System;
using System.Data.SqlClient;
namespace PELVOTO.WebUI.Business.ParkNRUDevice
{
    /// <summary>
    /// Declares no constructor, so the implicit parameterless one leaves every field at its
    /// default. Callers can fill it through the setters in any order.
    /// </summary>
    public class Park_NRUDeviceMap
    {
        /// <summary>
        /// Not nullable, so a new instance reports 0 until a value is assigned.
        /// </summary>
        private Int32 autoID;
        /// <summary>
        /// String fields default to null, not to an empty string.
        /// </summary>
        private String iP;
        private Nullable<Int16> channel0;
        private Nullable<Int16> channel1;
        private Nullable<Int16> type;
        private Nullable<Int16> cOperID;
        /// <summary>
        /// Stored exactly as assigned; no time zone or DateTimeKind is enforced here.
        /// </summary>
        private Nullable<System.DateTime> cDateTime;
        private Nullable<Int16> lMOperID;
        private Nullable<System.DateTime> lMDateTime;
        private String serverIp;
        private Nullable<Int32> port;
        /// <summary>
        /// Three states are possible: null, true or false.
        /// </summary>
        private Nullable<Boolean> sharePlate0;
        private Nullable<Boolean> sharePlate1;
        /// <summary>
        /// The six share channel fields use a two-digit suffix whose first digit is 0 or 1 and
        /// whose second is 2, 3 or 4, giving 2 × 3 = 6 combinations.
        /// </summary>
        private Nullable<Int16> shareChannel02;
        private Nullable<Int16> shareChannel03;
        private Nullable<Int16> shareChannel04;
        private Nullable<Int16> shareChannel12;
        private Nullable<Int16> shareChannel13;
        private Nullable<Int16> shareChannel14;

        public Int32 AutoID
        {
            get { return autoID; }
            set { autoID = value; }
        }
        public String IP
        {
            get { return iP; }
            set { iP = value; }
        }
        public Nullable<Int16> Channel0
        {
            get { return channel0; }
            set { channel0 = value; }
        }
        public Nullable<Int16> Channel1
        {
            get { return channel1; }
            set { channel1 = value; }
        }
        public Nullable<Int16> Type
        {
            get { return type; }
            set { type = value; }
        }
        public Nullable<Int16> COperID
        {
            get { return cOperID; }
            set { cOperID = value; }
        }
        public Nullable<System.DateTime> CDateTime
        {
            get { return cDateTime; }
            set { cDateTime = value; }
        }
        public Nullable<Int16> LMOperID
        {
            get { return lMOperID; }
            set { lMOperID = value; }
        }
        public Nullable<System.DateTime> LMDateTime
        {
            get { return lMDateTime; }
            set { lMDateTime = value; }
        }
        public String ServerIp
        {
            get { return serverIp; }
            set { serverIp = value; }
        }
        /// <summary>
        /// Any Int32 is stored as given, including zero or negative values.
        /// </summary>
        public Nullable<Int32> Port
        {
            get { return port; }
            set { port = value; }
        }
        public Nullable<Boolean> SharePlate0
        {
            get { return sharePlate0; }
            set { sharePlate0 = value; }
        }
        public Nullable<Boolean> SharePlate1
        {
            get { return sharePlate1; }
            set { sharePlate1 = value; }
        }
        public Nullable<Int16> ShareChannel02
        {
            get { return shareChannel02; }
            set { shareChannel02 = value; }
        }
        public Nullable<Int16> ShareChannel03
        {
            get { return shareChannel03; }
            set { shareChannel03 = value; }
        }
        public Nullable<Int16> ShareChannel04
        {
            get { return shareChannel04; }
            set { shareChannel04 = value; }
        }
        public Nullable<Int16> ShareChannel12
        {
            get { return shareChannel12; }
            set { shareChannel12 = value; }
        }
        public Nullable<Int16> ShareChannel13
        {
            get { return shareChannel13; }
            set { shareChannel13 = value; }
        }
        /// <summary>
        /// To add a value, add both a private field and a matching pass-through property like this
        /// one.
        /// </summary>
        public Nullable<Int16> ShareChannel14
        {
            get { return shareChannel14; }
            set { shareChannel14 = value; }
        }
    }
}
