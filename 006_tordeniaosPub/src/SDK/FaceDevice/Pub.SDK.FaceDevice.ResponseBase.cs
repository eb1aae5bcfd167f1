/*
 * Holds the result of a face-device call. ResponseBase carries a numeric Code and an optional
 * Message. FaceSnapResponse adds the snapped picture as a string; in WZHYFaceService.Snap it
 * starts at code 1 and is set to 0 with FacePic on success.
 */
namespace tordenia.os.Pub.SDK.FaceDevice
{
    public abstract class ResponseBase
    {
        private int _code;
        private string _message;

        /// <summary>
        /// Message stays null when only a code is given.
        /// </summary>
        public ResponseBase(int code)
        {
            this.Code = code;
        }

        public ResponseBase(int code, string message)
        {
            this.Code = code;
            this.Message = message;
        }

        public int Code
        {
            get { return _code; }
            set { _code = value; }
        }

        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }
    }

    public class FaceSnapResponse : ResponseBase
    {
        private string _facePic;

        public string FacePic
        {
            get { return _facePic; }
            set { _facePic = value; }
        }

        public FaceSnapResponse(int code)
            : base(code)
        {
        }

        public FaceSnapResponse(int code, string message)
            : base(code, message)
        {
        }
    }
}
