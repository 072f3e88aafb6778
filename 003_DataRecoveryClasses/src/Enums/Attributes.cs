/*
 * Bit flags for the attribute byte of a FAT directory entry; Flags lets members combine with
 * bitwise OR.
 */
using System;

namespace DataRecovery.Classes.Enums
{
    [Flags]
    public enum Attributes : byte
    {
        ATTR_READ_ONLY = 0x01,
        ATTR_HIDDEN = 0x02,
        ATTR_SYSTEM = 0x04,
        ATTR_VOLUME_ID = 0x08,
        ATTR_DIRECTORY = 0x10,
        ATTR_ARCHIVE = 0x20,
        ATTR_LONG_NAME = 0x0f,// ATTR_READ_ONLY | ATTR_HIDDEN | ATTR_SYSTEM | ATTR_VOLUME_ID
    }
}
