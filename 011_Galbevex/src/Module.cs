/*
 * Decrypts a payload made of 128-byte RSA blocks and checks an RSA signature over the plaintext
 * before returning it. ReadRsaParameters rebuilds key parameters from serialized byte arrays. When
 * given a password, it also decrypts the private half with a password-derived AES key.
 * DecryptPayload loads a private decryption key and a public signature key this way, then decrypts
 * and hashes each block and verifies the trailing signature.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;
using System.Data;
using System.Security;
using System.Security.Permissions;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Security.Principal;
using QBFC12Lib;

internal class Module
{
	[FixedAddressValueType]
	internal static int fixedValue;

	[DllImport("kernel32.dll", EntryPoint="GetPrivateProfileString")]
	public static extern uint GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, StringBuilder lpReturnedString, uint nSize, string lpFileName);

	/// <summary>
	/// Used by every formatter here; any type lookup routed through it throws
	/// SerializationException naming the type.
	/// </summary>
	private sealed class RestrictedBinder : SerializationBinder
	{
		public override Type BindToType(string assemblyName, string typeName)
		{
			throw new SerializationException("Unexpected type in key data: " + typeName);
		}
	}

	/// <summary>
	/// Expects exponent then modulus as the first two serialized byte arrays; with a null or empty
	/// pass only these are filled and the private fields stay null.
	/// </summary>
	internal static RSAParameters ReadRsaParameters(byte[] key_data, string pass)
	{
		BinaryFormatter formatter;
		MemoryStream privateStream, keyStream;
		Rijndael rijndael;
		byte[] buffer;
		int length;
		PasswordDeriveBytes deriveBytes;
		RSAParameters result, parameters;
		ICryptoTransform decryptor;

		parameters = default(RSAParameters);
		keyStream=new MemoryStream(key_data);
		formatter = new BinaryFormatter();
		formatter.Binder = new RestrictedBinder();
		parameters.Exponent = formatter.Deserialize(keyStream) as byte[];
		parameters.Modulus = formatter.Deserialize(keyStream) as byte[];
		// Everything after the modulus is one encrypted blob, decrypted with the first 32 bytes
		// PasswordDeriveBytes yields from pass using SHA-256 and no salt.
		if (!string.IsNullOrEmpty(pass))
		{
			length = (int)(keyStream.Length - keyStream.Position);	// Размер зашифрованной части ключа
			buffer = new byte[length];		// Буфер для зашифрованной части ключа
			length = keyStream.Read(buffer, 0, length);
			deriveBytes = new PasswordDeriveBytes(pass, null);	// Инициализация расширителя ответа для Rijndael.
			deriveBytes.HashName="SHA256";
			rijndael = new RijndaelManaged();
			rijndael.KeySize = 256;
			rijndael.IV = new byte[rijndael.BlockSize / 8];
			rijndael.Key = deriveBytes.GetBytes(32);
			decryptor = rijndael.CreateDecryptor();
			buffer = decryptor.TransformFinalBlock(buffer, 0, length);	// Расшифровка
			rijndael.Clear();
			privateStream=new MemoryStream(buffer,false);
			// The decrypted blob holds P, Q, D, InverseQ, DP, DQ in that fixed order.
			parameters.P = formatter.Deserialize(privateStream) as byte[];
			parameters.Q = formatter.Deserialize(privateStream) as byte[];
			parameters.D = formatter.Deserialize(privateStream) as byte[];
			parameters.InverseQ = formatter.Deserialize(privateStream) as byte[];
			parameters.DP = formatter.Deserialize(privateStream) as byte[];
			parameters.DQ = formatter.Deserialize(privateStream) as byte[];
			privateStream.Close();
		}
		keyStream.Close();
		result=parameters;
		return result;
	}

	internal static byte[] DecryptPayload(byte[] input_stream, byte[] decript_key, byte[] signature_key)
	{
		MemoryStream source;
		byte[] block;
		HashAlgorithm hash;
		RSACryptoServiceProvider rsa;
		byte[] hashValue, cipherBlock;
		MemoryStream output;
		byte[] signature;
		string hashName;
		BinaryFormatter formatter;
		byte[] data = null;
		RSAParameters decryptParameters;
		RSAPKCS1SignatureDeformatter deformatter;
		RSAParameters privateParameters, publicParameters, signatureParameters;
		byte[] result;
		string header;

		// The decryption key needs its private fields, so it is read with the password; the
		// signature key is read without one and supplies only exponent and modulus.
		decryptParameters = Module.ReadRsaParameters(decript_key, "<key-password>");
		signatureParameters = Module.ReadRsaParameters(signature_key, null);
		source = new MemoryStream(input_stream);
		formatter = new BinaryFormatter();
		formatter.Binder = new RestrictedBinder();
		header = formatter.Deserialize(source).ToString();
		hashName = formatter.Deserialize(source).ToString();
		// Wraps a fixed 1024-byte array, so writing more plaintext throws NotSupportedException,
		// and because the stream length starts at 1024, ToArray returns all 1024 bytes.
		output = new MemoryStream(new byte[1024]);
		rsa = new RSACryptoServiceProvider(1024);
		privateParameters = default(RSAParameters);
		privateParameters.D = decryptParameters.D.Clone() as byte[];
		privateParameters.DP = decryptParameters.DP.Clone() as byte[];
		privateParameters.DQ = decryptParameters.DQ.Clone() as byte[];
		privateParameters.Exponent = decryptParameters.Exponent.Clone() as byte[];
		privateParameters.InverseQ = decryptParameters.InverseQ.Clone() as byte[];
		privateParameters.Modulus = decryptParameters.Modulus.Clone() as byte[];
		privateParameters.P = decryptParameters.P.Clone() as byte[];
		privateParameters.Q = decryptParameters.Q.Clone() as byte[];
		rsa.ImportParameters(privateParameters);
		cipherBlock = new byte[128];
		// Receives the copy TransformBlock makes of each block; 86 bytes fits the largest OAEP
		// plaintext of a 1024-bit key with SHA-1, 128 minus 42.
		hashValue = new byte[86];
		// Any name other than "MD5" selects SHA-1, and the signature check below makes the same
		// choice.
		if (hashName == "MD5")
		{
			hash = new MD5CryptoServiceProvider();
		}
		else
		{
			hash = new SHA1CryptoServiceProvider();
		}
		hash.Initialize();
		// The last 128 bytes are the signature, so blocks are read only while more than 128
		// remain; for example, 384 bytes after the header yield two blocks, leaving the position
		// exactly 128 from the end.
		while (source.Position < (source.Length - 128L))
		{
			source.Read(cipherBlock, 0, 128);
			block = rsa.Decrypt(cipherBlock, true);
			hash.TransformBlock(block, 0, block.Length, hashValue, 0);
			output.Write(block, 0, block.Length);
		}
		// An empty final block closes the hash, so hashValue now holds the digest of all
		// plaintext.
		hashValue = hash.TransformFinalBlock(hashValue, 0, 0);
		publicParameters = default(RSAParameters);
		publicParameters.Exponent = signatureParameters.Exponent.Clone() as byte[];
		publicParameters.Modulus = signatureParameters.Modulus.Clone() as byte[];
		rsa.ImportParameters(publicParameters);
		deformatter = new RSAPKCS1SignatureDeformatter(rsa);
		// The block buffer is reused to receive the trailing signature, checked against the
		// signature key's public parameters now in rsa.
		signature = cipherBlock;
		source.Read(signature, 0, signature.Length);
		deformatter.SetHashAlgorithm(hashName == "MD5" ? "MD5" : "SHA1");
		// On mismatch both streams are closed and no data is returned.
		if (!deformatter.VerifySignature(hashValue, signature))
		{
			output.Close();
			source.Close();
			throw new CryptographicException("Payload signature does not match its content.");
		}
		data = output.ToArray();
		output.Close();
		source.Close();
		result = data;
		return result;
	}
}
