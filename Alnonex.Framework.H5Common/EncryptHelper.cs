/*
 * Encrypts and decrypts strings with DES. Plain text becomes UTF-8 bytes, runs through a
 * CryptoStream that writes into a MemoryStream, and comes back as Base64; decryption reverses each
 * step. Both methods share the one provider made in the constructor and decode the fixed key and
 * IV again on every call. Only text produced by EncryptString with the same key and IV can be read
 * back by DecryptString.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace Alnonex.Framework.H5Common
{
    /// <summary>
    /// 加解密工具类
    /// </summary>
    public class EncryptHelper
    {
        /// <summary>
        /// Shared instance that callers can reuse instead of building a new provider each time.
        /// </summary>
        public static EncryptHelper Instance = new EncryptHelper();

        private const string _key = "BASE64_DES_KEY_PLACEHOLDER";
        private const string _iv = "BASE64_DES_IV_PLACEHOLDER";

        SymmetricAlgorithm mCSP;

        public EncryptHelper()
        {
            mCSP = new DESCryptoServiceProvider();
        }

        #region 加解密
        /// <summary>
        /// 加密
        /// </summary>
        /// <param name="Value"></param>
        /// <returns></returns>

        public string EncryptString(string Value)
        {
            // The key and IV are decoded here, per call, so invalid Base64 or a wrong key length
            // fails on the first use, not at construction.
            ICryptoTransform ct = mCSP.CreateEncryptor(Convert.FromBase64String(_key), Convert.FromBase64String(_iv));
            byte[] byt = System.Text.Encoding.UTF8.GetBytes(Value);
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, ct, CryptoStreamMode.Write);
            cs.Write(byt, 0, byt.Length);
            // FlushFinalBlock writes the padded last block; reading ms before this would give
            // truncated output.
            cs.FlushFinalBlock();
            cs.Close();

            return Convert.ToBase64String(ms.ToArray());
        }

        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="Value"></param>
        /// <returns></returns>
        public string DecryptString(string Value)
        {
            ICryptoTransform ct = mCSP.CreateDecryptor(Convert.FromBase64String(_key), Convert.FromBase64String(_iv));
            // Input that is not valid Base64 throws here before any decryption starts.
            byte[] byt = Convert.FromBase64String(Value);
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, ct, CryptoStreamMode.Write);
            cs.Write(byt, 0, byt.Length);
            cs.FlushFinalBlock();
            cs.Close();

            return System.Text.Encoding.UTF8.GetString(ms.ToArray());
        }
        #endregion
    }
 }
