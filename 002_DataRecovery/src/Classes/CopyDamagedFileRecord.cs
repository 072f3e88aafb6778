/*
 * Extends FileRecordBase with progress fields for one file in a copy run (bytes copied, percent,
 * status, bad sector count and error text). It also builds the destination folder for that file by
 * adding its Path, minus the root, onto a target folder.
 */
using CommonLibrary.BaseClasses;
using DataRecovery.Classes.Enums;
using System;
using System.IO;

namespace DataRecovery.Classes
{
    public class CopyDamagedFileRecord : FileRecordBase
    {
        public long CopyedLength { get; set; }

        public int Percent { get; set; }

        public CopyDamagedFileStatus Status { get; set; }

        public int BadSectors { get; set; }

        public string Error { get; set; }

        /// <summary>
        /// Returns target followed by Path without its root, ending in a separator. For example,
        /// target D:\Out and Path C:\Docs give D:\Out\Docs\; target /tmp/out and Path /home/docs
        /// give /tmp/out/home/docs/.
        /// </summary>
        public string GetNewPath(string target)
        {
            string result = "";
            // An empty or null target adds nothing, so the result is then only the relative part
            // of Path.
            if (!string.IsNullOrEmpty(target))
            {
                if (target[target.Length - 1] != System.IO.Path.DirectorySeparatorChar)
                {
                    target = target + System.IO.Path.DirectorySeparatorChar.ToString();
                }
                result += target;
            }
            if (!string.IsNullOrEmpty(this.Path))
            {
                // GetPathRoot gives the drive or leading separator, such as C:\ for C:\Docs, and
                // that prefix is cut off; a Path with no root has an empty root and stays whole.
                string relative = this.Path.Remove(0, System.IO.Path.GetPathRoot(this.Path).Length);
                if (!string.IsNullOrEmpty(relative))
                {
                    if (relative[relative.Length - 1] != System.IO.Path.DirectorySeparatorChar)
                    {
                        relative = relative + System.IO.Path.DirectorySeparatorChar.ToString();
                    }
                    result += relative;
                }
            }
            return result;
        }
    }
}
