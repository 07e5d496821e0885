/*
 * Stores integers in PlayerPrefs with both the key name and the value DES-encrypted under a fixed
 * key string.
 */
using UnityEngine;

public class DataBinding : MonoBehaviour {

	private static string keyString = "KEY_PHLD";
	//存储数据并加密。
	public static void SetInt(string name, int num) {
		string names = StringEncryption.EncryptDES(name,keyString);
		string nums = StringEncryption.EncryptDES(num.ToString(),keyString);
		PlayerPrefs.SetString(names, nums);
		// Writes to disk on every call.
		PlayerPrefs.Save();
	}

	//读取GameShop去相应的信息
	public static int GetInt(string name) {
		int result = -1000;
		string names = StringEncryption.EncryptDES(name,keyString);
		// TryParse sets result to 0 whenever the decrypted text is not a number, so a missing or
		// corrupt entry reads as 0, never -1000.
		int.TryParse(StringEncryption.DecryptDES(PlayerPrefs.GetString(names),keyString),out result);
		return result;
	}

}
