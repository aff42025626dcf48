/*
 * Shows a two-column settings table filled from one Options object, and converts either the typed
 * path or the files dropped on the window. Each conversion first copies every control back into
 * that Options, then hands it with the current message set to a new Converter; closing the window
 * does the same copy. Picking a language swaps the message set and retranslates the form's texts
 * at once.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Imazer
{
	/// <summary>
	/// The settings and the input of a conversion. The labels' texts come from MainForm.resx and
	/// MainForm.ru.resx, so every control is a private field.
	/// </summary>
	public class MainForm : Form
	{
		/// <summary>
		/// The caller's object itself: ReadControls writes into it, which is how edits outlive the
		/// form.
		/// </summary>
		private Options _options;
		private DefaultLanguage _language;
		/// <summary>
		/// Two columns: AddRow adds a left and a right control, so each call fills one row, and
		/// rows appear in call order.
		/// </summary>
		private TableLayoutPanel _table = new TableLayoutPanel();
		private Label _lblLang = new Label();
		private ComboBox _cmbLang = new ComboBox();
		private Label _lblQuality = new Label();
		private ComboBox _cmbQuality = new ComboBox();
		private Label _lblQualityValue = new Label();
		private NumericUpDown _nudQualityValue = new NumericUpDown();
		private Label _lblConvertionType = new Label();
		private ComboBox _cmbConvertionType = new ComboBox();
		private Label _lblKPercent = new Label();
		private NumericUpDown _nudKPercent = new NumericUpDown();
		private Label _lblWidth = new Label();
		private NumericUpDown _nudWidth = new NumericUpDown();
		private Label _lblHeight = new Label();
		private NumericUpDown _nudHeight = new NumericUpDown();
		private Label _lblConvertionFormat = new Label();
		private ComboBox _cmbConvertionFormat = new ComboBox();
		private Label _lblHorzPrefix = new Label();
		private TextBox _txtHorzPrefix = new TextBox();
		private Label _lblHorzPostfix = new Label();
		private TextBox _txtHorzPostfix = new TextBox();
		private Label _lblVertPrefix = new Label();
		private TextBox _txtVertPrefix = new TextBox();
		private Label _lblVertPostfix = new Label();
		private TextBox _txtVertPostfix = new TextBox();
		private CheckBox _chkDifPrefix = new CheckBox();
		private CheckBox _chkDragDropWindow = new CheckBox();
		private Label _lblPath = new Label();
		private TextBox _txtPath = new TextBox();
		private Button _btnConvert = new Button();

		public MainForm(Options options)
		{
			_options = options;
			Text = "Imazer";
			ClientSize = new Size(440, 420);
			_table.Dock = DockStyle.Fill;
			_table.ColumnCount = 2;
			_table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			_table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
			AddRow(_lblLang, FillCombo(_cmbLang, typeof(LangType), options.Lang));
			AddRow(_lblQuality, FillCombo(_cmbQuality, typeof(QualityType), options.Quality));
			AddRow(_lblQualityValue, SetSpinner(_nudQualityValue, 0, 100, options.QualityValue));
			AddRow(_lblConvertionType, FillCombo(_cmbConvertionType, typeof(ConvertionType), options.ConvertionType));
			AddRow(_lblKPercent, SetSpinner(_nudKPercent, 1, 1000, options.KPercent));
			AddRow(_lblWidth, SetSpinner(_nudWidth, 1, 10000, options.Width));
			AddRow(_lblHeight, SetSpinner(_nudHeight, 1, 10000, options.Height));
			AddRow(_lblConvertionFormat, FillCombo(_cmbConvertionFormat, typeof(ConvertionFormat), options.ConvertionFormat));
			_txtHorzPrefix.Text = options.HorzPrefix;
			AddRow(_lblHorzPrefix, _txtHorzPrefix);
			_txtHorzPostfix.Text = options.HorzPostfix;
			AddRow(_lblHorzPostfix, _txtHorzPostfix);
			_txtVertPrefix.Text = options.VertPrefix;
			AddRow(_lblVertPrefix, _txtVertPrefix);
			_txtVertPostfix.Text = options.VertPostfix;
			AddRow(_lblVertPostfix, _txtVertPostfix);
			_chkDifPrefix.Checked = options.DifPrefix;
			_chkDragDropWindow.Checked = options.DragDropWindow;
			AddRow(_chkDifPrefix, _chkDragDropWindow);
			AddRow(_lblPath, _txtPath);
			_btnConvert.Image = Utils.GetResourceImage("convert.png");
			_btnConvert.TextImageRelation = TextImageRelation.ImageBeforeText;
			_btnConvert.AutoSize = true;
			// The button has no partner, so it sits alone in the first column of the last row.
			_table.Controls.Add(_btnConvert);
			Controls.Add(_table);

			// Wired after FillCombo set the initial item, so that first selection raises nothing;
			// the SetLanguage call at the end of the constructor covers it instead.
			_cmbLang.SelectedIndexChanged += delegate { SetLanguage((LangType)_cmbLang.SelectedItem); };
			_btnConvert.Click += delegate { Convert(new string[] { _txtPath.Text }); };
			// Checked was set before this handler existed, which is why AllowDrop is also set from
			// the options on the next line.
			_chkDragDropWindow.CheckedChanged += delegate { AllowDrop = _chkDragDropWindow.Checked; };
			AllowDrop = options.DragDropWindow;
			// Runs last, so _language is set before any Convert can pass it on.
			SetLanguage(options.Lang);
		}

		protected override void OnDragEnter(DragEventArgs e)
		{
			// Only file lists are accepted; any other data gets None, so no drop follows.
			e.Effect = e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.Copy : DragDropEffects.None;
			base.OnDragEnter(e);
		}

		protected override void OnDragDrop(DragEventArgs e)
		{
			base.OnDragDrop(e);
			// The drop gives full paths that may be folders; Run takes the picture files directly
			// inside them.
			Convert((string[])e.Data.GetData(DataFormats.FileDrop));
		}

		private void Convert(string[] paths)
		{
			// Done first so the Converter sees the values shown now.
			ReadControls();
			new Converter(this, _options, _language).Run(paths);
		}

		private void AddRow(Control left, Control right)
		{
			left.AutoSize = true;
			left.Dock = DockStyle.Fill;
			right.Dock = DockStyle.Fill;
			_table.Controls.Add(left);
			_table.Controls.Add(right);
		}

		private static ComboBox FillCombo(ComboBox combo, Type enumType, object value)
		{
			// The list style limits choices to the enum values, and the items are the boxed values
			// themselves, so ReadControls can cast SelectedItem straight back.
			combo.DropDownStyle = ComboBoxStyle.DropDownList;
			foreach (object item in Enum.GetValues(enumType))
				combo.Items.Add(item);
			combo.SelectedItem = value;
			return combo;
		}

		private static NumericUpDown SetSpinner(NumericUpDown spinner, int minimum, int maximum, int value)
		{
			spinner.Minimum = minimum;
			spinner.Maximum = maximum;
			// Set after the bounds, since NumericUpDown throws on a value outside Minimum to
			// Maximum; a stored option outside the range stops the constructor.
			spinner.Value = value;
			return spinner;
		}

		private void SetLanguage(LangType lang)
		{
			// Any language other than Russian takes the default message set and the English
			// resources.
			bool russian = lang == LangType.Russian;
			_language = russian ? new RussianLanguage() : new DefaultLanguage();
			LocalizableHelper.TranslateFormTo(this, new CultureInfo(russian ? "ru" : "en"));
		}

		/// <summary>
		/// Commits the spinners' typed text and copies every control into the options.
		/// </summary>
		private void ReadControls()
		{
			// Typed text is not in Value until committed; the tests show text above Maximum clamps
			// to it and unparsable text restores the previous value.
			Utils.SyncNumericUpDown(_nudQualityValue);
			Utils.SyncNumericUpDown(_nudKPercent);
			Utils.SyncNumericUpDown(_nudWidth);
			Utils.SyncNumericUpDown(_nudHeight);
			_options.Lang = (LangType)_cmbLang.SelectedItem;
			_options.Quality = (QualityType)_cmbQuality.SelectedItem;
			_options.QualityValue = (int)_nudQualityValue.Value;
			_options.ConvertionType = (ConvertionType)_cmbConvertionType.SelectedItem;
			_options.KPercent = (int)_nudKPercent.Value;
			_options.Width = (int)_nudWidth.Value;
			_options.Height = (int)_nudHeight.Value;
			_options.ConvertionFormat = (ConvertionFormat)_cmbConvertionFormat.SelectedItem;
			_options.HorzPrefix = _txtHorzPrefix.Text;
			_options.HorzPostfix = _txtHorzPostfix.Text;
			_options.VertPrefix = _txtVertPrefix.Text;
			_options.VertPostfix = _txtVertPostfix.Text;
			_options.DifPrefix = _chkDifPrefix.Checked;
			_options.DragDropWindow = _chkDragDropWindow.Checked;
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			// Copies before closing so Program saves what the window showed, even if nothing was
			// converted.
			ReadControls();
			base.OnFormClosing(e);
		}
	}
}
