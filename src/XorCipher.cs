/// <summary>
/// Transforms data in place and returns that same array. Each byte is XORed with key[1], with the
/// previous input byte plus 3, and with a byte from a linear congruential generator seeded by
/// key[0], key[2] and the length.
/// </summary>
internal static class XorCipher
{
  public static byte[] ApplyKeyStream(byte[] key, byte[] data)
  {
    byte keyByte = key[1];
    int length = data.Length;
    byte previous = (byte)((length + 11) ^ (keyByte + 7));
    uint seed = (key[0] | (uint)key[2] << 8) + ((uint)previous << 3);
    ushort random = 0;
    for (int i = 0; i < length; i++)
    {
      if ((i & 1) == 0)
      {
        seed = seed * 214013u + 2531011u;
        random = (ushort)(seed >> 16);
      }
      byte randomByte = (byte)random;
      random >>= 8;
      byte current = data[i];
      data[i] = (byte)(current ^ keyByte ^ (previous + 3) ^ randomByte);
      previous = current;
    }
    return data;
  }
}
