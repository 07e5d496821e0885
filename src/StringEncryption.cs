using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// DES encryption of saved names and values (DataBinding). The IV is fixed, so a name always
/// encrypts to the same text and can serve as a PlayerPrefs key.
/// </summary>
public static class StringEncryption
{
	static readonly byte[] Iv = { 0x12, 0x34, 0x56, 0x78, 0x90, 0xAB, 0xCD, 0xEF };

	static DES Create(string key)
	{
		DES des = DES.Create();
		des.Key = Encoding.UTF8.GetBytes(key.Substring(0, 8));
		des.IV = Iv;
		return des;
	}

	public static string EncryptDES(string text, string key)
	{
		using (DES des = Create(key))
		{
			byte[] plain = Encoding.UTF8.GetBytes(text);
			return Convert.ToBase64String(des.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length));
		}
	}

	/// <summary>Returns "" for an empty or broken text.</summary>
	public static string DecryptDES(string text, string key)
	{
		try
		{
			using (DES des = Create(key))
			{
				byte[] cipher = Convert.FromBase64String(text);
				return Encoding.UTF8.GetString(des.CreateDecryptor().TransformFinalBlock(cipher, 0, cipher.Length));
			}
		}
		catch (Exception)
		{
			return "";
		}
	}
}
