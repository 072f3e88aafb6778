namespace CommonLibrary.Helpers
{
    using CommonLibrary.Classes;
    using System;
    using System.Diagnostics;

    /// <summary>
    /// Addresses of the product's web pages, all on Constants.Address.
    /// </summary>
    public static class UrlHelper
    {
        public enum UrlType
        {
            Feedback,
            Purshase,
            OnlineRegistration,
            Api,
            FULL_VERSION_PAGE,
            PRODUCT_HOME,
            Order
        }

        private static string Home
        {
            get { return "http://" + Constants.Address; }
        }

        /// <summary>
        /// OnlineRegistration takes e-mail, code and product in this order and answers with the
        /// key. Api is a base address: callers append the method path.
        /// </summary>
        public static string GetUrl(UrlType type, params string[] args)
        {
            switch (type)
            {
                case UrlType.Feedback:
                    return Home + "/feedback";
                case UrlType.Purshase:
                case UrlType.Order:
                    return Home + "/order";
                case UrlType.OnlineRegistration:
                    return string.Format("{0}/activation?email={1}&code={2}&product={3}", Home, Arg(args, 0), Arg(args, 1), Arg(args, 2));
                case UrlType.Api:
                    return Home + "/api";
                case UrlType.FULL_VERSION_PAGE:
                    return Home + "/full-version";
                default:
                    return Home;
            }
        }

        private static string Arg(string[] args, int index)
        {
            return args != null && index < args.Length && args[index] != null ? Uri.EscapeDataString(args[index]) : string.Empty;
        }

        /// <summary>
        /// Opens the page in the user's browser (xdg-open outside Windows); failures are ignored.
        /// </summary>
        public static void OpenUrl(UrlType type)
        {
            OpenUrl(GetUrl(type));
        }

        public static void OpenUrl(string url)
        {
            try
            {
                if (Environment.OSVersion.Platform == PlatformID.Unix || Environment.OSVersion.Platform == PlatformID.MacOSX)
                    Process.Start("xdg-open", url);
                else
                    Process.Start(url);
            }
            catch
            {
            }
        }
    }
}
