/*
 * Converts Base64 input to bytes, then reads those bytes as UTF-16 little-endian text.
 */
using System;

internal partial class TextDecoder
{
    //Decode string Function
    internal static string DecodeBase64String(string toDecode)
    {
        byte[] b = Convert.FromBase64String(toDecode);
        return System.Text.Encoding.Unicode.GetString(b, 0, b.Length);
    }
}
