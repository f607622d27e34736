/// <summary>
/// Draws each typed character on the parent form at the mouse cursor, converted to client
/// coordinates, in black with the form's font. The parent is cast to MyForm, and each key press
/// creates and disposes its own Graphics.
/// </summary>
internal class KeyPressHandler
{
    private System.Windows.Forms.Control parent;

    public KeyPressHandler(System.Windows.Forms.Control p)
    {
        this.parent = p;
    }

    public void KeyPressed(object sender, System.Windows.Forms.KeyPressEventArgs args)
    {
        MyForm form = null;
        System.Drawing.Graphics graphics = null;

        form = parent as MyForm;
        graphics = form.CreateGraphics();

        System.Drawing.PointF point = form.PointToClient(System.Windows.Forms.Control.MousePosition);
        graphics.DrawString(new string(args.KeyChar, 1), form.Font, System.Drawing.Brushes.Black, point);
        graphics.Dispose();
    }
}
