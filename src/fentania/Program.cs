/*
 * Runs MainForm as the Windows Forms application's main window.
 */
using System;
using System.Windows.Forms;

namespace fentania
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.Run( new MainForm() );
		}
	}
}
