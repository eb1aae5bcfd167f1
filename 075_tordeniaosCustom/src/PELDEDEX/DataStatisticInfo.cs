/*
 * Data contract for one statistics record: a required dateTime string followed by integer counts
 * and amounts, each written out even when zero.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.PELDEDEX
{
    [Serializable]
    [DataContract]
	public class DataStatisticInfo
    {
        /// <summary>
        /// dateTime is the only member marked IsRequired, so reading data without it fails, while
        /// the integer members are simply left at 0 when absent.
        /// </summary>
        [DataMember(Name = "dateTime", IsRequired = true, EmitDefaultValue = true)]
        public string dateTime { get; set; }

        /// <summary>
        /// EmitDefaultValue true on each counter means a value of 0 is still serialized, so readers
        /// see every member name.
        /// </summary>
        [DataMember(Name = "smallInTimes", IsRequired = false, EmitDefaultValue = true)]
        public int smallInTimes { get; set; }
		
		[DataMember(Name = "largeInTimes", IsRequired = false, EmitDefaultValue = true)]
        public int largeInTimes { get; set; }
		
		[DataMember(Name = "smallOutTimes", IsRequired = false, EmitDefaultValue = true)]
        public int smallOutTimes { get; set; }
		
		[DataMember(Name = "largeOutTimes", IsRequired = false, EmitDefaultValue = true)]
        public int largeOutTimes { get; set; }

		/// <summary>
		/// The wire name comes from Name, not from the property, so changing one without the other
		/// breaks compatibility with data already written.
		/// </summary>
		[DataMember(Name = "receivablAmount", IsRequired = false, EmitDefaultValue = true)]
		public int receivablAmount { get; set; }

		[DataMember(Name = "receiptsAmount", IsRequired = false, EmitDefaultValue = true)]
		public int receiptsAmount { get; set; }

		[DataMember(Name = "reductionAmount", IsRequired = false, EmitDefaultValue = true)]
		public int reductionAmount { get; set; }

		[DataMember(Name = "cashAmount", IsRequired = false, EmitDefaultValue = true)]
		public int cashAmount { get; set; }

		[DataMember(Name = "cashlessAmount", IsRequired = false, EmitDefaultValue = true)]
		public int cashlessAmount { get; set; }

		[DataMember(Name = "waiveAmount", IsRequired = false, EmitDefaultValue = true)]
		public int waiveAmount { get; set; }

		[DataMember(Name = "undoAmount", IsRequired = false, EmitDefaultValue = true)]
		public int undoAmount { get; set; }

	}
}
