/*
 * Holds the fields decoded from one FAT directory entry and turns packed FAT date and time words
 * into DateTime values.
 */
using System;
using DataRecovery.Classes.Enums;

namespace DataRecovery.Classes
{
    /// <summary>
    /// Хранит информацию о файле
    /// </summary>
    public class FatEntity
    {
        public FatEntity()
        {
            Name = string.Empty;
        }

        /// <summary>
        /// имя файла
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// атрибуты файла
        /// </summary>
        public Attributes Attribute { get; set; }
        /// <summary>
        /// флаг, файл существует или удален
        /// </summary>
        public bool IsDeleted { get; set; }
        /// <summary>
        /// дата создания
        /// </summary>
        public DateTime DateCreated { get; set; }
        /// <summary>
        /// дата последнего доступа
        /// </summary>
        public DateTime LastAccess { get; set; }
        /// <summary>
        /// дата последней записи
        /// </summary>
        public DateTime DateWrite { get; set; }

        public UInt16 DIR_FstClusLO { get; set; }
        public UInt16 DIR_FstClusHI { get; set; }
        /// <summary>
        /// размер файла
        /// </summary>
        public UInt32 FileSize { get; set; }
        /// <summary>
        /// Date packs the year offset from 1980 in bits 9 to 15, the month in bits 5 to 8 and the
        /// day in bits 0 to 4. Time packs hours in bits 11 to 15, minutes in bits 5 to 10 and
        /// two-second units in bits 0 to 4. For example, Date 0x0021 is 1980, month 1, day 1, and
        /// Time 0x6000 is 12:00:00.
        /// </summary>
        public static DateTime GetDateTime(UInt16 Date, UInt16 Time)
        {
            UInt16 year = 0, month = 0, hour = 0, day = 0, second = 0;
            // A zero date word is mapped to the start of the FAT epoch instead of being decoded.
            if (Date == 0)
                return new DateTime(1980, 1, 1);
            try
            {
                year = (UInt16)((UInt16)(Date >> 9) + 1980);
                // Shifting left 7 inside 16 bits drops the year bits, and the right shift by 12
                // leaves the 4 month bits.
                month = (UInt16)(Date << 7);
                month = (UInt16)(month >> 12);
                day = (UInt16)(Date << 11);
                day = (UInt16)(day >> 11);
                second = (UInt16)(Time << 11);
                second = (UInt16)((second >> 11) * 2);
                UInt16 minute = (UInt16)(Time << 5);
                minute = (UInt16)(minute >> 10);
                hour = (UInt16)(Time >> 11);

                return new DateTime(year, month, day, hour, minute, second);
            }
            catch (Exception)
            {
                // Fields outside valid ranges, such as month 0, give the default DateTime value,
                // so the callers' own catch blocks are rarely reached.
                return new DateTime();
            }
        }

        public bool Skip { get; set; }
        public override string ToString()
        {
            return Name;
        }

    }
}
