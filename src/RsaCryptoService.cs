/*
 * Wraps RSA work done by the shared fileOps instance. EncryptText encrypts ASCII text with the key
 * that fjo returns. VerifySignature checks a signature over the text wrapped in fixed markers.
 * DecryptText rebuilds a private key from transformed key text before decrypting. Cryptographic
 * failures become false or an empty string rather than exceptions.
 */
using System.Security.Cryptography;
using System.Text;

internal sealed class RsaCryptoService
{
	private FileOps fileOps = new FileOps();

	internal string EncryptText(string plainText)
	{
		RSAParameters dsaOprv = this.fileOps.fjo();
		ASCIIEncoding asciiEncoding = AsciiEncodingFactory.qan();
		byte[] data = ByteConverter.prl(asciiEncoding, plainText);
		// The encrypted bytes go through Base64Encoder.qct and then SelfInstanceHolder541.scl
		// before being returned.
		return SelfInstanceHolder541.scl(Base64Encoder.qct(fileOps.fjm(data, dsaOprv, false)));
	}

	internal bool VerifySignature(string text, string signature)
	{
		// Signatures shorter than five characters are rejected before any decoding.
		if (signature.Length < 5)
		{
			return false;
		}
		int zero = 0;
		int one = 1;
		int two = 2;
		int four = 4;
		// The digits join in the order two, zero, one, four, so the text is framed by the same
		// marker plus "2014" on each side; checked(two + two) gives the final 4.
		string salted = StringTable.GetString(23613) + two.ToString() + zero.ToString() + one.ToString() + four.ToString()
			+ text
			+ StringTable.GetString(23613) + two.ToString() + zero.ToString() + one.ToString() + checked(two + two).ToString();
		byte[] data = ByteConverter.prl(AsciiEncodingFactory.qan(), salted);
		byte[] signatureBytes = SelfInstanceHolder004.qmz(signature);
		bool result;
		try
		{
			// Only a CryptographicException from fjq is turned into false; other exceptions still
			// propagate to the caller.
			result = fileOps.fjq(data, signatureBytes);
		}
		catch (CryptographicException)
		{
			result = false;
		}
		return result;
	}

	internal string DecryptText(string cipherText)
	{
		ASCIIEncoding encoding = AsciiEncodingFactory.qan();
		string result = "";
		int zero = 0;
		int one = 1;
		int two = 2;
		int three = 3;
		try
		{
			if (cipherText.Length < 5)
			{
				return "";
			}
			byte[] data = SelfInstanceHolder004.qmz(cipherText);
			string keyName = FormatJoiner.phc(StringTable.GetString(88505), zero.ToString(), StringTable.GetString(88423), three.ToString());
			string password = StringTable.GetString(83907) + one.ToString() + two.ToString()
				+ StringTable.GetString(83886) + three.ToString()
				+ StringTable.GetString(83882) + zero.ToString()
				+ StringTable.GetString(83879) + three.ToString();
			KeyedTransform transform = new KeyedTransform(keyName, password);
			string keyText = StringTable.GetString(83873);
			// The stored key text is transformed with the assembled name and password before fjp
			// parses it into RSA parameters.
			keyText = transform.fka(keyText);
			RSAParameters privkey = fileOps.fjp(keyText);
			byte[] decrypted = fileOps.fjn(data, privkey, false);
			result = BytesToTextDecoder.pmw(encoding, decrypted);
		}
		catch (CryptographicException)
		{
			// A cryptographic failure returns the same empty string as input that is too short, so
			// callers cannot tell the two apart.
			return "";
		}
		return result;
	}
}
