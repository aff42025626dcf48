/*
 * Checks options persistence, spinner commits, live translation of the form, and Converter's
 * sizing, naming and failure logging. The tests touch real files: the options file, fresh
 * temporary folders and the error log.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Imazer.Tests
{
	public class ImazerTests
	{
		/// <summary>
		/// Controls are private fields, so the form's ones are read by name through reflection.
		/// </summary>
		private static T Field<T>(object form, string name)
		{
			return (T)typeof(MainForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
		}

		private static string NewFolder()
		{
			// A new GUID-named folder keeps each test's output files apart.
			string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			Directory.CreateDirectory(folder);
			return folder;
		}

		[Fact]
		public void OptionsRoundTripAndMalformedFile()
		{
			Options options = new Options();
			options.Lang = LangType.Russian;
			options.Width = 1234;
			options.HorzPrefix = "p_";
			Assert.True(Utils.SaveOptions(options));
			Options loaded = Utils.LoadOptions();
			Assert.Equal(LangType.Russian, loaded.Lang);
			Assert.Equal(1234, loaded.Width);
			Assert.Equal("p_", loaded.HorzPrefix);

			// Truncated XML makes LoadOptions return null, which Program replaces with defaults;
			// the file is removed afterwards.
			File.WriteAllText(Utils.OptionsPath, "<Options><Width>");
			Assert.Null(Utils.LoadOptions());
			File.Delete(Utils.OptionsPath);
		}

		[Fact]
		public void SpinnerCommitClampsAndFallsBack()
		{
			NumericUpDown nud = new NumericUpDown();
			nud.Maximum = 200;
			nud.Value = 50;
			// 250 exceeds Maximum 200 and clamps to it; then unparsable text leaves 200 and
			// rewrites the text.
			nud.Text = "250";
			Utils.SyncNumericUpDown(nud);
			Assert.Equal(200, nud.Value);
			nud.Text = "abc";
			Utils.SyncNumericUpDown(nud);
			Assert.Equal(200, nud.Value);
			Assert.Equal("200", nud.Text);
		}

		[Fact]
		public void TranslationSwitchesLabelsAndKeepsValues()
		{
			Options options = new Options();
			options.HorzPrefix = "p_";
			MainForm form = new MainForm(options);
			Assert.Equal("Width", Field<Label>(form, "_lblWidth").Text);
			ComboBox lang = Field<ComboBox>(form, "_cmbLang");
			lang.SelectedItem = LangType.Russian;
			// The same label now shows its Russian resource text while the typed prefix stays.
			Assert.Equal("Ширина", Field<Label>(form, "_lblWidth").Text);
			Assert.Equal("p_", Field<TextBox>(form, "_txtHorzPrefix").Text);
			lang.SelectedItem = LangType.English;
			Assert.Equal("Width", Field<Label>(form, "_lblWidth").Text);
		}

		[Fact]
		public void ConvertsPictureToSizedFile()
		{
			string folder = NewFolder();
			string source = Path.Combine(folder, "wide.png");
			// A 40 by 20 picture at 50 percent gives 20 by 10; the expected name shows that
			// default options scale by percent and append _modified.
			new Bitmap(40, 20).Save(source, ImageFormat.Png);
			Options options = new Options();
			options.KPercent = 50;
			options.ConvertionFormat = ConvertionFormat.gif;
			Assert.True(new Converter(null, options, new DefaultLanguage()).ConvertFile(source));
			using (Image result = Image.FromFile(Path.Combine(folder, "wide_modified.gif")))
			{
				Assert.Equal(new Size(20, 10), result.Size);
				Assert.Equal(ImageFormat.Gif.Guid, result.RawFormat.Guid);
			}
		}

		/// <summary>
		/// Source 400 by 200: OnlyWidth gives 200*80/400 = 40 high, OnlyHeight gives 400*60/200 =
		/// 120 wide, and WidthOrHeight picks width because 400*60 &gt; 200*80.
		/// </summary>
		[Theory]
		[InlineData(ConvertionType.Percent, 200, 100)]
		[InlineData(ConvertionType.OnlyWidth, 80, 40)]
		[InlineData(ConvertionType.OnlyHeight, 120, 60)]
		[InlineData(ConvertionType.WidthOrHeight, 80, 40)]
		[InlineData(ConvertionType.WidthAndHeight, 80, 60)]
		public void SizeFollowsConvertionType(ConvertionType type, int width, int height)
		{
			Options options = new Options();
			options.ConvertionType = type;
			options.KPercent = 50;
			options.Width = 80;
			options.Height = 60;
			Assert.Equal(new Size(width, height), Converter.GetDestSize(options, new Size(400, 200)));
		}

		[Fact]
		public void TallPictureTakesVertAffixesOnlyWithDifPrefix()
		{
			Options options = new Options();
			options.VertPrefix = "v_";
			options.HorzPrefix = "h_";
			string file = Path.Combine("dir", "a.png");
			// DifPrefix is off by default, so even a tall picture takes the Horz prefix; jpg is
			// the default format.
			Assert.Equal(Path.Combine("dir", "h_a_modified.jpg"), Converter.GetDestPath(options, file, new Size(10, 20)));
			options.DifPrefix = true;
			Assert.Equal(Path.Combine("dir", "v_a_modified.jpg"), Converter.GetDestPath(options, file, new Size(10, 20)));
			Assert.Equal(Path.Combine("dir", "h_a_modified.jpg"), Converter.GetDestPath(options, file, new Size(20, 10)));
		}

		[Fact]
		public void FailingFileIsWrittenToErrorLog()
		{
			string file = Path.Combine(NewFolder(), "text.jpg");
			File.WriteAllText(file, "not a picture");
			// A bad file still returns true, since only a user stop returns false; its path lands
			// in the error log.
			Assert.True(new Converter(null, new Options(), new DefaultLanguage()).ConvertFile(file));
			Assert.Contains(file, File.ReadAllText(Utils.ErrorLogPath));
		}
	}
}
