// Stand-in for the device's Registry library, through Microsoft.Win32's registry.
using System;
using Microsoft.Win32;

namespace Registry
{
	/// <summary>
	/// Reads values under one root key, such as 0x80000002 for HKEY_LOCAL_MACHINE.
	/// </summary>
	public class Registry : IDisposable
	{
		private RegistryKey root;

		public void RootKey(uint key)
		{
			root = RegistryKey.OpenBaseKey((RegistryHive)unchecked((int)key), RegistryView.Default);
		}

		public object GetValue(string subKey, string name)
		{
			using (RegistryKey key = root.OpenSubKey(subKey))
				return key.GetValue(name);
		}

		public void Dispose()
		{
			root.Dispose();
		}
	}
}
