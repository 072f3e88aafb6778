/*
 * Creates a fresh 1024-bit RSA key pair and returns its XML forms: private parameters at index 0,
 * public-only at index 1.
 */
using System;
using System.Security.Cryptography;
using System.Windows.Forms;

public class PPKeyGenerator
{
    public string[] GenerateKeys(String ProgrammName) 
    {
    string[] key = new string[2];
    RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(1024);
    
    string pubK, privK;
    privK = rsa.ToXmlString(true);
    pubK = rsa.ToXmlString(false);

    key[0] = privK;
    key[1] = pubK;
   
    return key;
    }

}
