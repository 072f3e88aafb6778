namespace CommonLibrary.BaseClasses
{
    using CommonLibrary;
    using CommonLibrary.Interfaces;
    using System.IO;

    /// <summary>
    /// Interface name IFileRecodr is used as declared.
    /// </summary>
    public class FileRecordBase : IFileRecodr
    {
        /// <summary>
        /// Имя файла
        /// </summary>
        public virtual string Name { get; set; }

        /// <summary>
        /// Путь к файлу
        /// </summary>
        public virtual string Path { get; set; }

        /// <summary>
        /// Расширение файла
        /// </summary>
        public virtual string Extension { get; set; }

        /// <summary>
        /// Длина
        /// </summary>
        public virtual long Length { get; set; }

        /// <summary>
        /// Полный путь
        /// </summary>
        public virtual string GetFullPath()
        {
            // Appends a separator to Path itself. "C:\dir" and "a.txt" give "C:\dir\a.txt". An
            // empty Path throws.
            if (Path[Path.Length - 1] != System.IO.Path.DirectorySeparatorChar) Path += System.IO.Path.DirectorySeparatorChar;
            return Path + Name;
        }
    }
}
