using tordenia.os.Common;
using tordenia.os.Pub.SyncTask;
using tordenia.os.Util;
using System;
using System.Collections.Generic;

namespace tordenia.os.Pub.User
{
    /// <summary>
    /// User storage. A user is identified by the int autoId, by the string userNo, or by a long
    /// autoID in the status and person-code updates.
    /// </summary>
    public partial interface UserDao
    {
        /// <summary>
        /// Looks up a user's status by an id whose kind is set by idType.
        /// </summary>
        int GetUserStatusByID(string id, IDType idType);
        UserPhotoModel GetPhotoInfoByID(string id, IDType idType);


        string GetBankCardNoByID(string id, IDType idType);
    }
    public partial interface UserService
    {

        [System.ServiceModel.OperationContract]
        int GetUserStatusByID(string id, IDType idType);

        [System.ServiceModel.OperationContract]
        UserPhotoModel GetPhotoInfoByID(string id, IDType idType);


        [System.ServiceModel.OperationContract]
        string GetBankCardNoByID(string id, IDType idType);

    }
}
