/*
 * Reflects over one object's public fields and properties to read and write its members by XML
 * name and to turn member values into text for XML. The constructor captures the instance and its
 * runtime type, then builds a two-way name dictionary from MappingTo attributes. GetValue,
 * SetValue and GetType pass a name through that dictionary and try a property before a field.
 * Other methods filter members by attribute (NonPersistent, MappingAsNode, ArrayPropertyName) or
 * by direct base type (XmlItem, XmlItemCollection). GetValueEx renders a member's value and hands
 * non-primitive values to SerializeHelper.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Security;
using System.Text;

namespace Norsalia.XmlObjects 
{
	public class ItemType 
	{
		/// <summary>
		/// The wrapped instance; every value read or write acts on it.
		/// </summary>
		private object o = null;
		private Type type = null;
		/// <summary>
		/// Maps each member name to its XML name and, where the two differ, each XML name back to
		/// its member name; built once by the constructor.
		/// </summary>
		private Hashtable MappingDictionary;

		/// <summary>
		/// o must not be null, because its runtime type is taken at once.
		/// </summary>
		public ItemType(Object o) 
		{
			this.o = o;
			type = o.GetType();
            SetMappingDictionary();
		}

		public ArrayPropertyNameAttribute GetArrayPropertyNameAttribute(MemberInfo mi)
		{
			object[] myAttributes = mi.GetCustomAttributes( true );
			for( int i = 0; i < myAttributes.Length; i++ )
				if( myAttributes[i] is ArrayPropertyNameAttribute )
					return (ArrayPropertyNameAttribute)myAttributes[i];
			return null;
		}

		/// <summary>
		/// Scans public fields and properties whose type has CollectionNodeName equal to Name. On a
		/// match, Name is replaced with the member's name and the member's type is returned;
		/// otherwise the result is null and Name is left as it was. Example: node "orders" matching
		/// property Orders of type OrderList sets Name to "Orders".
		/// </summary>
		public Type GetCollectionType(ref string Name) 
		{
            MemberInfo[] members = type.GetMembers();
			for (int i = 0; i < members.Length; i++ ) 
			{
				if (members[i].MemberType == MemberTypes.Field || 
                    members[i].MemberType == MemberTypes.Property) 
				{
					Type t;
					if (members[i].MemberType == MemberTypes.Field)
					    t = (members[i] as FieldInfo).FieldType;
					else
						t = (members[i] as PropertyInfo).PropertyType;

					// Only a direct base counts, so a type two levels below XmlItemCollection is
					// skipped.
					if (t.BaseType ==  typeof(XmlItemCollection))
					{
						object[] attr = t.GetCustomAttributes(
                            typeof(CollectionNodeNameAttribute), true);
						if (attr != null && attr.Length > 0)
						{
							CollectionNodeNameAttribute att = (CollectionNodeNameAttribute)attr[0];
							if (att.CollectionNodeName == Name)
							{
							 Name = members[i].Name;
							 return t;
							}
						}
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Returns the first KeyAttribute on the wrapped type, inherited ones included, or null.
		/// </summary>
		public KeyAttribute GetKeyAttribute() 
		{
			object[] myAttributes = type.GetCustomAttributes( true );
			for( int i = 0; i < myAttributes.Length; i++ )
				if( myAttributes[i] is KeyAttribute )
					return (KeyAttribute)myAttributes[i];
			return null;
		}

		public string GetMappingName() 
		{
			return GetMappingName(type);
		}

		/// <summary>
		/// Returns the XML name the member maps to, or the name itself when the dictionary has no
		/// entry.
		/// </summary>
		public string GetMappingName(string MemberName) 
		{
			if (MappingDictionary.ContainsKey(MemberName))
				return MappingDictionary[MemberName].ToString();
			else
				return MemberName;
		}

		/// <summary>
		/// Uses the type's MappingTo name, else the bare type name without its namespace.
		/// </summary>
		public static string GetMappingName(Type type)
		{
			object[] myAttributes = type.GetCustomAttributes( typeof(MappingToAttribute), true);

			if (myAttributes != null && myAttributes.Length > 0) 
			{
				MappingToAttribute attr = (MappingToAttribute)myAttributes[0];
				return attr.MappingTo;
			} 
			else
				return type.Name;
		}

		public NonPersistentAttribute GetNonPersistentAttribute(System.Type t)
		{
			object[] myAttributes = t.GetCustomAttributes( true );
			for( int i = 0; i < myAttributes.Length; i++ )
				if( myAttributes[i] is NonPersistentAttribute )
					return (NonPersistentAttribute)myAttributes[i];
			return null;
		}

		public FieldInfo[] GetPersistentFields() 
		{
			// Type.GetFields() returns public fields only (static ones included), so non-public
			// fields never persist.
			FieldInfo[] fs = type.GetFields();

            ArrayList fis = new ArrayList();

			for (int i = 0; i < fs.Length; i++) 
			{
				object[] myAttributes = fs[i].GetCustomAttributes(typeof(NonPersistentAttribute), true);
				if (myAttributes == null || myAttributes.Length == 0)
					fis.Add(fs[i]);
			}

			return (FieldInfo[])fis.ToArray(typeof(FieldInfo));
		}

		/// <summary>
		/// Keeps public properties that are both readable and writable and lack NonPersistent;
		/// read-only properties are left out.
		/// </summary>
		public PropertyInfo[] GetPersistentProperties() 
		{
			PropertyInfo[] pis = type.GetProperties();
            ArrayList aPis = new ArrayList();
			
			for (int i = 0; i < pis.Length; i++) 
			{
				if (pis[i].CanRead && pis[i].CanWrite) 
				{
					object[] myAttributes = pis[i].GetCustomAttributes(typeof(NonPersistentAttribute), true);
					if (myAttributes == null || myAttributes.Length == 0)
						aPis.Add(pis[i]);
				}
			}

			return (PropertyInfo[])aPis.ToArray(typeof(PropertyInfo));
		}
        
		/// <summary>
		/// Translates Name the same way GetValue does and returns the property type, else the field
		/// type; unknown names give null.
		/// </summary>
		public Type GetType(string Name) 
		{
			if (MappingDictionary.ContainsKey(Name)) 
			{
				Name = MappingDictionary[Name].ToString();
				PropertyInfo  pi = type.GetProperty(Name);
				if (pi != null)
					return pi.PropertyType;
				else 
				{
					FieldInfo fi = type.GetField(Name);
					if (fi != null)
						return fi.FieldType;
				}
			}

			return null;
		}

		public object GetValue(FieldInfo fi) 
		{
			return fi.GetValue(o);
		}

		public object GetValue(PropertyInfo pi) 
		{
			return pi.GetValue(o, null);
		}

		/// <summary>
		/// Takes the XML-side name: the dictionary turns it into the member name, which is looked
		/// up first as a property, then as a field. Example: property Title mapped to "caption"
		/// means GetValue("caption") resolves to "Title" and reads it. An unknown name gives null,
		/// just as a null value does.
		/// </summary>
		public object GetValue(string Name) 
		{
			if (MappingDictionary.ContainsKey(Name)) 
			{
				Name = MappingDictionary[Name].ToString();
				PropertyInfo  pi = type.GetProperty(Name);
				if (pi != null)
					return pi.GetValue(o, null);
				else 
				{
					FieldInfo fi = type.GetField(Name);
					if (fi != null)
						return fi.GetValue(o);
				}
			}

			return null;
		}

		/// <summary>
		/// Reads the member through its mapped name and renders it. Arrays whose member has
		/// ArrayPropertyName become a run of escaped elements, booleans may be lowercased, and the
		/// rest goes through GetSerializeValue.
		/// </summary>
		public object GetValueEx(MemberInfo mi)
		{
			object value = GetValue(GetMappingName(mi.Name));
			if (value == null) return value;
			Type dataType = value.GetType();
			if (dataType.IsArray) 
			{
			    ArrayPropertyNameAttribute aNameAttr = GetArrayPropertyNameAttribute(mi);
				if (aNameAttr != null)
				{
					Array a = (Array)value;
                    StringBuilder b = new StringBuilder();
					// Example: name "Tag" with the array {"a","b&c"} gives
					// "<Tag>a</Tag><Tag>b&amp;c</Tag>".
					for(int k = 0; k < a.Length; k++)
						b.AppendFormat("<{0}>{1}</{0}>", aNameAttr.Name, SecurityElement.Escape(Convert.ToString(a.GetValue(k)))); 
					return b.ToString();
				}
			} 
			else if (IsBooleanType(dataType))
			{
				// True becomes "true" when XmlMappingBehavior.BoolValueLowerCase is set, and
				// "True" otherwise.
				if (XmlMappingBehavior.BoolValueLowerCase)
				   return value.ToString().ToLower();
				else
					return value.ToString();
			}
			
			// Storable values come back unchanged. Arrays without ArrayPropertyName and other
			// object values become an "Object:" byte string, or null when they are not
			// serializable.
			return SerializeHelper.GetSerializeValue(value);
		}

		public FieldInfo[] GetXmlItemFields() 
		{
			FieldInfo[] fis = GetPersistentFields();
            ArrayList aFis = new ArrayList();
			for (int i = 0; i < fis.Length; i++) 
			{
				// Only types whose direct base is XmlItem qualify, and the input is the persistent
				// field list.
				if (fis[i].FieldType.BaseType == typeof(XmlItem)) 
				{
					aFis.Add(fis[i]);
				}
			}

			return (FieldInfo[])aFis.ToArray(typeof(FieldInfo));
		}

		public PropertyInfo[] GetXmlItemProperties() 
		{
			PropertyInfo[] pis = GetPersistentProperties();
            ArrayList aPis = new ArrayList();
			for (int i = 0; i < pis.Length; i++) 
			{
				if (pis[i].PropertyType.BaseType == typeof(XmlItem)) 
				{
					aPis.Add(pis[i]);
				}
			}

			return (PropertyInfo[])aPis.ToArray(typeof(PropertyInfo));
		}

		public XmlItemTypeAttribute GetXmlItemTypeAttribute(System.Type t)
		{
			object[] myAttributes = t.GetCustomAttributes( true );
			for( int i = 0; i < myAttributes.Length; i++ )
				if( myAttributes[i] is XmlItemTypeAttribute )
					return (XmlItemTypeAttribute)myAttributes[i];
			return null;

		}

		public static bool IsBooleanType(Type type)
		{
			return Type.GetTypeCode(type) == TypeCode.Boolean;
		}

		public bool IsDirectCollection() 
		{
			return IsDirectCollection(type);
		}

		public bool IsDirectCollection(Type type) 
		{
			object[] attr = type.GetCustomAttributes(typeof(CollectionNodeNameAttribute), true);
			return attr != null && attr.Length > 0;
		}

		/// <summary>
		/// Returns the attribute's flag, so [MappingAsNode(false)] and a member with no attribute
		/// both give false.
		/// </summary>
		public bool IsMappingAsNode(MemberInfo mi) 
		{
			object[] myAttributes = mi.GetCustomAttributes( true );
			for( int i = 0; i < myAttributes.Length; i++ )
				if( myAttributes[i] is MappingAsNodeAttribute ){
					  MappingAsNodeAttribute attr = (MappingAsNodeAttribute)myAttributes[i];
					  return attr.MappingToNode;
				}
			return false;
		}

		/// <summary>
		/// Enums report their underlying integral type code, so they count as storable. Among other
		/// structs and classes, only Guid and TimeSpan do; DBNull and Empty give false.
		/// </summary>
		public static bool IsStorableType(Type type)
		{
			TypeCode typeCode = Type.GetTypeCode(type);
			switch( typeCode ) 
			{
				case TypeCode.Object:
					if (type == typeof(Guid) || type == typeof(System.TimeSpan))
						return true;
					break;
				case TypeCode.Boolean:
				case TypeCode.Char:
				case TypeCode.SByte:
				case TypeCode.Byte:
				case TypeCode.Int16:
				case TypeCode.UInt16:
				case TypeCode.Int32:
				case TypeCode.UInt32:
				case TypeCode.Int64:
				case TypeCode.UInt64:
				case TypeCode.Single:
				case TypeCode.Double:
				case TypeCode.Decimal:
				case TypeCode.DateTime:
				case TypeCode.String:
					return true;
			}

			return false;
		}

		/// <summary>
		/// Skips members named "Item", the name C# gives indexers. A MappingTo on the member itself
		/// wins over one on the member's type.
		/// </summary>
		private void SetMappingDictionary() 
		{
			MappingDictionary = new Hashtable();
            MemberInfo[] members = type.GetMembers();
			for (int i = 0; i < members.Length; i++ ) 
			{
				if ((members[i].MemberType == MemberTypes.Field || 
                    members[i].MemberType == MemberTypes.Property) && 
                    members[i].Name != "Item") 
				{
					object[] myAttributes = members[i].GetCustomAttributes(typeof(MappingToAttribute), true);

					if (myAttributes == null || myAttributes.Length == 0) 
					{
						Type t;
						FieldInfo fi = members[i] as FieldInfo;
						if (fi != null)
							t = fi.FieldType;
						else 
						{
							PropertyInfo pi = members[i] as PropertyInfo;
							t = pi.PropertyType;
						}
							
						myAttributes = t.GetCustomAttributes(typeof(MappingToAttribute), true);
					}

					if (myAttributes != null && myAttributes.Length > 0) 
					{
						MappingToAttribute attr = (MappingToAttribute)myAttributes[0];
					    // Example: Title mapped to "caption" adds Title→caption and caption→Title,
					    // while an unmapped Count adds Count→Count. Hashtable.Add throws on a
					    // repeated key, so two members mapping to one XML name, or an XML name
					    // equal to another member's name, make the constructor throw.
					    MappingDictionary.Add(members[i].Name, attr.MappingTo);
						if (members[i].Name != attr.MappingTo)
						 MappingDictionary.Add(attr.MappingTo, members[i].Name);
					} 
					else
						MappingDictionary.Add(members[i].Name, members[i].Name);
				}
			}
		}

		/// <summary>
		/// Writes by XML name like GetValue, property before field, and returns false when the name
		/// or member is unknown. A string is parsed into an enum by name. Any other value of the
		/// wrong type goes through Convert.ChangeType, so "42" sets an int to 42, and a value that
		/// can't be converted throws.
		/// </summary>
		public bool SetValue(string Name, object Value) 
		{
			if (MappingDictionary.ContainsKey(Name)) 
			{
				Name = MappingDictionary[Name].ToString();
				PropertyInfo  pi = type.GetProperty(Name);
				if (pi != null) 
				{
					if (pi.PropertyType.IsEnum && Value is string)
					    Value = Enum.Parse(pi.PropertyType, Value.ToString()); 

					pi.SetValue(o, pi.PropertyType.IsInstanceOfType(Value) ? Value : Convert.ChangeType(Value, pi.PropertyType), null);

					return true;
				}
				else 
				{
					FieldInfo fi = type.GetField(Name);
					if (fi != null) 
					{
						if (fi.FieldType.IsEnum && Value is string)
							Value = Enum.Parse(fi.FieldType, Value.ToString()); 
						
						fi.SetValue(o, fi.FieldType.IsInstanceOfType(Value) ? Value : Convert.ChangeType(Value, fi.FieldType));

						return true;
					}
				}
			}
		
			return false;
		}
	}
}
