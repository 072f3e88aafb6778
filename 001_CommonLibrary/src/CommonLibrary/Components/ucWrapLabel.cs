/*
 * Resizes the label's height to its wrapped text: FitHeight measures the text at the inner width
 * and sets Height, and changes to text, font, padding or size all call it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CommonLibrary.Components
{
    /// <summary>
    /// Label that keeps its width, wraps its text to it and sets its height to fit the text.
    /// </summary>
    public class ucWrapLabel : Label
    {
        public ucWrapLabel()
        {
            // With AutoSize on, the label would widen to one line instead of wrapping.
            AutoSize = false;
        }

        private void FitHeight()
        {
            if (Width <= 0) return;
            int textWidth = Math.Max(1, Width - Padding.Horizontal);
            Size size = TextRenderer.MeasureText(Text ?? string.Empty, Font, new Size(textWidth, int.MaxValue), TextFormatFlags.WordBreak | TextFormatFlags.TextBoxControl);
            int height = size.Height + Padding.Vertical;
            // Setting Height raises OnResize again; the same width measures the same height, so
            // this check ends the loop.
            if (Height != height) Height = height;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            FitHeight();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            FitHeight();
        }

        protected override void OnPaddingChanged(EventArgs e)
        {
            base.OnPaddingChanged(e);
            FitHeight();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            FitHeight();
        }
    }
}
