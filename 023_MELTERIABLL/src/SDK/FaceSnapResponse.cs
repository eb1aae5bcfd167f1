/*
 * Extends ResponseBase with a FacePic string, passing the code, and the message when given,
 * straight to the base constructors.
 */
namespace MELTERIA.BLL.SDK
{
    public class FaceSnapResponse : ResponseBase
    {
        private string facePic;

        public string FacePic
        {
            get { return facePic; }
            set { facePic = value; }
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
