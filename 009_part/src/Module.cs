/*
 * Builds the form from the "window" config section, hooks each Button's Click to
 * ClickHandler.OnClick, then runs it.
 */
using System;
using System.Configuration;
using System.Windows.Forms;

class Module
{
    [STAThread]
    static int Main() {
        Form form = (Form)ConfigurationSettings.GetConfig("window");
        foreach (Control c in form.Controls) if (c is Button) c.Click += new EventHandler(ClickHandler.OnClick);
        Application.Run(form);
        return 0;
    }
}
