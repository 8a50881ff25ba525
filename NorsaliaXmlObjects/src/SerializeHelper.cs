/*
 * Turns objects into BinaryFormatter bytes, or into an "Object:"-prefixed list of comma-separated
 * decimal byte values, and back again. Decoding goes through a binder that limits which types may
 * appear. GetSerializeValue, used by ItemType, leaves storable primitive values unchanged and
 * encodes the others.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;

namespace Norsalia.XmlObjects
{
	public class SerializeHelper
	{
		/// <summary>
		/// Empty input gives null. The caller's array is zeroed after decoding, so it holds no data
		/// afterwards.
		/// </summary>
		public static object DecodeToObject(byte[] bytes, Type type) 
		{
			object o = new object();
			if (bytes.Length <= 0)
				return null;

			BinaryFormatter b = new BinaryFormatter();
			b.Binder = new MemberTypeBinder(type);
			MemoryStream m = new MemoryStream();
			m.Write(bytes, 0, bytes.Length);
			m.Position = 0;

			o = b.Deserialize(m);
			m.Close();

			Array.Clear(bytes, 0, bytes.Length);

			return o;
		}

		/// <summary>
		/// Returns null when the "Object:" prefix is missing. Otherwise each comma-separated part
		/// is parsed as a byte, so "Object:3,7" gives {3,7}, and a non-numeric or out-of-range part
		/// throws.
		/// </summary>
		public static object DecodeToObject(string s, Type type) 
		{
			if (!s.StartsWith("Object:"))
				return null;

			s = s.Substring(7);
			string[] ss = s.Split(',');

			byte[] bytes = new byte[ss.Length];
			for(int i = 0; i < bytes.Length; i++)
				bytes[i] = byte.Parse(ss[i]);

			Array.Clear(ss, 0, ss.Length);

			return SerializeHelper.DecodeToObject(bytes, type);
		}

		public static byte[] EncodeToBytes(Object obj) 
		{
			BinaryFormatter b = new BinaryFormatter();
			MemoryStream m = new MemoryStream();
			b.Serialize(m, obj);
			m.Position = 0;

			byte[] bytes = new byte[m.Length];
			m.Read(bytes, 0, bytes.Length);

			m.Close();

			return bytes;
		}

		/// <summary>
		/// Inverse of the string decoder: bytes {0,1,255} become "Object:0,1,255".
		/// </summary>
		public static string EncodeToString(object obj) 
		{
			byte[] bytes = SerializeHelper.EncodeToBytes(obj);
			
			StringBuilder s = new StringBuilder();
			s.Append("Object:");
			for(int i = 0; i < bytes.Length; i++) 
			{
				if (i > 0) s.Append(",");
				s.Append(bytes[i]);
			}

			return s.ToString();
		}

		/// <summary>
		/// Null and storable values pass through unchanged, other serializable values become the
		/// "Object:" string, and anything else becomes null.
		/// </summary>
		public static object GetSerializeValue(object value) 
		{
			if (value != null && !ItemType.IsStorableType(value.GetType())) 
			{
				if (value.GetType().IsSerializable) 
				{
					value = SerializeHelper.EncodeToString(value);
				} 
				else
					value = null;
			}

			return value;
		}

		/// <summary>
		/// Admits only the type a member declares and the types it is made of (its element and generic
		/// argument types), so stored bytes come back as what the member holds and as nothing else.
		/// </summary>
		private class MemberTypeBinder : SerializationBinder
		{
			private Type type;

			public MemberTypeBinder(Type type)
			{
				this.type = type;
			}

			/// <summary>
			/// Resolves the type from its assembly-qualified name and throws for an unknown or
			/// unadmitted type, which aborts Deserialize.
			/// </summary>
			public override Type BindToType(string assemblyName, string typeName)
			{
				Type t = Type.GetType(typeName + ", " + assemblyName);
				if (t == null || !Admits(type, t))
					throw new SerializationException(typeName + " is not stored as " + type.FullName);
				return t;
			}

			/// <summary>
			/// Example: with declared Foo[] and t Foo[], t is unwrapped to Foo, fails assignability
			/// against Foo[], then matches the element type Foo. With declared List&lt;Foo&gt;, Foo
			/// is admitted through the generic argument.
			/// </summary>
			private static bool Admits(Type declared, Type t)
			{
				if (t.IsArray)
					return Admits(declared, t.GetElementType());
				if (declared.IsAssignableFrom(t))
					return true;
				if (declared.HasElementType)
					return Admits(declared.GetElementType(), t);
				foreach (Type argument in declared.GetGenericArguments())
					if (Admits(argument, t))
						return true;
				return false;
			}
		}
	}
}
