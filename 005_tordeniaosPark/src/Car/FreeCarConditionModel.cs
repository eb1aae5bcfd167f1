/*
 * Adds an owner name and three phone strings to CarConditionModel's fields, so an instance also
 * carries every CarBase and CarConditionModel member. The added strings default to null and are
 * serialized without checks.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Park.Car
{
    [DataContract]
    public class FreeCarConditionModel : CarConditionModel
    {
        private string carOwnerName;

        [DataMember]
        public string CarOwnerName
        {
            get { return carOwnerName; }
            set { carOwnerName = value; }
        }

        private string homePhone;

        [DataMember]
        public string HomePhone
        {
            get { return homePhone; }
            set { homePhone = value; }
        }

        private string mobile;

        [DataMember]
        public string Mobile
        {
            get { return mobile; }
            set { mobile = value; }
        }

        private string officePhone;

        [DataMember]
        public string OfficePhone
        {
            get { return officePhone; }
            set { officePhone = value; }
        }
    }
}
