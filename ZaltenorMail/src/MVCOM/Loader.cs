using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Reflection;
using System.IO;
using System.Security.Permissions;
using System.Security;

// This is a loader to call the C++ COM server(s).
// This works for both 32 and 64 bit, as we write the it to use IntPtr, which varies in size depending on operation system. 

namespace MVCOM
{
    /// <summary>
    /// Loads MVCOM DLLs without having to use a registry-based COM activation. 
    /// </summary>
    public static partial class Loader
    {
        public static string DllLocation64Bit;
        public static string DllLocation32Bit;

        #region GUIDs 

        /// <summary>
        /// Standard COM IClassFactory interface id. DllGetClassObject is asked for this interface
        /// so that its result can be cast to the IClassFactory import below.
        /// </summary>
        static Guid IID_IClassFactory = new Guid("00000001-0000-0000-C000-000000000046"); 
        static Guid IID_IUnknown = new Guid("00000000-0000-0000-C000-000000000046");

        /// <summary>
        /// NewObjectRaw passes these as the class id argument of DllGetClassObject, so each one
        /// must match a class that the loaded dll serves.
        /// </summary>
        static Guid IID_Library = new Guid("1d803348-6b00-4710-9452-11c65bf88995");
        static Guid IID_Broker = new Guid("f7a7d366-9c33-4882-b600-f67da0ed512c");
        static Guid IID_Broker2 = new Guid("6F0D3F9F-74A1-4BEC-A203-91493BC74EB1");
        #endregion
        #region Public COM interfaces

        /// <summary>
        /// Exposes the base class interface for library related COM instances. 
        /// </summary>
        /// <returns></returns>
        public static Library new_Library()
        {
            // This is a hard cast, so it throws InvalidCastException if the created object does
            // not support Library. The same applies to the casts in new_Broker and new_Broker2.
            return (Library)NewObject(IID_Library);
        }
        /// <summary>
        /// Exposes the intrafce for Broker instances. 
        /// </summary>
        /// <returns></returns>
        public static Broker new_Broker()
        {
            return (Broker)NewObject(IID_Broker);
        }
        /// <summary>
        /// Exposes the interface for Broker2 instances. 
        /// </summary>
        /// <returns></returns>
        public static Broker2 new_Broker2() {
            return (Broker2)NewObject(IID_Broker2);
        }
        #endregion
        #region DLL Loading and new object instantiation via on-the-fly COM-Loaded

        /// <summary>
        /// These are filled in by the first NewObjectRaw call and reused by every later call. Once
        /// _dllHandle is non-zero, the dll is not loaded again.
        /// </summary>
        static IntPtr _dllHandle = IntPtr.Zero;
        static IntPtr _dllGetClassObjectPtr = IntPtr.Zero;
        static DllGetClassObject _dllGetClassObject;

        static Loader()
        {
            // Set the two assembly paths.  Put these in same folder on the path as the executing .NET assembly 
            // from its UNC path. 
            // REFERENCE: http://stackoverflow.com/questions/52797/how-do-i-get-the-path-of-the-assembly-the-code-is-executing-from
            // (Also see comments on Assembly.Location)
            string codeBase = Assembly.GetExecutingAssembly().CodeBase;
            // UriBuilder turns the file URI in CodeBase into a local or UNC path. Fragment is
            // appended because a '#' in a folder name starts the URI fragment. UnescapeDataString
            // turns escapes such as %20 back into characters.
            UriBuilder uri = new UriBuilder(codeBase);
            string path = Uri.UnescapeDataString(uri.Path + uri.Fragment);
            var folder = System.IO.Path.GetDirectoryName(path);
            DllLocation64Bit = System.IO.Path.Combine(folder, "MVCOMx64.dll");
            DllLocation32Bit = System.IO.Path.Combine(folder, "MVCOM.dll"); 
        }

        /// <summary>
        /// Instances the new raw, the IClassFactory extern COM pointer.   Use when for some reason, you need the pointer 
        /// for special purpose QI defeat, custom QI, or direct casts/marshalling.   
        /// </summary>
        /// <param name="guid"></param>
        /// <returns></returns>
        public static object NewObjectRaw(Guid guid)
        {
            object ppv = null;
            object ppunk = null;

            IClassFactory cf;

