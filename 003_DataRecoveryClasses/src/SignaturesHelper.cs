/*
 * Builds byte lookup tables from the loaded signatures and uses them to test a buffer position for
 * a known file start. Init keeps only signatures whose every pattern ends within 512 bytes of the
 * tested position. It then records, for each of the 256 byte values, which signatures accept that
 * byte at position 0 (FirstSignatures) and at positions 1 or 2 (SecondSignatures).
 * CheckForSignatures narrows candidates by the byte at the position and the one after it, compares
 * every pattern in full and returns the first match. The static constructor runs Init once; a
 * later Init replaces every table, including those a running scan reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataRecovery.Classes
{
    /// <summary>
    /// Проверка файлов по сигнатурам
    /// </summary>
    public static class SignaturesHelper
    {
        /// <summary>
        /// Gets or sets FirstSignatures
        /// </summary>
        public static Dictionary<byte, List<int>> FirstSignatures { get; set; }

        /// <summary>
        /// Gets or sets SecondSignatures
        /// </summary>
        public static Dictionary<byte, List<int>> SecondSignatures { get; set; }

        /// <summary>
        /// Gets or sets SignaturesFor3
        /// </summary>
        public static Dictionary<byte, List<int>> SignaturesFor3 { get; set; }

        /// <summary>
        /// Gets or sets SignaturesFor4
        /// </summary>
        public static Dictionary<byte, List<int>> SignaturesFor4 { get; set; }

        /// <summary>
        /// Gets or sets FileSignatures
        /// </summary>
        public static Dictionary<int, Signatures.FileSignatures> FileSignatures { get; set; }

        /// <summary>
        /// Initializes the <see cref="SignaturesHelper"/> class.
        /// </summary>
        static SignaturesHelper()
        {
            // The tables are ready before the first use of any member, built from the default
            // signature list.
            Init();
        }

        /// <summary>
        /// Инициализация
        /// </summary>
        public static void Init(Dictionary<int, Signatures.FileSignatures> _signatures = null)
        {


            // With no list given, the shared Signatures.SignaturesList is used; a given list is
            // used only for these tables.
            if (_signatures == null)
            {
                // The list is loaded first if nobody has loaded it yet.
                if (Signatures.SignaturesList == null)
                    Signatures.LoadSignatures();
                _signatures = Signatures.SignaturesList;
            }

            // Every table is rebuilt from scratch, so signatures from an earlier Init do not
            // linger.
            FirstSignatures = new Dictionary<byte, List<int>>();
            SecondSignatures = new Dictionary<byte, List<int>>();
            SignaturesFor3 = new Dictionary<byte, List<int>>();
            SignaturesFor4 = new Dictionary<byte, List<int>>();
            FileSignatures = new Dictionary<int, Signatures.FileSignatures>();
            bool isFirstRequest = true;
            foreach (KeyValuePair<int, Signatures.FileSignatures> pair in _signatures)
            {
                isFirstRequest = true;
                foreach (Signatures.Signature signature in pair.Value.signatures)
                {
                    // A pattern must end by byte 512. Four bytes at offset 508 end at 512 and are
                    // kept, while the same bytes at offset 509 drop the whole signature. This
                    // keeps the full compare within 512 bytes of the tested position.
                    if (signature.bytes.Length + signature.offset > 512)
                        isFirstRequest = false;
                }
                if (isFirstRequest)
                    FileSignatures.Add(pair.Key, pair.Value);
            }
            var dictionary = FileSignatures;
            Console.WriteLine("Total signatures: " + dictionary.Count.ToString());


            // Each byte value gets a list, even if empty, so a lookup by any byte in
            // GetFirstBytesSignatures finds a key.
            for (int i = 0; i < 256; i++)
            {                
                FirstSignatures[(byte)i] = new List<int>();
                SecondSignatures[(byte)i] = new List<int>();
                SignaturesFor3[(byte)i] = new List<int>();
            }

            byte b = 0;
            for (int g = 0; g < 256; g++)
            {
                b = (byte)g;
                foreach (var signature in dictionary.Values)
                {
                    // A signature with no pattern covering position 0 counts as valid for every
                    // byte, so it lands in all 256 lists.
                    if (IsSignatureValidForByte(signature, 0, b))
                    {
                        FirstSignatures[b].Add(signature.ID);
                    }
                    // Positions 1 and 2 both feed SecondSignatures, so the second-byte filter
                    // admits a signature whose position 1 or 2 accepts the byte; the full compare
                    // in CheckFileSignature settles it.
                    if (IsSignatureValidForByte(signature, 1, b))
                    {
                        SecondSignatures[b].Add(signature.ID);
                    }
                    if (IsSignatureValidForByte(signature, 2, b))
                    {
                        SecondSignatures[b].Add(signature.ID);
                    }
                }
            }
        }



        /// <summary>
        /// Валиден ли байт с данной сигнатурой
        /// </summary>
        /// <param name="sig"></param>
        /// <param name="offset"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        private static bool IsSignatureValidForByte(Signatures.FileSignatures sig, int offset, byte b)
        {
            int id = 0;
            foreach (var signature in sig.signatures)
            {
                // Only patterns covering the position take part. For a pattern at offset 0 with
                // bytes 0x12 0x34, position 1 requires 0x34, while a pattern starting at offset 4
                // is skipped.
                id = offset - signature.offset;
                if (id >= 0 && id < signature.bytes.Length && b != signature.bytes[id])
                {
                    return false;
                }
            }
            return true;
        }


        /// <summary>
        /// Валиден ли байт с данной сигнатурой
        /// </summary>
        /// <param name="sig"></param>
        /// <param name="offset"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        private static bool IsSignatureValidForBytes(Signatures.FileSignatures sig, int offset, byte firstbyte, byte secondbyte)
        {
            int id = 0;
            foreach (var signature in sig.signatures)
            {
                // Same rule over two adjacent positions, offset and offset plus 1.
                id = offset - signature.offset;
                if (id >= 0 && id < signature.bytes.Length && firstbyte != signature.bytes[id])
                {
                    return false;
                }
                ++id;
                if (id >= 0 && id < signature.bytes.Length && secondbyte != signature.bytes[id])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Проверить файлы по сигнатурам
        /// </summary>
        /// <param name="bytes">Сектор</param>
        /// <param name="fileOffset">Смещение</param>
        public static List<int> CheckForSignatures(byte[] bytes, uint fileOffset)
        {
            List<int> signatures = new List<int>();
            // Candidates come back in FirstSignatures order, so when two signatures match, the
            // earlier one in that list wins.
            List<int> potentialSignatures = GetFirstBytesSignatures(bytes, fileOffset);
            bool validate = false;
            foreach (var signatureId in potentialSignatures)
            {
                validate = CheckFileSignature(FileSignatures[signatureId], bytes, fileOffset);
                if (validate)
                {
                    signatures.Add(signatureId);
                    // Returns at the first full match, so the list never holds more than one ID.
                    return signatures;
                }
            }
            return signatures;
        }
        /// <summary>
        /// Получить сигнатуры для первых байтов широкого поиска
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="fileOffset"></param>
        private static List<int> GetFirstBytesSignatures(byte[] bytes, uint fileOffset)
        {
            List<int> signatures = new List<int>();
            // Keeps candidates that accept both the byte at fileOffset and the one after it;
            // fileOffset + 1 must lie inside bytes.
            foreach (var signatureId in FirstSignatures[bytes[fileOffset]])
            {
                if (SecondSignatures[bytes[fileOffset + 1]].Contains(signatureId))
                {
                    signatures.Add(signatureId);
                }
            }
            return signatures;
        }

        /// <summary>
        /// Проверить со всеми сигнатурами
        /// </summary>
        /// <param name="sig"></param>
        /// <param name="bytes"></param>
        /// <param name="fileOffset"></param>
        /// <returns></returns>
        private static bool CheckFileSignature(Signatures.FileSignatures sig, byte[] bytes, uint fileOffset)
        {
            foreach (Signatures.Signature signature in sig.signatures)
            {
                for (int i = 0; i < signature.bytes.Length; i++)
                {
                    // Reads bytes[fileOffset + offset + i], so every pattern's reach from
                    // fileOffset must lie inside bytes; the 512-byte filter in Init bounds it to
                    // fileOffset + 511.
                    if (bytes[fileOffset + i + signature.offset] != signature.bytes[i])
                    {
                        return false;
                    }
                }
            }
            return true;
        }
    }
}
