using System;
using System.IO;
using System.IO.Ports;
using System.Management;
using System.Security.AccessControl;
using Microsoft.Win32;

namespace App.Printing
{
    // Call proxies that the obfuscator put in place of plain framework calls; each makes that call.
    internal sealed partial class PrintSupport
    {
        internal static object GetRegistryValue<T0, T1>(T1 key, T0 name, int key1, int key2) where T0 : class
        {
            return ((RegistryKey)(object)key).GetValue(name as string);
        }

        internal static long GetFileLength<T0>(T0 file, int key1, char key2)
        {
            return ((FileInfo)(object)file).Length;
        }

        internal sealed partial class DeviceReader
        {
            internal sealed partial class Helpers
            {
                internal static int GetCount<T0>(T0 collection, char key1, char key2) where T0 : ManagementObjectCollection
                {
                    return collection.Count;
                }

                internal static bool AreStringsEqual<T0, T1>(T1 first, T0 second, int key1, int key2) where T0 : class where T1 : class
                {
                    return (string)(object)first == (string)(object)second;
                }
            }
        }
    }
}

namespace DeepSeaObfuscator
{
    internal sealed partial class ObfuscateAssemblyAttribute : Attribute
    {
        internal static ManagementObjectCollection.ManagementObjectEnumerator GetEnumerator<T0>(T0 collection, int key1, int key2) where T0 : ManagementObjectCollection
        {
            return collection.GetEnumerator();
        }

        internal static object GetHandshake<T0>(T0 port, int key1, char key2) where T0 : SerialPort
        {
            return port.Handshake;
        }

        internal static object GetMessage<T0>(T0 exception, int key1, int key2) where T0 : Exception
        {
            return exception.Message;
        }

        internal static RegistryKey OpenSubKey<T0, T1>(T0 root, T1 path, RegistryKeyPermissionCheck check, RegistryRights rights, char key1, int key2) where T1 : class
        {
            return ((RegistryKey)(object)root).OpenSubKey(path as string, check, rights);
        }

        internal static void DeleteFile<T0>(T0 path, int key1, int key2) where T0 : class
        {
            File.Delete(path as string);
        }

        internal static string DescribeException<T0>(T0 exception, int key1, int key2) where T0 : Exception
        {
            return exception.ToString();
        }
    }
}
