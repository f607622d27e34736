internal class MyForm : System.Windows.Forms.Form
{
    /// <summary>
    /// Handler type whose KeyPressed draws typed characters at the pointer.
    /// </summary>
    private KeyPressHandler kp;
}
