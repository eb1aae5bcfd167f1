using System.ServiceModel;

namespace tordenia.os.Acss.Video
{
    /// <summary>
    /// The contract is marked, and its only method is exposed by WCF as an operation.
    /// </summary>
    [ServiceContract]
    public interface VideoService
    {
        /// <summary>
        /// Returns a DataTable rather than a model list.
        /// </summary>
        [OperationContract]
        System.Data.DataTable GetPrilafenVIORecord();
    }
}
