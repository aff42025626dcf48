/*
 * Defines the enums for language, resize quality, resize mode and output format, plus the settings
 * class that Utils writes to and reads from XML. Each property only stores its value. Nothing
 * checks ranges or nulls, so callers must keep values sensible.
 */
using System;

namespace Imazer
{	
	public enum LangType : byte {
		English = 1,
		Russian = 2
	};

	public enum QualityType : byte
	{
		HighSpeed = 1,
		HighQuality = 2,
	};

	public enum ConvertionType : byte
	{
		Percent = 1,
		OnlyWidth = 2,
		OnlyHeight = 3,
		WidthOrHeight = 4,
		WidthAndHeight = 5
	};

	/// <summary>
	/// Unlike the other enums, this one starts at 0, so bmp is the type's default value.
	/// </summary>
	public enum ConvertionFormat : byte 
	{
		bmp = 0,
		jpg = 1,
		gif = 2,
		tiff = 3,
		png = 4
	};

	[Serializable]
	public class Options
	{
		/// <summary>
		/// XmlSerializer needs this public parameterless constructor. Because the field
		/// initializers below run first, any value missing from a saved file keeps its default.
		/// </summary>
		public Options()
		{
		}

		/// <summary>
		/// These initializers give the settings for a first run, before any saved file exists:
		/// English, high quality, percent mode at 100, jpg with value 85, 800 by 600.
		/// </summary>
		private LangType	_lang = LangType.English;
		
		private QualityType	_quality = QualityType.HighQuality;
		
		private ConvertionType	_convertionType = ConvertionType.Percent;

		private ConvertionFormat _convertionFormat = ConvertionFormat.jpg;

		private int	_qualityValue = 85;

		private string	_vertPostfix = "_modified";

		private string	_horzPostfix = "_modified";

		private string	_vertPrefix = String.Empty;
		
		private string	_horzPrefix = String.Empty;
		
		private int	_kPercent = 100;

		private int		_width = 800;

		private int		_height = 600;

		private bool		_difPrefix = false;

		private bool		_dragDropWindow = true;

		public LangType	Lang
		{
			get { return _lang; }
			// The comparison only skips assigning the same value again. No change notice is
			// raised, so nothing else learns of updates.
			set { if (_lang != value)_lang = value;}
		}

		public QualityType Quality
		{
			get { return _quality; }
			set { if (_quality != value)_quality = value;}
		}

		public ConvertionType ConvertionType
		{
			get { return _convertionType; }
			set { if (_convertionType != value)_convertionType = value;}
		}

		public ConvertionFormat ConvertionFormat
		{
			get { return _convertionFormat; }
			set { if (_convertionFormat != value)_convertionFormat = value;}
		}

		public int QualityValue
		{
			get { return _qualityValue; }
			set { if (_qualityValue != value)_qualityValue = value; }
		}

		public string VertPostfix
		{
			get { return _vertPostfix; }
			set { if (_vertPostfix != value)_vertPostfix = value;}
		}

		public string VertPrefix
		{
			get { return _vertPrefix; }
			set { if (_vertPrefix != value)_vertPrefix = value;}
		}

		public string HorzPostfix
		{
			get { return _horzPostfix; }
			set { if (_horzPostfix != value)_horzPostfix = value;}
		}

		public string HorzPrefix
		{
			get { return _horzPrefix; }
			set { if (_horzPrefix != value)_horzPrefix = value;}
		}

		public int KPercent
		{
			get { return _kPercent; }
			set { if (_kPercent != value)_kPercent = value; }
		}

		public int Width
		{
			get { return _width; }
			set { if (_width != value)_width = value; }
		}

		public int Height
		{
			get { return _height; }
			set { if (_height != value)_height = value; }
		}

		public bool DifPrefix
		{
			get { return _difPrefix; }
			set { if (_difPrefix != value) _difPrefix = value; }
		}

		public bool DragDropWindow
		{
			get { return _dragDropWindow; }
			set { if (_dragDropWindow != value) _dragDropWindow = value; }
		}
	}
}
