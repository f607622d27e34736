/*
 * Builds a window whose back color, width and height come from the application's config settings,
 * then runs the message loop on it until the window closes.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
using System.Windows.Forms;
using System.Drawing;

internal class Module
{
	[STAThread]
	static unsafe int Main() {
	    // WinMain never reads its arguments, so the zero and null values passed here have no
	    // effect.
	    return WinMain(0, 0, null, 0);
	}

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig),
	SuppressUnmanagedCodeSecurityAttribute]
	public static extern uint _WinMainCRTStartup();

	public unsafe static int WinMain(uint hInstance, uint hPrevInstance, sbyte * lpCmdLine, uint nCmdShow)
	{
		System.Windows.Forms.Form form = null;
		string heightText, widthText, backColorName;
		System.Drawing.Color backColor;
		System.Configuration.AppSettingsReader settingsReader = null;
		backColorName = null;
		widthText = null;
		heightText = null;
		form = new System.Windows.Forms.Form();
		settingsReader = new System.Configuration.AppSettingsReader();
		backColorName = System.Configuration.ConfigurationSettings.AppSettings["BackColor"];
		backColor = System.Drawing.Color.FromName(backColorName);
		form.BackColor = backColor;
		widthText = System.Configuration.ConfigurationSettings.AppSettings["Width"];
		// Int32.Parse throws if the Width setting is missing or not an integer, so the window is
		// never shown.
		form.Width = System.Int32.Parse(widthText);
		heightText = System.Configuration.ConfigurationSettings.AppSettings["Height"];
		form.Height = System.Int32.Parse(heightText);
		// Blocks until the form closes, after which WinMain returns 0.
		System.Windows.Forms.Application.Run(form);
		return 0;
	}
}
