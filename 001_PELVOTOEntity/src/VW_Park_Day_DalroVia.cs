/*
 * Carries one row of a daily report: a date string and fourteen decimal amounts, seven with an In
 * prefix and seven with an Out prefix, pairing on the same suffixes. The class has no loading
 * code, so callers set every property. [DataContract] makes DataContractSerializer write only the
 * [DataMember] properties, under their property names, so renaming a property changes the
 * serialized name. [Serializable] lets field-based serializers write the private fields instead.
 */
using System;
using System.Runtime.Serialization;

namespace PELVOTO.Entity
{
    /// <summary>
    /// 洗罐日报表
    /// </summary>
	[Serializable]
    [DataContract]
	public class VW_Park_Day_DalroVia
	{
         /// <summary>
         /// The date is kept as a string, so no parsing or culture is applied, and any sorting or
         /// comparing of rows by this field is done as text.
         /// </summary>
         private string _stat_date;
         /// <summary>
         /// Decimal fields default to 0, so an amount never set still serializes as 0 rather than
         /// being omitted.
         /// </summary>
         private decimal _InWX;
         private decimal _InZFB;
         private decimal _InXJ;
         private decimal _InYHDZ;
         private decimal _InYHK;
         private decimal _InCZK;
         private decimal _InQT;
         private decimal _OutWX;
         private decimal _OutZFB;
         private decimal _OutXJ;
         private decimal _OutYHDZ;
         private decimal _OutYHK;
         private decimal _OutCZK;
         private decimal _OutQT;

         /// <summary>
         /// The member name on the wire is "stat_date", exactly as the property is spelled.
         /// </summary>
         [DataMember]
        public string stat_date
        {
            get { return this._stat_date; }
            set { this._stat_date = value; }
        }
        [DataMember]
        public decimal InWX
        {
            get { return this._InWX; }
            set { this._InWX = value; }
        }
        [DataMember]
        public decimal InZFB
        {
            get { return this._InZFB; }
            set { this._InZFB = value; }
        }
        [DataMember]
        public decimal InXJ
        {
            get { return this._InXJ; }
            set { this._InXJ = value; }
        }
        [DataMember]
        public decimal InYHDZ
        {
            get { return this._InYHDZ; }
            set { this._InYHDZ = value; }
        }
        [DataMember]
        public decimal InYHK
        {
            get { return this._InYHK; }
            set { this._InYHK = value; }
        }
        [DataMember]
        public decimal InCZK
        {
            get { return this._InCZK; }
            set { this._InCZK = value; }
        }
        [DataMember]
        public decimal InQT
        {
            get { return this._InQT; }
            set { this._InQT = value; }
        }
        /// <summary>
        /// The Out amounts mirror the In amounts one for one: OutWX pairs with InWX, and so on down
        /// to OutQT.
        /// </summary>
        [DataMember]
        public decimal OutWX
        {
            get { return this._OutWX; }
            set { this._OutWX = value; }
        }
        [DataMember]
        public decimal OutZFB
        {
            get { return this._OutZFB; }
            set { this._OutZFB = value; }
        }
        [DataMember]
        public decimal OutXJ
        {
            get { return this._OutXJ; }
            set { this._OutXJ = value; }
        }
        [DataMember]
        public decimal OutYHDZ
        {
            get { return this._OutYHDZ; }
            set { this._OutYHDZ = value; }
        }
        [DataMember]
        public decimal OutYHK
        {
            get { return this._OutYHK; }
            set { this._OutYHK = value; }
        }
        [DataMember]
        public decimal OutCZK
        {
            get { return this._OutCZK; }
            set { this._OutCZK = value; }
        }
        /// <summary>
        /// OutQT is the last member. A new amount needs its own field, property and [DataMember],
        /// or DataContractSerializer skips it.
        /// </summary>
        [DataMember]
        public decimal OutQT
        {
            get { return this._OutQT; }
            set { this._OutQT = value; }
        }
	}
}
