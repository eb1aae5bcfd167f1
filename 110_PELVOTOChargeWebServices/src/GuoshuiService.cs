/*
 * Defines the request and result shapes for charge calculation and commit, and an operator login
 * scheme built on a fixed DES key and IV. Login checks an integer operator id and password against
 * Pub_Operator, then encrypts "id:password" and returns it as Base64 text. Valid reverses that
 * encoding and checks the store again, so an identifier works only while that operator's password
 * still matches. Both methods must run with the same key and IV, or identifiers will not decrypt.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.IO;
using PELVOTO.Charge.Default.Services;
using TordeNia.Common.Data;

namespace PELVOTO.Charge.Web.Services
{

    #region DTO

    public class ResultDTO
    {
        public virtual int Status { get; set; }
        public virtual string StatusDescription { get; set; }
        public virtual string Messages { get; set; }
    }

    public class CommitResultDTO : ResultDTO
    {
    }

    public class CalcParams
    {
        public virtual string Credential { get; set; }
        public virtual int CredentialType { get; set; }
        public virtual string License { get; set; }
        public virtual int CarType { get; set; }
        public virtual DateTime CalcEndTime { get; set; }
        public virtual string VIPCredential { get; set; }
        public virtual int VIPCredentialType { get; set; }
        public virtual int AreaCalcType { get; set; }

        public virtual string Discounts { get; set; }

        public virtual string Receipts { get; set; }
        public virtual string Source { get; set; }
        public virtual int SourceType { get; set; }
        public int ForceType { get; set; }
    }

    /// <summary>
    /// Inherits every calculation input, so a commit request carries all CalcParams fields plus the
    /// begin time, time span, amounts, payment type and operator.
    /// </summary>
    public class CommitParams : CalcParams
    {
        public virtual DateTime OriginInTime { get; set; }
        public virtual DateTime CalcBeginTime { get; set; }
        public virtual int DiscountTimeSpan { get; set; }
        public virtual decimal Amount { get; set; }
        public virtual decimal DiscountAmount { get; set; }
        public virtual int PayType { get; set; }
        public virtual int OperId { get; set; }
        public decimal PayAmount { get; set; }
    }

    public class ReceiptResultDTO : ResultDTO
    {
        public virtual decimal Amount { get; set; }
    }

    public class CalcResultDTO : ResultDTO
    {
        public virtual decimal Amount { get; set; }
        public virtual DateTime CalcBeginTime { get; set; }
        public virtual DateTime CalcEndTime { get; set; }
        public virtual int DiscountTimeSpan { get; set; }
        public virtual DateTime OriginInTime { get; set; }
        public virtual decimal TotalAmount { get; set; }
        public virtual List<DiscountDTO> DiscountDetails { get; set; }
        public virtual decimal DiscountAmount { get; set; }
        public virtual bool IsRepeated { get; set; }
    }

    #endregion

    #region 验证

    public class AuthenticationProvider
    {
        /// <summary>
        /// The id is formatted unquoted, so only values already parsed as integers are passed in;
        /// the password sits in quotes, and OperatorMatches doubles any single quotes in it first.
        /// </summary>
        private static readonly string SQL_LOGIN_TEMPLATE =
        @"select OperID,Psw 
            from Pub_Operator
            where OperID={0} and Psw='{1}'";

        /// <summary>
        /// Separates id from password when an identifier is built and when it is split apart, so
        /// neither part may contain ':'.
        /// </summary>
        private static readonly char[] SPLIT = new char[] { ':' };

        private ConnectionManager _cm;
        private byte[] _key;
        private byte[] _iv;

        public AuthenticationProvider(ConnectionManager cm)
            : this(cm, "KEY_PLACEHOLDER_KEY_PLACEHOLDER", "IV_PLACEHOLDER")
        {
        }

        /// <summary>
        /// Both strings are ASCII-encoded and must give at least 8 bytes; only the first 8 are
        /// kept, matching DES's 64-bit key and block size. A 12-character key therefore uses its
        /// first 8 characters.
        /// </summary>
        public AuthenticationProvider(ConnectionManager cm, string key, string iv)
        {
            _cm = cm;
            byte[] bkey = ASCIIEncoding.ASCII.GetBytes(key);
            byte[] biv = ASCIIEncoding.ASCII.GetBytes(iv);

            if (bkey.Length < 8) throw new ArgumentException("长度不够", "key");
            if (biv.Length < 8) throw new ArgumentException("长度不够", "iv");

            _key = bkey.Take(8).ToArray();
            _iv = biv.Take(8).ToArray();
        }

        public virtual string Login(string id, string password)
        {
            int i = 0;
            // The id must parse as an Int32, so "1001" passes and "10a" throws.
            if (!int.TryParse(id, out i))
            {
                throw new ArgumentException("必须是整数", "id");
            }
            if (id.Contains(':')) throw new ArgumentException("字符':'不受支持", "id");
            if (password.Contains(':')) throw new ArgumentException("字符':'不受支持", "password");
            if (string.IsNullOrEmpty(password)) throw new Exception("空密码不受支持");


            if (!OperatorMatches(id, password))
            {
                throw new Exception("密码错误");
            }

            return GenIdentifier(id, password);
        }

        /// <summary>
        /// True when exactly one operator row has this id and password. Login passes the id text as
        /// given, Valid the parsed number.
        /// </summary>
        private bool OperatorMatches(object id, string password)
        {
            string sql = string.Format(SQL_LOGIN_TEMPLATE, id, password.Replace("'", "''"));
            DbContext db = _cm.GetDbContext();
            var results = db.Query(sql);
            // Requires exactly one row, and the Psw column must match by ordinal string
            // comparison, so a case-insensitive match in the database is not enough.
            return results != null && results.Count() == 1 && (string)results.Single().Psw == password;
        }

        private string GenIdentifier(string id, string password)
        {
            // For example, id "1001" and password "abc" become "1001:abc".
            string plainText = id + new string(SPLIT) + password;
            // Valid decodes with Encoding.Default too, so the two methods must use the same
            // encoding.
            byte[] buf = System.Text.Encoding.Default.GetBytes(plainText);
            byte[] encData = Encrypt(buf);
            return Convert.ToBase64String(encData);
        }

        private byte[] Encrypt(byte[] bytes)
        {
            MemoryStream ms = new MemoryStream();
            // The provider's defaults apply (CBC, PKCS7). FlushFinalBlock writes the padded last
            // block, so the 8-byte "1001:abc" becomes 16 bytes of ciphertext and 24 Base64
            // characters.
            CryptoStream encryptStream = new CryptoStream(ms, new DESCryptoServiceProvider().CreateEncryptor(_key, _iv), CryptoStreamMode.Write);
            encryptStream.Write(bytes, 0, bytes.Length);
            encryptStream.FlushFinalBlock();

            return ms.ToArray();
        }

        private byte[] Decrypt(byte[] bytes)
        {
            MemoryStream ms = new MemoryStream(bytes);
            CryptoStream decrStream = new CryptoStream(ms, new DESCryptoServiceProvider().CreateDecryptor(_key, _iv), CryptoStreamMode.Read);
            byte[] buffer = new byte[1024];
            int length = 0;
            List<byte> data = new List<byte>();
            // Reads in 1024-byte chunks until Read returns 0, after the padding has been stripped;
            // bad padding or a wrong key throws CryptographicException.
            while ((length = decrStream.Read(buffer, 0, 1024)) > 0)
            {
                data.AddRange(buffer.Take(length));
            }
            return data.ToArray();
        }

        /// <summary>
        /// Nothing is stored per login, so any identifier stays valid until the operator's password
        /// changes. Malformed Base64 or undecryptable input throws instead of returning false.
        /// </summary>
        public virtual bool Valid(string identifier)
        {
            byte[] encbuf = Convert.FromBase64String(identifier);
            byte[] decbuf = Decrypt(encbuf);
            string plainText = System.Text.Encoding.Default.GetString(decbuf);

            // Login forbids ':', so a genuine identifier splits into exactly two parts; text with
            // no ':' gives one part, and reading splited[1] then throws.
            string[] splited = plainText.Split(SPLIT);
            if (splited[0].Length == 0 || splited[1].Length == 0)
            {
                return false;
            }

            int operId;
            // Parsing to int before the lookup means only a number is placed into the unquoted id
            // position of the query.
            if (!int.TryParse(splited[0], out operId))
            {
                return false;
            }
            // The operator and password are checked against the store as Login does.
            return OperatorMatches(operId, splited[1]);
        }

        public virtual void Logout(string id)
        {
        }
    }


    public class LoginResultDTO : ResultDTO
    {
        public virtual string Identifier { get; set; }
    }

    #endregion


    /// <summary>
    /// As a SoapHeader subclass, its public Identifier property is serialized into the SOAP
    /// envelope header.
    /// </summary>
    public class IdentitySoapHeader : System.Web.Services.Protocols.SoapHeader
    {
        private string _identifier;

        public string Identifier
        {
            get { return _identifier; }
            set { _identifier = value; }
        }
    }
}
