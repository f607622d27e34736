using System.Drawing;
using System.Windows.Forms;
using Ctrls;

// The form that hosts a Ctrl.
internal class MainForm : Form
{
    public MainForm()
    {
        Ctrl ctrl = new Ctrl();
        ctrl.Text = "Ctrl";
        ctrl.Bounds = new Rectangle(20, 20, 200, 100);
        Controls.Add(ctrl);
    }
}
