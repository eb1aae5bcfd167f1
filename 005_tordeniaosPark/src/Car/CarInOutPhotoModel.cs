namespace tordenia.os.Park.Car
{
    using System.Runtime.Serialization;

    /// <summary>
    /// DataMember carries no explicit Name, so renaming any property changes the serialized
    /// contract peers expect.
    /// </summary>
    [DataContract]
    public partial class CarInOutPhotoModel
    {
    }
}
