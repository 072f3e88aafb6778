using System;
using System.Security.Cryptography;
using System.Text;
using CommonLibrary.BaseClasses;
using CommonLibrary.Classes;

namespace CommonLibrary
{
    /// <summary>
    /// Checks licence keys against the vendor's public key. A key is
    /// base64("user|copies|ticks") + "." + base64(RSA PKCS#1 SHA-256 signature of those bytes);
    /// whitespace inside the key is ignored, so keys wrapped in an e-mail still parse.
    /// </summary>
    public class RSADecriptor
    {
        public class Instance
        {
            /// <summary>
            /// Null when the public key cannot be read (as with the placeholder modulus): then
            /// every key is refused.
            /// </summary>
            private RSACryptoServiceProvider provider;

            public string UserName { get; private set; }
            public string Copies { get; private set; }
            /// <summary>
            /// Int64 ticks of the expiry date as text; "0" means no expiry.
            /// </summary>
            public string Ticks { get; private set; }

            /// <summary>
            /// Never throws: a public key that cannot be imported leaves the instance refusing.
            /// </summary>
            public Instance(string publicKeyXml)
            {
                Clear();
                try
                {
                    provider = new RSACryptoServiceProvider();
                    provider.PersistKeyInCsp = false;
                    provider.FromXmlString(publicKeyXml);
                }
                catch
                {
                    provider = null;
                }
            }

            /// <summary>
            /// Checks the key stored with the settings.
            /// </summary>
            public bool Check()
            {
                string key = "";
                try
                {
                    key = BaseSettings<LicenseSettings>.GetSettings().Key;
                }
                catch
                {
                }
                return Verify(key);
            }

            /// <summary>
            /// Checks the given key; a valid one is stored with the settings.
            /// </summary>
            public bool Check(string key)
            {
                if (!Verify(key)) return false;
                try
                {
                    BaseSettings<LicenseSettings>.GetSettings().Key = key.Trim();
                    BaseSettings<LicenseSettings>.GetSettings().Save();
                }
                catch
                {
                }
                return true;
            }

            private void Clear()
            {
                UserName = "";
                Copies = "0";
                Ticks = "0";
            }

            private bool Verify(string key)
            {
                Clear();
                if (provider == null || string.IsNullOrEmpty(key)) return false;
                try
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (char c in key)
                        if (!char.IsWhiteSpace(c)) sb.Append(c);
                    string[] parts = sb.ToString().Split('.');
                    if (parts.Length != 2) return false;

                    byte[] data = Convert.FromBase64String(parts[0]);
                    byte[] signature = Convert.FromBase64String(parts[1]);
                    if (!provider.VerifyData(data, signature, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1))
                        return false;

                    // The user name may hold '|', so copies and ticks are taken from the end.
                    string text = Encoding.UTF8.GetString(data);
                    int second = text.LastIndexOf('|');
                    int first = second > 0 ? text.LastIndexOf('|', second - 1) : -1;
                    if (first < 0) return false;
                    int copies;
                    long ticks;
                    if (!int.TryParse(text.Substring(first + 1, second - first - 1), out copies) || copies < 1) return false;
                    if (!long.TryParse(text.Substring(second + 1), out ticks) || ticks < 0) return false;
                    // A licence with an expiry date counts only until that date.
                    if (ticks != 0 && (ticks > DateTime.MaxValue.Ticks || DateTime.Now.Ticks > ticks)) return false;

                    UserName = text.Substring(0, first);
                    Copies = copies.ToString();
                    Ticks = ticks.ToString();
                    return true;
                }
                catch
                {
                    Clear();
                    return false;
                }
            }
        }
    }
}
