using System;
using System.Runtime.Serialization;
namespace tordenia.os.Custom.RalraVia.Person
{
    /// <summary>
    /// Reply to the person "update" call: the platform's code for the person, which the console stores on the user.
    /// </summary>
    [Serializable]
    [DataContract]
    public class PersonUpdateResult
    {
        [DataMember(Name = "personCode")]
        public string PersonCode { get; set; }
    }
}
