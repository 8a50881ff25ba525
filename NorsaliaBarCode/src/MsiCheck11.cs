/*
 * MSI/Plessey variant whose check character is the weighted mod-11 digit; MSI.ValidateData writes
 * a ten as "10".
 */
namespace Norsalia.BarCode
{
	internal class MsiCheck11: MSI
	{
		public MsiCheck11(): base()
		{
			bdType = BarCodeType.MSIPLESSEYCHECK11;
			bdTypeName = name;
			bdStyle = 538u;
		}

		public override char CalcCheckChar(char[] acText, int cc)
		{
			return MsiCheckCharModulo11(acText, cc);
		}

		public static readonly string name = "MSI/Plessey (Check 11)";
	} //class MsiCheck11
}
