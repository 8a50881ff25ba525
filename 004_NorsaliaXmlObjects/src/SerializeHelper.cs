using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;

namespace Norsalia.XmlObjects
{
	public class SerializeHelper
	{
		public static object DecodeToObject(byte[] bytes) 
		{
			object o = new object();
			if (bytes.Length <= 0)
				return null;

			BinaryFormatter b = new BinaryFormatter();
			MemoryStream m = new MemoryStream();
			m.Write(bytes, 0, bytes.Length);
			m.Position = 0;

			o = b.Deserialize(m);
			m.Close();

			Array.Clear(bytes, 0, bytes.Length);

			return o;
		}

		public static object DecodeToObject(string s) 
		{
			if (!s.StartsWith("Object:"))
				return null;

			s = s.Substring(7);
			string[] ss = s.Split(',');

			byte[] bytes = new byte[ss.Length];
			for(int i = 0; i < bytes.Length; i++)
				bytes[i] = byte.Parse(ss[i]);

			Array.Clear(ss, 0, ss.Length);

			return SerializeHelper.DecodeToObject(bytes);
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
	}
}
