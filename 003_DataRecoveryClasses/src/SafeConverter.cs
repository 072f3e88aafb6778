using System;

/// <summary>
/// This class handle protected convert of bytes
/// </summary>
public static class SafeConverter
{
    /// <summary>
    /// Convert the bytes between [startindex,startindex+1] into a ushort.
    /// </summary>
    /// <param name="value">The array must not be null and the array's length minus startindex must be greater than or equal to 2. Otherwise return a 0.</param>
    /// <param name="startindex">The position where we want to convert the value</param>
    /// <returns>Result of the conversion.</returns>
    public static UInt16 ToUInt16(this byte[] value, int startindex)
    {
        UInt16 res = 0;
        try
        {
            // This check alone does not guarantee two readable bytes. When startindex equals the
            // length or one less, BitConverter throws and the catch turns that into 0.
            if (value != null && value.Length >= startindex)
            {
                res = BitConverter.ToUInt16(value, startindex);
            }
        }
        catch { }
        return res;
    }
    /// <summary>
    /// Convert the bytes between [startindex,startindex+3] into a uint.
    /// </summary>
    /// <param name="value">The array must not be null and the array's length minus startindex must be greater than or equal to 4. Otherwise return a 0.</param>
    /// <param name="startindex">The position where we want to convert the value</param>
    /// <returns>Result of the conversion.</returns>
    public static UInt32 ToUInt32(this byte[] value, int startindex)
    {
        UInt32 res = 0;
        try
        {
            // An array with fewer than four bytes from startindex falls through to the catch and
            // returns 0.
            if (value != null && value.Length >= startindex)
            {
                res = BitConverter.ToUInt32(value, startindex);
            }
        }
        catch { }
        return res;
    }
    /// <summary>
    /// Convert the bytes between [startindex,startindex+7] into a ulong.
    /// </summary>
    /// <param name="value">The array must not be null and the array's length minus startindex must be greater than or equal to 8. Otherwise return a 0.</param>
    /// <param name="startindex">The position where we want to convert the value</param>
    /// <returns>Result of the conversion.</returns>
    public static UInt64 ToUInt64(this byte[] value, int startindex)
    {
        UInt64 res = 0;
        try
        {
            // This needs eight bytes from startindex. Anything shorter returns 0 through the
            // catch.
            if (value != null && value.Length >= startindex)
            {
                res = BitConverter.ToUInt64(value, startindex);
            }
        }
        catch { }
        return res;
    }
    /// <summary>
    /// Convert the bytes between [startindex,startindex+1] into a short.
    /// </summary>
    /// <param name="value">The array must not be null and the array's length minus startindex must be greater than or equal to 2. Otherwise return a 0.</param>
    /// <param name="startindex">The position where we want to convert the value</param>
    /// <returns>Result of the conversion.</returns>
    public static Int16 ToInt16(this byte[] value, int startindex)
    {
        Int16 res = 0;
        try
        {
            // A signed result of 0 cannot be told apart from a failed read. Callers that need to
            // know the difference must check the array length themselves.
            if (value != null && value.Length >= startindex)
            {
                res = BitConverter.ToInt16(value, startindex);
            }
        }
        catch { }
        return res;
    }
    /// <summary>
    /// Convert the bytes between [startindex,startindex+3] into a int.
    /// </summary>
    /// <param name="value">The array must not be null and the array's length minus startindex must be greater than or equal to 4. Otherwise return a 0.</param>
    /// <param name="startindex">The position where we want to convert the value</param>
    /// <returns>Result of the conversion.</returns>
    public static Int32 ToInt32(this byte[] value, int startindex)
    {
        Int32 res = 0;
        try
        {
            // This needs four bytes from startindex. Anything shorter returns 0.
            if (value != null && value.Length >= startindex)
            {
                res = BitConverter.ToInt32(value, startindex);
            }
        }
        catch { }
        return res;
    }
    /// <summary>
    /// Convert the bytes between [startindex,startindex+7] into a long.
    /// </summary>
    /// <param name="value">The array must not be null and the array's length minus startindex must be greater than or equal to 8. Otherwise return a 0.</param>
    /// <param name="startindex">The position where we want to convert the value</param>
    /// <returns>Result of the conversion.</returns>
    public static Int64 ToInt64(this byte[] value, int startindex)
    {
        Int64 res = 0;
        try
        {
            // This needs eight bytes from startindex. Anything shorter returns 0.
            if (value != null && value.Length >= startindex)
            {
                res = BitConverter.ToInt64(value, startindex);
            }
        }
        catch { }
        return res;
    }
    /// <summary>
    /// Convert the bytes between [startindex,startindex+1] into a char.
    /// </summary>
    /// <param name="value">The array must not be null and the array's length minus startindex must be greater than or equal to 2. Otherwise return a 0.</param>
    /// <param name="startindex">The position where we want to convert the value</param>
    /// <returns>Result of the conversion.</returns>
    public static char ToChar(this byte[] value, int startindex)
    {
        // Unlike the numeric converters, a failed read here returns a space rather than 0. Two
        // bytes are read as one UTF-16 code unit.
        char res = ' ';
        try
        {
            if (value != null && value.Length >= startindex)
            {
                res = BitConverter.ToChar(value, startindex);
            }
        }
        catch { }
        return res;
    }
}
