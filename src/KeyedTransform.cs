using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>Decrypts Base64 text with a TripleDES key derived from a key name and a password.</summary>
internal sealed class KeyedTransform
{
    private readonly string keyName;
    private readonly string password;

    internal KeyedTransform(string keyName, string password)
    {
        this.keyName = keyName;
        this.password = password;
    }

    internal string fka(string text)
    {
        using (Rfc2898DeriveBytes derive = new Rfc2898DeriveBytes(password, Encoding.UTF8.GetBytes(keyName.PadRight(8))))
        using (TripleDES des = TripleDES.Create())
        {
            des.Key = derive.GetBytes(24);
            des.IV = derive.GetBytes(8);
            byte[] data = Convert.FromBase64String(text);
            return Encoding.UTF8.GetString(des.CreateDecryptor().TransformFinalBlock(data, 0, data.Length));
        }
    }
}
