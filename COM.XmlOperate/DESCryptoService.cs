/*
 * Loads XML configuration either as plain text (GetXmlDoc) or from a file holding Base64 text of
 * DES-encrypted XML (GetDocument, which runs Decode before parsing). Encode is the inverse and
 * produces such text. Encode and Decode read the static Key and IV on every call, so assigning
 * either property changes all later calls process-wide, and text decodes only with the pair it was
 * encoded with. Both loaders catch any exception, pass its text to UcfContext.LogError and return
 * null, so callers must check for null.
 */
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using System.Xml;
using HSUCF.WPF.Core;
using HSUCF.Tools;
namespace COM.XmlOperate
{
    public static class DESCryptoService
    {
        
        /// <summary>
        /// Read and written through IV and encoded as ASCII at each call, so it must give exactly 8
        /// bytes, the DES block size, or creating the transform throws.
        /// </summary>
        public static string iv_64 = "<DESKEY>";

        /// <summary>
        /// 密钥
        /// </summary>
        private static string key_64 = "<DESKEY>";
        /// <summary>
        /// The string must be 8 ASCII characters to match the 64-bit DES key size; a new value
        /// applies to every later Encode, Decode and GetDocument call.
        /// </summary>
        public static string Key
        {
            get { return key_64; }
            set { key_64 = value; }
        }

        /// <summary>
        /// 解密向量
        /// </summary>
        public static string IV
        {
            get { return iv_64; }
            set { iv_64 = value; }
        }


        /// <summary>
        /// 解码文档
        /// </summary>
        /// <param name="fileName">文件名</param>
        /// <returns>返回解码后文档</returns>
        public static XmlDocument GetXmlDoc(string fileName)
        {
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, external DTDs and entities referenced by the file are not fetched
            // while loading.
            xmlDoc.XmlResolver = null;
            try
            {
                // Any failure, such as a missing file or malformed XML, ends in the catch, so null
                // means the file could not be loaded, not that it was empty.
                xmlDoc.Load(fileName);
                return xmlDoc;
            }
            catch (Exception ex)
            {
                UcfContext.LogError(ex.ToString());
                return null;
            }
        }

       public static XmlDocument GetDocument(string fileName)
        {
            XmlDocument xmlDoc = new XmlDocument();
            try
            {
                // Trailing NUL characters are stripped before Base64 decoding. An empty file makes
                // Decode return null; StringReader then throws on null, and the catch returns
                // null.
                StringReader stringReader = new StringReader(Decode(File.ReadAllText(fileName, Encoding.UTF8).TrimEnd('\0')));
                XmlReaderSettings settings = new XmlReaderSettings();
                // Comments are dropped, so a document loaded here and saved again carries none.
                settings.IgnoreComments = true;
                XmlReader xmlReader = XmlReader.Create(stringReader, settings);
                xmlDoc.Load(xmlReader);
                return xmlDoc;
            }
            catch (Exception ex)
            {
                UcfContext.LogError(ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// 加密
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string Encode(string data)
        {
            // The provider's default CBC mode with PKCS7 padding is used, so the same input with
            // the same Key and IV always yields the same text.
            byte[] bykey = Encoding.ASCII.GetBytes(Key);
            byte[] byiv = Encoding.ASCII.GetBytes(IV);
            DESCryptoServiceProvider descsp = new DESCryptoServiceProvider();

            //用指定密钥创建加密器
            ICryptoTransform encrypto = descsp.CreateEncryptor(bykey, byiv);

            //流对象
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, encrypto, CryptoStreamMode.Write);

            //set return
            StreamWriter sw = new StreamWriter(cs);
            sw.Write(data);
            sw.Flush();
            // FlushFinalBlock writes the last padded block; reading ms before this would drop the
            // tail of the ciphertext.
            cs.FlushFinalBlock();
            sw.Flush();
            // GetBuffer returns the whole internal array, which can be longer than the data, so
            // only the first ms.Length bytes are encoded. Example: 5 ASCII characters pad to one
            // 8-byte block, giving 12 Base64 characters.
            return Convert.ToBase64String(ms.GetBuffer(), 0, (Int32)ms.Length);
        }

        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string Decode(string data)
        {
            // Null and empty input return null rather than an empty string.
            if (data == null || data == "")
                return null;
            //设置密钥及密钥向量

            byte[] bykey = Encoding.ASCII.GetBytes(Key);
            byte[] byiv = Encoding.ASCII.GetBytes(IV);
            // Text that is not valid Base64 throws FormatException here; Decode has no catch, so
            // direct callers see the exception.
            byte[] byEnc = Convert.FromBase64String(data);

            DESCryptoServiceProvider cryptoProvider = new DESCryptoServiceProvider();
            StreamReader srd = new StreamReader(
                  new CryptoStream(new MemoryStream(byEnc),
                  cryptoProvider.CreateDecryptor(bykey, byiv),
                  CryptoStreamMode.Read));
            // A wrong Key or IV can surface as a CryptographicException about padding while the
            // stream is read to its end.
            return srd.ReadToEnd();
        }
    }
}
