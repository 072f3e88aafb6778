namespace CommonLibrary.Classes
{
    public static class Constants
    {
        /// <summary>
        /// Registry folder of the maker (Software\FirmNameShort\Product), so it holds no '\'.
        /// </summary>
        public const string FirmNameShort = "ExampleSoftware";

        /// <summary>
        /// Web address of the product, shown as text and used by UrlHelper.
        /// </summary>
        public const string Address = "www.product-site.example";
    }
}
