/*
 * A single shared instance, reached through GetSmsManager, that sends SMS through SmsSender and
 * tracks one pending verification code per mobile number. Start must run before any send. Status
 * goes from Free to Busy to Free around each send, and Close drops every pending code. SendAuthSms
 * stores a code only after a successful send. ValidateAuthNo consumes it on success or expiry and
 * raises SmsTimeouted when it has expired.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace tordenia.os.Util
{
    /// <summary>
    /// 短信管理：经 SmsSender 发送短信；发送手机验证码并校验。
    /// 短信内容取自设置 sms.template.&lt;SmsType&gt;(string.Format 模板，验证码短信的 {0} 为验证码)；
    /// 验证码在 sms.authNo.timeout 毫秒内有效(默认 300000)。
    /// </summary>
    public class SmsManager
    {
        private static readonly SmsManager _smsManager = new SmsManager();
        /// <summary>
        /// Keyed by mobile number, so a new code replaces the earlier one for that number. Guarded
        /// by locking the dictionary itself.
        /// </summary>
        private readonly Dictionary<string, SmsModel> _authNos = new Dictionary<string, SmsModel>();
        private readonly Random _random = new Random();

        public static SmsManager GetSmsManager()
        {
            return _smsManager;
        }

        public SmsManagerStatus Status { get; private set; } = SmsManagerStatus.Closed;

        /// <summary>发送短信的网关</summary>
        public SmsSender SmsSender { get; set; }

        /// <summary>校验时发现验证码已超时</summary>
        public event EventHandler<SmsTimeoutedEventArgs> SmsTimeouted;

        public void Start()
        {
            Status = SmsManagerStatus.Free;
        }

        public void Close()
        {
            Status = SmsManagerStatus.Closed;
            lock (_authNos) _authNos.Clear();
        }

        public ResResult SendSms(string mobile, string smsText)
        {
            if (Status == SmsManagerStatus.Closed) return new ResResult(1, "短信服务未启动");
            if (SmsSender.IsStopSmsService) return new ResResult(1, "短信服务已暂停");
            if (SmsSender == null) return new ResResult(1, "未配置短信网关");
            // Busy marks status only and blocks no other caller. The finally block restores Free
            // even if Send throws.
            Status = SmsManagerStatus.Busy;
            try
            {
                return SmsSender.Send(mobile, smsText);
            }
            finally
            {
                Status = SmsManagerStatus.Free;
            }
        }

        public ResResult SendSms(string mobile, SmsType smsType, params object[] args)
        {
            // The key ends with the enum member's name.
            string template = Config.Get("sms.template." + smsType);
            if (string.IsNullOrEmpty(template)) return new ResResult(1, "未配置短信模板 sms.template." + smsType);
            // string.Format throws if the template refers to more placeholders than args supplies.
            return SendSms(mobile, string.Format(template, args));
        }

        /// <summary>
        /// 生成 6 位验证码，记下后发给手机
        /// </summary>
        public ResResult SendAuthSms(string mobile, SmsType smsType, params object[] args)
        {
            string authNo;
            // Random is not thread-safe, hence the lock. D6 pads with leading zeros, so 4821
            // becomes "004821", and codes range from 000000 to 999999.
            lock (_random) authNo = _random.Next(0, 1000000).ToString("D6");
            int timeout;
            // A missing or unparsable setting means 300000 ms.
            if (!int.TryParse(Config.Get("sms.authNo.timeout"), out timeout)) timeout = 300000;

            // The code goes first so it fills {0}, and the caller's args fill {1} onward. A null
            // args array adds nothing.
            ResResult result = SendSms(mobile, smsType, new object[] { authNo }.Concat(args ?? new object[0]).ToArray());
            if (result.ErrCode == 0)
            {
                // A failed send leaves any earlier code for this number still valid.
                lock (_authNos) _authNos[mobile] = new SmsModel(mobile, authNo, timeout);
            }
            return result;
        }

        /// <summary>
        /// 校验手机验证码；验证通过后验证码作废
        /// </summary>
        public ResResult ValidateAuthNo(string mobile, string authNo)
        {
            SmsModel sms;
            lock (_authNos)
            {
                // Covers an empty mobile number and a number with no pending code.
                if (string.IsNullOrEmpty(mobile) || !_authNos.TryGetValue(mobile, out sms)) return new ResResult(1, "请先获取验证码");
                // An expired code is removed and reported as expired even if it matches. A wrong
                // but still valid code stays in place, so the user can try again.
                if (sms.HasTimeout())
                {
                    _authNos.Remove(mobile);
                }
                else if (sms.AuthNo != authNo)
                {
                    return new ResResult(1, "验证码错误");
                }
                else
                {
                    _authNos.Remove(mobile);
                    return new ResResult(0, string.Empty);
                }
            }
            // Raised after the lock is released, so handlers never run while _authNos is held.
            if (SmsTimeouted != null) SmsTimeouted(this, new SmsTimeoutedEventArgs(sms));
            return new ResResult(1, "验证码已过期");
        }
    }
}
