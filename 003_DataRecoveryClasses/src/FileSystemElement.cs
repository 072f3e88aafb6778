using System;
using System.Collections.Generic;
using DataRecovery.Classes.Enums;
using System.IO;
using System.ComponentModel;

namespace DataRecovery.Classes
{
	/// <summary>
	/// One node of the recovered tree; files and folders share this type, told apart by IsFile, and
	/// children are held as FileReference keys rather than object references.
	/// </summary>
	public class FileSystemElement
	{
		#region Properties
		/// <summary>
		/// Имя файла
		/// </summary>
		[ReadOnly(true), Category("Identification")]
		public string Name
		{
            get
            {
                return name;
            }
            set
            {
                // Every assignment is filtered, so Name may differ from the value set and is never
                // null once the constructor has run.
                name = Utils.RemoveSpecialCharacters(value);
            }
		}
        /// <summary>
        /// Расширение файла
        /// </summary>
        [ReadOnly(true), Category("Identification")]
        public string Extension
        {
            get
            {
                // Computed once and cached; changing Name or IsFile later does not refresh the
                // extension.
                if (ext == null)
                {
                    ext = "";
                    int index = 0;
                    // Index must be above zero, so a leading-dot name such as ".bashrc" gets no
                    // extension; folders always get an empty extension.
                    if (IsFile && !string.IsNullOrEmpty(Name.Trim()) && (index = Name.LastIndexOf('.')) > 0)
                    {
                        // Keeps the text after the last dot, lower-cased, with a leading dot:
                        // "Photo.JPG" gives ".jpg".
                        ext = "." + Name.Remove(0, index + 1).Trim().ToLower();
                    }
                }
                return ext;
            }
        }

        /// <summary>
        /// Группа
        /// </summary>
        [ReadOnly(true), Category("Identification")]
        public string Group
        {
            get;
            set;
        }
        /// <summary>
        /// Дата создания
        /// </summary>
        [ReadOnly(true), Category("Date")]
		public DateTime DateCreated
		{
			get;
			set;
		}
		/// <summary>
		/// Дата последнего доступка
		/// </summary>
		[ReadOnly(true), Category("Date")]
		public DateTime LastAccess
		{
			get;
			set;
		}
		/// <summary>
		/// Дата записи
		/// </summary>
		[ReadOnly(true), Category("Date")]
		public DateTime DateWrite
		{
			get;
			set;
		}
		/// <summary>
		/// Атрибуты файла
		/// </summary>
		[ReadOnly(true), Category("Properties")]
		public Attributes Attribute
		{
			get;
			set;
		}
		/// <summary>
		/// Размер файла
		/// </summary>
		[ReadOnly(false), Category("Properties")]
		public long Size
		{
			get;
			set;
		}
		/// <summary>
		/// Удалённый файл
		/// </summary>
		[ReadOnly(true), Category("Properties")]
		public bool IsDeleted
        {
            get;
            set;
        }
        [ReadOnly(true), Category("Properties")]
        public ulong FirstFileSector
        {
            get;
            set;
        }
        #endregion

        #region Fields
        /// <summary>
        /// ParentDirectoryID is a key into the FileSystem files dictionary; ParentTypeID plays the
        /// same role for the type tree.
        /// </summary>
        public ulong ParentDirectoryID, ParentTypeID;
        /// <summary>
        /// Флаг инициализации DataRun'ов
        /// </summary>
        public bool IsInitDataRun = false;
        /// <summary>
        /// Номер файла
        /// </summary>
        public ulong FileReference;
        /// <summary>
        /// Содержит удалённые файлы
        /// </summary>
        public bool IsIncludeDeleted;
		/// <summary>
		/// Является ли файлом
		/// </summary>
		public bool IsFile;
        /// <summary>
        /// Цепочки DataRun
        /// </summary>
        public List<DataRun> DataRuns;
        /// <summary>
        /// В провере
        /// </summary>
        public bool IsChecked;
        /// <summary>
        /// Файлы
        /// </summary>
        public List<ulong> Files, Folders, Deleted;
        /// <summary>
        /// Контент файла
        /// </summary>
        public byte[] Content;
		/// <summary>
		/// Общее число файлов (только для папок)
		/// </summary>
		public int TotalFiles;
        /// <summary>
        /// Общее число удалённых файлов (только для папок)
        /// </summary>
        public int TotalDeletedFiles;
        /// <summary>
        /// Нужно добавить в список файлов у родителя
        /// </summary>
        public bool IsInit;
        private string ext;
        /// <summary>
        /// Cached by GetPath; an empty result is recomputed on every call.
        /// </summary>
        private string _path;
        #endregion

        private string name = "";
        public int SignatureID = -1;

        #region Methods
        public FileSystemElement()
        {
			DataRuns = new List<DataRun>();
            Name = string.Empty;
            Files = new List<ulong>();
            Folders = new List<ulong>();
            Deleted = new List<ulong>();
        }
        /// <summary>
        /// Получить цепочку кластеров
        /// </summary>
        /// <returns></returns>
        public List<uint> GetClusterChain()
		{
			List<uint> clusters = new List<uint>();
			// Expands each run into one entry per cluster: a run starting at 100 with length 3
			// yields 100, 101, 102.
			foreach (DataRun dataRun in DataRuns)
			{
				for (uint cluster = 0; cluster < dataRun.Length; cluster++)
				{
					clusters.Add(dataRun.StartCluster + cluster);
				}
			}
			return clusters;
        }
        public string GetPath(FileSystem fileSystem)
        {
            if (string.IsNullOrEmpty(_path))
            {
                _path = "";
                // Elements not registered in the file system get an empty path.
                if (fileSystem.GetFileSystemElements().ContainsKey(this.FileReference))
                {
                    string path = "";

                    // Walks up by ParentDirectoryID until it reaches 0 or one of the fixed folders
                    // (Root, Lost Files, Meta Files, Raw Files), prepending each ancestor name; the
                    // element's own name is not included. A parent cycle that avoids these stops
                    // never ends.
                    for (ulong parentDirectoryID = ParentDirectoryID; parentDirectoryID != 0 && parentDirectoryID != fileSystem.RootDirectoryID && parentDirectoryID != FileSystem.LostDirectoryID && parentDirectoryID != FileSystem.MetaDirectoryID && parentDirectoryID != FileSystem.RawDirectoryID; parentDirectoryID = fileSystem.GetFileSystemElements()[parentDirectoryID].ParentDirectoryID)
                    {
                        // A missing ancestor ends the walk with the partial path built so far.
                        if (!fileSystem.GetFileSystemElements().ContainsKey(parentDirectoryID))
                        {
                            break;
                        }
                        path = fileSystem.GetFileSystemElements()[parentDirectoryID].Name + Path.DirectorySeparatorChar + path;
                    }
                    _path = path;
                }
            }
            return _path;
        }
        public override string ToString()
        {
            return Name;
        }
        #endregion
    }
}
