/*
 * Stores a signature string for derived request types; the base holds and exposes it, and
 * subclasses compute it in SetSign.
 */
using System.Security.Cryptography;

namespace tordenia.os.Custom.Altevik
{
    public abstract class SignBaseNoAppId
    {
        /// <summary>
        /// 签名后的文本串
        /// </summary>
        private string _sign;
        public string sign {
            get { return this._sign; }
            set { this._sign = value; }
        }

        /// <summary>
        /// 设置签名后的文本串
        /// </summary>
        public abstract void SetSign();
    }
}
