/*
 * Face-recognition user control that exposes client callback names and a debug flag, which it sets
 * from Config.IsDebug.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using tordenia.CATone.Common;
using tordenia.Util;

namespace tordenia.CATone.Web.Controls
{
    public partial class FaceRecognition : UserControlBase
    {
        public String OnClienFaceRecSuccess { get; set; }
        public String OnClientFaceRecCancel { get; set; }
        public String OnClientFaceRecIgnore { get; set; }

        public bool OnIsDebug { get; set; }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Refreshed on every load, so a value assigned from markup is overwritten.
            OnIsDebug = Config.IsDebug;
        }
    }
}
