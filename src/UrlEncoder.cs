/*
 * Performs form-style URL encoding. The text is turned into bytes with a chosen encoding, UTF-8 by
 * default. Each byte that is not an unreserved ASCII character becomes a percent sign and two
 * lowercase hex digits, and spaces become plus signs. The resulting bytes are read back as ASCII
 * text.
 */
using System.Text;

internal sealed class UrlEncoder
{
    public UrlEncoder()
    {
    }

    public static string UrlEncode(string text)
    {
        if (text == null)
        {
            return null;
        }

        return UrlEncodeWith(text, Encoding.UTF8);
    }

    public static string UrlEncodeWith(string text, Encoding encoding)
    {
        if (text == null)
        {
            return null;
        }

        Encoding aSCII = Encoding.ASCII;
        return aSCII.GetString(GetEncodedBytes(text, encoding));
    }

    public static byte[] GetEncodedBytes(string text, Encoding encoding)
    {
        if (text == null)
        {
            return null;
        }

        byte[] bytes = encoding.GetBytes(text);
        return EncodeBytes(bytes, 0, bytes.Length, false);
    }

    private static byte[] EncodeBytes(byte[] bytes, int offset, int count, bool alwaysCreate)
    {
        int spaces = 0;
        int unsafeChars = 0;
        for (int index = 0; index < count; index++)
        {
            char current = (char)bytes[offset + index];
            if (current == ' ')
            {
                spaces++;
            }
            else if (!IsUnreservedChar(current))
            {
                unsafeChars++;
            }
        }

        // When every byte is already unreserved, the input array itself is returned and no copy is
        // made.
        if (!alwaysCreate && spaces == 0 && unsafeChars == 0)
        {
            return bytes;
        }

        // Spaces stay one byte ('+') and every other unsafe byte grows to three, so "a b/" needs 4
        // + 1*2 = 6 bytes and becomes "a+b%2f".
        byte[] encoded = new byte[count + unsafeChars * 2];
        int position = 0;
        for (int index = 0; index < count; index++)
        {
            byte value = bytes[offset + index];
            char current = (char)value;
            if (IsUnreservedChar(current))
            {
                encoded[position++] = value;
                continue;
            }

            if (current == ' ')
            {
                encoded[position++] = 43;
                continue;
            }

            encoded[position++] = 37;
            // High nibble first, then low nibble; the UTF-8 byte 0xC3 gives 'c' then '3'.
            encoded[position++] = (byte)ToHexChar(((int)value >> 4) & 0xF);
            encoded[position++] = (byte)ToHexChar(value & 0xF);
        }

        return encoded;
    }

    internal static bool IsUnreservedChar(char value)
    {
        if (value < 'a' || value > 'z')
        {
            if (value < 'A' || value > 'Z')
            {
                if (value < '0' || value > '9')
                {
                    // Only ASCII letters, digits and - _ . * ! ' ( ) pass through unchanged; a
                    // space and every other byte count as not unreserved.
                    if (value != '-' && value != '_' && value != '.' && value != '*' && value != '!' && value != '\'' && value != '(' && value != ')')
                    {
                        return false;
                    }
                }
            }
        }

        return true;
    }

    internal static char ToHexChar(int value)
    {
        if (value <= 9)
        {
            // 48 is '0' and 97 is 'a', so 0..9 map to digits and 10..15 to lowercase a..f, e.g. 11
            // gives 'b'.
            return (char)(value + 48);
        }

        return (char)(value - 10 + 97);
    }
}
