/*
 * Turns integer ids into strings read from one embedded manifest resource, caching and interning
 * each result under a lock on the cache. On the first miss it opens the resource, reads a header
 * that gives either one shared key or a key length, and takes the assembly's public key token.
 * Each lookup XORs the id into a byte offset, reads an optional key and a length word, then passes
 * the bytes through XorCipher and, when a token exists, through rotated token bytes. A state value
 * built from the calling frame decides whether the decoded text or a hex number is returned.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;

internal static class StringResources
{
  internal static string LoadString(int id)
  {
    return RALRATRO.StringResources.LoadString(id);
  }

  private static BinaryReader reader;
  private static byte[] sharedKey;
  private static short keyLength;
  private static int state;
  private static byte[] publicKeyToken;
  /// <summary>
  /// 895 is both the initial capacity and the count at which the reader is released.
  /// </summary>
  private static readonly Dictionary<int, string> cache = new Dictionary<int, string>(895);

  [MethodImpl(MethodImplOptions.NoInlining)]
  internal static string GetString(int id)
  {
    string result;
    Monitor.Enter(cache);
    try
    {
      if (cache.TryGetValue(id, out result))
        return result;
      if (reader == null)
      {
        Assembly assembly = Assembly.GetExecutingAssembly();
        state = 1610370;
        Stream stream = assembly.GetManifestResourceStream("\u2006\u2007\u2006\u2007\u2007\u2000\u2004\u2002\u2008\u2000");
        // Without the table every id gets its own placeholder, a valid name and Guid text.
        if (stream == null)
        {
          result = "f" + id.ToString("x31");
          cache.Add(id, result);
          return result;
        }
        // On an ordinary call the XORs cancel in pairs, 6471 with 6503 and 128 with 160, so the
        // masking below turns 1610370 into 1607814. A calling frame whose declaring type is
        // RuntimeMethodHandle adds 32 and ends at 1607846.
        int frameIndex = 1;
        StackTrace stackTrace = new StackTrace(frameIndex, false);
        state ^= 6470 | frameIndex;
        frameIndex--;
        StackFrame frame = stackTrace.GetFrame(frameIndex);
        MethodBase method = frame != null ? frame.GetMethod() : null;
        state ^= frameIndex + 128;
        Type declaringType = method != null ? method.DeclaringType : null;
        if (frame == null)
          state ^= 219315;
        bool suspicious = declaringType == typeof(RuntimeMethodHandle);
        state ^= 160;
        if (!suspicious)
        {
          suspicious = declaringType == null;
          if (suspicious)
            state ^= 219283;
        }
        if (suspicious)
          state ^= 32;
        state ^= 6502 | frameIndex + 1;
        reader = new BinaryReader(stream);
        short headerLength = (short)(reader.ReadInt16() ^ -25455);
        if (headerLength == 0)
          keyLength = (short)(reader.ReadInt16() ^ 29880);
        else
          sharedKey = reader.ReadBytes(headerLength);
        AssemblyName assemblyName;
        try
        {
          assemblyName = assembly.GetName();
        }
        catch
        {
          assemblyName = new AssemblyName(assembly.FullName);
        }
        publicKeyToken = assemblyName.GetPublicKeyToken();
        if (publicKeyToken != null && publicKeyToken.Length == 0)
          publicKeyToken = null;
        state = (state & 268435314) ^ 6788;
      }

      int position = id ^ -853255427;
      reader.BaseStream.Position = position;
      byte[] key;
      if (sharedKey != null)
      {
        key = sharedKey;
      }
      else
      {
        short length = keyLength == -1 ? (short)(reader.ReadInt16() ^ -12305 ^ position) : keyLength;
        key = length == 0 ? null : reader.ReadBytes(length);
      }
      int dataLength = reader.ReadInt32() ^ position ^ -518488875;
      // A set high bit means one byte per character, so 0x80000005 reads five bytes and widens
      // them to five chars.
      bool singleByte = (dataLength & int.MinValue) != 0;
      if (singleByte)
        dataLength &= int.MaxValue;
      byte[] data = XorCipher.ApplyKeyStream(key, reader.ReadBytes(dataLength));
      if ((publicKeyToken != null) != (state != 1607814))
      {
        for (int i = 0; i < dataLength; i++)
        {
          byte tokenByte = publicKeyToken[i & 7];
          // Rotates the token byte left by three bits, so 0x81 becomes 0x0C.
          tokenByte = (byte)(tokenByte << 3 | tokenByte >> 5);
          data[i] = (byte)(data[i] ^ tokenByte);
        }
      }
      int check = state - 12;
      if (singleByte && check == 1607802)
      {
        char[] chars = new char[dataLength];
        for (int i = 0; i < dataLength; i++)
          chars[i] = (char)data[i];
        result = new string(chars);
      }
      else
      {
        result = Encoding.Unicode.GetString(data, 0, data.Length);
      }
      check += (127 + (check & 3)) << 5;
      // From 1607814, check starts at 1607802 and grows by 4128 to 1611930, which keeps the
      // decoded text.
      if (check != 1611930)
        result = ((id + dataLength) ^ 936568 ^ (check & 1293)).ToString("X");
      result = string.Intern(result);
      cache.Add(id, result);
      // At 895 entries the reader and keys are released; the cache stays, and any later miss
      // reopens the stream.
      if (cache.Count == 895)
      {
        reader.Close();
        reader = null;
        publicKeyToken = null;
        sharedKey = null;
      }
      return result;
    }
    finally
    {
      Monitor.Exit(cache);
    }
  }
}
