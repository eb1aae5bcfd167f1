/*
 * Carries a list of summary rows for data-contract serialization. Each row holds a payment amount,
 * several paired total and expired counts, a close count, a time span kept as text and a remark.
 * The parameter object owns the list, and the rows are plain property bags with no logic, so any
 * totals or consistency between counts are up to the code that fills them.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace tordenia.os.Park.Car
{
    /// <summary>
    /// Building one through the constructor gives an empty, non-null list. DataContractSerializer
    /// does not run constructors, however, so a deserialized instance holds only what the payload
    /// supplies, and DataItems stays null if that member is absent.
    /// </summary>
    [DataContract]
    public class DORVIRELMcardSummaryParm
    {
        private List<DORVIRELMcardSummaryItem> dataItems;
        
		/// <summary>
		/// The explicit Name fixes the serialized key as dataItems whatever the property's
		/// capitalisation; every member of the row class below follows the same pattern.
		/// </summary>
		[DataMember(Name = "dataItems")]
        public List<DORVIRELMcardSummaryItem> DataItems
        {
            get { return dataItems; }
            set { dataItems = value; }
        }

        public DORVIRELMcardSummaryParm()
        {
            DataItems = new List<DORVIRELMcardSummaryItem>();
        }
    };

    /// <summary>
    /// Unset counts default to 0 and unset strings to null, so a row built in code without
    /// assignments serializes with zeros and nulls.
    /// </summary>
    [DataContract]
    public class DORVIRELMcardSummaryItem
    {
        private String itemId;
        private double mcarPayMoney;
        private int mcarPayCount;
        private int mcarCount;
        private int mcarExpireCount;
        private int fcarCount;
        private int fcarExpireCount;
        private int freecarCount;
        private int freecarExpireCount;
        /// <summary>
        /// Start and end times are plain strings, so nothing here checks their format or that one
        /// comes before the other.
        /// </summary>
        private String startTime;
        private String endTime;
        private String remark;
        private int closeCount;
		
		[DataMember(Name = "itemId")]
        public String ItemId
        {
            get { return itemId; }
            set { itemId = value; }
        }
		
		[DataMember(Name = "mcarPayMoney")]
        public double McarPayMoney
        {
            get { return mcarPayMoney; }
            set { mcarPayMoney = value; }
        }
		
		[DataMember(Name = "mcarPayCount")]
        public int McarPayCount
        {
            get { return mcarPayCount; }
            set { mcarPayCount = value; }
        }
		
		[DataMember(Name = "mcarCount")]
        public int McarCount
        {
            get { return mcarCount; }
            set { mcarCount = value; }
        }
		
		[DataMember(Name = "mcarExpireCount")]
        public int McarExpireCount
        {
            get { return mcarExpireCount; }
            set { mcarExpireCount = value; }
        }
        
        [DataMember(Name = "fcarCount")]
        public int FcarCount
        {
            get { return fcarCount; }
            set { fcarCount = value; }
        }
        
        [DataMember(Name = "fcarExpireCount")]
        public int FcarExpireCount
        {
            get { return fcarExpireCount; }
            set { fcarExpireCount = value; }
        }
		
		[DataMember(Name = "freecarCount")]
        public int FreecarCount
        {
            get { return freecarCount; }
            set { freecarCount = value; }
        }
		
		[DataMember(Name = "freecarExpireCount")]
        public int FreecarExpireCount
        {
            get { return freecarExpireCount; }
            set { freecarExpireCount = value; }
        }
		
		[DataMember(Name = "startTime")]
        public String StartTime
        {
            get { return startTime; }
            set { startTime = value; }
        }
		
		[DataMember(Name = "endTime")]
        public String EndTime
        {
            get { return endTime; }
            set { endTime = value; }
        }
		
		[DataMember(Name = "remark")]
        public String Remark
        {
            get { return remark; }
            set { remark = value; }
        }
		
		[DataMember(Name = "closeCount")]
        public int CloseCount
        {
            get { return closeCount; }
            set { closeCount = value; }
        }
    };
}
