using System;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Collections.Generic;

namespace Imazer
{
	/// <summary>
	/// Converts picture files one by one after the options, asking the user in the window's
	/// language where a file can't simply be written.
	/// </summary>
	public class Converter
	{
		private static readonly string[] ImageExtensions = { ".bmp", ".jpg", ".jpeg", ".gif", ".tif", ".tiff", ".png" };
		private static readonly ImageFormat[] Formats = { ImageFormat.Bmp, ImageFormat.Jpeg, ImageFormat.Gif, ImageFormat.Tiff, ImageFormat.Png };

		/// <summary>
		/// Height in pixels of one strip drawn by the experimental method.
		/// </summary>
		private const int StripHeight = 256;

		private const string Caption = "Imazer";

		private IWin32Window _owner;
		private Options _options;
		private DefaultLanguage _language;
		private bool _failed;

		public Converter(IWin32Window owner, Options options, DefaultLanguage language)
		{
			_owner = owner;
			_options = options;
			_language = language;
		}

		/// <summary>
		/// Converts the given files and the picture files directly in the given folders.
		/// </summary>
		public void Run(string[] paths)
		{
			List<string> files = new List<string>();
			foreach (string path in paths)
			{
				string[] found;
				if (Directory.Exists(path))
					found = Directory.GetFiles(path);
				else if (File.Exists(path))
					found = new string[] { path };
				else
				{
					Utils.ShowError(_owner, _language.Msg_NoFileOrDirectory, Caption);
					return;
				}
				foreach (string file in found)
					if (Array.IndexOf(ImageExtensions, Path.GetExtension(file).ToLower()) >= 0)
						files.Add(file);
			}
			if (files.Count == 0)
			{
				Utils.ShowWarning(_language.Msg_NoImages, Caption);
				return;
			}
			_failed = false;
			foreach (string file in files)
			{
				if (!ConvertFile(file))
				{
					Utils.ShowInfo(_owner, _language.Msg_InterruptByUser, Caption);
					return;
				}
			}
			if (_failed)
				Utils.ShowError(_owner, _language.Msg_ErrorWhileConvert, Caption);
			else
				Utils.ShowInfo(_owner, _language.Msg_ConvertionCompleted, Caption);
		}

		/// <summary>
		/// Converts one file; a failure is written to the error log. Returns false when the user
		/// stops the conversion.
		/// </summary>
		public bool ConvertFile(string file)
		{
			try
			{
				using (Image source = Image.FromFile(file))
				{
					if (source.Width <= 0 || source.Height <= 0)
					{
						Utils.ShowError(_owner, string.Format(_language.Msg_WrongSrcImageWidthOrHeight, file), Caption);
						return true;
					}
					Size size = GetDestSize(_options, source.Size);
					if (size.Width <= 0 || size.Height <= 0)
					{
						Utils.ShowError(_owner, string.Format(_language.Msg_WrongDestImageWidthOrHeight, file), Caption);
						return true;
					}
					string dest = GetDestPath(_options, file, source.Size);
					if (File.Exists(dest))
					{
						DialogResult answer = MessageBox.Show(_owner, string.Format(_language.Msg_RewriteFile, dest), Caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
						if (answer != DialogResult.Yes)
							return answer == DialogResult.No;
					}
					Bitmap result;
					try
					{
						result = Draw(source, size, _options.Quality, false);
					}
					catch (OutOfMemoryException)
					{
						if (MessageBox.Show(_owner, _language.Msg_OutOfMemory, Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
							return false;
						try
						{
							result = Draw(source, size, _options.Quality, true);
						}
						catch (OutOfMemoryException)
						{
							Utils.ShowError(_owner, _language.Msg_OutOfMemoryForExperimentalMethod, Caption);
							return true;
						}
					}
					using (result)
						Save(result, dest, _options);
				}
			}
			catch (Exception ex)
			{
				Utils.WriteLog(file + "\n\t" + ex.Message);
				_failed = true;
			}
			return true;
		}

		public static Size GetDestSize(Options options, Size source)
		{
			switch (options.ConvertionType)
			{
				case ConvertionType.Percent:
					return new Size(source.Width * options.KPercent / 100, source.Height * options.KPercent / 100);
				case ConvertionType.OnlyWidth:
					return new Size(options.Width, source.Height * options.Width / source.Width);
				case ConvertionType.OnlyHeight:
					return new Size(source.Width * options.Height / source.Height, options.Height);
				case ConvertionType.WidthOrHeight:
					if ((long)source.Width * options.Height > (long)source.Height * options.Width)
						goto case ConvertionType.OnlyWidth;
					goto case ConvertionType.OnlyHeight;
				default:
					return new Size(options.Width, options.Height);
			}
		}

		/// <summary>
		/// The output lies beside its source; a picture taller than wide takes the Vert affixes
		/// when DifPrefix is set.
		/// </summary>
		public static string GetDestPath(Options options, string file, Size source)
		{
			bool vert = options.DifPrefix && source.Height > source.Width;
			string name = (vert ? options.VertPrefix : options.HorzPrefix) + Path.GetFileNameWithoutExtension(file)
				+ (vert ? options.VertPostfix : options.HorzPostfix) + "." + options.ConvertionFormat;
			return Path.Combine(Path.GetDirectoryName(file), name);
		}

		/// <summary>
		/// The experimental method draws the destination in horizontal strips, each scaling only
		/// its band of the source.
		/// </summary>
		public static Bitmap Draw(Image source, Size size, QualityType quality, bool experimental)
		{
			Bitmap result = new Bitmap(size.Width, size.Height);
			try
			{
				using (Graphics g = Graphics.FromImage(result))
				{
					g.InterpolationMode = quality == QualityType.HighSpeed ? InterpolationMode.Low : InterpolationMode.HighQualityBicubic;
					if (!experimental)
						g.DrawImage(source, new Rectangle(Point.Empty, size));
					else
					{
						float scale = (float)source.Height / size.Height;
						for (int y = 0; y < size.Height; y += StripHeight)
						{
							int height = Math.Min(StripHeight, size.Height - y);
							g.DrawImage(source, new RectangleF(0, y, size.Width, height), new RectangleF(0, y * scale, source.Width, height * scale), GraphicsUnit.Pixel);
						}
					}
				}
			}
			catch
			{
				result.Dispose();
				throw;
			}
			return result;
		}

		/// <summary>
		/// Saves in the options' format; a JPEG takes QualityValue as its quality.
		/// </summary>
		public static void Save(Image image, string path, Options options)
		{
			if (options.ConvertionFormat != ConvertionFormat.jpg)
			{
				image.Save(path, Formats[(int)options.ConvertionFormat]);
				return;
			}
			foreach (ImageCodecInfo codec in ImageCodecInfo.GetImageEncoders())
			{
				if (codec.FormatID == ImageFormat.Jpeg.Guid)
				{
					EncoderParameters parameters = new EncoderParameters(1);
					parameters.Param[0] = new EncoderParameter(Encoder.Quality, options.QualityValue);
					image.Save(path, codec, parameters);
				}
			}
		}
	}
}
