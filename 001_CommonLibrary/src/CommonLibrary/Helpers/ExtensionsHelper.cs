namespace CommonLibrary.Helpers
{
    using CommonLibrary.Properties;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Groups file extensions into categories, each with an icon in the images list. After
    /// LoadExtensions the tables are only read, so GetDescription is safe from any thread.
    /// </summary>
    public static class ExtensionsHelper
    {
        public class FileDescription
        {
            public string Category;
            public Image ico;
            public int ImageIndex;
        }

        public const string OtherCategory = "Other";

        private static readonly string[][] categories = new string[][]
        {
            new string[] { "Images", "jpg", "jpeg", "jpe", "png", "gif", "bmp", "tif", "tiff", "ico", "psd", "raw", "cr2", "nef", "dng", "webp", "svg", "wmf", "emf" },
            new string[] { "Documents", "txt", "rtf", "doc", "docx", "xls", "xlsx", "ppt", "pptx", "pdf", "odt", "ods", "odp", "htm", "html", "xml", "csv", "chm", "djvu", "epub" },
            new string[] { "Archives", "zip", "rar", "7z", "gz", "tgz", "bz2", "xz", "tar", "cab", "arj", "iso" },
            new string[] { "Audio", "mp3", "wav", "wma", "ogg", "flac", "aac", "m4a", "mid", "midi", "amr", "ape" },
            new string[] { "Video", "avi", "mpg", "mpeg", "mp4", "m4v", "mov", "wmv", "mkv", "flv", "3gp", "vob", "webm" },
            new string[] { "Programs", "exe", "dll", "msi", "com", "sys", "jar" }
        };

        private static readonly object sync = new object();
        private static Dictionary<string, FileDescription> byExtension;
        private static FileDescription other;

        public static volatile bool isInit;

        public static ImageList images;

        /// <summary>
        /// Builds the tables and the image list: one image per category, the last one for Other.
        /// </summary>
        public static void LoadExtensions()
        {
            lock (sync)
            {
                if (isInit) return;
                ImageList list = new ImageList();
                list.ColorDepth = ColorDepth.Depth32Bit;
                list.ImageSize = new Size(16, 16);
                Dictionary<string, FileDescription> table = new Dictionary<string, FileDescription>(StringComparer.OrdinalIgnoreCase);
                foreach (string[] category in categories)
                {
                    FileDescription description = CreateDescription(list, category[0]);
                    for (int i = 1; i < category.Length; i++)
                    {
                        table[category[i]] = description;
                    }
                }
                other = CreateDescription(list, OtherCategory);
                byExtension = table;
                images = list;
                isInit = true;
            }
        }

        private static FileDescription CreateDescription(ImageList list, string category)
        {
            Image image = Resources.blue_document;
            list.Images.Add(category, image);
            return new FileDescription { Category = category, ico = image, ImageIndex = list.Images.Count - 1 };
        }

        /// <summary>
        /// Takes the extension with or without its dot, in any case; an unknown, empty or null
        /// one gives the Other category. Never returns null.
        /// </summary>
        public static FileDescription GetDescription(this string extension)
        {
            if (!isInit) LoadExtensions();
            FileDescription description;
            if (!string.IsNullOrEmpty(extension) && byExtension.TryGetValue(extension.Trim().TrimStart('.'), out description))
            {
                return description;
            }
            return other;
        }
    }
}
