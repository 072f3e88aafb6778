/*
 * Shows per-extension statistics as an owner-drawn virtual list with three columns: the extension
 * with its icon, then bars for count and total size of existing files and of deleted ones. Update
 * stores the list returned by Statistic.GetStatistic and sizes the list to it. RetrieveVirtualItem
 * builds each row on demand and puts its entry in the item's Tag, where the draw handlers read it.
 * Clicking a header sorts the stored list in place and repaints. Bars are scaled against the
 * maxima held by the Statistic.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Message = DataRecovery.Classes.Message;
using DataRecovery.Classes;
using CommonLibrary.Helpers;
using CommonLibrary.Components;
using DataRecovery.Properties;

namespace DataRecovery.Components.Statistic
{
	public class ucStatistic : UserControl
	{
		private Image ico = Resources.blue_document;
		private Classes.Statistic statistic;
		private List<Classes.Statistic.StatisticExt> statisticList;

		/// <summary>
		/// Shared by all text drawing in the list and kept for the life of the control.
		/// </summary>
		private SolidBrush textBrush = new SolidBrush(Color.Black);
		private IContainer components;
		private ucBuferedListView statView;

		public ucStatistic()
		{
			InitializeComponent();

			// Replaces the designer's header texts with resource strings. Column indexes 0 to 2
			// match the sort and draw switches.
			statView.Columns[0].Text = Strings.STATISTIC_CLM0;
			statView.Columns[1].Text = Strings.STATISTIC_CLM1;
			statView.Columns[2].Text = Strings.STATISTIC_CLM2;

			statView.ColumnClick += new ColumnClickEventHandler(statView_ColumnClick);
		}

		void statView_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			// Before the first Update there is nothing to sort, but the view is still invalidated.
			if (statisticList != null)
			{
				switch (e.Column)
				{
					// The extension column sorts by text, ascending. The two count columns sort
					// largest first. Sizes are never a sort key.
					case 0: statisticList.Sort(
						delegate(Classes.Statistic.StatisticExt a, Classes.Statistic.StatisticExt b
						) { return a.ext.CompareTo(b.ext); }
						);
						break;
					case 1: statisticList.Sort(
						delegate(Classes.Statistic.StatisticExt a, Classes.Statistic.StatisticExt b
						) { return b.countExists.CompareTo(a.countExists); }
						);
						break;
					case 2: statisticList.Sort(
						delegate(Classes.Statistic.StatisticExt a, Classes.Statistic.StatisticExt b
						) { return b.countDeleted.CompareTo(a.countDeleted); }
						);
						break;
				}
			}
			// A repaint is enough, because the virtual list reads statisticList by index, so the
			// new order shows without changing VirtualListSize.
			statView.Invalidate();
		}
		/// <summary>
		/// Needs a non-null statistic. VirtualListSize is set from the new list so row indexes stay
		/// within it.
		/// </summary>
		public void Update(Classes.Statistic _statistic)
		{
			statistic = _statistic;
			statisticList = statistic.GetStatistic();
			statView.VirtualListSize = statisticList.Count;
			statView.Refresh();
		}
		private void statView_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
		{
			// Sub-items are added empty because DrawSubItem paints the count and size columns
			// entirely from the Tag.
			e.Item = new ListViewItem();
			e.Item.Tag = statisticList[e.ItemIndex];
			e.Item.Text = statisticList[e.ItemIndex].ext;
			e.Item.SubItems.Add("");
			e.Item.SubItems.Add("");
			e.Item.ForeColor = SystemColors.ControlText;
		}

		private void statView_DrawColumnHeader(object sender,
		   DrawListViewColumnHeaderEventArgs e)
		{

			e.DrawDefault = true;
		}

		private void statView_DrawSubItem(object sender, 
		   DrawListViewSubItemEventArgs e)
		{
		   // A 7-point font is made for each cell paint and disposed at the end. s is one small
		   // line's height, used for bar height and spacing; f is the main font's height, used to
		   // centre the extension text.
		   Font litleFont = new System.Drawing.Font(Font.FontFamily, 7);
		   SizeF s = e.Graphics.MeasureString("A", litleFont);
		   SizeF f = e.Graphics.MeasureString("A", Font);
		   Classes.Statistic.StatisticExt rem = e.Item.Tag as Classes.Statistic.StatisticExt;
		   e.Graphics.PixelOffsetMode = PixelOffsetMode.Half;
		   e.Graphics.CompositingMode = CompositingMode.SourceOver;
		   e.Graphics.InterpolationMode = InterpolationMode.Bilinear;
		   switch (e.ColumnIndex)
		   {
			   case 0:
				   // The icon is centred as if 16 pixels tall. For a 28-pixel row at top 100, its
				   // top is 100 + 14 - 8 = 106.
				   int iconTop = e.Bounds.Height/2 - 8 + e.Bounds.Top;
					e.Graphics.DrawImage(rem.ext.GetDescription().ico, 5, iconTop);
				   int textTop = e.Bounds.Height / 2 - (int)f.Height / 2 + e.Bounds.Top,
					   indent = e.Bounds.Height / 2 - (int)f.Height / 2;
				   // Text starts at x 26, right of the icon drawn at x 5, and its rectangle is
				   // trimmed by indent top and bottom.
				   Rectangle textRect=new Rectangle(26, textTop, e.Bounds.Width-27, e.Bounds.Height-indent*2);
				   if (textRect.Width > 0)
				   {
						string drawText = rem.ext;
						// Each pass keeps the first (current length - 3) characters of the
						// extension, so 10 characters become 7, then 4, then 1. At 3 or fewer the
						// text becomes empty.
						while(e.Graphics.MeasureString(drawText, Font).Width>textRect.Width)
						{
							if (drawText.Length > 3)
								drawText = rem.ext.Remove(drawText.Length - 3);
							else
							{
								drawText = "";
								break;
							}
							if (drawText.Length==0) break;
						}
						// Any shortened text, even an empty one, gets "..." appended. The fit
						// check does not count the ellipsis.
						if (drawText.Length < rem.ext.Length)
							drawText += "...";
						e.Graphics.DrawString(drawText, Font, textBrush, textRect);
				   }
				   break;
			   case 1:
				   // Bar room is the cell width minus 12 and minus the largest count's label
				   // width, floored at 20. With a 300-pixel cell and a 30-pixel label that gives
				   // 258, so 50 of a maximum 200 draws 50*258/200 = 64 pixels. Math.Max keeps a
				   // zero maximum from dividing by zero.
				   string maxExistsStr=statistic.maxExistsCount.ToString();
				   int maxExistsFileLen=(int)e.Graphics.MeasureString(maxExistsStr, Font).Width;
				   int ExistsFileWidth = e.Bounds.Width - 12 - maxExistsFileLen;
				   if (ExistsFileWidth <= 20) ExistsFileWidth = 20;
				   int ExistWidth = rem.countExists * ExistsFileWidth / Math.Max(1, statistic.maxExistsCount);
				   Rectangle rectExist = new Rectangle(e.Bounds.Left + 5, e.Bounds.Top + 2, ExistWidth, (int)s.Height);
				   // A zero-width bar is widened to 1 pixel, since a LinearGradientBrush cannot be
				   // built on an empty rectangle.
				   if (rectExist.Width == 0) rectExist.Width = 1;
				   if (rectExist.Height == 0) rectExist.Height = 1;
				   using (LinearGradientBrush linearBrush = new LinearGradientBrush(rectExist, Color.FromArgb(0x66, 0xa1, 0xcc), Color.FromArgb(0x7f, 0xc9, 0xff), 0.0F, false))
					   e.Graphics.FillRectangle(linearBrush, rectExist);
				   // The count label starts 5 pixels past the end of the bar.
				   e.Graphics.DrawString(rem.countExists.ToString(), litleFont, textBrush, new Point(e.Bounds.Left + 10 + ExistWidth, e.Bounds.Top + 2));

				   string maxSizeExistsStr=Utils.SizeToStr(statistic.maxExistsSize);
				   int maxSizeExistsFileLen=(int)e.Graphics.MeasureString(maxSizeExistsStr, Font).Width;
				   int sizeExistsFileWidth=e.Bounds.Width-12-maxSizeExistsFileLen;
				   if (sizeExistsFileWidth<=20) sizeExistsFileWidth=20;
				   // The size bar is scaled the same way on sizes. It sits one small line lower,
				   // leaving 1 pixel between the bars, and uses a solid brush.
				   int sizeExistWidth=(int)(rem.sizeExists*sizeExistsFileWidth/Math.Max(1, statistic.maxExistsSize));
				   Rectangle rectSizeExist=new Rectangle(e.Bounds.Left+5, e.Bounds.Top+3+(int)s.Height, sizeExistWidth, (int)s.Height);
				   if (rectSizeExist.Width <= 0) rectSizeExist.Width = 1;
				   using (SolidBrush sizeBrush = new SolidBrush(Color.FromArgb(0, 0x7f, 0x7f)))
					   e.Graphics.FillRectangle(sizeBrush, rectSizeExist);
				   e.Graphics.DrawString(Utils.SizeToStr(rem.sizeExists), litleFont, textBrush, new Point(e.Bounds.Left+10+sizeExistWidth, e.Bounds.Top+3+(int)s.Height));
				   break;
			   case 2:
				   // Same layout as the Exists column, using the deleted counts, sizes and their
				   // maxima.
				   string maxDelStr = statistic.maxDeletedCount.ToString();
				   int maxDelFileLen = (int)e.Graphics.MeasureString(maxDelStr, Font).Width;
				   int DelFileWidth = e.Bounds.Width - 12 - maxDelFileLen;
				   if (DelFileWidth <= 20) DelFileWidth = 20;
				   int DelWidth = rem.countDeleted * DelFileWidth / Math.Max(1, statistic.maxDeletedCount);
				   Rectangle rectDel = new Rectangle(e.Bounds.Left + 5, e.Bounds.Top + 2, DelWidth, (int)s.Height);
				   if (rectDel.Width == 0) rectDel.Width = 1;
				   if (rectDel.Height == 0) rectDel.Height = 1;
				   using (LinearGradientBrush linearBrushDel = new LinearGradientBrush(rectDel, Color.FromArgb(0x66, 0xa1, 0xcc), Color.FromArgb(0x7f, 0xc9, 0xff), 0.0F, false))
					   e.Graphics.FillRectangle(linearBrushDel, rectDel);
				   e.Graphics.DrawString(rem.countDeleted.ToString(), litleFont, textBrush, new Point(e.Bounds.Left + 10 + DelWidth, e.Bounds.Top + 2));

				   string maxSizeDelStr = Utils.SizeToStr(statistic.maxDeletedSize);
				   int maxSizeDelFileLen = (int)e.Graphics.MeasureString(maxSizeDelStr, Font).Width;
				   int sizeDelFileWidth=e.Bounds.Width-12-maxSizeDelFileLen;
				   if (sizeDelFileWidth<=20) sizeDelFileWidth=20;
				   int sizeDelWidth=(int)(rem.sizeDeleted*sizeDelFileWidth/Math.Max(1, statistic.maxDeletedSize));
				   Rectangle rectSizeDel=new Rectangle(e.Bounds.Left+5, e.Bounds.Top+3+(int)s.Height, sizeDelWidth, (int)s.Height);
				   if (rectSizeDel.Width <= 0) rectSizeDel.Width = 1;
				   using (SolidBrush sizeBrush = new SolidBrush(Color.FromArgb(0, 0x7f, 0x7f)))
					   e.Graphics.FillRectangle(sizeBrush, rectSizeDel);
				   e.Graphics.DrawString(Utils.SizeToStr(rem.sizeDeleted), litleFont, textBrush, new Point(e.Bounds.Left+10+sizeDelWidth, e.Bounds.Top+3+(int)s.Height));
				   break;
		   }
		   litleFont.Dispose();
		}

		private void statView_DrawItem(object sender, 
		   DrawListViewItemEventArgs e)
		{
			// Rows alternate by index, and the fill uses the whole list width, so the band runs
			// past the last column.
			if ((e.ItemIndex % 2) == 0)
			{
				e.Graphics.FillRectangle(SystemBrushes.ButtonHighlight, new Rectangle(e.Bounds.X, e.Bounds.Y, statView.Width, e.Bounds.Height));
			}
			else
			{
				e.Graphics.FillRectangle(SystemBrushes.ButtonFace, new Rectangle(e.Bounds.X, e.Bounds.Y, statView.Width, e.Bounds.Height));
			}
		}

		private void ucStatistic_Load(object sender, EventArgs e)
		{
		}

		#region Component Designer generated code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.statView = new CommonLibrary.Components.ucBuferedListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();
			//
			// statView
			//
			this.statView.BackColor = System.Drawing.Color.White;
			this.statView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
			this.statView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.statView.Location = new System.Drawing.Point(0, 0);
			this.statView.MultiSelect = false;
			this.statView.Name = "statView";
			this.statView.OwnerDraw = true;
			this.statView.Size = new System.Drawing.Size(905, 458);
			this.statView.SmallImageList = this.imageList1;
			this.statView.TabIndex = 0;
			this.statView.UseCompatibleStateImageBehavior = false;
			this.statView.View = System.Windows.Forms.View.Details;
			this.statView.VirtualMode = true;
			this.statView.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.statView_DrawColumnHeader);
			this.statView.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.statView_DrawItem);
			this.statView.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.statView_DrawSubItem);
			this.statView.RetrieveVirtualItem += new System.Windows.Forms.RetrieveVirtualItemEventHandler(this.statView_RetrieveVirtualItem);
			//
			// columnHeader1
			//
			this.columnHeader1.Text = "Extension";
			this.columnHeader1.Width = 100;
			//
			// columnHeader2
			//
			this.columnHeader2.Text = "Exists";
			this.columnHeader2.Width = 300;
			//
			// columnHeader3
			//
			this.columnHeader3.Text = "Deleted";
			this.columnHeader3.Width = 300;
			//
			// imageList1
			//
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(1, 28);
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			//
			// ucStatistic
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.statView);
			this.Name = "ucStatistic";
			this.Size = new System.Drawing.Size(905, 458);
			this.Load += new System.EventHandler(this.ucStatistic_Load);
			this.ResumeLayout(false);

		}
		#endregion

        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        /// <summary>
        /// Used as SmallImageList with 1-by-28 images, which makes each row 28 pixels tall so both
        /// bars fit.
        /// </summary>
        private ImageList imageList1;

    }
}
