namespace Norsalia.BarCode
{
	/// <summary>Reports metrics of a font</summary>
	internal struct FontMetric
	{
		/// <summary>Creates a FontMetric object</summary>
		public FontMetric(int cellAscent, int cellDescent, int emHeight, int lineSpacing, float factor)
		{
			// Values are kept in font design units and scaled by factor on every read. With factor
			// 0, every metric reads as 0.
			_cellAscent = cellAscent;
			_cellDescent = cellDescent;
			_emHeight = emHeight;
			_lineSpacing = lineSpacing;
			_factor = factor;
		}

		/// <summary>Cell ascent</summary>
		public float CellAscent { get { return _cellAscent * _factor; } }
		/// <summary>Cell descent</summary>
		public float CellDescent { get { return _cellDescent * _factor; } }
		/// <summary>Em height</summary>
		public float EmHeight { get { return _emHeight * _factor; } }
		/// <summary>External leading</summary>
		public float ExternalLeading { get { return (_lineSpacing - _cellAscent - _cellDescent) * _factor; } }
		/// <summary>Internal leading</summary>
		public float InternalLeading { get { return (_cellAscent + _cellDescent - _emHeight) * _factor; } }
		/// <summary>Line spacing</summary>
		public float LineSpacing { get { return _lineSpacing * _factor; } }
		/// <summary>The height of a small text</summary>
		public float tmHeight { get { return (_cellAscent + _cellDescent) * _factor; } }

		private int _cellAscent;
		private int _cellDescent;
		private int _emHeight;
		private int _lineSpacing;
		private float _factor;
	}
}
