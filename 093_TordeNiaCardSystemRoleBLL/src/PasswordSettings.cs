/*
 * Holds the password policy as one shared object. Each value is read lazily from the Sys_InfoSet
 * store under system type "System" and then kept in memory. Every policy getter loads its item on
 * the first read, caches the result in a nullable backing field, and after that returns the cached
 * value without querying the store again. Setters and the UpdateCache overloads overwrite those
 * cached values directly. Validate and GetPasswordTip read the same properties, so the first call
 * to either can trigger one store lookup per item, while GetPasswordSettings loads every item at
 * once.
 */
using TordeNia.CardSystem.Role.Factory;
using TordeNia.CardSystem.Role.Interface;
using TordeNia.CardSystem.Role.Entity;
using System;

namespace TordeNia.CardSystem.Role.BLL
{
    /// <summary>
    /// 密码设置
    /// </summary>	
    public class PasswordSettings
    {
        /// <summary>
        /// 单例
        /// </summary>
        private static PasswordSettings _settings;
        /// <summary>
        /// 启用强口令
        /// </summary>
        private bool? _enableStrongPsw = null;
        /// <summary>
        /// 启用强口令
        /// </summary>
        public bool EnableStrongPsw
        {
            get
            {
                // A null backing field means the item has not been loaded yet. Once it holds a
                // value, the store is not queried again, even if the stored setting changes later.
                if (_enableStrongPsw == null)
                {
                    // The default is cached before the lookup. A missing item or a thrown
                    // exception therefore leaves false in place, and the failed lookup is not
                    // repeated on later reads.
                    _enableStrongPsw = false;
                    try
                    {
                        Entity.Sys_InfoSet set = Sys_InfoSet.GetModelByItemName("System", "EnableStrongPsw");
                        // Only the exact text "1" turns the flag on; values such as "true", " 1"
                        // or null all leave it false.
                        if (set != null && "1".Equals(set.ItemValue))
                        {
                            _enableStrongPsw = true;
                        }
                    }
                    catch (Exception) { }
                }
                // The field is non-null at this point on every path, so .Value cannot throw.
                return _enableStrongPsw.Value;
            }
            set
            {
                // Assigning a value replaces the cached one. A bool can never be null, so after
                // any assignment the store is never consulted again for this item.
                _enableStrongPsw = value;
            }
        }
        /// <summary>
        /// 密码必须包含大写字母
        /// </summary>
        private bool? _includeUpperCaseInPsw = null;
        /// <summary>
        /// 密码必须包含大写字母
        /// </summary>
        public bool IncludeUpperCaseInPsw
        {
            get
            {
                if (_includeUpperCaseInPsw == null)
                {
                    // Follows the same load-once pattern as EnableStrongPsw, reading item
                    // "IncludeUpperCaseInPsw" and falling back to false.
                    _includeUpperCaseInPsw = false;
                    try
                    {
                        Entity.Sys_InfoSet set = Sys_InfoSet.GetModelByItemName("System", "IncludeUpperCaseInPsw");
                        if (set != null && "1".Equals(set.ItemValue))
                        {
                            _includeUpperCaseInPsw = true;
                        }
                    }
                    catch (Exception) { }
                }
                return _includeUpperCaseInPsw.Value;
            }
            set
            {
                _includeUpperCaseInPsw = value;
            }
        }

        /// <summary>
        /// 密码必须包含小写字母
        /// </summary>
        private bool? _includeLowerCaseInPsw = null;
        /// <summary>
        /// 密码必须包含小写字母
        /// </summary>
        public bool IncludeLowerCaseInPsw
        {
            get
            {
                if (_includeLowerCaseInPsw == null)
                {
                    // Uses the same load-once pattern, reading item "IncludeLowerCaseInPsw" and
                    // falling back to false.
                    _includeLowerCaseInPsw = false;
                    try
                    {
                        Entity.Sys_InfoSet set = Sys_InfoSet.GetModelByItemName("System", "IncludeLowerCaseInPsw");
                        if (set != null && "1".Equals(set.ItemValue))
                        {
                            _includeLowerCaseInPsw = true;
                        }
                    }
                    catch (Exception) { }
                }
                return _includeLowerCaseInPsw.Value;
            }
            set
            {
                _includeLowerCaseInPsw = value;
            }
        }

