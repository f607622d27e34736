/*
 * Builds a Windows Forms window whose back color, width and height are read from the application's
 * appSettings, then runs it until closed; Main passes zeros and null to WinMain, which never reads
 * its parameters.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Configuration;

internal class Module
{
[STAThread]
static unsafe int Main() {
    return WinMain(0, 0, null, 0);
}

unsafe public static int WinMain(uint hInstance, uint hPrevInstance, sbyte* lpCmdLine, uint nCmdShow)
{
System.Windows.Forms.Form form1 = null;   // variable declaration
System.Configuration.AppSettingsReader myReader = null;   // variable declaration
System.String myString;   // variable declaration
System.Int32 width;   // variable declaration
System.Int32 height;   // variable declaration
form1 = new Form();

myReader = new AppSettingsReader();

// GetValue throws if the key is absent or its value cannot be converted to the requested type.
myString = (String)myReader.GetValue("BackColor", typeof(System.String));
Color myColor = Color.FromName(myString);
form1.BackColor = myColor;

width = (Int32)myReader.GetValue("Width", typeof(System.Int32));
form1.Width = width;

height = (Int32)myReader.GetValue("Height", typeof(System.Int32));
form1.Height = height;

// Run blocks until the form closes, so the return below happens only after that.
Application.Run(form1);
return 0;
}
}
