/*
 * Carries one dynamic QR code record: its integer key, the code text, plate number, card id, and
 * creation and effective times, as plain get/set properties with no conversion logic.
 */
using System;

namespace MELTERIA.Entity
{
    public class Pub_DynamicQRCode
    {

        private Int32 _dynamiccode;//主键动态码
        private String _qrcode;//二维码文字
        private String _numno;//车牌号码
        private String _cardid;//卡片ID
        /// <summary>
        /// Both times are non-nullable, so a record that never sets them reports DateTime.MinValue.
        /// </summary>
        private DateTime _createdatetime;//创建时间
        private DateTime _effectivedatetime;//生效时间
       
        public int DynamicCode { get => _dynamiccode; set => _dynamiccode = value; }
        public string QRCode { get => _qrcode; set => _qrcode = value; }
        public string NumNo { get => _numno; set => _numno = value; }
        public string CardId { get => _cardid; set => _cardid = value; }
        public DateTime CreateDateTime { get => _createdatetime; set => _createdatetime = value; }
        public DateTime EffectiveDateTime { get => _effectivedatetime; set => _effectivedatetime = value; }
    }
}
