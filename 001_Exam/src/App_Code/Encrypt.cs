/*
 * Encrypts strings to Base64 with a Rijndael instance whose key and IV come from
 * PasswordDeriveBytes over a fixed prefix joined to a caller key, and also makes uppercase hex MD5
 * digests. The constructor sets the algorithm and both key strings that the other methods read.
 * GetEncryptPassword passes the stored key to Encrypting.
 */
using System;
using System.IO;
using System.Reflection.Emit;
using System.Security.Cryptography;
using System.Text;

namespace Exam.App_Code
{
    public class Encrypt
    {
        private SymmetricAlgorithm pCrpSvc;
        private string myKey;
        private string key;
        /// <summary>
        /// The same _source and _key always give the same output, because the key and IV are
        /// derived deterministically. For example, "ab" is 4 UTF-16 bytes, which FlushFinalBlock
        /// pads to one 16-byte block, giving 24 Base64 characters.
        /// </summary>
        public string Encrypting(string _source, string _key)
        {
            try
            {
                Byte[] bytes = Encoding.Unicode.GetBytes(_source);
                MemoryStream ms = new MemoryStream();
                // Key and IV are rewritten on the shared instance on every call.
                pCrpSvc.Key = getLegalKey(pCrpSvc, _key);
                pCrpSvc.IV = getLegalIV(pCrpSvc, _key);
                CryptoStream cs_io = new CryptoStream(ms, pCrpSvc.CreateEncryptor(), CryptoStreamMode.Write);
                cs_io.Write(bytes, 0, bytes.Length);
                cs_io.FlushFinalBlock();
                cs_io.Close();
                return Convert.ToBase64String(ms.ToArray());
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as ApplicationException carrying only the original
                // message.
                throw new ApplicationException(ex.Message);
            }
        }
        private byte[] getLegalIV(SymmetricAlgorithm pCrpSvc, string _key)                  //获得加密向量
        {
            string sTemp = myKey + _key;
            pCrpSvc.GenerateIV();
            // The length is read from the algorithm so the derived IV fits its block size, which
            // is 16 bytes with Rijndael's defaults.
            int Length = pCrpSvc.IV.Length;
            var derivedPasswordBytes = new PasswordDeriveBytes(sTemp,
                Encoding.ASCII.GetBytes("SALT_PLACEHOLDER"));
            return derivedPasswordBytes.GetBytes(Length);
        }

        private byte[] getLegalKey(SymmetricAlgorithm pCrpSvc, string _key)
        {
            string sTemp = myKey + _key;
            pCrpSvc.GenerateKey();
            // With Rijndael's default key size this is 32 bytes.
            int Length = pCrpSvc.Key.Length;
            var derivedPasswordBytes = new PasswordDeriveBytes(sTemp,
                Encoding.ASCII.GetBytes("SALT_PLACEHOLDER"));
            return derivedPasswordBytes.GetBytes(Length);
        }

        /// <summary>
        /// Hashes the UTF-16 bytes of str and writes each of the 16 digest bytes as two uppercase
        /// hex digits, so 0x0A becomes "0A", giving 32 characters.
        /// </summary>
        public string Md532(string str)
        {
            MD5CryptoServiceProvider crypto = new MD5CryptoServiceProvider();
            StringBuilder sb = new System.Text.StringBuilder();
            Byte[] bytePassword = crypto.ComputeHash(Encoding.Unicode.GetBytes(str));
            for (int i = 0; i < bytePassword.Length; i++)
            {
                sb.AppendFormat("{0:X2}", bytePassword[i]);
            }
            return sb.ToString();
        }

        public string GetEncryptPassword(string password)
        {
            return Encrypting(password, key);
        }

        public Encrypt()
        {
            pCrpSvc = Rijndael.Create();
            myKey = "2010110025";
            key = "12345678";
        }
    }
}