        /// <summary>
        /// 密码必须包含数字
        /// </summary>
        private bool? _includeNumberInPsw = null;
        /// <summary>
        /// 密码必须包含数字
        /// </summary>
        public bool IncludeNumberInPsw
        {
            get
            {
                if (_includeNumberInPsw == null)
                {
                    // Uses the same load-once pattern, reading item "IncludeNumberInPsw" and
                    // falling back to false.
                    _includeNumberInPsw = false;
                    try
                    {
                        Entity.Sys_InfoSet
                            set =
                                Sys_InfoSet.GetModelByItemName("System", "IncludeNumberInPsw");
                        if (set != null && "1".Equals(set.ItemValue))
                        {
                            _includeNumberInPsw = true;
                        }
                    }
                    catch (Exception) { }
                }
                return _includeNumberInPsw.Value;
            }
            set
            {
                _includeNumberInPsw = value;
            }
        }

        /// <summary>
        /// 密码必须包含特殊符号
        /// </summary>
        private bool? _includeSpecCharInPsw = null;
        /// <summary>
        /// 密码必须包含特殊符号
        /// </summary>
        public bool IncludeSpecCharInPsw
        {
            get
            {
                if (_includeSpecCharInPsw == null)
                {
                    // Uses the same load-once pattern, reading item "IncludeSpecCharInPsw" and
                    // falling back to false.
                    _includeSpecCharInPsw = false;
                    try
                    {
                        Entity.Sys_InfoSet set = Sys_InfoSet.GetModelByItemName("System", "IncludeSpecCharInPsw");
                        if (set != null && "1".Equals(set.ItemValue))
                        {
                            _includeSpecCharInPsw = true;
                        }
                    }
                    catch (Exception) { }
                }
                return _includeSpecCharInPsw.Value;
            }
            set
            {
                _includeSpecCharInPsw = value;
            }
        }

        /// <summary>
        /// 禁用连号数字
        /// </summary>
        private bool? _disableSerialNumberInPsw = null;
        /// <summary>
        /// 禁用连号数字
        /// </summary>
        public bool DisableSerialNumberInPsw
        {
            get
            {
                if (_disableSerialNumberInPsw == null)
                {
                    // Uses the same load-once pattern, reading item "DisableSerialNumberInPsw";
                    // Validate uses it to reject runs of repeated or ascending digits.
                    _disableSerialNumberInPsw = false;
                    try
                    {
                        Entity.Sys_InfoSet
                        set =
                            Sys_InfoSet.GetModelByItemName("System", "DisableSerialNumberInPsw");
                        if (set != null && "1".Equals(set.ItemValue))
                        {
                            _disableSerialNumberInPsw = true;
                        }
                    }
                    catch (Exception) { }
                }
                return _disableSerialNumberInPsw.Value;
            }
            set
            {
                _disableSerialNumberInPsw = value;
            }
        }

        /// <summary>
        /// 禁用的常规密码
        /// </summary>
        private string _disabledNormalPswInPsw = null;
        /// <summary>
        /// 禁用的常规密码
        /// </summary>
        public string DisabledNormalPswInPsw
        {
            get
            {
                // There is no default before the lookup here, so the stored text is taken as-is.
                if (_disabledNormalPswInPsw == null)
                {
                    try
                    {
                        Entity.Sys_InfoSet
                        set =
                            Sys_InfoSet.GetModelByItemName("System", "DisabledNormalPswInPsw");
                        if (set != null)
                        {
                            _disabledNormalPswInPsw = set.ItemValue;
                        }
                    }
                    catch (Exception) { }
                    // A missing item, a null stored value and a failed lookup all end as "". The
                    // empty string is non-null, so it stays cached and is not looked up again.
                    if (_disabledNormalPswInPsw == null)
                    {
                        _disabledNormalPswInPsw = "";
                    }
                }
                return _disabledNormalPswInPsw;
            }
            set
            {
                // Assigning null clears the cache, so the next read goes back to the store.
                _disabledNormalPswInPsw = value;
            }
        }

