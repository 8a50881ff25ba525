using System;

namespace Norsalia.BarCode
{
	/// <summary>
	/// A barcode of one spec with its validated text and add-on, its clear areas (in narrow-bar units) and
	/// the widths of its bar and space types (in modules).
	/// </summary>
	internal class BarCodeSymbol
	{
		internal BarCodeSpec _spec;
		private char[] _text;
		private char[] _addOnText;
		private int _checkCount;
		private int[] _margins = new int[6];
		private int[] _barExts = new int[5];
		private int[] _spaceExts = new int[5];
		private int _interCharExt;

		internal BarCodeSymbol(BarCodeSpec spec)
		{
			_spec = spec;
			_margins[(int)BarCodeClearArea.Left] = spec.bdLeftMargin;
			_margins[(int)BarCodeClearArea.Top] = spec.bdTopMargin;
			_margins[(int)BarCodeClearArea.Right] = spec.bdRightMargin;
			_margins[(int)BarCodeClearArea.Bottom] = spec.bdBottomMargin;
			_margins[(int)BarCodeClearArea.Middle] = spec.bdCentralMargin;
			for (int i = 0; i < 4; i++)
			{
				_barExts[i] = spec.bdBarExt[i];
				_spaceExts[i] = spec.bdSpaceExt[i];
			}
			_interCharExt = spec.bdInterCharExt;
		}

		// Validates the text; null when it is not valid for the spec, which then has no text.
		internal bool SetText(char[] data)
		{
			_text = (data == null) ? null : _spec.ValidateData(data, data.Length);
			_checkCount = 0;
			if (_text != null && (_spec.bdStyle & BarCodeSpec.BCS_CHECKCHAR) != 0)
			{
				if ((_spec.bdStyle & (BarCodeSpec.BCS_FIXEDLENGTH | BarCodeSpec.BCS_INTERLEAVED)) != 0)
					_checkCount = 1;
				else
					_checkCount = Math.Max(((_spec.bdStyle & BarCodeSpec.BCS_2CHECKCHARS) != 0) ? 2 : 1, _text.Length - data.Length);
			}
			return _text != null;
		}

		internal bool SetAddOnText(char[] data)
		{
			if (_spec.bdTextLen2 == 0 || data == null || data.Length != _spec.bdTextLen2)
				_addOnText = null;
			else
			{
				_addOnText = data;
				foreach (char c in data)
					if (c < '0' || c > '9')
						_addOnText = null;
			}
			return _addOnText != null;
		}

		// The text with its check characters, or without them.
		internal char[] GetText(bool withCheckChars)
		{
			if (_text == null || withCheckChars)
				return _text;
			char[] text = new char[_text.Length - _checkCount];
			Array.Copy(_text, text, text.Length);
			return text;
		}

		internal char[] GetCheckChars()
		{
			if (_text == null)
				return null;
			char[] check = new char[_checkCount];
			Array.Copy(_text, _text.Length - _checkCount, check, 0, _checkCount);
			return check;
		}

		// The add-on has no check characters of its own.
		internal char[] GetAddOnText(bool withCheckChars)
		{
			return _addOnText;
		}

		internal uint GetStyle()
		{
			return _spec.bdStyle;
		}

		internal int GetMargin(BarCodeClearArea area)
		{
			return _margins[(int)area];
		}

		internal void SetMargin(BarCodeClearArea area, int value)
		{
			_margins[(int)area] = value;
		}

		internal int[] BarExts
		{
			get { return _barExts; }
		}

		internal int[] SpaceExts
		{
			get { return _spaceExts; }
		}

		internal int InterCharExt
		{
			get { return _interCharExt; }
			set { _interCharExt = value; }
		}

		internal void GetBarExts(int[] a, int n)
		{
			Array.Copy(_barExts, a, Math.Min(n, _barExts.Length));
		}

		internal void GetSpaceExts(int[] a, int n)
		{
			Array.Copy(_spaceExts, a, Math.Min(n, _spaceExts.Length));
		}

		internal BarCharEnumerator EnumerateBars()
		{
			return new BarCharEnumerator(this, _text, _addOnText);
		}

		// Modules from the left edge of the left clear area to the right edge of the right one.
		internal int GetModuleCount()
		{
			return EnumerateBars().ModuleCount;
		}
	}
}
