/*
 * Picks the file signature entry for an element, either by the element's stored SignatureID or by
 * matching signature bytes against the element's data in a memory stream. Any exception, such as
 * an unknown ID, falls back to the newly constructed FileSignatures, also returned when fi is
 * null.
 */
using System.IO;
using DataRecovery.Classes;

namespace DataRecovery.Classes
{
    public class SignatureTypeDetect
    {

        /// <summary>
        /// A negative SignatureID triggers the scan; the reads move the stream's position and do
        /// not restore it.
        /// </summary>
        public static Signatures.FileSignatures GetFileType(MemoryStream str, FileSystemElement fi)
        {
            var fs = new Signatures.FileSignatures();
            try
            {
                if (fi != null)
                {
                    if (fi.SignatureID < 0)
                    {
                        foreach (var fileSign in Signatures.SignaturesList.Values)
                        {
                            //materialize signature
                            bool success = false;
                            // Here success set to true marks a mismatch: either a part lying past
                            // the stream's end, e.g. 4 bytes at offset 0 in a 3-byte stream, or
                            // any differing byte.
                            foreach (var signature in fileSign.signatures)
                            {
                                if (signature.offset + signature.bytes.Length > str.Length)
                                {
                                    success = true;
                                }
                                else
                                {
                                    var data = new byte[signature.bytes.Length];
                                    str.Seek(signature.offset, SeekOrigin.Begin);
                                    str.Read(data, 0, data.Length);

                                    for (int i = 0; i < data.Length; i++)
                                        if (data[i] != signature.bytes[i])
                                        {
                                            success = true;
                                            break;
                                        }

                                    if (success) break;
                                }
                            }
                            // An entry with no signature parts matches any stream; because the
                            // scan does not stop, the last matching entry in SignaturesList order
                            // wins.
                            if (!success) fs = fileSign;
                        }

                    }
                    else
                    {
                        fs = Signatures.SignaturesList[fi.SignatureID];
                    }
                }
            }
            catch { }
            return fs;
        }
    }
}
