/*
 * Runs MainForm on an STA thread; the program ends when that window closes.
 */
using System;
using System.Windows.Forms;

namespace IPDiscovery
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.Run(new MainForm());
		}
	}
}
