/*
 * Decrypts Base64 strings with a Rijndael decryptor built once in the static constructor from
 * three GUIDs read through StringResources; any input that is empty or fails to decode or decrypt
 * is returned unchanged.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

internal sealed class StringCipher
{
    private static SymmetricAlgorithm _rijndael;
    private static ICryptoTransform _decrTrans;
    private static Guid[] _ky;

    static StringCipher()
    {
        _ky = new Guid[3]
        {
            new Guid(StringResources.GetString(-853270793)),
            new Guid(StringResources.GetString(-853270840)),
            new Guid(StringResources.GetString(-853270883))
        };
        _rijndael = new RijndaelManaged();
        PasswordDeriveBytes passwordDeriveBytes = new PasswordDeriveBytes(GetDerivedKeyBytes(32), null);
        // Key and IV come from one PasswordDeriveBytes stream, so the key must be taken first;
        // with default sizes this is 32 key bytes then 16 IV bytes.
        _rijndael.Key = passwordDeriveBytes.GetBytes(_rijndael.KeySize/8);
        _rijndael.IV = passwordDeriveBytes.GetBytes(_rijndael.BlockSize/8);
        _decrTrans = _rijndael.CreateDecryptor();
    }

    private static byte[] GetDerivedKeyBytes(int keyByteSize)
    {
        byte[] numArray = new byte[keyByteSize];
        for (int index = 0; index < numArray.Length; ++index)
        {
            // Byte i is taken from GUID i mod 3 at position i mod 16; for example index 17 uses
            // byte 1 of the third GUID.
            int num1 = index%_ky.Length;
            int num2 = index%16;
            numArray[index] = _ky[num1].ToByteArray()[num2];
        }
        return numArray;
    }

    internal static string Decrypt(string input)
    {
        if (input == string.Empty)
            return input;
        try
        {
            byte[] buffer = Convert.FromBase64String(input);
            using (MemoryStream memoryStream = new MemoryStream(buffer))
            {
                byte[] numArray = new byte[2048];
                using (CryptoStream cryptoStream = new CryptoStream(memoryStream, _decrTrans, CryptoStreamMode.Read))
                    return Encoding.UTF8.GetString(numArray, 0, cryptoStream.Read(numArray, 0, numArray.Length));
            }
        }
        catch (Exception)
        {
        }
        return input;
    }
}
