using System;
using System.Drawing;
using System.Windows.Forms;

using CommonLibrary.BaseClasses;
using DataRecovery.Classes;
using DataRecovery.Components.HexControl;

namespace DataRecovery.HexViewer
{
    /// <summary>
    /// Hex viewer window over a whole drive (element null) or over one file of it. The view's bytes
    /// per line, line numbering and code page are kept in the settings when it closes.
    /// </summary>
    public class frmHexViewer : Form
    {
        ucHexBox hexBox;

        public frmHexViewer(Drive drive, FileSystemElement element)
        {
            Text = element == null ? string.Format("{0} - {1}", Strings.FORMHEX_TITLE, drive.GetDriveName())
                                   : string.Format("{0} - {1}", Strings.FORMHEX_TITLE, element.Name);
            ClientSize = new Size(880, 560);
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;

            hexBox = new ucHexBox();
            hexBox.Dock = DockStyle.Fill;
            Controls.Add(hexBox);

            // A drive that was never opened is read as a plain run of sectors.
            FileSystem fs = drive.fileSystem ?? FileSystem.GetFileSystem(drive.GetPath(), (long)drive.StartingOffset, (long)drive.Size, true);
            hexBox.Init(fs, element, element == null, true);

            FormClosing += new FormClosingEventHandler(frmHexViewer_FormClosing);
        }

        void frmHexViewer_FormClosing(object sender, FormClosingEventArgs e)
        {
            hexBox.AbortFind();
            Settings settings = BaseSettings<Settings>.GetSettings();
            // The factor is stored in eighths; fewer than 8 columns keep the smallest factor.
            settings.Hexviewer_BytesPerLineFactor = Math.Max(1, hexBox.hexBoxView.BytesPerLine / 8);
            settings.Hexviewer_LineNumericIsHex = hexBox.hexBoxView.IsHex;
            settings.Hexviewer_CodePage = (int)hexBox.hexBoxView._codeSymbol;
            settings.Save();
        }
    }
}
