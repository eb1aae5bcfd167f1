using System;
using System.Security.Cryptography;
using System.Text;
using tordenia.os.Util;

namespace tordenia.os.Custom.TorbeVio
{
    /// <summary>
    /// The door controller's event types TorbeVioUtil maps beside the raw codes 1, 2 and 258. The numbers are not in the
    /// tree: members are numbered in order of first appearance there, from 3 (1 and 2 are taken by that switch).
    /// </summary>
    public enum DoorIOType
    {
        IOType_CloseOk = 3,
        IOType_OpenOk,
        IOType_OpenOk32,
        IOType_OpenOk34,
        IOType_OpenTryStart,
    }

    /// <summary>
    /// Members the TorbeVio integration calls and its classes lack (written from its callers; C# extension members, so
    /// the calls stand as written).
    /// </summary>
    public static class TorbeVioMembers
    {
        extension(string text)
        {
            /// <summary>
            /// AES/ECB/PKCS5 with a hex key, Base64 out: the inverse of DecryptHexByAesEcbPKCS5.
            /// </summary>
            public string EncryptHexByAesEcbPKCS5(string key)
            {
                using (var aes = new RijndaelManaged { Key = HexToBytes(key), Mode = CipherMode.ECB, Padding = PaddingMode.PKCS7 })
                {
                    byte[] bytes = Encoding.UTF8.GetBytes(text);
                    return Convert.ToBase64String(aes.CreateEncryptor().TransformFinalBlock(bytes, 0, bytes.Length));
                }
            }

            /// <summary>
            /// AES/ECB/PKCS5 with a hex key over Base64 text (the rule 112's TorbeVioUtil.DecryptHexByAesEcbPKCS5 holds
            /// for the same customer); null for empty text.
            /// </summary>
            public string DecryptHexByAesEcbPKCS5(string key)
            {
                if (string.IsNullOrEmpty(text))
                    return null;
                byte[] bytes = Convert.FromBase64String(text);
                using (var aes = new RijndaelManaged { Key = HexToBytes(key), Mode = CipherMode.ECB, Padding = PaddingMode.PKCS7 })
                {
                    return Encoding.UTF8.GetString(aes.CreateDecryptor().TransformFinalBlock(bytes, 0, bytes.Length));
                }
            }
        }

        private static byte[] HexToBytes(string hex)
        {
            hex = hex.Replace(" ", "");
            byte[] bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
                bytes[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            return bytes;
        }

        /// <summary>
        /// The DAOs' transaction, as the tree's other callers reach it: through DaoBase, which each implementation derives.
        /// </summary>
        public static void BeginTransaction(this PersonInfo.PersonInfoDao dao) { ((DaoBase)dao).BeginTransaction(); }
        public static void CommitTransaction(this PersonInfo.PersonInfoDao dao) { ((DaoBase)dao).CommitTransaction(); }
        public static void RollbackTransaction(this PersonInfo.PersonInfoDao dao) { ((DaoBase)dao).RollbackTransaction(); }
        public static void BeginTransaction(this CardInfo.CardInfoDao dao) { ((DaoBase)dao).BeginTransaction(); }
        public static void CommitTransaction(this CardInfo.CardInfoDao dao) { ((DaoBase)dao).CommitTransaction(); }
        public static void RollbackTransaction(this CardInfo.CardInfoDao dao) { ((DaoBase)dao).RollbackTransaction(); }
        public static void BeginTransaction(this FaceInfo.FaceInfoDao dao) { ((DaoBase)dao).BeginTransaction(); }
        public static void CommitTransaction(this FaceInfo.FaceInfoDao dao) { ((DaoBase)dao).CommitTransaction(); }
        public static void RollbackTransaction(this FaceInfo.FaceInfoDao dao) { ((DaoBase)dao).RollbackTransaction(); }
        public static void BeginTransaction(this Pub.User.UserDao dao) { ((DaoBase)dao).BeginTransaction(); }
        public static void CommitTransaction(this Pub.User.UserDao dao) { ((DaoBase)dao).CommitTransaction(); }
        public static void RollbackTransaction(this Pub.User.UserDao dao) { ((DaoBase)dao).RollbackTransaction(); }
        public static void BeginTransaction(this Pub.Face.FaceDao dao) { ((DaoBase)dao).BeginTransaction(); }
        public static void CommitTransaction(this Pub.Face.FaceDao dao) { ((DaoBase)dao).CommitTransaction(); }
        public static void RollbackTransaction(this Pub.Face.FaceDao dao) { ((DaoBase)dao).RollbackTransaction(); }
    }
}