        /// <summary>
        /// 密码最少长度
        /// </summary>
        private int? _minPswLength = null;
        /// <summary>
        /// 密码最少长度
        /// </summary>
        public int MinPswLength
        {
            get
            {
                if (_minPswLength == null)
                {
                    // The default of 6 is cached first, so a missing or empty item keeps 6.
                    _minPswLength = 6;
                    try
                    {
                        Entity.Sys_InfoSet
                        set = Sys_InfoSet.GetModelByItemName("System", "MinPswLength");
                        if (set != null && !string.IsNullOrEmpty(set.ItemValue))
                        {
                            // int.Parse throws on text such as "8a", and the catch below then
                            // leaves 6 in place. Zero or negative values are accepted as stored;
                            // with 0, the length check in Validate never fails for a non-empty
                            // password.
                            _minPswLength = int.Parse(set.ItemValue);
                        }
                    }
                    catch (Exception) { }
                }
                return _minPswLength.Value;
            }
            set
            {
                _minPswLength = value;
            }
        }

        /// <summary>
        /// 启用密文传输
        /// </summary>
        private bool? _enableCipherText = null;
        /// <summary>
        /// 启用密文传输
        /// </summary>
        public bool EnableCipherText
        {
            get
            {
                if (_enableCipherText == null)
                {
                    _enableCipherText = false;
                    try
                    {
                        Entity.Sys_InfoSet
                        set = Sys_InfoSet.GetModelByItemName("System", "EnableCipherText");
                        if (set != null && "1".Equals(set.ItemValue))
                        {
                            _enableCipherText = true;
                        }
                    }
                    catch (Exception) { }
                }
                return _enableCipherText.Value;
            }
            set
            {
                _enableCipherText = value;
            }
        }

        /// <summary>
        /// 签名密钥
        /// </summary>
        private string _signKey = null;

        /// <summary>
        /// 签名密钥
        /// </summary>
        public string SignKey
        {
            get
            {
                // Uses the same lazy pattern as the disabled-password list, but the fallback when
                // nothing is stored is a fixed literal instead of "".
                if (_signKey == null)
                {
                    try
                    {
                        Entity.Sys_InfoSet
                        set = Sys_InfoSet.GetModelByItemName("System", "SignKey");
                        if (set != null)
                        {
                            _signKey = set.ItemValue;
                        }
                    }
                    catch (Exception) { }
                    // This check also covers a store row whose value is null.
                    if (_signKey == null)
                    {
                        _signKey = "YOUR_SIGN_KEY";
                    }
                }
                return _signKey;
            }
            set
            {
                // A non-null value, including "", is returned as-is from then on. The
                // eight-argument UpdateCache passes "", so after calling it this property returns
                // "" rather than the stored key.
                _signKey = value;
            }
        }
		/// <summary>
        /// 允许token登录
        /// </summary>
        public bool AllowLoginWithToken { get; set; }


