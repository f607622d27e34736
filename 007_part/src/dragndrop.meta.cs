using System;
using System.Windows.Forms;
using System.Drawing;

class DropTarget : Form
{
        public DropTarget()
        {
                AllowDrop = true;
                DragEnter += new DragEventHandler(EnterCtrl);
                DragDrop += new DragEventHandler(Drop);
        }

        public void EnterCtrl(object sender, DragEventArgs args)
        {
                if (args.Data.GetDataPresent("System.String"))
                {
                         // The effect includes Copy, the only effect the source offers; without a
                         // String payload the effect stays None and the drop is refused.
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
                        Point pf, pt;
                        g = CreateGraphics();
                        Point mypoint = new Point(args.X, args.Y);
                        // The drag coordinates are in screen space and must be converted so the
                        // text lands where it was dropped.
                        pf = PointToClient(mypoint);
                        pt = pf;
                        mypoint = pt;
                        g.DrawString(s, Font, Brushes.Black, mypoint.X, mypoint.Y);
                        // A Graphics from CreateGraphics must be disposed here; nothing else
                        // releases it.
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
                DoDragDrop("Data", DragDropEffects.Copy);
        }

        protected override void OnPaint(PaintEventArgs args)
        {
                string s;
                Graphics g = null;
                s = null;
                g = args.Graphics;

                s = "Drag from this window to the target window";

                SizeF sizef1, sizef2;
                sizef2 = default(SizeF);

                Rectangle r = ClientRectangle;

                sizef1 = g.MeasureString(s, Font);
                sizef2 = sizef1;

                RectangleF rectf1, rectf2;
                rectf2 = (RectangleF) r ;

                rectf1 = rectf2;
                // The text is centred in the client area: a 300 wide area and 200 wide text give
                // an X offset of 50.
                rectf1.X += (rectf1.Width - sizef2.Width) / 2;
                rectf1.Y += (rectf1.Height - sizef2.Height) / 2;
                rectf1.Size = sizef2;
                g.DrawString(s, Font, Brushes.Black, rectf1);
        }
}
