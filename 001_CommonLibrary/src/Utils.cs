using System;
using System.Text;
using CommonLibrary;

/// <summary>
/// Size texts and small string helpers.
/// </summary>
public static class Utils
{
    public enum SizeIn
    {
        Auto = 0,
        Bytes,
        KB,
        MB,
        GB
    }

    private const long KB = 1024;
    private const long MB = KB * 1024;
    private const long GB = MB * 1024;

    /// <summary>
    /// Auto takes the largest unit the size reaches: 1536 gives "1.5 Kb", 65536 with Bytes
    /// gives "65536 Byte(s)". Units other than bytes keep up to two decimals.
    /// </summary>
    public static string SizeToStr(this long size, SizeIn sizeIn = SizeIn.Auto)
    {
        if (sizeIn == SizeIn.Auto)
        {
            long abs = Math.Abs(size);
            sizeIn = abs >= GB ? SizeIn.GB : abs >= MB ? SizeIn.MB : abs >= KB ? SizeIn.KB : SizeIn.Bytes;
        }
        switch (sizeIn)
        {
            case SizeIn.GB:
                return string.Format(Strings.UTILS_GB, Math.Round((double)size / GB, 2));
            case SizeIn.MB:
                return string.Format(Strings.UTILS_MB, Math.Round((double)size / MB, 2));
            case SizeIn.KB:
                return string.Format(Strings.UTILS_KB, Math.Round((double)size / KB, 2));
            default:
                return string.Format(Strings.UTILS_BYTES, size);
        }
    }

    /// <summary>
    /// No size gives an empty text.
    /// </summary>
    public static string SizeToStr(long? size, SizeIn sizeIn = SizeIn.Auto)
    {
        return size.HasValue ? SizeToStr(size.Value, sizeIn) : string.Empty;
    }

    /// <summary>
    /// Drops the characters a Windows file name cannot hold (control characters and
    /// \ / : * ? " &lt; &gt; |); dots, spaces and letters of any script stay. Null gives "".
    /// </summary>
    public static string RemoveSpecialCharacters(string str)
    {
        if (string.IsNullOrEmpty(str)) return string.Empty;
        StringBuilder sb = new StringBuilder(str.Length);
        foreach (char c in str)
        {
            if (c < ' ' || "\\/:*?\"<>|".IndexOf(c) >= 0) continue;
            sb.Append(c);
        }
        return sb.ToString();
    }

    public static string ToFirstUpper(this string str)
    {
        if (string.IsNullOrEmpty(str)) return str;
        return char.ToUpper(str[0]) + str.Substring(1);
    }
}
