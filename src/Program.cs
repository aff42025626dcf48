/*
 * Loads the saved options or defaults, runs the window until it closes, then saves the options it
 * edited.
 */
using System;
using System.Windows.Forms;

namespace Imazer
{
	internal static class Program
	{
		[STAThread]
		private static void Main()
		{
			Application.EnableVisualStyles();
			Options options = Utils.LoadOptions();
			if (options == null)
				options = new Options();
			Application.Run(new MainForm(options));
			Utils.SaveOptions(options);
		}
	}
}
