/*
 * Payload of the close-auto-pay request. It holds only the plate number, written as plateNumber,
 * and a null plate is still written out as null.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.UmsParking
{
    [Serializable]
    [DataContract]
    public class UmsParkingCloseAutoPayRequestData
    {
        
        private string _plateNumber;
        [DataMember(Name = "plateNumber")]
        public String PlateNumber
        {
            get { return _plateNumber; }
            set { _plateNumber = value; }
        }
    }
}
