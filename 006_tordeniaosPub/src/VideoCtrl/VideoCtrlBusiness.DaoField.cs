/*
 * Holds the VideoCtrlDao field for VideoCtrlBusiness.
 */
using System;
using System.Collections.Generic;

using tordenia.os.Util;
using tordenia.os.Pub.User;
using tordenia.os.Pub.SDK;
using tordenia.os.Pub.SDK.FaceDevice;
using tordenia.os.Pub.Face;
using Newtonsoft.Json.Linq;

namespace tordenia.os.Pub.VideoCtrl
{
    /// <summary>
    /// 视频控制器业务类
    /// </summary>
    public partial class VideoCtrlBusiness : VideoCtrlService
    {
        /// <summary>
        /// Null until assigned; members that use it need it set first.
        /// </summary>
        private VideoCtrlDao _controllerDao = null;
    }
}
