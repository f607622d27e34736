/// <summary>
/// Encodes a string to bytes by XOR with a key repeated over its length, one byte per character,
/// and Decode reverses it by XOR with the same key starting from its first character.
/// </summary>
public class SimpleEncryption
{
    public static byte[] Encode(string strClear, string strKey)
    {
        int i, key_index;
        byte[] bData = new byte[strClear.Length];
        bData.Initialize();

        key_index = 0;

        for (i = 0; i < strClear.Length; i++)
        {
            // Casting the char to sbyte keeps only its low 8 bits, and an empty key throws here
            // when the input is non-empty.
            bData[i] = (byte)Module.Encrypt((sbyte)strClear[i], (sbyte)strKey[key_index]);
            key_index++;
            if (key_index == strKey.Length) key_index = 0; // wrap at end of key
        }

        return bData;
    }

    public static string Decode(byte[] bData, string strKey)
    {
        int key_index;
        int i;
        System.Text.StringBuilder strBuilder = null;

        strBuilder = new System.Text.StringBuilder(bData.Length);

        key_index = 0;
        for (i = 0; i < bData.Length; i++)
        {
            // Going through byte gives a char from 0 to 255, so text from Encode comes back
            // unchanged only if its characters were in that range.
            strBuilder.Append( (char)(byte)Module.Decrypt((sbyte)bData[i], (sbyte)strKey[key_index]) );
            key_index++;
            if (key_index == strKey.Length) key_index = 0; // wrap at end of key
        }

        string strResult = strBuilder.ToString();

        return strResult;
    }
}

/// <summary>
/// XOR undoes itself, so Encrypt and Decrypt compute the same thing: 0x41 ^ 0x20 is 0x61, and 0x61
/// ^ 0x20 is 0x41 again.
/// </summary>
internal class Module
{
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static sbyte Encrypt(sbyte clear, sbyte key) { return (sbyte)(clear ^ key); }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static sbyte Decrypt(sbyte data, sbyte key) { return (sbyte)(data ^ key); }
}
