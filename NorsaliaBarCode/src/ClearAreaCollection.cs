using System;

namespace Norsalia.BarCode
{
	
	/// <summary>Set of clear areas to surround a barcode image</summary>
	public class ClearAreaCollection
	{
		internal ClearAreaCollection(BarCode barcode)
		{
			_barcode = barcode;
		}

		/// <summary>Number of clear areas in the collection</summary>
		public int Count { get { return 5; } }

		/// <summary>Indexer to the clear areas in the collection</summary>
		public int this[BarCodeClearArea clearArea]
		{
			get
			{
				// This rejects values cast into the enum from outside its range, before they reach
				// the symbol's margin storage.
				if (clearArea < BarCodeClearArea.Left || clearArea > BarCodeClearArea.Middle)
					throw new IndexOutOfRangeException();

				int ret = _barcode._symbol.GetMargin(clearArea);

				return ret;
			}
			set
			{
				if (clearArea < BarCodeClearArea.Left || clearArea > BarCodeClearArea.Middle)
					throw new IndexOutOfRangeException();

				_barcode._symbol.SetMargin(clearArea, value);
				// A margin change alters the layout, so the change event is raised, and a hosting
				// control repaints.
				_barcode.OnBarCodeChanged(EventArgs.Empty);
			}
		}

		private readonly BarCode _barcode;
	}
}
