using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// File writing, the reversible encoding of the stored login, and the RSA calls RsaCryptoService
/// makes. The program's own key pair is not in the code: fjo hands out one made for this run.
/// </summary>
internal sealed class FileOps
{
    private static readonly RSAParameters Key = new RSACryptoServiceProvider(1024).ExportParameters(true);

    internal static void WriteToFile(MemoryStream buffer, string path) => File.WriteAllBytes(path, buffer.ToArray());

    internal static string fjr(string text) => Convert.ToBase64String(Encoding.UTF8.GetBytes(text ?? ""));

    internal static string fjs(string text) => Encoding.UTF8.GetString(Convert.FromBase64String(text ?? ""));

    internal RSAParameters fjo() => Key;

    internal RSAParameters fjp(string keyXml)
    {
        using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
        {
            rsa.FromXmlString(keyXml);
            return rsa.ExportParameters(true);
        }
    }

    internal byte[] fjm(byte[] data, RSAParameters key, bool oaep)
    {
        using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
        {
            rsa.ImportParameters(key);
            return rsa.Encrypt(data, oaep);
        }
    }

    internal byte[] fjn(byte[] data, RSAParameters key, bool oaep)
    {
        using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
        {
            rsa.ImportParameters(key);
            return rsa.Decrypt(data, oaep);
        }
    }

    internal bool fjq(byte[] data, byte[] signature)
    {
        using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
        {
            rsa.ImportParameters(Key);
            return rsa.VerifyData(data, new SHA1CryptoServiceProvider(), signature);
        }
    }
}
