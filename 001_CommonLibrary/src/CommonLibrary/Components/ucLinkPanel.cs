using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace CommonLibrary.Components
{
    public class ucLinkPanel : Panel
    {
        public ucLinkPanel() : base()
        {
        }
        /// <summary>
        /// Отображает панель с красивым градиентом
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            
            // Both colours are opaque, from light blue at the top to off-white at the bottom. The
            // brush spans the clip rectangle, not the whole panel.
            LinearGradientBrush lbgr = new LinearGradientBrush(e.ClipRectangle,
                Color.FromArgb(255,172, 222, 232),
                Color.FromArgb(255,245, 243, 239),
                LinearGradientMode.Vertical);
            // One is subtracted so the right and bottom edges fall inside the client area; zero or
            // negative size gives 0.
            int w = this.Width<=0?0:this.Width-1;
            int h=this.Height<=0?0:this.Height-1;
            DrawRoundRect(e.Graphics, lbgr, 0,0,w,h,10);
            lbgr.Dispose();
            
            base.OnPaint(e);
        }
        /// <summary>
        /// Метод заполнения прямоугольной области со скругленными углами
        /// </summary>
        /// <param name="g">класс Graphics, который выполняет отображение</param>
        /// <param name="b">кисть для заполнения</param>
        /// <param name="x">положение по оси X</param>
        /// <param name="y">положение по оси Y</param>
        /// <param name="width">ширина прямоугольника</param>
        /// <param name="height">высота прямоугольника</param>
        /// <param name="radius">радиус закругление углов</param>
        public void DrawRoundRect(Graphics g, Brush b, float x, float y, float width, float height, float radius)
        {
            // Path goes clockwise from the top edge with a quarter arc at each corner. The arcs
            // use a box of 2 times radius; radius 10 gives a 20-pixel box.
            GraphicsPath gp = new GraphicsPath();
            gp.AddLine(x + radius, y, x + width - (radius * 2), y);
            gp.AddArc(x + width - (radius * 2), y, radius * 2, radius * 2, 270, 90);
            gp.AddLine(x + width, y + radius, x + width, y + height - (radius * 2));
            gp.AddArc(x + width - (radius * 2), y + height - (radius * 2),
                radius * 2, radius * 2, 0, 90);
            gp.AddLine(x + width - (radius * 2), y + height, x + radius, y +
                height);
            gp.AddArc(x, y + height - (radius * 2), radius * 2, radius * 2, 90, 90);
            gp.AddLine(x, y + height - (radius * 2), x, y + radius);
            gp.AddArc(x, y, radius * 2, radius * 2, 180, 90);
            gp.CloseFigure();
            g.FillPath(b, gp);
            gp.Dispose();


        }
    }

}
