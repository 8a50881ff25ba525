using System;
using System.Collections.Generic;

namespace Norsalia.Utils.Mime.vCard
{
    /// <summary>
	/// Represents vCard item collection.
	/// </summary>
	public class ItemCollection : System.Collections.IEnumerable
	{
		#region Members

		/// <summary>
		/// Insertion order is kept and duplicate names are allowed. The constructor is internal, so
		/// only this assembly creates collections.
		/// </summary>
		private List<Item> m_pItems = new List<Item>();

		#endregion


		#region Internal constructor

		/// <summary>
		/// Default constructor.
		/// </summary>
		internal ItemCollection()
		{
		}

		#endregion

        #region Methods

        /// <summary>
        /// Adds new item to the collection.
        /// </summary>
        /// <param name="name">Item name.</param>
        /// <param name="parametes">Item parameters.</param>
        /// <param name="value">Item value.</param>
        public Item Add(string name, string parametes, string value)
        {
            // Returns the new item so the caller can adjust it.
            Item eItem = new Item(name, parametes, value);
            m_pItems.Add(eItem);

            return eItem;
        }

        /// <summary>
        /// Removes all items from the collection.
        /// </summary>
        public void Clear()
        {
            m_pItems.Clear();
        }

        /// <summary>
        /// Gets items with the specified item name.
        /// </summary>
        /// <param name="name">Vcard item name. Eg. ADR.</param>
        /// <returns>Returns items with the specified anem.</returns>
        public Item[] Get(string name)
        {
            List<Item> retVal = new List<Item>();
            foreach (Item item in m_pItems)
            {
                // Names are compared case-insensitively through ToLower. Every matching item is
                // returned, or an empty array when none match.
                if (item.Name.ToLower() == name.ToLower())
                {
                    retVal.Add(item);
                }
            }

            return retVal.ToArray();
        }

        /// <summary>
        /// Gets enumerator. Used in foreach.
        /// </summary>
        /// <returns>Returns enumerator.</returns>
        public System.Collections.IEnumerator GetEnumerator()
        {
            return m_pItems.GetEnumerator();
        }

        /// <summary>
        /// Gets first item with the specified item name.
        /// </summary>
        /// <param name="name">Vcard item name. Eg. ADR.</param>
        /// <returns>Returns first item with the specified anem.</returns>
        public Item GetFirst(string name)
        {
            // Returns the first match in insertion order, or null.
            foreach (Item item in m_pItems)
            {
                if (item.Name.ToLower() == name.ToLower())
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// Removes specified item from the collection.
        /// </summary>
        /// <param name="item">Item to remove.</param>
        public void Remove(Item item)
        {
            m_pItems.Remove(item);
        }

        /// <summary>
        /// Removes all items with the specified item name.
        /// </summary>
        /// <param name="name">Vcard item name. Eg. ADR.</param>
        public void Remove(string name)
        {
            for (int i = 0; i < m_pItems.Count; i++)
            {
                if (m_pItems[i].Name.ToLower() == name.ToLower())
                {
                    m_pItems.RemoveAt(i);
                    // Stepping back after RemoveAt makes the item that shifted into slot i get
                    // checked too.
                    i--;
                }
            }
        }

        /// <summary>
        /// Sets item value with the specified item name. If value is null, then item will be removed from the collection.
        /// </summary>
        /// <param name="name">Vcard item name. Eg. ADR.</param>
        /// <param name="value">Item value or null if item must be removed.</param>
        public void SetValue(string name, string value)
        {
            SetValue(name, "", value);
        }

        /// <summary>
        /// Sets item value with the specified item name. If value is null, then item will be removed from the collection.
        /// </summary>
        /// <param name="name">Vcard item name. Eg. ADR.</param>
        /// <param name="parametes">Vcard item parameter. Eg. 'parameter1=1;parameter2=2'</param>
        /// <param name="value">Item value or null if item must be removed.</param>
        public void SetValue(string name, string parametes, string value)
        {
            // A null value removes every item with that name.
            if (value == null)
            {
                Remove(name);
            }
            else
            {
                // Only the first match is updated, and its parameters are left as they are. A new
                // item is appended only when no match exists.
                Item item = GetFirst(name);
                if (item != null)
                {
                    item.Value = value;
                }
                else
                {
                    m_pItems.Add(new Item(name, parametes, value));
                }
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets items count in collection.
        /// </summary>
        public int Count
        {
            get
            {
                return m_pItems.Count;
            }
        }

        #endregion
    }
}
