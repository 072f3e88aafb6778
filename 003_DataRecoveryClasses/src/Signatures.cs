/*
 * Loads file-type signatures from an XML resource into a static dictionary keyed by ID, filtered
 * by extension. LoadSignatures sets the extension filter, and the resource is parsed only while
 * SignaturesList is still null. worker_DoWork reads each type's extension, description, ID,
 * enabled flag and its byte signatures with offsets, and records the largest offset and signature
 * length seen. MaxOffsetAndSignatures adds those two maxima, so no signature reaches past that
 * many bytes from a file's start.
 */
using System;
using System.Collections.Generic;

namespace DataRecovery.Classes
{
    /// <summary>
    /// Class for storing file signatures
    /// </summary>
    public class Signatures
    {
        /// <summary>
        /// Class containing information about a file type
        /// </summary>
        public class FileSignatures
        {
            /// <summary>
            /// Default constructor
            /// </summary>
            public FileSignatures()
            {
                ID = -1;
            }

            /// <summary>
            /// Original extension
            /// </summary>
            public string originalext { get; set; }

            /// <summary>
            /// File type description
            /// </summary>
            public string filetype { get; set; }

            /// <summary>
            /// File extension
            /// </summary>
            public string extension { get; set; }

            /// <summary>
            /// File group
            /// </summary>
            public string group { get; set; }

            /// <summary>
            /// File identifier
            /// </summary>
            public int ID { get; set; }

            /// <summary>
            /// Is file signature enabled
            /// </summary>
            public bool Enabled { get; set; }

            /// <summary>
            /// List of file types signatures and offsets
            /// </summary>
            public List<Signature> signatures { get; set; }
        }

        /// <summary>
        /// Class containing information about file signature and offset
        /// </summary>
        public class Signature
        {
            /// <summary>
            /// File signature offset
            /// </summary>
            public int offset { get; set; }

            /// <summary>
            /// Bytes defining a file signature
            /// </summary>
            public byte[] bytes { get; set; }
        }

        /// <summary>
        /// Dictionary with all the file signatures
        /// </summary>
        public static Dictionary<int, FileSignatures> SignaturesList;

        /// <summary>
        /// List of file extensions that are allowed to recover
        /// </summary>
        public static List<string> extensions;

        /// <summary>
        /// Set true once the resource has been parsed.
        /// </summary>
        public static bool isInit = false;

        /// <summary>
        /// Text of the resource's Update node.
        /// </summary>
        public static string update = "";

        private static long maxoffset = 0;

        private static long maxsignature = 0;

        /// <summary>
        /// A largest offset of 512 and a longest signature of 8 bytes give 520. The two maxima may
        /// come from different signatures, and they include types later dropped by the filter or by
        /// a signature error.
        /// </summary>
        public static long MaxOffsetAndSignatures
        {
            get { return maxoffset + maxsignature; }
        }

        //Parsing the hex signature to byte array
        public static byte[] StringToByteArray(string hex, string ext)
        {
            // An odd-length string returns an empty array, which worker_DoWork treats as a
            // signature error. Otherwise each pair of hex digits becomes one byte, so "0A1B" gives
            // 0x0A, 0x1B; non-hex characters make Convert.ToByte throw.
            if (hex.Length%2 > 0)
                return new byte[0];

            int length = hex.Length;
            byte[] bytes = new byte[length / 2];
            for (int i = 0; i < length; i += 2)
            {
                bytes[i / 2] = Convert.ToByte(hex.Substring(i, 2), 16);
            }
            return bytes;
        }

        /// <summary>
        /// Gets the file signatures
        /// </summary>
        /// <param name="_extensions">An optional list of extensions to filter</param>
        public static void LoadSignatures(List<string> _extensions = null)
        {
            // A null list means every extension, written as "*.*".
            if (_extensions == null)
            {
                extensions = new List<string>();
                extensions.Add("*.*");
            }
            else
                extensions = _extensions;

            // Later calls replace extensions but return here, so SignaturesList reflects the
            // filter in force when it was first built.
            if (SignaturesList != null)
                return;

            worker_DoWork();
        }

        private static void worker_DoWork()
        {
            if (SignaturesList == null)
                SignaturesList = new Dictionary<int, FileSignatures>();

            System.Xml.XmlDocument xmldoc = new System.Xml.XmlDocument();
            xmldoc.LoadXml(FileSystemLibrary.Properties.Resources.signatures);
            // Each child of the root element is either the Update node or one file type.
            foreach (System.Xml.XmlNode node in xmldoc.DocumentElement.ChildNodes)
            {
                if (node.Name == "Update")
                {
                    update = node.InnerText;
                    continue;
                }

                FileSignatures filesignatures = new FileSignatures();
                filesignatures.signatures = new List<Signature>();

                bool signatureerror = false;
                foreach (System.Xml.XmlNode xnode in node.ChildNodes)
                {
                    // The extension is lowercased and prefixed with a dot, so JPG becomes .jpg,
                    // which the filter matches as "*.jpg".
                    if (xnode.Name == "Ext")
                        filesignatures.extension = "." + xnode.InnerText.ToLower();
                    if (xnode.Name == "FileType")
                        filesignatures.filetype = xnode.InnerText;
                    if (xnode.Name == "ID")
                        filesignatures.ID = Convert.ToInt32(xnode.InnerText);

                    // Any value other than "0" enables the type; Enabled does not affect whether
                    // the type is added.
                    if (xnode.Name == "Enable")
                        filesignatures.Enabled = xnode.InnerText != "0";

                    if (xnode.Name == "Signatures")
                    {
                        foreach (System.Xml.XmlNode nnode in xnode.ChildNodes)
                        {
                            Signature signature = new Signature();
                            long signaturelength = 0;
                            // One signature entry may hold several Bytes nodes: their lengths are
                            // summed into signaturelength, while signature.bytes keeps the last
                            // one.
                            foreach (System.Xml.XmlNode xxnode in nnode.ChildNodes)
                            {
                                if (xxnode.Name == "Bytes")
                                {
                                    signature.bytes = StringToByteArray(xxnode.InnerText, filesignatures.extension);
                                    signaturelength += signature.bytes.Length;
                                    if (signature.bytes.Length == 0)
                                    {
                                        signatureerror = true;
                                    }
                                }
                                if (xxnode.Name == "Offset")
                                {
                                    signature.offset = Convert.ToInt32(xxnode.InnerText);
                                    if (maxoffset < signature.offset)
                                        maxoffset = signature.offset;
                                }
                            }
                            filesignatures.signatures.Add(signature);
                            if (maxsignature < signaturelength)
                                maxsignature = signaturelength;
                        }
                    }
                }

                // A type with any empty Bytes value is dropped, and an ID already in the
                // dictionary makes Add throw.
                if (!signatureerror)
                {
                    if (extensions.Contains("*.*") || extensions.Contains("*" + filesignatures.extension))
                        SignaturesList.Add(filesignatures.ID, filesignatures);
                }
            }
            isInit = true;
        }
    } // Signatures class
} // namespace
