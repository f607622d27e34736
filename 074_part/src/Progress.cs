/*
 * A window whose single progress bar steps endlessly, wrapping back when full.
 */
using System;
using System.Windows.Forms;

class Progress : Form
{
	ProgressBar pb;
	public Progress()
	{
		pb = new ProgressBar();
		pb.Dock = DockStyle.Fill;
		Controls.Add(pb);
	}
	public void Increment()
	{
		// Reset before stepping, since PerformStep stops at Maximum and the bar would freeze.
		if (pb.Value >= pb.Maximum) pb.Value =  pb.Minimum;
		pb.PerformStep();
	}

}
