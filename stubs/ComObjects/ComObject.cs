// Stand-in support: lets the managed replacements of absent COM libraries (stubs/) pass where the
// project's code treats them as COM objects (Marshal.ReleaseComObject, Marshal.IsComObject) under Mono.
using System;
using System.Runtime.InteropServices;

namespace ComObjects
{
    /// <summary>The empty COM class that every replacement class derives from.</summary>
    [ComImport, Guid("5D7E2C3A-8F51-4B7E-9C7A-2E6B1D4F0A11")]
    public class ComObjectBase
    {
    }

    /// <summary>
    /// The shared base of the replacement classes. Each replacement class calls Register from its own
    /// static constructor, since Mono keys the creation callback by that exact class.
    /// </summary>
    public class ComObject : ComObjectBase
    {
        public static void Register()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(CreateInstance);
        }

        private static IntPtr CreateInstance(IntPtr aggregator)
        {
            return Marshal.GetIUnknownForObject(new object());
        }
    }
}
