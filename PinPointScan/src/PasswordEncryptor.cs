/*
 * Turns passwords into hex text and back by running their UTF-8 bytes through a DES transform.
 * Both directions build the transform the same way, so DecryptFromHexString restores what
 * EncryptToHexString produced. GetCryptoTransform builds a new provider on each call from a fixed
 * key string fitted to the cipher's key and IV lengths, and the hex helpers convert between cipher
 * bytes and lowercase two-digit text.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace PinPointScan
{
  class PasswordEncryptor
  {
    /// <summary>
    /// Encrypt password, and turn it into hex string.
    /// </summary>
    /// <param name="str">Password</param>
    /// <returns>Encrypted hex string.</returns>
    internal static string EncryptToHexString(string str)
    {
      ICryptoTransform encryptor = GetCryptoTransform().CreateEncryptor();
      byte[] input = Encoding.UTF8.GetBytes(str);
      MemoryStream msOut = new MemoryStream();
      CryptoStream cs = new CryptoStream(msOut, encryptor, CryptoStreamMode.Write);
      cs.Write(input, 0, input.Length);
      // FlushFinalBlock writes the last PKCS7-padded block, so it must come before ToArray. An
      // empty password still yields one 8-byte block, which is 16 hex characters.
      cs.FlushFinalBlock();
      byte[] bytesOut = msOut.ToArray();
      cs.Close();
      msOut.Close();

      string result = Bytes2HexString(bytesOut);

      return result;
    }

    /// <summary>
    /// Decrypt an encrypted hex string back into the password.
    /// </summary>
    /// <param name="str">Encrypted hex string</param>
    /// <returns>Decrypted password, or the input when it is null or empty.</returns>
    internal static string DecryptFromHexString(string str)
    {
      if (String.IsNullOrEmpty(str))
      {
        return str;
      }

      ICryptoTransform decryptor = GetCryptoTransform().CreateDecryptor();
      byte[] input = HexString2Bytes(str);
      MemoryStream msOut = new MemoryStream();
      CryptoStream cs = new CryptoStream(msOut, decryptor, CryptoStreamMode.Write);
      cs.Write(input, 0, input.Length);
      // Removing the padding here throws CryptographicException if the hex text was not produced
      // with the same key.
      cs.FlushFinalBlock();
      byte[] bytesOut = msOut.ToArray();
      cs.Close();
      msOut.Close();

      string result = Encoding.UTF8.GetString(bytesOut); 

      return result;
    }

    private static DESCryptoServiceProvider GetCryptoTransform()
    {
      string key = "KEY_PLACEHOLDER";
      DESCryptoServiceProvider desProvider = new DESCryptoServiceProvider();
      desProvider.Padding = PaddingMode.PKCS7;
      desProvider.Mode = CipherMode.ECB;
      desProvider.BlockSize = 64;
      byte[] bytes = Encoding.UTF8.GetBytes(key);
      // The key bytes are fitted to the provider's key length, then reused, fitted to the IV
      // length, as the IV.
      desProvider.Key = ResizeBytesArray(bytes, desProvider.Key.Length);
      desProvider.IV = ResizeBytesArray(bytes, desProvider.IV.Length);
      return desProvider;
    }

    private static byte[] ResizeBytesArray(byte[] bytes, int newSize)
    {
      // Create a new byte array.
      byte[] newBytes = new byte[newSize];

      // Input longer than newSize is cut down to its first newSize bytes.
      if (bytes.Length <= newSize)
      {
        // Copy old bytes to new array.
        int i = 0;
        for (; i < bytes.Length; i++)
        {
          newBytes[i] = bytes[i];
        }

        // Fill full with extra full byte count.
        byte fill = (byte)(newBytes.Length  - bytes.Length);
        for (; i < newBytes.Length; i++)
        {
          newBytes[i] = fill;
        }
      }
      else
      {
        // Copy old bytes to new array.
        for (int i = 0; i < newBytes.Length; i++)
        {
          newBytes[i] = bytes[i];
        }
      }

      return newBytes;
    }

    private static string Bytes2HexString(byte[] bytesOut)
    {
      string result = "";
      for (int i = 0; i < bytesOut.Length; i++)
      {
        byte val = bytesOut[i];
        // Convert.ToString gives lowercase hex with no leading zero, so 0x0A becomes "a" and is
        // padded to "0a".
        string strParam = Convert.ToString(val, 16);
        if (strParam.Length == 1)
        {
          strParam = "0" + strParam;
        }
        result += strParam;
      }
      return result;
    }

    private static byte[] HexString2Bytes(string hexstr)
    {
      byte[] b = new byte[(hexstr.Length + 1) / 2];
      int i = 0, j = 0;
      while (i < hexstr.Length)
      {
        // Two characters make each byte, and an odd-length string's last single character becomes
        // its own byte, so "abc" gives 0xAB and 0x0C. Non-hex characters make byte.Parse throw.
        String strParam = hexstr.Substring(i, hexstr.Length - i > 1 ? 2 : 1);
        b[j] = byte.Parse(strParam, System.Globalization.NumberStyles.HexNumber);
        i += 2;
        j++;
      }
      return b;
    }
  }
}