            // Ensure MVCOM.dll loaded and ready. 
            if (_dllHandle.Equals(IntPtr.Zero))
            {
                string path;
                // IntPtr.Size is 8 only in a 64-bit process. A process can load only a dll of its
                // own bitness, so this choice must follow the running process, not the OS.
                if (IntPtr.Size == 8)
                {
                    path = DllLocation64Bit;
                }
                else
                {
                    path = DllLocation32Bit;
                }

                // LoadLibraryW returns zero on failure, for example when the file is missing or
                // has the wrong bitness.
                _dllHandle = Win32NativeMethods.LoadLibraryW(path);
                 
                if (_dllHandle.Equals(IntPtr.Zero))
                    throw new System.IO.FileNotFoundException("Could not load '" + path + "'" + "\nMake sure the dll exists.");

                _dllGetClassObjectPtr = Win32NativeMethods.GetProcAddress(_dllHandle, "DllGetClassObject");

                if (_dllGetClassObjectPtr.Equals(IntPtr.Zero))
                    throw new Exception("Could not retrieve a pointer to the 'DllGetClassObject' function exported by the dll");
                
                _dllGetClassObject = (DllGetClassObject)Marshal.GetDelegateForFunctionPointer(_dllGetClassObjectPtr, typeof(DllGetClassObject));
            }

            // Request the factory for the given IID from DllGetClassObejct. 
            int hresult = _dllGetClassObject(ref guid, ref IID_IClassFactory, out ppunk);

            if (hresult != 0) 
                throw new Exception("DllGetClassObject failed");
            
            // The 'as' cast queries the RCW for IClassFactory and gives null if the interface is
            // not supported.
            cf = ppunk as IClassFactory;
            
            // A null outer object means no aggregation. IUnknown is requested here, and the
            // specific interface is obtained later by the cast in new_Library and the other
            // creation methods.
            cf.CreateInstance(null, ref IID_IUnknown, out ppv);
            
            // Only the factory is released here. The created instance is returned and belongs to
            // the caller.
            Marshal.ReleaseComObject(ppunk);
            
            return ppv;
        }

        static IUnknown NewObject(Guid guid)
        {
            Object ppv = NewObjectRaw(guid);
            return ppv as IUnknown;
        }

        #endregion
        #region Win32 interop

        private class Win32NativeMethods
        {
            /// <summary>
            /// Export names are narrow strings, and kernel32 has only an ANSI GetProcAddress, so
            /// the name is marshaled as ANSI.
            /// </summary>
            [DllImport("kernel32.dll", CharSet = CharSet.Ansi)]
            public static extern IntPtr GetProcAddress(IntPtr hModule, string lpProcName);

            [DllImport("kernel32.dll")]
            public static extern bool FreeLibrary(IntPtr hModule);

            [DllImport("kernel32.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
            public static extern IntPtr LoadLibraryW([MarshalAs(UnmanagedType.LPWStr)] string lpFileName);
        }
        #endregion
        #region COM Interop

        // DllCanUnloadNow is no longer supported. Use of DllCanUnloadNow quickly leads to deadlocks caused by external or internal references because reference counting on a COM interface pointer is generally unreliable.

        [ComImport]
        [ComVisible(false)]
        [Guid("00000001-0000-0000-C000-000000000046")]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        private interface IClassFactory
        {
            /// <summary>
            /// Method order must match the IClassFactory vtable: CreateInstance, then LockServer,
            /// after the three IUnknown slots.
            /// </summary>
            void CreateInstance(
                [MarshalAs(UnmanagedType.Interface)] object pUnkOuter,
                ref Guid refiid,
                [MarshalAs(UnmanagedType.Interface)] out object ppunk);

            void LockServer(bool fLock);
        }

        #endregion
        #region Unmanaged interop delegates (i.e., unsafe functor pointer signatures)

        /// <summary>
        /// Matches the native DllGetClassObject(REFCLSID, REFIID, void**). The int is the HRESULT.
        /// </summary>
        private delegate int DllGetClassObject(
            ref Guid ClassId,
            ref Guid InterfaceId,
            [MarshalAs(UnmanagedType.Interface)] out object ppunk);

        private delegate int DllCanUnloadNow();
        #endregion 
    }
}
