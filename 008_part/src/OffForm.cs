/*
 * Each repaint fills a new bitmap with 500 randomly placed black pixels, outlines it in black and
 * draws it 10 pixels inside the client edges.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

class OffForm : Form 
{
    protected override void OnPaint (PaintEventArgs args) 
    { 
        Bitmap bitmap    = null;
        Graphics graph   = null;
        Random rand      = null;
        Graphics graphics = args.Graphics;
        Rectangle rect = ClientRectangle;
        // Shrinking by 10 on each side turns a 100x60 client area into 80x40, and an area 20
        // pixels or less across draws nothing.
        rect.Inflate (-10, -10);
        if (rect.Width > 0 && rect.Height > 0) 
        {
            bitmap = new Bitmap (rect.Width, rect.Height);
            rand = new Random ();
            for (int count = 0; count < 500; count++) 
            {
                bitmap.SetPixel (rand.Next (rect.Width), rand.Next (rect.Height), Color.Black);
            }
            graph = Graphics.FromImage (bitmap);
            // Subtracting 1 keeps the border's right and bottom edges inside the bitmap.
            graph.DrawRectangle (Pens.Black, 0, 0, rect.Width - 1, rect.Height - 1);
            graphics.DrawImage (bitmap, rect);
            graph.Dispose ();
            bitmap.Dispose ();
        }
    }
}
