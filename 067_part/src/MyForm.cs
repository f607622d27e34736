/// <summary>
/// On construction, routes the form's KeyPress events to a KeyPressHandler bound to this form.
/// </summary>
internal class MyForm : System.Windows.Forms.Form
{
    private KeyPressHandler kp;

    public MyForm()
    {
        kp = new KeyPressHandler(this);
        KeyPress += new System.Windows.Forms.KeyPressEventHandler(kp.KeyPressed);
    }
}
