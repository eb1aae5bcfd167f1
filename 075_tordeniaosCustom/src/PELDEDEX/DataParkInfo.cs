/*
 * Data contract describing one parking lot: its name, address, brand code, contact details, center
 * version strings and lists of stations, accounts and channels. EmitDefaultValue is true on every
 * member, so nulls and zeros are still written out. IsRequired marks parkingName, parkingAddress,
 * parkingBrand and centerVersion as mandatory, so DataContractSerializer rejects input that lacks
 * any of them.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.PELDEDEX
{
    [Serializable]
    [DataContract]
    public class DataParkInfo
    {
        private string _parkingName;
        private string _parkingAddress;
        /// <summary>
        /// An int brand code, so an unset brand is written as 0 rather than left out.
        /// </summary>
        private int _parkingBrand;
        private string _contactUser;
        private string _contactPhone;
        private string _centerVersion;
        private string _centerMidVersion;
        /// <summary>
        /// The three lists start as null; nothing here creates them, so callers must assign a list
        /// before adding items.
        /// </summary>
        private List<DataStationInfo> _stations;
        private List<DataAccountInfo> _accounts;
        private List<DataChannelInfo> _channels;

        [DataMember(Name = "parkingName", IsRequired = true, EmitDefaultValue = true)]
        public string parkingName { get => _parkingName; set => _parkingName = value; }
        [DataMember(Name = "parkingAddress", IsRequired = true, EmitDefaultValue = true)]
        public string parkingAddress { get => _parkingAddress; set => _parkingAddress = value; }
        [DataMember(Name = "parkingBrand", IsRequired = true, EmitDefaultValue = true)]
        public int parkingBrand { get => _parkingBrand; set => _parkingBrand = value; }
        [DataMember(Name = "contactUser", IsRequired = false, EmitDefaultValue = true)]
        public string contactUser { get => _contactUser; set => _contactUser = value; }
        [DataMember(Name = "contactPhone", IsRequired = false, EmitDefaultValue = true)]
        public string contactPhone { get => _contactPhone; set => _contactPhone = value; }
        [DataMember(Name = "centerVersion", IsRequired = true, EmitDefaultValue = true)]
        public string centerVersion { get => _centerVersion; set => _centerVersion = value; }
        [DataMember(Name = "centerMidVersion", IsRequired = false, EmitDefaultValue = true)]
        public string centerMidVersion { get => _centerMidVersion; set => _centerMidVersion = value; }

        /// <summary>
        /// These lists are optional: when missing from the input they stay null, and a null list is
        /// written as null rather than omitted.
        /// </summary>
        [DataMember(Name = "stations", IsRequired = false, EmitDefaultValue = true)]
        public List<DataStationInfo> stations { get => _stations; set => _stations = value; }
        [DataMember(Name = "accounts", IsRequired = false, EmitDefaultValue = true)]
        public List<DataAccountInfo> accounts { get => _accounts; set => _accounts = value; }
        [DataMember(Name = "channels", IsRequired = false, EmitDefaultValue = true)]
        public List<DataChannelInfo> channels { get => _channels; set => _channels = value; }
    }
}
