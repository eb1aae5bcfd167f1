/*
 * Serializable image record with a type, a record id and main and sub image URLs.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.PELDEDEX
{
    [Serializable]
    [DataContract]
    public class DataImageAddress
    {
        /// <summary>
        /// Sets recordId to the string "0" and both URLs to empty, but leaves imageType null;
        /// because imageType has EmitDefaultValue true, it is written as null unless the caller
        /// sets it.
        /// </summary>
        public DataImageAddress()
        {
            imageUrl = "";
            recordId = "0";
            subimageUrl = "";
        }

        [DataMember(Name = "imageType", IsRequired = true, EmitDefaultValue = true)]
        public string imageType { get; set; }
        [DataMember(Name = "recordId", IsRequired = true, EmitDefaultValue = true)]
        public string recordId { get; set; }
        [DataMember(Name = "imageUrl", IsRequired = false, EmitDefaultValue = true)]
        public string imageUrl { get; set; }
        [DataMember(Name = "subimageUrl", IsRequired = false, EmitDefaultValue = true)]
        public string subimageUrl { get; set; }
    }
}
