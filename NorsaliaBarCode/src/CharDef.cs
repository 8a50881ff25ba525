namespace Norsalia.BarCode
{
	/// <summary>
	/// One entry of a character set: the character (or, for the start, centre, stop and separator
	/// entries, the stripe count) and its stripes. Each stripe holds a bar/space bit (bit 0) and a
	/// width index above it; the highest stripe is drawn first.
	/// </summary>
	internal class CharDef
	{
		private int _code;
		private uint _pattern;
		private int _numStripes;
		// Bits per stripe: 2 gives one width-index bit, 3 gives the two that Code 128 needs.
		private int _stripeBits = 2;

		public CharDef()
		{
		}

		public CharDef(int codeOrStripeCount, uint pattern)
		{
			_code = codeOrStripeCount;
			_numStripes = codeOrStripeCount;
			_pattern = pattern;
		}

		public CharDef(int codeOrStripeCount, uint pattern, int stripeBits) : this(codeOrStripeCount, pattern)
		{
			_stripeBits = stripeBits;
		}

		// Makes this entry a copy of def drawn with numStripes stripes.
		internal void Set(CharDef def, int numStripes)
		{
			_code = def._code;
			_pattern = def._pattern;
			_stripeBits = def._stripeBits;
			_numStripes = numStripes;
		}

		public char _BCGETCHARCODE()
		{
			return (char)_code;
		}

		public int BCGETNUMSTRIPE()
		{
			return _numStripes;
		}

		public uint BCGETSTRIPE(int i)
		{
			return (_pattern >> (i * _stripeBits)) & ((1u << _stripeBits) - 1);
		}

		public static bool BCSTRIPEISBAR(uint u)
		{
			return (u & 1) != 0;
		}

		public static int BCSTRIPEWTHIND(uint u)
		{
			return (int)(u >> 1);
		}
	}
}
