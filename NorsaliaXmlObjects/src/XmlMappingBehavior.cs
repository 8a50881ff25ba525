namespace Norsalia.XmlObjects
{
	public class XmlMappingBehavior
	{
		private static bool mBoolValueLowerCase = false;

		private XmlMappingBehavior()
		{
		}

		/// <summary>
		/// Writes bool values as "true"/"false" instead of "True"/"False".
		/// </summary>
		public static bool BoolValueLowerCase 
		{
			get { return mBoolValueLowerCase; }
			set { mBoolValueLowerCase = value; }
		}
	}
}
