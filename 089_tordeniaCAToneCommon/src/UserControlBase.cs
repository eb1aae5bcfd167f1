/*
 * Base for user controls that hold the current user, park and mobile number as settable
 * properties. Assigning a non-null UserInfo also copies its numeric ID into the string UserID;
 * assigning null leaves the earlier UserID in place.
 */
using System.Web.UI;
using tordenia.CATone.WSModel;


namespace tordenia.CATone.Common
{
    public class UserControlBase : UserControl
    {
        private UserModel _userInfo = null;
        public virtual string UserID { get; set; }
        public virtual string Mobile { get; set; }

        public virtual int ParkID { get; set; }

        public virtual UserModel UserInfo 
        { 
            get
            {
                return _userInfo;
            }
            set
            {
                _userInfo = value;
                if (_userInfo != null)
                {
                    UserID = _userInfo.UserID.ToString();
                }
            }
        }
    }
}
