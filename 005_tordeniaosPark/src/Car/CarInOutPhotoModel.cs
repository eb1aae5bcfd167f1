namespace tordenia.os.Park.Car
{
    using System.Runtime.Serialization;

    /// <summary>
    /// DataMember carries no explicit Name, so renaming any property changes the serialized
    /// contract peers expect.
    /// </summary>
    [DataContract]
    public class CarInOutPhotoModel
    {
        // Properties
        [DataMember()]
        public string FileName { get; set; }

        [DataMember()]
        public int TotalLength { get; set; }

        [DataMember()]
        public int CompletedLength { get; set; }

        [DataMember()]
        public byte[] UploadContent { get; set; }

        [DataMember()]
        public string FileMD5 { get; set; }

        [DataMember()]
        public System.DateTime CreateDate { get; set; }
    }
}
