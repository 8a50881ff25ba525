using System;

namespace Norsalia.BarCode
{
	/// <summary>Widths, in modules, of the bar or space types of a barcode, by width index</summary>
	public class StripeTypeWidthCollection
	{
		internal StripeTypeWidthCollection(BarCode barcode, bool bars)
		{
			_barcode = barcode;
			_bars = bars;
		}

		/// <summary>Number of stripe types in the collection</summary>
		public int Count { get { return 4; } }

		/// <summary>Indexer to the stripe type widths in the collection</summary>
		public int this[int index]
		{
			get
			{
				if (index < 0 || index >= Count)
					throw new IndexOutOfRangeException();
				return Widths[index];
			}
			set
			{
				if (index < 0 || index >= Count)
					throw new IndexOutOfRangeException();
				Widths[index] = value;
				_barcode.OnBarCodeChanged(EventArgs.Empty);
			}
		}

		private int[] Widths
		{
			get { return _bars ? _barcode._symbol.BarExts : _barcode._symbol.SpaceExts; }
		}

		private readonly BarCode _barcode;
		private readonly bool _bars;
	}
}
