/*
 * Two forms carry out a text drag-and-drop. A mouse press on the source form starts a copy drag
 * carrying a string. The target form accepts string data and draws the dropped text where it was
 * released. The source also paints a centred prompt.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

class DropTarget : Form
{
        public DropTarget()
        {
                // Without AllowDrop the form raises no drag events, so neither handler would run.
                AllowDrop = true;
                DragEnter += new DragEventHandler(EnterCtrl);
                DragDrop += new DragEventHandler(Drop);
        }

        public void EnterCtrl(object sender, DragEventArgs args)
        {
                if (args.Data.GetDataPresent("System.String"))
                {
                         // For other data Effect stays None, so the drop is refused.
                         args.Effect = DragDropEffects.Scroll | DragDropEffects.Copy | DragDropEffects.Move;
                }
        }

        public void Drop (Object sender, DragEventArgs args)
        {
                Graphics g = null;
                string s = null;
                g = null;

                s = args.Data.GetData("System.String") as string;

                if (s != null)
                {
                        g = CreateGraphics();
                        // args.X and args.Y are screen coordinates, so they are converted to
                        // client coordinates before drawing.
                        Point mypoint = new Point(args.X, args.Y);
                        mypoint = PointToClient(mypoint);
                        g.DrawString(s, Font, Brushes.Black, mypoint.X, mypoint.Y);
                        g.Dispose();
                }

        }
}

class DragSource : Form
{
        public DragSource()
        {
                MouseDown += new MouseEventHandler(MouseDownHandler);
        }

        public void MouseDownHandler (object sender, MouseEventArgs args)
        {
                // DoDragDrop returns only when the drag ends; the target reads this string under
                // the "System.String" format.
                DoDragDrop("Data", DragDropEffects.Copy);
        }

        protected override void OnPaint(PaintEventArgs args)
        {
                string s;
                Graphics g = null;
                s = null;
                g = args.Graphics;

                s = "Drag from this window to the target window";

                Rectangle r = ClientRectangle;

                SizeF size = g.MeasureString(s, Font);

                RectangleF rect = r;
                // For example, a 300-wide client area and 200-wide text shift X by 50.
                rect.X += (rect.Width - size.Width) / 2;
                rect.Y += (rect.Height - size.Height) / 2;
                rect.Size = size;
                g.DrawString(s, Font, Brushes.Black, rect);
        }
}
