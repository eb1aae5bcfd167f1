using tordenia.os.CATone.Msg;
using tordenia.os.CATone.Shake;
using tordenia.os.Util;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Cryptography;

namespace tordenia.os.CATone.User
{
    /// <summary>
    /// 用户信息
    /// </summary>
    [DataContract]
    public partial class UserModel : UserBase
    {
	}
}
