/*
 * A list view column header that also carries a reference to a control. Each constructor stores
 * the given control in InnerControl, and two of them pass the image index or image key on to the
 * base header.
 */
using System.Windows.Forms;
using System.Drawing.Design;
namespace CommonLibrary.Components
{
    public class ucEmbeddedColumnHeader : ColumnHeader
    {

        public ucEmbeddedColumnHeader(Control innerControl)
        {
            this.InnerControl = innerControl;

        }


        public ucEmbeddedColumnHeader(Control innerControl, int imageIndex) : base(imageIndex)
        {
            this.InnerControl = innerControl;
        }

        public ucEmbeddedColumnHeader(Control innerControl, string imageKey) : base(imageKey)
        {
            this.InnerControl = innerControl;
        }

        /// <summary> 
        /// Свойство InnerControl - внутренний объект. 
        /// </summary> 
        public Control InnerControl { get; set; }
    }

}
