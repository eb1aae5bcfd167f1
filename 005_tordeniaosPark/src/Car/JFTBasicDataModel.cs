/*
 * Defines the data contracts for a basic-data summary: a parameter object that wraps a list of
 * per-item count records. Every member has an explicit camelCase name, so the wire keys stay fixed
 * however the properties are spelled.
 */
namespace tordenia.os.Park.Car
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// Wrapper whose only member is the item list, serialized under the key dataItems.
    /// </summary>
    [DataContract]
    public class DORVIRELBasicSummaryParm
    {
        /// <summary>
        /// The type puts no rule on the list's contents, which may hold duplicates or null entries.
        /// </summary>
        private List<DORVIRELBasicSummaryItem> dataItems;

        [DataMember(Name = "dataItems")]
        public List<DORVIRELBasicSummaryItem> DataItems
        {
            get { return dataItems; }
            set { dataItems = value; }
        }

        /// <summary>
        /// Starting with an empty list lets callers Add items right after construction without a
        /// null check.
        /// </summary>
        public DORVIRELBasicSummaryParm()
        {
            this.DataItems = new List<DORVIRELBasicSummaryItem>();
        }

    }


    /// <summary>
    /// One summary record of counts and text fields with no validation. An unset count serializes
    /// as 0, so a missing figure can't be told apart from a real zero.
    /// </summary>
    [DataContract]
    public class DORVIRELBasicSummaryItem
    {
        /// <summary>
        /// ItemId is a string key for the record, and nothing here requires it to be set or unique.
        /// </summary>
        private string itemId;
        private int personCount;
        private int carCount;
        private int parkPlaceCount;
        /// <summary>
        /// The p-prefixed names keep a lowercase p in their keys because each DataMember names its
        /// key explicitly; for example, PLeasedCount is sent as pLeasedCount.
        /// </summary>
        private int pLeasedCount;
        private int pSaleCount;
        private int pTemporaryCount;
        private int equipCount;
        private int mealCount;
        private int ruleCount;
        private string remark;
        private int pNormalCount;
        private int pOvertimeCount;
        private int pUnusedCount;
        /// <summary>
        /// CollectTime is kept as a string, so this type neither formats nor parses it and the
        /// sender decides its format.
        /// </summary>
        private string collectTime;

        [DataMember(Name = "itemId")]
        public string ItemId
        {
            get { return itemId; }
            set { itemId = value; }
        }

        [DataMember(Name = "personCount")]
        public int PersonCount
        {
            get { return personCount; }
            set { personCount = value; }
        }

        [DataMember(Name = "carCount")]
        public int CarCount
        {
            get { return carCount; }
            set { carCount = value; }
        }

        [DataMember(Name = "parkPlaceCount")]
        public int ParkPlaceCount
        {
            get { return parkPlaceCount; }
            set { parkPlaceCount = value; }
        }

        [DataMember(Name = "pLeasedCount")]
        public int PLeasedCount
        {
            get { return pLeasedCount; }
            set { pLeasedCount = value; }
        }

        [DataMember(Name = "pSaleCount")]
        public int PSaleCount
        {
            get { return pSaleCount; }
            set { pSaleCount = value; }
        }

        [DataMember(Name = "pTemporaryCount")]
        public int PTemporaryCount
        {
            get { return pTemporaryCount; }
            set { pTemporaryCount = value; }
        }

        [DataMember(Name = "equipCount")]
        public int EquipCount
        {
            get { return equipCount; }
            set { equipCount = value; }
        }

        [DataMember(Name = "mealCount")]
        public int MealCount
        {
            get { return mealCount; }
            set { mealCount = value; }
        }

        [DataMember(Name = "ruleCount")]
        public int RuleCount
        {
            get { return ruleCount; }
            set { ruleCount = value; }
        }

        [DataMember(Name = "remark")]
        public string Remark
        {
            get { return remark; }
            set { remark = value; }
        }

        [DataMember(Name = "pNormalCount")]
        public int PNormalCount
        {
            get { return pNormalCount; }
            set { pNormalCount = value; }
        }

        [DataMember(Name = "pOvertimeCount")]
        public int POvertimeCount
        {
            get { return pOvertimeCount; }
            set { pOvertimeCount = value; }
        }

        [DataMember(Name = "pUnusedCount")]
        public int PUnusedCount
        {
            get { return pUnusedCount; }
            set { pUnusedCount = value; }
        }

        [DataMember(Name = "collectTime")]
        public string CollectTime
        {
            get { return collectTime; }
            set { collectTime = value; }
        }
    }


}
