using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace MailingDeliver
{
    /// <summary>DES暗号化(キーワードから鍵を作り、Base64文字列にする)</summary>
    public class Cls_dsEncrypt
    {
        private byte[] _Key;

        public Cls_dsEncrypt(string Arg_strKey)
        {
            // DESの鍵は8バイト
            _Key = new byte[8];
            byte[] bKey = Encoding.UTF8.GetBytes(Arg_strKey);
            Array.Copy(bKey, _Key, Math.Min(bKey.Length, _Key.Length));
        }

        public string Encrypt(string Arg_str)
        {
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            des.Key = _Key;
            des.IV = _Key;
            byte[] bData = Encoding.UTF8.GetBytes(Arg_str);
            using (MemoryStream ms = new MemoryStream())
            {
                using (CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    cs.Write(bData, 0, bData.Length);
                }
                return Convert.ToBase64String(ms.ToArray());
            }
        }
    }
}
