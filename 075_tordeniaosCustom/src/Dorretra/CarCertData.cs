/*
 * Groups the basic, elderly-person and personal sections of a vehicle certificate request into one
 * RequestParam object; all three sections start null.
 */
namespace tordenia.os.Custom.Dorretra
{
    public  class CarCertData : RequestParam
    {
        public CarCertData() { } 
        /// <summary>
        /// 基本信息
        /// </summary>
        public CarCertBaseinfo baseinfo { get; set; }
        /// <summary>
        /// 老人信息
        /// </summary>
        public CarCertOldpersoninfo oldpersoninfo { get; set; }

        /// <summary>
        /// 个人信息
        /// </summary>
        public CarCertPersoninfo personinfo { get; set; }
    }
}
