/*
 * Encrypts UTF-8 text with DES and returns Base64, and reverses the process. Both directions go
 * through Transform, which derives one 8-byte key and uses it as both key and initialization
 * vector, with the provider's default mode and padding.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Norsalia.Utils {
	/// <summary>
	/// 加密帮助类。
	/// </summary>
	public class CryptoHelper {
		private CryptoHelper() {
		}

		/// <summary>
		/// DES 加密，返回 Base64 文本。密钥取其 UTF-8 字节的前8个，不足补0，同时用作初始向量。
		/// </summary>
		public static string DesEncrypt(string text, string key) {
			byte[] data = Encoding.UTF8.GetBytes(text);
			return Convert.ToBase64String(Transform(data, key, true));
		}

		/// <summary>
		/// DES 解密 DesEncrypt 的结果；密钥不对时抛出 CryptographicException 或返回别的文本。
		/// </summary>
		public static string DesDecrypt(string cipher, string key) {
			byte[] data = Convert.FromBase64String(cipher);
			return Encoding.UTF8.GetString(Transform(data, key, false));
		}

		private static byte[] Transform(byte[] data, string key, bool encrypt) {
			byte[] desKey = new byte[8];
			byte[] keyBytes = Encoding.UTF8.GetBytes(key);
			// The key "abc" gives the bytes a, b, c and five zeros. Longer keys are cut at 8
			// bytes, which can split a multi-byte UTF-8 character.
			Array.Copy(keyBytes, desKey, Math.Min(8, keyBytes.Length));
			using(DESCryptoServiceProvider des = new DESCryptoServiceProvider())
			using(ICryptoTransform transform = encrypt ? des.CreateEncryptor(desKey, desKey) : des.CreateDecryptor(desKey, desKey)) {
				// TransformFinalBlock handles the whole buffer in one call, adding padding when
				// encrypting and removing it when decrypting.
				return transform.TransformFinalBlock(data, 0, data.Length);
			}
		}
	}
}
