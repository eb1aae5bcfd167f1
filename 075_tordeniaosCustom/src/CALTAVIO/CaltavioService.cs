/*
 * Contract for uploading car entry and exit, car and card types, blacklists, gate-open events and
 * files. Entry and exit share ResultCarInOutModel, and blacklist and gate-open share
 * ResultBlackStrobeModel.
 */
using tordenia.os.Util;
using System.ServiceModel;

namespace tordenia.os.Custom.CALTAVIO
{
    [ServiceContract]
    public interface CaltavioService
    {
        [OperationContract]
        ResultCarInOutModel UploadCarIn(UploadCarIn carIn);
        [OperationContract]
        ResultCarInOutModel UploadCarOut(UploadCarOut carOut);
        [OperationContract]
        ResultModel UploadCarType(UploadCarType carType);
        [OperationContract]
        ResultBlackStrobeModel UploadBlackList(UploadBlackList carType);
        [OperationContract]
        ResultModel UploadCardType(UploadCardType cardType);
        [OperationContract]
        ResultBlackStrobeModel UploadOpenStrobe(UploadOpenStrobe cardType);
        [OperationContract]
        ResultPicFile UploadFile(UploadFile uploadFile);
    }
}
