// Stand-in for the device's Door library (reflection on .NET objects). Called members only.
using System;
using System.Collections;
using System.Drawing;
using System.Reflection;

namespace Door
{
	/// <summary>
	/// Holds any .NET object in Value and reads, writes and calls its members by name.
	/// </summary>
	public class Object
	{
		/// <summary>
		/// The assembly part of a System.Drawing type's full name, for CreateNew.
		/// </summary>
		public static string System_Drawing = ", " + typeof(Color).Assembly.FullName;

		public object Value;

		/// <summary>
		/// The flag that the device library takes here changes nothing off the device.
		/// </summary>
		public Object(bool unused)
		{
		}

		/// <summary>
		/// Takes field of the object registered in controls as "_" + name in lower case.
		/// </summary>
		public void FromLibrary(string name, string field, Hashtable controls)
		{
			object library = controls["_" + name.ToLower(Dbasic.b4p.cul)];
			Value = library.GetType().GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(library);
		}

		public void CreateNew(string typeName)
		{
			Value = Activator.CreateInstance(Type.GetType(typeName, true));
		}

		public object GetProperty(string name)
		{
			return Value.GetType().GetProperty(name).GetValue(Value, null);
		}

		/// <summary>
		/// An indexed property, such as "Item" of a collection.
		/// </summary>
		public object GetProperty(string name, object index)
		{
			return Value.GetType().GetProperty(name, new Type[] { index.GetType() }).GetValue(Value, new object[] { index });
		}

		public void SetProperty(string name, object value)
		{
			Value.GetType().GetProperty(name).SetValue(Value, value, null);
		}

		/// <summary>
		/// Calls method name with one argument, converted to the type named argumentType.
		/// </summary>
		public object RunMethod(string name, object argument, string argumentType)
		{
			Type type = Type.GetType(argumentType, true);
			return Value.GetType().GetMethod(name, new Type[] { type }).Invoke(Value, new object[] { Convert.ChangeType(argument, type, Dbasic.b4p.cul) });
		}
	}
}
