/*
 * Declares a form type that adds nothing to Form's own behavior.
 */
using System.Windows.Forms;

class MainWindow : Form
{
}
