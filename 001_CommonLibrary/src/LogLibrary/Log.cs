namespace LogLibrary
{
    using CommonLibrary.Classes;
    using System;
    using System.IO;
    using System.Text;

    /// <summary>
    /// Appends lines to a log file in the user's local application data folder,
    /// &lt;LocalApplicationData&gt;\&lt;FirmNameShort&gt;\&lt;Product&gt;\log.txt. Messages below
    /// the settings' WriteLevel are dropped; writing never throws.
    /// </summary>
    public class Log
    {
        public enum LogLevels
        {
            Debug,
            Info,
            Warning,
            Error
        }

        /// <summary>
        /// Kept in memory only: the level is set by the program at start.
        /// </summary>
        public class LogSettings
        {
            public LogLevels WriteLevel { get; set; }

            public LogSettings()
            {
                WriteLevel = LogLevels.Info;
            }
        }

        private static readonly object sync = new object();
        private static Log instance;
        private readonly LogSettings settings = new LogSettings();
        private string fileName;

        public static Log GetInstance()
        {
            lock (sync)
            {
                if (instance == null) instance = new Log();
                return instance;
            }
        }

        public LogSettings GetSettings()
        {
            return settings;
        }

        /// <summary>
        /// Full name of the log file; the folder is created on first use.
        /// </summary>
        public string GetFileName()
        {
            if (fileName == null)
            {
                string product = ProgrammInfo.Instance.Product;
                if (string.IsNullOrEmpty(product)) product = "CommonLibrary";
                string folder = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Constants.FirmNameShort), product);
                Directory.CreateDirectory(folder);
                fileName = Path.Combine(folder, "log.txt");
            }
            return fileName;
        }

        public static void Write(string message)
        {
            Write(message, LogLevels.Info);
        }

        public static void Write(string message, LogLevels level)
        {
            GetInstance().Append(message, level);
        }

        public static void Write(Exception exception)
        {
            Write(exception, LogLevels.Error);
        }

        public static void Write(Exception exception, LogLevels level)
        {
            Write(exception == null ? "(null exception)" : exception.ToString(), level);
        }

        private void Append(string message, LogLevels level)
        {
            if (level < settings.WriteLevel) return;
            try
            {
                lock (sync)
                {
                    File.AppendAllText(GetFileName(),
                        string.Format("{0:yyyy-MM-dd HH:mm:ss} [{1}] {2}{3}", DateTime.Now, level, message, Environment.NewLine),
                        Encoding.UTF8);
                }
            }
            catch
            {
                // A log that cannot be written must not stop the program.
            }
        }
    }
}
