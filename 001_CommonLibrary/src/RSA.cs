/*
 * Wraps one static RSADecriptor.Instance and mirrors its check result in a static registration
 * flag. Each RSA constructor call replaces that shared instance with one built from the given
 * public key and checks it at once. The static Check methods re-evaluate the stored instance,
 * optionally against a key, and store the result in isRegistered. UserName, Copies and Expired
 * return fallback values unless an instance exists and registration succeeded.
 */
using System;
using CommonLibrary;

/// <summary>
/// Addon class for RSADecriptor.Instance class
/// </summary>
public class RSA
{
    private const string exceptionText = "RSA is not Initialized";

    /// <summary>
    /// RSADecriptor Instance
    /// </summary>
    private static RSADecriptor.Instance rsa { get; set; }

    /// <summary>
    /// RegistrationStatus Event
    /// </summary>
    public static event EventHandler RegistrationStatusChange;

    #region Variables

    private static bool isregistered = false;

    /// <summary>
    /// Store registration status
    /// </summary>
    public static bool isRegistered
    {
        get { return isregistered; }
        set
        {
            isregistered = value;
            // Only a change to true raises RegistrationStatusChange, with the instance as sender
            // and null event data; setting false raises nothing.
            if (isregistered)
                if (RegistrationStatusChange != null)
                    RegistrationStatusChange(rsa, null);
        }
    }

    #endregion

    #region Constructor

    public RSA(string sPublicKey) {
        rsa = new CommonLibrary.RSADecriptor.Instance(sPublicKey);
        Check();
    }

    #endregion

    public static bool Check() {
        bool bResult = false;
            if (rsa != null)
            {
                isRegistered = bResult = rsa.Check();
            }
        else
            Log.Write("RSA Instance is null (in chek() rsa)", Log.LogLevels.Error);
        return bResult;
    }

    public static bool Check(string sKey)
    {
        bool bResult = false;
        if (rsa != null)
        {
            rsa.Check();
            isRegistered = bResult = rsa.Check(sKey);
        }
        else
            Log.Write("RSA Instance is null (in chek(string) rsa)", Log.LogLevels.Error);
        return bResult;
    }

    #region Properties

    public static string UserName
    {
        get
        {
            // Falls back to "Unregistered" both before any constructor call and after a failed
            // check.
            if (rsa != null && isRegistered)
                return rsa.UserName;
            return "Unregistered";
        }
    }
    public static string Copies
    {
        get
        {
            if (rsa != null && isRegistered)
                return rsa.Copies;
            return "0";
        }
    }
    public static string Expired
    {
        get
        {
            string result = "0";
            if (rsa != null && isRegistered) {
                long ticks;
                if (Int64.TryParse(rsa.Ticks, out ticks))
                {
                    // A parsed tick count of 0 means no expiry and gives "0"; any other valid
                    // count is shown via DateTime.ToString in the current culture.
                    if (new DateTime(ticks) == DateTime.MinValue || ticks == 0)
                        result = "0"; //InfinityDate
                    else
                        result = (new DateTime(ticks)).ToString();
                }
                else
                    return (new DateTime(ticks)).ToShortDateString();
            }
                return result;
        }
    }

    #endregion

    
}
