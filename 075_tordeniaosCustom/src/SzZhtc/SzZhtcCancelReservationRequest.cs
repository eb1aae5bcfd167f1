/*
 * Data contract with two strings serialized as bookCode and parkCode; the empty constructor sets
 * neither, so both stay null until the caller assigns them.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.SzZhtc
{
    [DataContract]
    public class SzZhtcCancelReservationRequest
    {
        private string bookCode;

        [DataMember(Name = "bookCode")]
        public string BookCode
        {
            set { bookCode = value; }
            get { return bookCode; }
        }

        private string parkCode;

        [DataMember(Name = "parkCode")]
        public string ParkCode
        {
            set { parkCode = value; }
            get { return parkCode; }
        }

        public SzZhtcCancelReservationRequest()
        {
        }
    }
}
