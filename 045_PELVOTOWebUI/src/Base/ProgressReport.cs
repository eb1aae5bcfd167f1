/*
 * Holds a success flag, an integer progress value and an error message as plain settable
 * properties.
 */
using PELVOTO.WebUI.Base;

namespace PELVOTO.WebUI.Base
{
    public class ProgressReport
    {
        #region 属性

        public bool Success { set; get; }
        public int Progress { set; get; }
        public string Error { set; get; }

        #endregion
    }
}
