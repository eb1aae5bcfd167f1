/*
 * Exposes notification settings from appSettings as static read-only properties. Each getter looks
 * up its key on every access; nothing is cached here. A missing URL key yields an empty string and
 * a missing timeout key yields 10.
 */
using System.Configuration;

namespace ALROREN.Center.Notify
{
    public class NotifyServerConfig
    {

 

        public static int Timeout
        {
            get
            {

                // A value that is present but non-numeric, including an empty string, makes
                // int.Parse throw FormatException to the caller. Only an absent key gives the
                // default of 10, and no unit is applied here.
                if (System.Configuration.ConfigurationManager.AppSettings["notify.timout"] == null)
                    return 10;
                else
                    return int.Parse(System.Configuration.ConfigurationManager.AppSettings["notify.timout"]);

            }
        }

 

        #region  停车场相关


        /// <summary>
        /// 闸门状态通知url
        /// </summary>
        public static string ParkGateStateServerUrl
        {
            get
            {
                // The key is looked up twice, once for the null check and once for the value. A
                // key present with an empty value returns that empty string, just as an absent key
                // does.
                if (System.Configuration.ConfigurationManager.AppSettings["notifyParkGateState.serverUrl"] == null)
                    return "";
                else
                    return System.Configuration.ConfigurationManager.AppSettings["notifyParkGateState.serverUrl"];

            }
        }


        /// <summary>
        /// 闸门错误通知url
        /// </summary>
        public static string ParkGateFaultServerUrl
        {
            get
            {
                if (System.Configuration.ConfigurationManager.AppSettings["notifyParkGateFault.serverUrl"] == null)
                    return "";
                else
                    return System.Configuration.ConfigurationManager.AppSettings["notifyParkGateFault.serverUrl"];

            }
        }
        #endregion
        #region  门禁相关


        /// <summary>
        /// 道闸开关状态通知url
        /// </summary>
        public static string GateStatusServerUrl
        {
            // As with the other URL getters, an absent key and an empty value both come back as an
            // empty string, so this property cannot tell the two cases apart.
            get
            {
                if (System.Configuration.ConfigurationManager.AppSettings["notifyGateStatus.serverUrl"] == null)
                    return "";
                else
                    return System.Configuration.ConfigurationManager.AppSettings["notifyGateStatus.serverUrl"];

            }
        }

        /// <summary>
        /// 道闸错误通知url
        /// </summary>
        public static string GateFaultServerUrl
        {
            get
            {
                if (System.Configuration.ConfigurationManager.AppSettings["notifyGateFault.serverUrl"] == null)
                    return "";
                else
                    return System.Configuration.ConfigurationManager.AppSettings["notifyGateFault.serverUrl"];

            }
        }


        /// <summary>
        /// 门禁开关状态通知url
        /// </summary>
        public static string AcssDoorStatusServerUrl
        {
            get
            {
                if (System.Configuration.ConfigurationManager.AppSettings["notifyAcssDoorStatus.serverUrl"] == null)
                    return "";
                else
                    return System.Configuration.ConfigurationManager.AppSettings["notifyAcssDoorStatus.serverUrl"];

            }
        }

        /// <summary>
        /// 门禁错误通知url
        /// </summary>
        public static string AcssDoorFaultServerUrl
        {
            get
            {
                if (System.Configuration.ConfigurationManager.AppSettings["notifyAcssDoorFault.serverUrl"] == null)
                    return "";
                else
                    return System.Configuration.ConfigurationManager.AppSettings["notifyAcssDoorFault.serverUrl"];

            }
        }




        #endregion
    }
}
