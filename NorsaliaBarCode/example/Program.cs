/*
 * Walks every barcode type the library enumerates, building a fresh BarCode per type so no data
 * carries over between types, fills it from a matching command-line pair, then saves and reports
 * one image per type.
 */
using System;
using System.Drawing.Imaging;
using System.IO;
using Norsalia.BarCode;

// Saves one PNG per barcode type into the folder named first, from TYPE=DATA[+ADDON] pairs given after it,
// or from each type's default data when no pair is given.
class Program
{
    static void Main(string[] args)
    {
        string folder = args.Length > 0 ? args[0] : ".";
        Directory.CreateDirectory(folder);
        BarCodeTypeEnumerator types = BarCode.EnumerateBarCodeTypes();
        while (types.MoveNext())
        {
            BarCodeTypeInfo info = (BarCodeTypeInfo)types.Current;
            BarCode barcode = new BarCode();
            barcode.BarCodeType = info.BarCodeType;
            barcode.AddOnTextPosition = BarCodeTextPosition.Above;
            // True only when no pairs follow the folder, so every type is drawn with its default
            // data; otherwise a type is skipped unless some pair names it.
            bool given = args.Length <= 1;
            for (int i = 1; i < args.Length; i++)
            {
                // Splitting at the first '=' only keeps any '=' inside the data, so TYPE=A=B gives
                // data A=B.
                string[] pair = args[i].Split(new[] { '=' }, 2);
                if (pair.Length == 2 && string.Equals(pair[0], info.BarCodeType.ToString(), StringComparison.OrdinalIgnoreCase))
                {
                    string[] data = pair[1].Split('+');
                    barcode.Data = data[0];
                    if (data.Length > 1)
                        barcode.AddOnData = data[1];
                    given = true;
                }
            }
            if (!given)
                continue;
            string file = Path.Combine(folder, info.BarCodeType + ".png");
            barcode.SaveImage(ImageFormat.Png, 2, 120, true, false, null, file);
            Console.WriteLine("{0,-22} {1,-20} {2}{3}", info, barcode.FullData, file, barcode.DataInvalid ? " (invalid data: default drawn)" : "");
        }
    }
}
