/*
 * Click event handler that finds the sending control's parent form and shows the text of each
 * TextBox on that form in its own message box, in the order of the form's Controls collection.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.Remoting;

class ClickHandler
{

    static public void OnClick(object sender, EventArgs e)
    {
        Control childControl;
        IEnumerator enumerator;
        TextBox childTextBox;
 
        enumerator = null;
        childControl = null;
        childTextBox = null;
        Form parent;

        parent = (Form)(sender as Control).Parent;

        enumerator = parent.Controls.GetEnumerator();
        while (enumerator.MoveNext())
        {
            childControl = (Control)enumerator.Current;
            // The exact type comparison skips controls whose type derives from TextBox.
            if ((childControl.GetType() != typeof(System.Windows.Forms.TextBox)))
            {
                continue;
            }
            childTextBox = (System.Windows.Forms.TextBox)childControl;
            MessageBox.Show(childTextBox.Text, "Click Test");
        }
    }
}
