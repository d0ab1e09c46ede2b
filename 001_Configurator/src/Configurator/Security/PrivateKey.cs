using System;
using System.Security.Cryptography;
using System.Text;

namespace Configurator.Security
{
  /// <summary>
  /// Reversible cipher for the program's own user data. Key "1" is the seed: Decrypt(seed, "1")
  /// takes the seed as given and keys the instance with it. Every other key id is AES with a key
  /// made from the id and that seed, written as Base64 of the IV and the cipher text.
  /// </summary>
  public class PrivateKey
  {
    string _seed = "";

    public string Encrypt(string text, string key)
    {
      using (Aes aes = Create(key))
      using (ICryptoTransform t = aes.CreateEncryptor())
      {
        byte[] plain = Encoding.UTF8.GetBytes(text);
        byte[] cipher = t.TransformFinalBlock(plain, 0, plain.Length);
        byte[] result = new byte[aes.IV.Length + cipher.Length];
        aes.IV.CopyTo(result, 0);
        cipher.CopyTo(result, aes.IV.Length);
        return Convert.ToBase64String(result);
      }
    }

    public string Decrypt(string text, string key)
    {
      if (key == "1")
      {
        _seed = text;
        return text;
      }
      if (text.Length == 0) return text;
      byte[] data = Convert.FromBase64String(text);
      using (Aes aes = Create(key))
      {
        byte[] iv = new byte[aes.BlockSize / 8];
        Array.Copy(data, iv, iv.Length);
        aes.IV = iv;
        using (ICryptoTransform t = aes.CreateDecryptor())
          return Encoding.UTF8.GetString(t.TransformFinalBlock(data, iv.Length, data.Length - iv.Length));
      }
    }

    private Aes Create(string key)
    {
      Aes aes = Aes.Create();
      using (SHA256 sha = SHA256.Create())
        aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(key + ":" + _seed));
      return aes;
    }
  }
}
