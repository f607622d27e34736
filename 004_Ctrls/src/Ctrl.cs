using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing;

namespace Ctrls
{
[Guid("D0BB7D79-C4CE-4d72-BFF0-E9AC2154FBAE")]
public class Ctrl : Control
        {
            [ComRegisterFunction]
            public static void Register(Type t) {
                string keyName = null;
                string subKeyName = null;

                // The opening brace is added here and the closing "}" is appended with each subkey
                // name below, giving "CLSID\{guid}\Control"; Guid.ToString() yields the bare
                // hyphenated form without braces.
                keyName = @"CLSID\{" + Marshal.GenerateGuidForType(t).ToString();

                /* key for the .Net Framework Control Container to use */
                subKeyName = keyName + "}\\Control";
                Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(subKeyName);

		/* key for Automation Containers to use
		   Refer to Chapter 8 of Developing ActiveX Controls (2nd ed) */
                subKeyName = keyName + "}\\Insertable";
                Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(subKeyName);
            }
            [ComUnregisterFunction]
            public static void Unregister(Type t) {
                string keyName = null;
                string subKeyName = null;

                keyName = @"CLSID\{" + Marshal.GenerateGuidForType(t).ToString();

                /* key for the .Net Framework Control Container to use */
                subKeyName = keyName + "}\\Control";
                // DeleteSubKey throws if the key is absent, so unregistering a type whose keys
                // were never created fails before reaching the Insertable key.
                Microsoft.Win32.Registry.ClassesRoot.DeleteSubKey(subKeyName);

		/* key for Automation Containers to use
		   Refer to Chapter 8 of Developing ActiveX Controls (2nd ed) */
                subKeyName = keyName + "}\\Insertable";
                Microsoft.Win32.Registry.ClassesRoot.DeleteSubKey(subKeyName);
            }

	    /// <summary>
	    /// Overrides the Paint event to provide custom logic for drawing the
	    /// Ctrl control.
	    /// </summary>
            
		protected override void OnPaint (PaintEventArgs args) 
		{
			StringFormat fmt = null;
			Graphics g = args.Graphics;
			Pen pen = new Pen(this.ForeColor);
			SolidBrush brush = new SolidBrush(this.ForeColor);

			/* Draw the borderline */
			g.DrawRectangle(
				pen,
				0, 0, this.Size.Width - 1, this.Size.Height - 1
				);

			/* Draw the text centered itself */
			fmt = new StringFormat();
			// Centering on both axes places the text in the middle of the whole control rectangle.
			fmt.Alignment = StringAlignment.Center;
			fmt.LineAlignment = StringAlignment.Center;
			g.DrawString(
				this.Text,
				this.Font,
				brush,
				new RectangleF(new Point(0, 0), this.Size),
				fmt
				);
			pen.Dispose();
			brush.Dispose();
			fmt.Dispose();
			
			/* Give the parent a chance to draw as well */
			base.OnPaint (args);
		}
        }

}
