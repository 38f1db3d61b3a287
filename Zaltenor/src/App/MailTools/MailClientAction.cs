/*
 * Opens the user's default mail client on one mail by launching a bundled helper executable and
 * waiting for it to exit. DoWork reads the mailto handler's command from the registry, extracts
 * its executable path, may repoint the current user's mail client entry to the matching registered
 * client, and classifies the client. It then picks the 32- or 64-bit helper from Outlook's bitness
 * or the handler executable's PE header. The mail's format, path and entry id, the Kind set by
 * subclasses and several settings are passed as quoted arguments, and any failure is traced with
 * the last step reached instead of being thrown.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Win32;
using Zaltenor.Toys;
using Zaltenor.Toys.FileAssociation;
using Zaltenor.Mail;
using App.Resources;

namespace App.MailTools
{
    class MailClientAction : Zaltenor.Toys.Action
    {
        private MailHeader mailHeader;
        private bool rearrangeMime;
        /// <summary>
        /// Marker returned when the mailto handler has no command value; DoWork maps it to the
        /// MailToMSIE client.
        /// </summary>
        private const string MailToMSIEName = @"MSStoreMailClient";
        /// <summary>
        /// Action identifier sent to the helper as its second argument; subclasses such as
        /// ReplyAction set it.
        /// </summary>
        public ActionType Kind;

        public MailClientAction(MailHeader mailHeader, bool rearrangeMime, string name, string description)
            : base(name, description)
        {
            this.mailHeader = mailHeader;
            this.rearrangeMime = rearrangeMime;
        }

        #region DLL Imports

        [DllImport("Shell32", EntryPoint = "SHAssocEnumHandlers", PreserveSig = false)]
        public static extern void SHAssocEnumHandlers(
		[MarshalAs(UnmanagedType.LPWStr)] string pszExtra,
		ASSOCFILTER af, out IntPtr ppEnumHandler);
        #endregion //DLL Imports

        #region Private Members

        /// <summary>
        /// Wraps a value in double quotes so a value containing spaces stays one argument.
        /// </summary>
        private string AdjustQuotes(string id)
        {
            return "\"" + id + "\"";
        }

        /// <summary>
        /// Returns the executable's CPU type from its PE header; a path that does not exist is
        /// treated as 64-bit, which selects the x64 helper.
        /// </summary>
        private MachineType GetMachineType(string path)
        {
            if (!File.Exists(path))
                return MachineType.Amd64;

            byte[] buffer = new byte[4096];
            int peHeaderOffset;
            using (Stream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                stream.Read(buffer, 0, 4096);
            }
            // Offset 60 holds the PE header offset, and the machine field sits 4 bytes past it,
            // after the PE signature. Only the first 4096 bytes are read, so a header offset
            // beyond that makes BitConverter throw, which DoWork's handler traces.
            peHeaderOffset = BitConverter.ToInt32(buffer, 60);
            return (MachineType)BitConverter.ToUInt16(buffer, peHeaderOffset + 4);
        }

        #endregion

        #region Protected Methods
        /// <summary>
        /// Start default email process with all required parameters.
        /// </summary>
        protected override void DoWork()
        {
            // Each stage updates traceStep before running, so a traced exception names the stage
            // that failed.
            string traceStep = String.Empty;

            try
            {
                traceStep = StringTable.TraceStep1();
                string strOutarch = String.Empty;
                // The command string is lowercased before every later check.
                string defaultMailClientId = GetMailToStrProgId().ToLower();
                if (String.IsNullOrEmpty(defaultMailClientId))
                {
                    // With no command found, a built-in default command is used instead.
                    defaultMailClientId = StringTable.DefaultMailClientCommand();
                }

                traceStep = StringTable.TraceStep2();
                DefaultMailClient defaultMailClient = DefaultMailClient.Outlook;
                // Extracts the executable path: for the command "c:\apps\mail.exe" -compose %1 it
                // yields c:\apps\mail.exe, used both for the registry match and for the PE check.
                string defaultMailToProgId = GetClientNameFromClientIDString(defaultMailClientId);

                traceStep = StringTable.TraceStep3();
                UpdateMailToProgIdInRegistryIfNeeded(defaultMailToProgId);

                traceStep = StringTable.TraceStep4();
                // Checks run in order, so a command containing the Outlook name wins over the
                // other names; anything unmatched is treated as Thunderbird.
                if (defaultMailClientId.Contains(StringTable.OutlookClientName()))
                {
                    defaultMailClient = DefaultMailClient.Outlook;
                }
                else if (defaultMailClientId.Contains(StringTable.FestClientName()))
                {
                    defaultMailClient = DefaultMailClient.FestClient;
                }
                else if (defaultMailClientId.Equals(MailToMSIEName, StringComparison.InvariantCultureIgnoreCase))
                {
                    defaultMailClient = DefaultMailClient.MailToMSIE;
                }
                else
                {
                    defaultMailClient = DefaultMailClient.Thunderbird;
                }

                // Bitness follows the client: Outlook by its installed Office bitness, the
                // MailToMSIE marker always 32-bit, other clients by their executable's machine
                // type, where anything but I386, including a missing file, selects 64-bit.
                if (defaultMailClient == DefaultMailClient.Outlook)
                {
                    RemoveOutlookWarningDialogs();
                    if ((new OfficeComponentsVersion().IsOutlook64Bit()))
                    {
                        strOutarch = StringTable.PlatformX64();
                    }
                    else
                    {
                        strOutarch = StringTable.PlatformX32();
                    }
                }
                else if (defaultMailClient == DefaultMailClient.MailToMSIE)
                {
                    strOutarch = StringTable.PlatformX32();
                }
                else if (MachineType.I386 == GetMachineType(defaultMailToProgId))
                {
                    strOutarch = StringTable.PlatformX32();
                }
                else
                {
                    strOutarch = StringTable.PlatformX64();
                }

                string helperFileName = String.Empty;
                if (StringTable.PlatformX64() == strOutarch)
                {
                    helperFileName = StringTable.HelperExecutableX64();
                }
                else
                {
                    helperFileName = StringTable.HelperExecutableX32();
                }

                // The helper is expected next to the running program, resolved from the directory
                // of the first command-line argument.
                string strFileName = Path.Combine(Path.GetDirectoryName(Environment.GetCommandLineArgs()[0]), helperFileName);

                // Nine quoted arguments in a fixed order: client, Kind, source format, source
                // path, entry id, MIME rearrange flag, plain-text body flag, date format and
                // signature flag, each followed by a space.
                StringBuilder Arguments = new StringBuilder();
                Arguments.Append(AdjustQuotes((defaultMailClient).ToString()) + " ");
                Arguments.Append(AdjustQuotes(this.Kind.ToString()) + " ");
                Arguments.Append(AdjustQuotes((mailHeader.SourceFormat).ToString()) + " ");
                Arguments.Append(AdjustQuotes(mailHeader.SourcePath) + " ");
                Arguments.Append(AdjustQuotes(mailHeader.EntryId) + " ");
                Arguments.Append(AdjustQuotes(this.rearrangeMime.ToString()) + " ");
                Arguments.Append(AdjustQuotes(Zaltenor.MV.AppContext.GetSettings().UsePlainTextBody.ToString()) + " ");
                Arguments.Append(AdjustQuotes(Zaltenor.MV.AppContext.GetSettings().DateFormat) + " ");
                Arguments.Append(AdjustQuotes(Zaltenor.MV.AppContext.GetSettings().AddSignature.ToString()) + " ");
                ProcessStartInfo info = new ProcessStartInfo(strFileName);
                info.Domain = null;
                info.UserName = null;
                info.Password = null;
                // The file is started directly with the argument string and no credentials, not
                // through the shell.
                info.UseShellExecute = false;
                info.Arguments = Arguments.ToString();

                traceStep = StringTable.TraceStep5();
                // Blocks the calling thread until the helper exits.
                Process.Start(info).WaitForExit();
                traceStep = StringTable.TraceStep6();
            }
            catch (Exception ex)
            {
                // Errors are traced at Info level with the stage name and not rethrown, so the
                // action ends quietly.
                Tracer.TraceException(ex, traceStep, true, ErrorLevel.Info);
            }
        }
        #endregion

        /// <summary>
        /// Writes a fixed string as the default value of the current user's Outlook key under
        /// Software\Microsoft\Office, creating the key first if it is missing.
        /// </summary>
        private void RemoveOutlookWarningDialogs()
        {
            RegistryKey aKey = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Office\Outlook", true);
            if (aKey == null)
            {
                aKey = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Office\Outlook");
            }
            aKey.SetValue(String.Empty, @"office-9.0.1");
        }

        // Point the current user's mail client to the registered client whose command matches the given client.
        private void UpdateMailToProgIdInRegistryIfNeeded(string defaultMailToProgId)
        {
            // Nothing changes when the registered clients key or its subkey list is missing.
            RegistryKey key = Registry.LocalMachine.OpenSubKey(StringTable.MailClientsKey(), false);
            if (key == null)
                return;

            string[] clientNames = key.GetSubKeyNames();
            if (clientNames == null)
                return;

            foreach (string clientName in clientNames)
            {
                // Each registered client's open command is reduced to its executable path and
                // compared case-insensitively with the default handler's path.
                key = Registry.LocalMachine.OpenSubKey(StringTable.MailClientsKeyPrefix() + clientName + @"\" + @"shell\open\command", false);
                if (key != null && key.GetValue(String.Empty) != null)
                {
                    string command = key.GetValue(String.Empty).ToString();
                    if (GetClientNameFromClientIDString(command).ToLower() == defaultMailToProgId.ToLower())
                    {
                        // The first match is written as the current user's default client name and
                        // ends the search; if that user key cannot be opened, the loop goes on
                        // checking other clients.
                        key = Registry.CurrentUser.OpenSubKey(StringTable.MailClientsKeyPrefix(), true);
                        if (key != null)
                        {
                            key.SetValue(String.Empty, clientName);
                            return;
                        }
                    }
                }
            }
        }

        private string GetClientNameFromClientIDString(string defaultMailClientId)
        {
            // Returns the text between the first two double quotes; with fewer than two quotes the
            // whole string comes back. For input without quotes startIdx is -1, the second search
            // starts at 0 and finds none, so the input is returned unchanged.
            int startIdx = defaultMailClientId.IndexOf("\"");

            int endIdx = defaultMailClientId.IndexOf("\"", startIdx + 1);

            return (startIdx > -1 && endIdx > -1 && endIdx > startIdx) ? defaultMailClientId.Substring(startIdx + 1, endIdx - startIdx - 1) : defaultMailClientId;
        }

        // Get MailToStrProgId from current user configuration
        private string GetMailToStrProgId()
        {
            // Asks Windows for the effective mailto URL handler, then reads the default value of
            // its shell\open\command key under HKEY_CLASSES_ROOT.
            string mailToProgId = String.Empty;
            string currentDefault;
            ((IApplicationAssociationRegistration)new ApplicationAssociationRegistration()).QueryCurrentDefault(
                StringTable.MailtoProtocol(),
                ASSOCIATIONTYPE.AT_URLPROTOCOL,
                ASSOCIATIONLEVEL.AL_EFFECTIVE,
                out currentDefault);

            RegistryKey rk = Registry.ClassesRoot.OpenSubKey(currentDefault + @"\" + @"shell\open\command", false);
            // Returns an empty string when that command key does not exist.
            if (rk == null)
                return String.Empty;

            if (rk.GetValue(String.Empty) != null)
            {
                mailToProgId = rk.GetValue(String.Empty).ToString();
            }
            else
            {
                // A handler key without a command value yields the MailToMSIE marker.
                mailToProgId = MailToMSIEName;
            }

            return mailToProgId;
        }

        private string GetIL(string defaultMailtoClient)
        {
            string result = String.Empty;
            try
            {
                IntPtr apEnumHnd;

                SHAssocEnumHandlers(defaultMailtoClient, ASSOCFILTER.RECOMMENDED, out apEnumHnd);

                EnumHandlersDelegate nextHandlers = (EnumHandlersDelegate)Marshal.GetDelegateForFunctionPointer(Marshal.ReadIntPtr(Marshal.ReadIntPtr(apEnumHnd) + 3 * Marshal.SizeOf(typeof(IntPtr))), typeof(EnumHandlersDelegate));

                IntPtr[] apEnumHandler = new IntPtr[255];
                int bufLength;

                if (nextHandlers(apEnumHnd, 255, apEnumHandler, out bufLength) == 0)
                {
                    for (int i = 0; i < bufLength; i++)
                    {
                        IntPtr curAssocHandler = apEnumHandler[i];

                        GetNameDelegate nameQuery = (GetNameDelegate)Marshal.GetDelegateForFunctionPointer(
                       Marshal.ReadIntPtr(
                           Marshal.ReadIntPtr(curAssocHandler) + 3 * Marshal.SizeOf(typeof(IntPtr))), typeof(GetNameDelegate));

                        IntPtr name;
                        nameQuery(curAssocHandler, out name);
                        Marshal.PtrToStringUni(name);

                        GetUiNameDelegate uiNameQuery = (GetUiNameDelegate)Marshal.GetDelegateForFunctionPointer(
                       Marshal.ReadIntPtr(
                           Marshal.ReadIntPtr(curAssocHandler) + 4 * Marshal.SizeOf(typeof(IntPtr))), typeof(GetUiNameDelegate));

                        IntPtr uiName;
                        uiNameQuery(curAssocHandler, out uiName);
                        Marshal.PtrToStringUni(uiName);
                        Marshal.Release(apEnumHandler[i]);
                    }
                }

                Marshal.Release(apEnumHnd);
            }
            catch
            {
            }

            return result;
        }

        [Flags]
        public enum ASSOCFILTER
        {
            NONE = 0x00000000,
            RECOMMENDED = 0x00000001,
            EXCLUDECURRENT = 0x00000002,
            EXCLUDEBASE = 0x00000004,
        }

        [UnmanagedFunctionPointer(CallingConvention.Winapi, CharSet = CharSet.Unicode)]
        private delegate int EnumHandlersDelegate(IntPtr instance, int count, [Out][MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.Interface, SizeParamIndex = 1)] IntPtr[] assocHandlers, out int fetched);

        [UnmanagedFunctionPointer(CallingConvention.Winapi, CharSet = CharSet.Unicode)]
        private delegate int GetUiNameDelegate(IntPtr instance, out IntPtr uiName);

        [UnmanagedFunctionPointer(CallingConvention.Winapi, CharSet = CharSet.Unicode)]
        private delegate int GetNameDelegate(IntPtr instance, out IntPtr name);

        /// <summary>
        /// Values of the PE header's machine field that GetMachineType casts its result to.
        /// </summary>
        private enum MachineType : int
        {
            Unknown = 0,
            I386 = 332,
            Ia64 = 512,
            Amd64 = 34404,
        }
    }
}
