internal class StrForm : System.Windows.Forms.Form
{
    // This method centers the middle of the string, it draws the string
    // at the center of the rectangle.
    protected override void OnPaint(System.Windows.Forms.PaintEventArgs args)
    {
        System.Drawing.Graphics g = args.Graphics;
        string s = "Test string";
        System.Drawing.Font f = new System.Drawing.Font("Arial", 12);

        // Measures with the same Graphics and font that draw the text, so the size matches
        // what DrawString lays out.
        System.Drawing.SizeF ds = g.MeasureString(s, f);
        System.Drawing.RectangleF dr = base.ClientRectangle;

        // Shifts the left edge by half the spare width; a 300 wide client and 80 wide text
        // give X = 0 + (300 - 80) / 2 = 110.
        dr.X = dr.X+(dr.Width - ds.Width)/2.0f;
        // Same centring vertically; when the text is taller than the client area the
        // difference is negative and Y moves above the top.
        dr.Y = dr.Y+(dr.Height - ds.Height)/2.0f;
        // Shrinking the layout rectangle to the measured size keeps the text block centred
        // instead of starting at the client's top-left.
        dr.Size = ds;

        g.DrawString(s, f, System.Drawing.Brushes.Black, dr);

        // A new Font is created on every repaint, so it is disposed here to release its GDI handle
        // each time.
        f.Dispose();
    }
}