        /// <summary>
        /// The constructor is private, so this is the only way to obtain an object. The instance is
        /// created on the first call and reused by every later caller.
        /// </summary>
        public static PasswordSettings Instance()
        {
            if (_settings == null)
            {
                _settings = new PasswordSettings();
            }
            return _settings;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private PasswordSettings()
        {

        }
        /// <summary>
        /// 获取密码提示信息
        /// </summary>
        /// <returns></returns>
        public string GetPasswordTip()
        {
            // With strong passwords off, no tip is produced. This matches Validate, which then
            // accepts any password.
            if (!EnableStrongPsw)
            {
                return null;
            }

            string tip = null;
            string scopes = null;
            // Character classes are joined with "、" only between entries. For example, with upper
            // case and digits on, scopes becomes "大写字母、数字".
            if (IncludeUpperCaseInPsw)
            {
                scopes += "大写字母";
            }
            if (IncludeLowerCaseInPsw)
            {
                if (!string.IsNullOrEmpty(scopes))
                {
                    scopes += "、";
                }
                scopes += "小写字母";
            }
            if (IncludeNumberInPsw)
            {
                if (!string.IsNullOrEmpty(scopes))
                {
                    scopes += "、";
                }
                scopes += "数字";
            }
            if (IncludeSpecCharInPsw)
            {
                if (!string.IsNullOrEmpty(scopes))
                {
                    scopes += "、";
                }
                scopes += "特殊符号";
            }
            // When no include flag is set, scopes is still null and Format inserts nothing, so the
            // text ends right after "包含".
            tip = string.Format("密码必须包含{0}", scopes);
            if (DisableSerialNumberInPsw)
            {
                tip += "，禁用连号数字";
            }
            // The disabled list is shown exactly as stored, including its ';' separators.
            if (!string.IsNullOrEmpty(DisabledNormalPswInPsw))
            {
                tip += string.Format("，禁用常规密码{0}", DisabledNormalPswInPsw);
            }
            // The minimum length is always appended last, whichever other rules are on.
            tip += string.Format("，密码最少长度为{0}", MinPswLength);
            return tip;
        }
        /// <summary>
        /// 验证密码
        /// </summary>
        /// <param name="password"></param>
        /// <returns></returns>
        public bool Validate(string password)
        {
            // When strong passwords are off, nothing is checked. Otherwise every rule failure is
            // reported by throwing an Exception whose message names the rule, so this method only
            // ever returns true and callers must catch to learn why a password was refused.
            if (!EnableStrongPsw)
            {
                return true;
            }
            // This check runs before the length check so that a null password gets a clear message
            // instead of failing on .Length.
            if (string.IsNullOrEmpty(password))
            {
                throw new Exception("密码不能为空");
            }
            //长度
            if (password.Length < MinPswLength)
            {
                // For example, with the default minimum of 6, "abc12" (length 5) is rejected here.
                throw new Exception(string.Format("密码最少长度为{0}", MinPswLength));
            }
            //禁用常规密码
            if (!string.IsNullOrEmpty(DisabledNormalPswInPsw))
            {
                // The list is split on ';' and each entry is compared to the whole password,
                // exactly and case-sensitively. With "123456;password", "password" is rejected but
                // "Password" is not; empty entries from ";;" never match a non-empty password.
                string[] words = DisabledNormalPswInPsw.Split(';');
                foreach (string word in words)
                {
                    if (word == password)
                    {
                        throw new Exception("禁用的常规密码");
                    }
                }
            }
            //统计各种字符
            bool u = false, l = false, n = false, c = false, s = false;
            //是否包含连号的数字
            char temp = '\0';
            // Becomes true once any digit equals, or is one more than, the previous digit seen.
            bool si = false;
            foreach (char ch in password)
            {
                // Characters are classified by ASCII code: 65–90 is A–Z, 97–122 is a–z and 48–57
                // is 0–9. Everything else, including spaces and non-ASCII letters, counts as a
                // special character.
                if (ch >= 65 && ch <= 90)
                {
                    u = true;
                }
                else if (ch >= 97 && ch <= 122)
                {
                    l = true;
                }
                else if (ch >= 48 && ch <= 57)
                {
                    // temp holds the previous digit and is updated only by digits, so letters
                    // between digits do not break a run. "a12", "77" and "1x2" all set si, while
                    // "135" and "21" do not. Because temp starts at '\0', the first digit can
                    // never match.
                    if (temp == ch || temp + 1 == ch)
                    {
                        si = true;
                    }
                    n = true;
                    temp = ch;
                }
                else
                {
                    c = true;
                }
            }
            // The checks run in a fixed order (upper case, lower case, digit, serial digits,
            // special character), and only the first failing rule is reported.
            if (IncludeUpperCaseInPsw && !u)
            {
                throw new Exception("密码必须包含大写字母");
            }
            if (IncludeLowerCaseInPsw && !l)
            {
                throw new Exception("密码必须包含小写字母");
            }
            if (IncludeNumberInPsw && !n)
            {
                throw new Exception("密码必须包含数字");
            }
            if (DisableSerialNumberInPsw && si)
            {
                throw new Exception("密码禁用连号数字");
            }
            if (IncludeSpecCharInPsw && !c)
            {
                throw new Exception("密码必须包含特殊符号");
            }
            return true;
        }

        /// <summary>
        /// 强制口令
        /// </summary>
        /// <param name="enableStrongPsw"></param>
        public void UpdateCache(bool enableStrongPsw)
        {
            // Only the master switch changes; the other items keep their cached values or still
            // load lazily.
            EnableStrongPsw = enableStrongPsw;
        }

        /// <summary>
        /// 更新缓存
        /// </summary>
        /// <param name="enableStrongPsw"></param>
        /// <param name="includeUpperCaseInPsw"></param>
        /// <param name="includeLowerCaseInPsw"></param>
        /// <param name="includeNumberInPsw"></param>
        /// <param name="includeSpecCharInPsw"></param>
        /// <param name="disableSerialNumberInPsw"></param>
        /// <param name="disabledNormalPswInPsw"></param>
        /// <param name="minPswLength"></param>
        public void UpdateCache(bool enableStrongPsw, bool includeUpperCaseInPsw, bool includeLowerCaseInPsw, bool includeNumberInPsw, bool includeSpecCharInPsw, bool disableSerialNumberInPsw, string disabledNormalPswInPsw, int minPswLength)
        {
            // Fixes the last two arguments as false and "". This overwrites the cached cipher-text
            // flag and sign key as well, not just the eight values passed in.
            UpdateCache(enableStrongPsw, includeUpperCaseInPsw, includeLowerCaseInPsw, includeNumberInPsw, includeSpecCharInPsw, disableSerialNumberInPsw, disabledNormalPswInPsw, minPswLength, false, "");
        }

        /// <summary>
        /// 更新缓存
        /// </summary>
        /// <param name="enableStrongPsw"></param>
        /// <param name="includeUpperCaseInPsw"></param>
        /// <param name="includeLowerCaseInPsw"></param>
        /// <param name="includeNumberInPsw"></param>
        /// <param name="includeSpecCharInPsw"></param>
        /// <param name="disableSerialNumberInPsw"></param>
        /// <param name="disabledNormalPswInPsw"></param>
        /// <param name="minPswLength"></param>
        /// <param name="enableCipherText"></param>
        /// <param name="signKey"></param>
        public void UpdateCache(bool enableStrongPsw, bool includeUpperCaseInPsw, bool includeLowerCaseInPsw, bool includeNumberInPsw, bool includeSpecCharInPsw, bool disableSerialNumberInPsw, string disabledNormalPswInPsw, int minPswLength, bool enableCipherText, string signKey)
        {
            // All ten values are written in one pass. Passing null for the disabled list makes
            // that one item reload from the store on its next read.
            EnableStrongPsw = enableStrongPsw;
            IncludeUpperCaseInPsw = includeUpperCaseInPsw;
            IncludeLowerCaseInPsw = includeLowerCaseInPsw;
            IncludeNumberInPsw = includeNumberInPsw;
            IncludeSpecCharInPsw = includeSpecCharInPsw;
            DisableSerialNumberInPsw = disableSerialNumberInPsw;
            DisabledNormalPswInPsw = disabledNormalPswInPsw;
            MinPswLength = minPswLength;
            EnableCipherText = enableCipherText;
            SignKey = signKey;
        }

        /// <summary>
        /// 获取设置
        /// </summary>
        /// <returns></returns>
        public PasswordSettings GetPasswordSettings()
        {
            // Reading every property forces any item not yet loaded to be fetched now.
            bool enableStrongPsw = EnableStrongPsw;
            bool includeUpperCaseInPsw = IncludeUpperCaseInPsw;
            bool includeLowerCaseInPsw = IncludeLowerCaseInPsw;
            bool includeNumberInPsw = IncludeNumberInPsw;
            bool includeSpecCharInPsw = IncludeSpecCharInPsw;
            bool disableSerialNumberInPsw = DisableSerialNumberInPsw;
            string disabledNormalPswInPsw = DisabledNormalPswInPsw;
            int minPswLength = MinPswLength;
            bool enableCipherText = EnableCipherText;
            string signKey = SignKey;

            // The same shared instance is returned, not a separate copy, so later changes through
            // UpdateCache are visible to anyone holding it.
            return this;
        }
    }
}
