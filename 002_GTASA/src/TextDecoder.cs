/*
 * Static string helpers: DecodeBase64 reads Base64 bytes as UTF-16 little-endian text,
 * ComplementChars maps each character to 255 minus its byte value, and the remaining methods do
 * nothing or return constants.
 */
using System;

internal partial class TextDecoder
{
    internal static void IgnoreFlag(bool l)
    {
    }


    internal static string ComplementChars(string value)
    {
        var sb = "";
        for (var i = 0; i < value.Length; i++)
        {
            // The byte cast keeps only the low 8 bits, so 'A' (65) becomes 190.
            sb += (char)(255 - (byte)value[i]);
        }

        return sb;
    }

    internal static string DecodeBase64(string value)
    {
        var b = Convert.FromBase64String(value);
        return System.Text.Encoding.Unicode.GetString(b, 0, b.Length);
    }

    internal static int ReturnZero()
    {
        return 0;
    }

    internal static object ReturnNull() => null;

    internal static void Noop()
    {
    }
}
