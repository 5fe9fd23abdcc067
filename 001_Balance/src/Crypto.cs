/*
 * Makes a DSA signature over data with a private key blob and checks one against a public key
 * blob, passing signatures as strings.
 */
using System.Security.Cryptography;

public static class Crypto 
{ 
	public static string GenerateDsaSignature(byte[] privateDsaCspBlob, byte[] inputData)
	{
		var csp = new DSACryptoServiceProvider();
		csp.ImportCspBlob(privateDsaCspBlob);
		return csp.SignData(inputData).ToBase64String();
	}

	public static bool VerifyDsaSignature(byte[] publicDsaCspBlob, byte[] inputData, string signature)
	{
		var csp = new DSACryptoServiceProvider();
		csp.ImportCspBlob(publicDsaCspBlob);
		// The signature string is turned back into bytes for VerifyData, so it must be encoded the
		// way GenerateDsaSignature encodes it.
		return csp.VerifyData(inputData, signature.ToBytesFromBase64());
	}
}
