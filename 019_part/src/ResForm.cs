using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

// Shows what it reads from its own embedded resources: its caption and a line from the string
// table ResForm.resources, and the picture art.png (a blank placeholder for the missing art).
internal class ResForm : Form
{
    public ResForm()
    {
        Assembly a = Assembly.GetExecutingAssembly();
        ResourceManager rm = new ResourceManager("ResForm", a);
        Text = rm.GetString("Caption");

        Label label = new Label();
        label.Text = rm.GetString("Message");
        label.Dock = DockStyle.Top;

        PictureBox picture = new PictureBox();
        picture.Image = new Bitmap(a.GetManifestResourceStream("art.png"));
        picture.Dock = DockStyle.Fill;
        picture.SizeMode = PictureBoxSizeMode.CenterImage;

        Controls.Add(picture);
        Controls.Add(label);
    }
}
