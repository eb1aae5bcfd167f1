using System.ServiceModel;

namespace tordenia.os.Acss.Video
{
    /// <summary>
    /// The contract is marked, but its only method has no OperationContract, so WCF exposes no
    /// operation.
    /// </summary>
    [ServiceContract]
    public interface VideoService
    {
        /// <summary>
        /// Returns a DataTable rather than a model list.
        /// </summary>
        System.Data.DataTable GetPrilafenVIORecord();
    }
}
