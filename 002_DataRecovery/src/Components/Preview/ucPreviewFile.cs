using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using CommonLibrary.BaseClasses;
using DataRecovery.Classes;
using DataRecovery.Properties;

namespace DataRecovery.Components.Preview
{
    /// <summary>
    /// Content preview of one element. A folder shows ucFolderPreview, the drive node a partition
    /// picture, a file its first PreviewLimit bytes read on a worker thread through the file system:
    /// as a picture when it decodes as one, as text when it reads as text, otherwise as a hex dump.
    /// </summary>
    public class ucPreviewFile : UserControl
    {
        /// <summary>
        /// Bytes read for a preview; a picture must be read whole to decode.
        /// </summary>
        const long PreviewLimit = 4 * 1024 * 1024;
        const int TextLimit = 64 * 1024;
        const int HexLimit = 4 * 1024;

        static readonly string[] imageExtensions = { "jpg", "jpeg", "jpe", "png", "gif", "bmp", "tif", "tiff", "ico", "emf", "wmf" };

        Thread thread;
        FileSystem threadFileSystem;
        int generation;

        public ucPreviewFile()
        {
            BackColor = SystemColors.Window;
        }

        public void Init(Drive drive, FileSystemElement element)
        {
            KillThread();
            int current = ++generation;

            if (element == null || drive == null || drive.fileSystem == null)
            {
                Show(null);
                return;
            }
            if (BaseSettings<Settings>.GetSettings().Preview_Disable)
            {
                ShowImage(Resources.empty_thumb, false);
                return;
            }
            if (!element.IsFile)
            {
                if (element.FileReference == 0)
                    ShowImage(Resources.partition_thumb, false);
                else
                    Show(new ucFolderPreview(element));
                return;
            }
            if (element.Size == 0)
            {
                ShowImage(Resources.empty_thumb, false);
                return;
            }

            ShowImage(Resources.ok_thumb, false);
            FileSystem fs = drive.fileSystem;
            threadFileSystem = fs;
            thread = new Thread(delegate() { Read(fs, element, current); });
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Stops a running read; its result is dropped.
        /// </summary>
        public void KillThread()
        {
            generation++;
            if (thread != null && thread.IsAlive && threadFileSystem != null)
                threadFileSystem.RecoverFileCancel();
            thread = null;
            threadFileSystem = null;
        }

        void Read(FileSystem fs, FileSystemElement element, int current)
        {
            byte[] data = null;
            try
            {
                MemoryStream ms;
                fs.RecoverFile(element, null, out ms, PreviewLimit);
                data = ms.ToArray();
            }
            catch (Exception ex)
            {
                LogLibrary.Log.Write(ex);
            }
            if (current != generation) return;
            try
            {
                BeginInvoke(new Action(delegate { if (current == generation) ShowData(element, data); }));
            }
            catch (InvalidOperationException)
            {
                // The control has no handle (closed meanwhile).
            }
        }

        void ShowData(FileSystemElement element, byte[] data)
        {
            thread = null;
            if (data == null || data.Length == 0)
            {
                ShowImage(Resources.error_thumb1, false);
                return;
            }
            if (Array.IndexOf(imageExtensions, (element.Extension ?? "").TrimStart('.').ToLowerInvariant()) >= 0)
            {
                try
                {
                    // The image keeps its stream, so the stream is not disposed here.
                    ShowImage(Image.FromStream(new MemoryStream(data)), true);
                }
                catch (Exception)
                {
                    ShowImage(Resources.error_thumb2, false);
                }
                return;
            }
            int length = Math.Min(data.Length, TextLimit);
            if (IsText(data, length))
                ShowText(Encoding.Default.GetString(data, 0, length));
            else
                ShowText(HexDump(data, Math.Min(data.Length, HexLimit)));
        }

        /// <summary>
        /// Text: no zero byte and almost only printable characters, tabs and line breaks.
        /// </summary>
        static bool IsText(byte[] data, int length)
        {
            int control = 0;
            for (int i = 0; i < length; i++)
            {
                byte b = data[i];
                if (b == 0) return false;
                if (b < 0x20 && b != 9 && b != 10 && b != 13) control++;
            }
            return control * 20 <= length;
        }

        static string HexDump(byte[] data, int length)
        {
            StringBuilder sb = new StringBuilder();
            for (int line = 0; line < length; line += 16)
            {
                sb.Append(line.ToString("X8")).Append("  ");
                StringBuilder text = new StringBuilder();
                for (int i = line; i < line + 16; i++)
                {
                    if (i < length)
                    {
                        sb.Append(data[i].ToString("X2")).Append(' ');
                        text.Append(data[i] >= 0x20 && data[i] < 0x7F ? (char)data[i] : '.');
                    }
                    else
                        sb.Append("   ");
                }
                sb.Append(' ').Append(text).Append(Environment.NewLine);
            }
            return sb.ToString();
        }

        void ShowImage(Image image, bool zoom)
        {
            PictureBox pb = new PictureBox();
            pb.Image = image;
            // Real pictures are fitted into the pane; placeholders keep their size.
            pb.SizeMode = zoom && (image.Width > Width || image.Height > Height) ? PictureBoxSizeMode.Zoom : PictureBoxSizeMode.CenterImage;
            Show(pb);
        }

        void ShowText(string text)
        {
            TextBox tb = new TextBox();
            tb.Multiline = true;
            tb.ReadOnly = true;
            tb.ScrollBars = ScrollBars.Both;
            tb.WordWrap = false;
            tb.BackColor = SystemColors.Window;
            tb.Font = new Font(FontFamily.GenericMonospace, 8.25f);
            tb.Text = text;
            Show(tb);
        }

        void Show(Control content)
        {
            SuspendLayout();
            while (Controls.Count > 0)
            {
                Control old = Controls[0];
                Controls.RemoveAt(0);
                // Every picture here is a fresh copy (resource getters create one per call).
                if (old is PictureBox && ((PictureBox)old).Image != null)
                    ((PictureBox)old).Image.Dispose();
                old.Dispose();
            }
            if (content != null)
            {
                content.Dock = DockStyle.Fill;
                Controls.Add(content);
            }
            ResumeLayout();
        }
    }
}
