/*
 * Static helpers: message boxes with fixed icons, XML persistence of Options to options.dat beside
 * the executable, loading embedded icon images, clamping a NumericUpDown's typed text into range,
 * and appending timestamped entries to Error.log. Saving and loading swallow every exception and
 * report failure only as false or null, so callers must fall back to defaults.
 */
using System;
using System.IO;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

namespace Imazer
{
	public class Utils
	{
		/// <summary>
		/// Both files lie in the program's own folder.
		/// </summary>
		public static readonly string OptionsPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "options.dat");
		public static readonly string ErrorLogPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Error.log");

		#region Show*** messages
		public static void ShowError(string msg, string caption) { MessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Error); }
		public static void ShowError(IWin32Window form, string msg, string caption) { MessageBox.Show(form, msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Error); }
		public static void ShowWarning(string msg, string caption) { MessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation); }
		public static void ShowInfo(string msg, string caption) { MessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Information); }
		public static void ShowInfo(IWin32Window form, string msg, string caption) { MessageBox.Show(form, msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Information); }
		#endregion

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern IntPtr GetForegroundWindow();

		public static bool SaveOptions(Options options)
		{
			try
			{
				// FileMode.Create truncates an existing file. A failed write can leave a partial
				// file, which LoadOptions then rejects by returning null.
				using(FileStream fs = new FileStream(OptionsPath, FileMode.Create))
				{
					XmlSerializer xs = new XmlSerializer(typeof(Options));
					xs.Serialize(fs, options);
				}
			}
			catch
			{
				return false;
			}
			return true;
		}

		public static Options LoadOptions()
		{
			Options options = null;
			try
			{
				// FileMode.Open throws when the file is absent. That exception is caught, so a
				// first run yields null rather than an error.
				using(FileStream fs = new FileStream(OptionsPath, FileMode.Open))
				{
					XmlSerializer xs = new XmlSerializer(typeof(Options));
					options = (Options)xs.Deserialize(fs);
				}
			}
			catch
			{
				return null;
			}
			return options;
		}

		public static Image GetResourceImage(string filename)
		{
			// The name is prefixed with the embedded-resource folder, e.g. "open.png" becomes
			// "Imazer.Icons.open.png". An unknown name returns null.
			Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Imazer.Icons." + filename);
			if (null == stream) return null;

			return Image.FromStream(stream, true);
		}

		public static void SyncNumericUpDown(NumericUpDown nud)
		{
			// Example: typed text "150" with Maximum 100 sets Value to 100. Unparsable text such
			// as "abc" is reset to the current Value.
			if(nud.Text == nud.Value.ToString()) return;
			try
			{
				decimal typed = decimal.Parse(nud.Text);

				if (typed < nud.Minimum) nud.Value = nud.Minimum;
				else
					if (typed > nud.Maximum) nud.Value = nud.Maximum;
					else
						nud.Value = typed;
			}
			catch
			{
				nud.Text = nud.Value.ToString();
			}
		}


		public static void WriteLog(string msg)
		{
			try
			{
				using(StreamWriter sw = new StreamWriter(Utils.ErrorLogPath, true))
				{
					// Appends, never overwrites. Each entry is a timestamp line followed by the
					// tab-indented message. Failures are ignored, so logging never throws.
					sw.WriteLine(DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss") + "\n\t" + msg);
				}
			}
			catch{}
		}
	}
}
