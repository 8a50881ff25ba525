namespace Norsalia.Utils.Mime
{
	/// <summary>
	/// The Address class is parent class for mailbox and group addresses.
	/// </summary>
	public abstract class Address
	{
		// Defines if address is group address or not.
		private bool m_GroupAddress;
        /// <summary>
        /// Null means a standalone address. Only code in this assembly can set an owner.
        /// </summary>
        private object m_pOwner;

		/// <summary>
		/// Default contructor.
		/// </summary>
		/// <param name="groupAddress"></param>
		public Address(bool groupAddress)
		{
			// This is fixed at construction and there is no setter, so the group flag never
			// changes afterwards.
			m_GroupAddress = groupAddress;
		}

		
		#region Properties Implementation

		/// <summary>
		/// Gets if address is group address or not.
		/// </summary>
		public bool IsGroupAddress
		{
			get{ return m_GroupAddress; }
		}

		/// <summary>
		/// Gets or sets address owner. If null, this address is standalone address. 
		/// </summary>
		internal object Owner
		{
			get{ return m_pOwner; }

			set{ m_pOwner = value; }
		}

		#endregion

	}
}
