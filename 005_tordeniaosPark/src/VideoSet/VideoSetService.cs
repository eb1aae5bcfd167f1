/*
 * Publishes the video set lookups as a WCF service contract.
 */
namespace tordenia.os.Park.VideoSet
{
    using System.Collections.Generic;
    using System.ServiceModel;

    [ServiceContract]
    public interface VideoSetService
    {
        [OperationContract]
        VideoSetModel GetVideoSet(int autoID);
        /// <summary>
        /// WCF needs unique operation names, so this overload is published as
        /// GetVideoSetByControllerNo.
        /// </summary>
        [OperationContract(Name = "GetVideoSetByControllerNo")]
        VideoSetModel GetVideoSet(string controllerNo);
        [OperationContract]
        List<VideoSetModel> GetVideoSets(List<int> autoIDs);
    }
}
