/*
 * MSI/Plessey variant with two check characters: the mod-11 digit, then a mod-10 digit over the
 * data with that mod-11 result appended.
 */
namespace Norsalia.BarCode
{
	internal class MsiCheck1110: MSI
	{
		public MsiCheck1110(): base()
		{
			bdType = BarCodeType.MSIPLESSEYCHECK1110;
			bdTypeName = name;
			bdStyle = 16922u;
		}

		public override char Calc2ndCheckChar(char[] acText, int cc)
		{
			return MsiCheckCharModulo1110Second(acText, cc);
		}

		public override char CalcCheckChar(char[] acText, int cc)
		{
			return MsiCheckCharModulo11(acText,cc);
		}

		public static readonly string name = "MSI/Plessey (Check 11-10)";
	} //class MsiCheck1110
}
