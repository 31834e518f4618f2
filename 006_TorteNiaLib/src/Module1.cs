/*
 * Prepares Windows permissions for the program's install, turns QuickBooks qbXML responses into
 * lists of entity objects, and reports exceptions to a separate logging process. The permission
 * helpers open keys under HKEY_LOCAL_MACHINE or read file ACLs, build access rules for the world
 * SID (Everyone) and the current Windows user, and write them back. Their failures go either to
 * CQBHandler.logMessage or to lt_exc. The extractors serialize an IMsgSetResponse with
 * ToXMLString, load it into an XmlDocument with external resolution turned off, walk fixed qbXML
 * paths, and return an ArrayList, or null when the XML will not parse. CompanyExtractConfig and
 * InventoryUOMExtract also set static flags on Config and CQBHandler as a side effect. The many
 * exception reporters repeat one body: format the exception, send it over .NET Remoting IPC to the
 * event-log service, and fall back to a message box.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;
using System.ServiceProcess;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Threading;
using System.Xml;
using System.Net.Sockets;
using System.Runtime.Remoting.Lifetime;
using System.Security.AccessControl;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Microsoft.Win32;

using DataEntities;
using ExceptionLog;
using Interop.QBFC12;
using Galbevex;
using EventLogger;

internal partial class Module1
{
    /// <summary>
    /// Win32 INI reader: copies the value of lpKeyName in section lpAppName of lpFileName into
    /// lpReturnedString, at most nSize characters including the terminating null. It uses lpDefault
    /// when the key is missing and returns the number of characters copied, not counting the null.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileString")]
    public static extern uint GetPrivateProfileString(
        string lpAppName,
        string lpKeyName,
        string lpDefault,
        StringBuilder lpReturnedString,
        uint nSize,
        string lpFileName);

	/// <summary>
	/// Start-up exception reporter. The steps below are repeated word for word by lt_exc and by
	/// every other reporter in this class, so these notes apply to all of them.
	/// </summary>
	internal static void lt_start_exc1(System.Exception ex)
	{
		string msg = null;
		IEvtLogInterface ipcLogger = null;
		int port = 10609;

		// Builds four labelled parts joined by CRLF. For an InvalidOperationException with message
		// "bad state", the text begins "Exception System.InvalidOperationException", then
		// "Message: bad state", then the stack and source lines. This runs outside the try, so a
		// null ex throws straight back to the caller.
		msg = "Exception " + ex.GetType().ToString() + "\r\n" + "Message: " + ex.Message + "\r\n" + "Stack: " + ex.StackTrace + "\r\n" + "Source: " + ex.Source;

		try
		{
			// GetObject only creates a remoting proxy for the IPC channel name and object URI.
			// Nothing is contacted until LogMessage runs, so a stopped service shows up on the
			// call below, not here.
			ipcLogger = Activator.GetObject(typeof(IEvtLogInterface), "ipc://TorteNiaEventLogService/TorteNia") as IEvtLogInterface;
			DateTime currTime = DateTime.Now;
			// Passes the local wall-clock time and the level value 1; the call crosses into the
			// logging process through the proxy.
			ipcLogger.LogMessage(msg, currTime, 1);
		}
		catch (SocketException)
		{
		}
		catch (System.Runtime.Remoting.RemotingException)
		{
		}
		catch (System.Exception)
		{
			// Only failures other than socket and remoting errors reach this fallback, for
			// instance a NullReferenceException when the as cast yields null. An unreachable
			// logging service therefore loses the message with no visible trace.
			try
			{
				// The box is modal and blocks the calling thread until it is dismissed. If it
				// cannot be shown, for example in a non-interactive process, that error is
				// swallowed as well, so the reporter never throws past this point.
				MessageBox.Show(msg, "Exception");
			}
			catch (System.Exception)
			{
			}
		}
	}

	/// <summary>
	/// Second start-up reporter with the same body as lt_start_exc1. Changing the log target or
	/// message layout means editing each copy alike.
	/// </summary>
	internal static void lt_start_exc2(System.Exception ex)
	{
		string msg = null;
		IEvtLogInterface ipcLogger = null;
		int port = 10609;

		msg = "Exception " + ex.GetType().ToString() + "\r\n" + "Message: " + ex.Message + "\r\n" + "Stack: " + ex.StackTrace + "\r\n" + "Source: " + ex.Source;

		try
		{
			ipcLogger = Activator.GetObject(typeof(IEvtLogInterface), "ipc://TorteNiaEventLogService/TorteNia") as IEvtLogInterface;
			DateTime currTime = DateTime.Now;
			ipcLogger.LogMessage(msg, currTime, 1);
		}
		catch (SocketException)
		{
		}
		catch (System.Runtime.Remoting.RemotingException)
		{
		}
		catch (System.Exception)
		{
			try
			{
				MessageBox.Show(msg, "Exception");
			}
			catch (System.Exception)
			{
			}
		}
	}

	/// <summary>
	/// Third copy of the start-up reporter, behaving exactly like lt_start_exc1: IPC log first,
	/// message box only on non-remoting failures.
	/// </summary>
	internal static void lt_start_exc3(System.Exception ex)
	{
		string msg = null;
		IEvtLogInterface ipcLogger = null;
		int port = 10609;

		msg = "Exception " + ex.GetType().ToString() + "\r\n" + "Message: " + ex.Message + "\r\n" + "Stack: " + ex.StackTrace + "\r\n" + "Source: " + ex.Source;

		try
		{
			ipcLogger = Activator.GetObject(typeof(IEvtLogInterface), "ipc://TorteNiaEventLogService/TorteNia") as IEvtLogInterface;
			DateTime currTime = DateTime.Now;
			ipcLogger.LogMessage(msg, currTime, 1);
		}
		catch (SocketException)
		{
		}
		catch (System.Runtime.Remoting.RemotingException)
		{
		}
		catch (System.Exception)
		{
			try
			{
				MessageBox.Show(msg, "Exception");
			}
			catch (System.Exception)
			{
			}
		}
	}

	/// <summary>
	/// Walks every product and version subkey under the QuickBooks key in HKLM and derives each
	/// installation's Components folder from its Path value. It then adds one allow rule for
	/// Everyone to that folder's ACL. Each folder is handled on its own: a failure is logged
	/// through CQBHandler and the loop moves on to the next version.
	/// </summary>
	internal static void setAccessRulesForUIRegistration()
	{
		string installPath;
		CQBHandler h;

		RegistryKey regKey = null;
		installPath = null;

		FileSystemAccessRule rule = null;
		string[] subKeyNames = null;
		string[] versionNumbers = null;
		DirectorySecurity dSecurity = null;

		h = null;
		versionNumbers = null;
		subKeyNames = null;
		string[] arr2 = null;
		string[] arr1 = null;
		string version = null;
		string arrVal = null;

		// Open the QuickBooks top-level registry key.
		regKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Intuit\QuickBooks", false);
		installPath = null;
		// The rule built next grants the world SID read, write and append data, read and write of
		// attributes and extended attributes, deletion of children, and reading permissions. It
		// leaves out deleting the folder itself and changing its permissions or owner. The same
		// rule object is added to every folder found.
		dSecurity = null;

		// Create an access control rule to add to the directory.
		rule = new FileSystemAccessRule(new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.WorldSid, null), FileSystemRights.ReadData | FileSystemRights.WriteData | FileSystemRights.AppendData | FileSystemRights.ReadExtendedAttributes | FileSystemRights.WriteExtendedAttributes | FileSystemRights.DeleteSubdirectoriesAndFiles | FileSystemRights.ReadAttributes | FileSystemRights.WriteAttributes | FileSystemRights.ReadPermissions, AccessControlType.Allow);

		// The method expects this key to exist. When it is absent, OpenSubKey returns null and
		// this call throws a NullReferenceException to the caller before any folder is touched.
		subKeyNames = regKey.GetSubKeyNames();
		versionNumbers = null;
		// This instance serves only as the log sink for the per-folder errors below.
		h = CQBHandler.getInstance();

		// Closing here does not affect the loop, because the subkey names have already been copied
		// into the array.
		regKey.Close();

		// Loop through the products.
		arr1 = subKeyNames;
		arr2 = arr1;
		foreach (string arrVal_loopVariable in arr2)
		{
			arrVal = arrVal_loopVariable;
			// Empty names are skipped; each remaining product key is reopened read-only by full
			// path to list its version subkeys.
			if (!string.IsNullOrEmpty(arrVal))
			{
				regKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Intuit\\QuickBooks\\" + arrVal, false);
				versionNumbers = regKey.GetSubKeyNames();
				regKey.Close();

				// Loop through the versions.
				foreach (string version_loopVariable in versionNumbers)
				{
					version = version_loopVariable;
					regKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Intuit\\QuickBooks\\" + arrVal + "\\" + version, false);
					// The as cast turns a missing Path value, or one stored with a non-string
					// type, into null, and that version is skipped.
					installPath = regKey.GetValue("Path") as string;
					regKey.Close();
					if (!string.IsNullOrEmpty(installPath))
					{
						// Strips the file name from Path: with Path "C:\Apps\Prog\app.exe" this
						// gives "C:\Apps\Prog".
						installPath = Path.GetDirectoryName(installPath);
						if (!string.IsNullOrEmpty(installPath))
						{
							// Appending "\Components\" and then taking GetDirectoryName again
							// drops only the trailing separator, so "C:\Apps\Prog\Components\"
							// becomes "C:\Apps\Prog\Components". Folders that do not exist are
							// passed over without logging.
							installPath += @"\Components\";
							installPath = Path.GetDirectoryName(installPath);
							if ((!string.IsNullOrEmpty(installPath) && Directory.Exists(installPath)))
							{
								// Reading the ACL comes first. Any failure logs a message and
								// continues with the next version, so dSecurity is never used
								// after this step fails.
								try
								{
									// Get the current permissions of the directory.
									dSecurity = Directory.GetAccessControl(installPath);
								}
								catch (IOException)
								{
									h.logMessage("An I/O error occurred while opening the directory " + installPath + ".", SeverityStatus.ERROR);
									continue;
								}
								catch (PlatformNotSupportedException)
								{
									h.logMessage("Get access control directory " + installPath + ". The current operating system is not Windows 2000 or later. ", SeverityStatus.ERROR);
									continue;
								}
								catch (UnauthorizedAccessException)
								{
									h.logMessage("Get access control directory " + installPath + ". The path parameter specified a directory (" + installPath + ") that is read-only or this operation is not supported on the current platform or the user does not have the required permission. Please login into the system under the administrator account and reinstall TorteNia. If this error persists contact your system administrator", SeverityStatus.ERROR);
									continue;
								}
								catch (SystemException)
								{
									// Catches the remaining system exceptions after the more
									// specific ones above and logs them all with the same
									// not-found text.
									h.logMessage("Get access control directory " + installPath + ". The directory " + installPath + " could not be found.", SeverityStatus.ERROR);
									continue;
								}
								// AddAccessRule merges the rule into the existing allow entries
								// for Everyone rather than replacing them, so rights already
								// granted are kept.
								dSecurity.AddAccessRule(rule);

								try
								{
									// Writes the whole modified descriptor back to the folder;
									// nothing changes on disk until this call succeeds.
									Directory.SetAccessControl(installPath, dSecurity);
								}
								catch (InvalidOperationException)
								{
									// An InvalidOperationException skips this folder without any
									// log entry; the other failures below are logged before moving
									// on.
									continue;
								}
								catch (ArgumentNullException)
								{
									h.logMessage("Set access control directory " + installPath + ". The directory could not be found.", SeverityStatus.ERROR);
									continue;
								}
								catch (ArgumentException)
								{
									h.logMessage("Set access control directory " + installPath + ". The path " + installPath + " was invalid.", SeverityStatus.ERROR);
									continue;
								}
								catch (UnauthorizedAccessException)
								{
									h.logMessage("Set access control directory " + installPath + ". The current process does not have access to the directory " + installPath + " or the current process does not have sufficient privilege to set the ACL entry. Please login into the system under the administrator account and reinstall TorteNia. If this error persists contact your system administrator", SeverityStatus.ERROR);
									continue;
								}
								catch (PlatformNotSupportedException)
								{
									h.logMessage("Set access control directory " + installPath + ". The current operating system is not Windows 2000 or later.", SeverityStatus.ERROR);
									continue;
								}
							}
						}
					}
				}
			}
		}
	}

	// Sets the system ErrorMode value.
	internal static void setDiskErrorValue(int val)
	{
		// Writes val as the ErrorMode DWORD under the Windows control key in HKLM. The value is
		// stored as given, with no range check.
		RegistryKey regKey = null;
		System.Exception ex = null;
		try
		{
			regKey = null;
			// Opening for write requires rights on HKLM. A refusal here raises an exception that
			// the outer catch hands to lt_exc, whereas a missing key returns null and simply skips
			// the write.
			regKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Control\Windows", true);
			if (regKey != null)
			{
				try
				{
					// A refusal on the write itself is dropped without logging, and the key is
					// still closed on the next line.
					regKey.SetValue("ErrorMode", val, Microsoft.Win32.RegistryValueKind.DWord);
				}
				catch (UnauthorizedAccessException)
				{
					// Ignore this exception.
				}

				regKey.Close();
			}
		}
		catch (Exception x1)
		{
			ex = x1;
			lt_exc(ex);
		}
	}

	/// <summary>
	/// Applies fixed ACLs, in a set order, to three keys under the program's registry branch and to
	/// its uninstall entry. The license and rules keys end with full control for Everyone. The
	/// uninstall entry gets the limited Everyone set plus full control for the current user, and
	/// the branch key itself gets that same pair plus a deny entry for Everyone. Each descriptor is
	/// protected, so none inherits entries from its parent.
	/// </summary>
	internal static void setRegistryAccessRules()
	{
		// Add full control to TorteNia license path for everyone.
		RegistrySecurity regKeyPermissions;
		RegistryKey regKeyGalbevex = null;
		RegistryAccessRule rkPermissionAll = null;
		string regKeyName = null;

		System.Exception ex = null;
		System.Exception ex1 = null;
		System.Exception ex2 = null;
		System.Exception ex3 = null;

		RegistryAccessRule rkPermissionUserFullControl;
		RegistryAccessRule rkPermissionTakeOwner;

		rkPermissionTakeOwner = null;
		rkPermissionUserFullControl = null;
		rkPermissionAll = null;

		regKeyPermissions = null;

		ex3 = null;
		ex2 = null;
		ex1 = null;
		ex = null;

		regKeyGalbevex = null;
		// Relative to HKLM; the license and rules subkeys and the branch key itself are all
		// addressed from this name.
		regKeyName = @"Software\Galbevex Group\TorteNia";

		// Full control for the account running this code. InheritanceFlags.None with
		// NoPropagateInherit makes every rule here apply only to the key it is set on, never to
		// its subkeys.
		rkPermissionUserFullControl = new RegistryAccessRule(System.Security.Principal.WindowsIdentity.GetCurrent().User, RegistryRights.FullControl, InheritanceFlags.None, PropagationFlags.NoPropagateInherit, AccessControlType.Allow);
		// Limited rights for Everyone: read values, create and list subkeys, receive change
		// notifications, and read permissions. Setting values is not included.
		rkPermissionAll = new RegistryAccessRule(new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.WorldSid, null), RegistryRights.QueryValues | RegistryRights.CreateSubKey | RegistryRights.EnumerateSubKeys | RegistryRights.Notify | RegistryRights.ReadPermissions, InheritanceFlags.None, PropagationFlags.NoPropagateInherit, AccessControlType.Allow);
		// Deny entry for Everyone covering delete, changing permissions and taking ownership. As a
		// deny rule, it is placed ahead of the allow rules when the descriptor is written.
		rkPermissionTakeOwner = new RegistryAccessRule(new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.WorldSid, null), RegistryRights.Delete | RegistryRights.ChangePermissions | RegistryRights.TakeOwnership, InheritanceFlags.None, PropagationFlags.NoPropagateInherit, AccessControlType.Deny);
		// Full control for Everyone, used on the license and rules keys.
		RegistryAccessRule rkPermissionFullControl = new RegistryAccessRule(new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.WorldSid, null), RegistryRights.FullControl, InheritanceFlags.None, PropagationFlags.NoPropagateInherit, AccessControlType.Allow);

		regKeyPermissions = new System.Security.AccessControl.RegistrySecurity();
		// true blocks inheritance from the parent key, and false discards inherited entries
		// instead of copying them, so the descriptor holds only the rules set below.
		regKeyPermissions.SetAccessRuleProtection(true, false);
		// The owner is written along with the rules each time this descriptor is applied, making
		// the current account the key's owner.
		regKeyPermissions.SetOwner(System.Security.Principal.WindowsIdentity.GetCurrent().User);

		regKeyPermissions.SetAccessRule(rkPermissionFullControl);

		try
		{
			// CreateSubKey creates any missing keys on the path, including the branch key. It
			// applies the descriptor only to a key it newly creates; an existing key is opened as
			// it is.
			regKeyGalbevex = Registry.LocalMachine.CreateSubKey(regKeyName + @"\license", RegistryKeyPermissionCheck.ReadWriteSubTree, regKeyPermissions);
			if (regKeyGalbevex != null)
			{
				try
				{
					// Applying the descriptor again covers a key that already existed. A refusal
					// is ignored, which leaves that key's old ACL in place.
					regKeyGalbevex.SetAccessControl(regKeyPermissions);
				}
				catch (UnauthorizedAccessException)
				{
					// Ignore this exception.
				}
				regKeyGalbevex.Close();
			}
		}
		catch (Exception x1)
		{
			ex1 = x1;
			// Any other failure while creating or opening the key is reported, and the method
			// continues with the next key.
			lt_exc(ex1);
		}

		// The same descriptor object is reused: owner and protection are restated, then
		// ResetAccessRule removes every Everyone entry, allow or deny, and adds full control back.
		// The rules key therefore gets the same ACL as the license key.
		regKeyPermissions.SetOwner(System.Security.Principal.WindowsIdentity.GetCurrent().User);
		regKeyPermissions.SetAccessRuleProtection(true, false);
		regKeyPermissions.ResetAccessRule(rkPermissionFullControl);
		try
		{
			regKeyGalbevex = Registry.LocalMachine.CreateSubKey(regKeyName + @"\rules", RegistryKeyPermissionCheck.ReadWriteSubTree, regKeyPermissions);
			if (regKeyGalbevex != null)
			{
				try
				{
					regKeyGalbevex.SetAccessControl(regKeyPermissions);
				}
				catch (UnauthorizedAccessException)
				{
					// Ignore this exception.
				}
				regKeyGalbevex.Close();
			}
		}
		catch (Exception x1)
		{
			ex = x1;
			lt_exc(ex);
		}

		regKeyPermissions.SetOwner(System.Security.Principal.WindowsIdentity.GetCurrent().User);
		regKeyPermissions.SetAccessRuleProtection(true, false);
		// The uninstall entry is read by everyone and written only by the service's own account.
		regKeyPermissions.ResetAccessRule(rkPermissionAll);
		// ResetAccessRule on the previous line replaced the Everyone full-control entry with the
		// limited set; the current user's full control is added on top.
		regKeyPermissions.AddAccessRule(rkPermissionUserFullControl);

		try
		{
			// The uninstall entry lives outside the program's branch, under the standard Windows
			// uninstall key in HKLM.
			regKeyGalbevex = Registry.LocalMachine.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Uninstall\TorteNia", RegistryKeyPermissionCheck.ReadWriteSubTree, regKeyPermissions);
			if (regKeyGalbevex != null)
			{
				try
				{
					regKeyGalbevex.SetAccessControl(regKeyPermissions);
				}
				catch (UnauthorizedAccessException)
				{
					// Ignore this exception.
				}
				regKeyGalbevex.Close();
			}
		}
		catch (Exception x1)
		{
			ex2 = x1;
			lt_exc(ex2);
		}

		// Last step, for the branch key itself. ResetAccessRule leaves Everyone with only the deny
		// entry. SetAccessRule then replaces only Everyone's allow entries, adding the limited set
		// and keeping the deny. The final SetAccessRule replaces the current user's allow entries
		// with full control.
		regKeyPermissions.SetOwner(System.Security.Principal.WindowsIdentity.GetCurrent().User);
		regKeyPermissions.SetAccessRuleProtection(true, false);
		regKeyPermissions.ResetAccessRule(rkPermissionTakeOwner);
		regKeyPermissions.SetAccessRule(rkPermissionAll);
		regKeyPermissions.SetAccessRule(rkPermissionUserFullControl);
		// The key is opened rather than created and relies on the CreateSubKey calls above having
		// made it. This open is outside any try, so an exception here reaches the caller, while a
		// missing key skips the step.
		regKeyGalbevex = Registry.LocalMachine.OpenSubKey(regKeyName, true);
		if (regKeyGalbevex != null)
		{
			try
			{
				regKeyGalbevex.SetAccessControl(regKeyPermissions);
			}
			catch (UnauthorizedAccessException)
			{
				// Ignore this exception.
			}
			regKeyGalbevex.Close();
		}
	}

	/// <summary>
	/// Adds an allow rule for Everyone to TorteNia.ini next to the running executable. The rule
	/// covers read, write and append data, attributes, extended attributes and reading permissions,
	/// but not delete or permission changes. There is no try here, so a missing file or a refused
	/// ACL write throws to the caller.
	/// </summary>
	internal static void setFileAccessRules()
	{
		// Add modify permission to the INI file for everyone.
		FileSecurity iniFileInfo;
		string filePath = null;

		iniFileInfo = null;

		// With the executable at "C:\Apps\Prog\app.exe", the path becomes
		// "C:\Apps\Prog/TorteNia.ini"; Windows file APIs accept the mixed separators.
		filePath = Path.GetDirectoryName(Application.ExecutablePath) + "/TorteNia.ini";
		// Get the current permissions.
		iniFileInfo = System.IO.File.GetAccessControl(filePath);
		// Add the modify permission.
		iniFileInfo.AddAccessRule(new FileSystemAccessRule(new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.WorldSid, null), FileSystemRights.ReadData | FileSystemRights.WriteData | FileSystemRights.AppendData | FileSystemRights.ReadExtendedAttributes | FileSystemRights.WriteExtendedAttributes | FileSystemRights.ReadAttributes | FileSystemRights.WriteAttributes | FileSystemRights.ReadPermissions, AccessControlType.Allow));

		// Set the fileinfo.
		File.SetAccessControl(filePath, iniFileInfo);
	}

	//This function will log exceptions.
	internal static void lt_exc(System.Exception ex)
	{
		// Reporter used by setDiskErrorValue and setRegistryAccessRules for failures they do not
		// handle; same steps as lt_start_exc1.
		string msg = null;
		IEvtLogInterface ipcLogger = null;
		int port = 10609;

		msg ="Exception " + ex.GetType().ToString() + "\r\n" + "Message: " + ex.Message + "\r\n" + "Stack: " + ex.StackTrace + "\r\n" + "Source: " + ex.Source;

		try
		{
			ipcLogger = Activator.GetObject(typeof(IEvtLogInterface), "ipc://TorteNiaEventLogService/TorteNia") as IEvtLogInterface;

			DateTime  currTime = DateTime.Now;
			ipcLogger.LogMessage(msg, currTime, 1);
		}
		catch (SocketException)
		{
		}
		catch (System.Runtime.Remoting.RemotingException)
		{
		}
		catch (System.Exception )
		{
			try
			{
				MessageBox.Show(msg, "Exception");
			}
			catch (System.Exception )
			{
			}
		}
	}

	//This function will log exceptions.
	internal static void m_Exception(System.Exception ex)
	{
		// Same reporter body again: formatted text goes to the IPC log service with the current
		// time, nothing happens on socket or remoting errors, and a message box appears on
		// anything else.
		string msg = null;
		IEvtLogInterface ipcLogger = null;
		int port = 10609;

		msg = "Exception " + ex.GetType().ToString() + "\r\n" + "Message: " + ex.Message + "\r\n" + "Stack: " + ex.StackTrace + "\r\n" + "Source: " + ex.Source;

		try
		{
			ipcLogger = Activator.GetObject(typeof(IEvtLogInterface), "ipc://TorteNiaEventLogService/TorteNia") as IEvtLogInterface;

			DateTime currTime = DateTime.Now;
			ipcLogger.LogMessage(msg, currTime, 1);
		}
		catch (SocketException)
		{
		}
		catch (System.Runtime.Remoting.RemotingException)
		{
		}
		catch (System.Exception)
		{
			try
			{
				MessageBox.Show(msg, "Exception");
			}
			catch (System.Exception)
			{
			}
		}
	}

	/// <summary>
	/// Copies the fields of a QuickBooks account record into entity. Each optional QBFC field
	/// object is null when the response omitted it, so each read sits in its own try and one
	/// missing field does not stop the others.
	/// </summary>
	internal static void updatetaxCCodeItem(Interop.QBFC12.IAccountRet qbDetail, CAccount entity)
	{
		try
		{
			// If ListID is absent, listId keeps whatever the entity already held.
			entity.listId = qbDetail.ListID.GetValue();
		}
		catch (System.NullReferenceException)
		{
			// Ignore this exception.
		}

		// qbListID mirrors listId unconditionally, including a previous value when the read above
		// failed.
		entity.qbListID = entity.listId;
		try
		{
			// Missing creation or modification times are replaced by the current local time, so
			// both fields are filled either way.
			System.DateTime timeCreated = qbDetail.TimeCreated.GetValue();

			entity.timeCreated = timeCreated;
		}
		catch (System.NullReferenceException)
		{
			System.DateTime now = DateTime.Now;
			entity.timeCreated = now;
		}
		try
		{
			// The cast assigns the timeModified member as seen on CDataEntity; a missing value
			// again becomes the current local time.
			System.DateTime timeModified = qbDetail.TimeModified.GetValue();

			((CDataEntity)entity).timeModified = timeModified;
		}
		catch (System.NullReferenceException)
		{
			System.DateTime now = DateTime.Now;
			((CDataEntity)entity).timeModified = now;
		}

		try
		{
			// Name, FullName, parent, account type, numbers and description are left unchanged on
			// the entity when absent.
			entity.name = qbDetail.Name.GetValue();
		}
		catch (System.NullReferenceException)
		{
			// Ignore this exception.
		}

		try
		{
			entity.fullName = qbDetail.FullName.GetValue();
		}
		catch (System.NullReferenceException)
		{
			// Ignore this exception.
		}

		try
		{
			// An absent IsActive is stored as inactive rather than left unchanged.
			entity.isActive = qbDetail.IsActive.GetValue();
		}
		catch (System.NullReferenceException)
		{
			entity.isActive = false;
		}

		try
		{
			// Fails when either ParentRef or its ListID is missing, and the account then keeps its
			// previous parent value.
			entity.parent = qbDetail.ParentRef.ListID.GetValue();
		}
		catch (System.NullReferenceException)
		{
			// Ignore this exception.
		}

		try
		{
			// GetAsString yields the enum value as its qbXML text rather than a number.
			entity.accountType = qbDetail.AccountType.GetAsString();
		}
		catch (System.NullReferenceException)
		{
			// Ignore this exception.
		}

		try
		{
			entity.accountNumber = qbDetail.AccountNumber.GetValue();
		}
		catch (System.NullReferenceException)
		{
			// Ignore this exception.
		}

		try
		{
			entity.bankNumber = qbDetail.BankNumber.GetValue();
		}
		catch (System.NullReferenceException)
		{
			// Ignore this exception.
		}

		try
		{
			entity.desc = qbDetail.Desc.GetValue();
		}
		catch (System.NullReferenceException)
		{
			// Ignore this exception.
		}

		try
		{
			// Missing balances become 0.0 rather than keeping the entity's earlier value.
			entity.balance = qbDetail.Balance.GetValue();
		}
		catch (System.NullReferenceException)
		{
			entity.balance = 0.0;
		}

		try
		{
			entity.totalBalance = qbDetail.TotalBalance.GetValue();
		}
		catch (System.NullReferenceException)
		{
			entity.totalBalance = 0.0;
		}
	}

	//This function will log exceptions.
	internal static void md_Exception(System.Exception ex)
	{
		// Reporter body identical to lt_exc, kept as a separate entry point.
		string msg = null;

		IEvtLogInterface ipcLogger = null;
		int port = 10609;

		msg = "Exception " + ex.GetType().ToString() + "\r\n" + "Message: " + ex.Message + "\r\n" + "Stack: " + ex.StackTrace + "\r\n" + "Source: " + ex.Source;

		try
		{
			ipcLogger = Activator.GetObject(typeof(IEvtLogInterface), "ipc://TorteNiaEventLogService/TorteNia") as IEvtLogInterface;

			DateTime currTime = DateTime.Now;
			ipcLogger.LogMessage(msg, currTime, 1);
		}
		catch (SocketException)
		{
		}
		catch (System.Runtime.Remoting.RemotingException)
		{
		}
		catch (System.Exception )
		{
			try
			{
				MessageBox.Show(msg, "Exception");
			}
			catch (System.Exception )
			{
			}
		}
	}

	/// <summary>
	/// Reporter for company-data failures; formats and sends ex exactly as lt_exc does.
	/// </summary>
	internal static void writeCompanyException(System.Exception ex)
	{
		string msg = null;
		int port = 10609;
		IEvtLogInterface ipcLogger = null;

		msg ="Exception " + ex.GetType().ToString() + "\r\n" + "Message: " + ex.Message + "\r\n" + "Stack: " + ex.StackTrace + "\r\n" + "Source: " + ex.Source;

		try
		{
			ipcLogger = Activator.GetObject(typeof(IEvtLogInterface), "ipc://TorteNiaEventLogService/TorteNia") as IEvtLogInterface;
			DateTime currTime = DateTime.Now;
			ipcLogger.LogMessage(msg, currTime, 1);
		}
		catch (SocketException)
		{
		}
		catch (System.Runtime.Remoting.RemotingException)
		{
		}
		catch (System.Exception )
		{
			try
			{
				MessageBox.Show(msg, "Exception");
			}
			catch (System.Exception )
			{
			}
		}
	}

	/// <summary>
	/// Reporter for inventory-reading failures, using the same IPC-then-message-box path as the
	/// others.
	/// </summary>
	internal static void readInventoryException(System.Exception ex)
	{
		string msg = null;

		IEvtLogInterface ipcLogger = null;
		int port = 10609;

		msg ="Exception " + ex.GetType().ToString() + "\r\n" + "Message: " + ex.Message + "\r\n" + "Stack: " + ex.StackTrace + "\r\n" + "Source: " + ex.Source;

		try
		{
			ipcLogger = Activator.GetObject(typeof(IEvtLogInterface), "ipc://TorteNiaEventLogService/TorteNia") as IEvtLogInterface;
			DateTime  currTime = DateTime.Now;
			ipcLogger.LogMessage(msg, currTime, 1);
		}
		catch (SocketException)
		{
		}
		catch (System.Runtime.Remoting.RemotingException)
		{
		}
		catch (System.Exception )
		{
			try
			{
				MessageBox.Show(msg, "Exception");
			}
			catch (System.Exception )
			{
			}
		}
	}

	/// <summary>
	/// Configuration reporter. It sends the formatted text at level 1 and falls back to a message
	/// box only for errors other than socket and remoting failures.
	/// </summary>
	internal static void lt_config_exc1(System.Exception ex)
	{
		string msg = null;
		IEvtLogInterface ipcLogger = null;
		int port = 10609;

		msg = "Exception " + ex.GetType().ToString() + "\r\n" + "Message: " + ex.Message + "\r\n" + "Stack: " + ex.StackTrace + "\r\n" + "Source: " + ex.Source;

		try
		{
			ipcLogger = Activator.GetObject(typeof(IEvtLogInterface), "ipc://TorteNiaEventLogService/TorteNia") as IEvtLogInterface;
			DateTime currTime = DateTime.Now;
			ipcLogger.LogMessage(msg, currTime, 1);
		}
		catch (SocketException)
		{
		}
		catch (System.Runtime.Remoting.RemotingException)
		{
		}
		catch (System.Exception)
		{
			try
			{
				MessageBox.Show(msg, "Exception");
			}
			catch (System.Exception)
			{
			}
		}
	}

	/// <summary>
	/// Second configuration reporter, an exact copy of lt_config_exc1.
	/// </summary>
	internal static void lt_config_exc2(System.Exception ex)
	{
		string msg = null;
		IEvtLogInterface ipcLogger = null;
		int port = 10609;

		msg = "Exception " + ex.GetType().ToString() + "\r\n" + "Message: " + ex.Message + "\r\n" + "Stack: " + ex.StackTrace + "\r\n" + "Source: " + ex.Source;

		try
		{
			ipcLogger = Activator.GetObject(typeof(IEvtLogInterface), "ipc://TorteNiaEventLogService/TorteNia") as IEvtLogInterface;
			DateTime currTime = DateTime.Now;
			ipcLogger.LogMessage(msg, currTime, 1);
		}
		catch (SocketException)
		{
		}
		catch (System.Runtime.Remoting.RemotingException)
		{
		}
		catch (System.Exception)
		{
			try
			{
				MessageBox.Show(msg, "Exception");
			}
			catch (System.Exception)
			{
			}
		}
	}

	/// <summary>
	/// Reads company preferences from a PreferencesQuery response into CConfig name/value pairs and
	/// sets matching static flags on Config and CQBHandler. Returns an empty list when responseSet
	/// is null or holds no responses, and null when its XML cannot be parsed. Entries follow a
	/// fixed order, but several appear only for certain preferences, so their positions shift from
	/// one company to another.
	/// </summary>
	internal static System.Collections.ArrayList CompanyExtractConfig(Interop.QBFC12.IMsgSetResponse responseSet)
	{
		System.Collections.ArrayList result = null;
		System.Xml.XmlNode tmpNode = null;
		System.Xml.XmlDocument doc = null;
		CQBHandler h = null;
		CConfig closingDate;
		CConfig isSalesTaxEnabled;
		CConfig defaultTax;
		CConfig defaultSalesTaxCode;
		CConfig salesTaxCodeIfNonTaxable;
		CConfig inventoryAndPurchaseOrders;
		CConfig multiLocationAvailable;
		CConfig multiLocationEnabled;
		CConfig multiLocationOption;
		CConfig noPromptForMultiLocationOption;
		CConfig enhancedReceiving;
		CConfig serialIsEnabled;
		CConfig barcodeOption;
		CConfig trackingOption;
		string serialOrLot;

		result = new System.Collections.ArrayList();

		// The cast to object makes this a plain reference comparison, bypassing any overloaded
		// operator on the wrapper type.
		if (null != (object)responseSet && responseSet.ResponseList.Count > 0)
		{
			doc = new XmlDocument();
			// With no resolver, external references in the document are not fetched while loading.
			doc.XmlResolver = null;
			h = CQBHandler.getInstance();
			try
			{
				// ToXMLString renders the whole response set as qbXML text; a parse failure
				// returns null rather than a partial list.
				doc.LoadXml(responseSet.ToXMLString());
			}
			catch (XmlException)
			{
				return null;
			}

			// A missing AccountingPreferences node adds no ClosingDate entry at all.
			tmpNode = doc.SelectSingleNode(@"/QBXML/QBXMLMsgsRs/PreferencesQueryRs/PreferencesRet/AccountingPreferences");

			if (tmpNode != null)
			{
				closingDate = new CConfig("ClosingDate");
				try
				{
					foreach (System.Xml.XmlNode childNode in tmpNode.ChildNodes)
					{
						if (childNode.Name == "ClosingDate")
						{
							// ChildNodes[0] of an element holding only text is its text node. For
							// an empty ClosingDate element the indexer returns null, the
							// NullReferenceException is caught below, and the entry is added with
							// no value.
							closingDate.value = childNode.ChildNodes[0].InnerText;
							break;
						}
					}
				}
				catch (System.NullReferenceException)
				{
					// Closing date does not exist.
				}
				result.Add(closingDate);
			}

			// The mere presence of SalesTaxPreferences decides whether sales tax is on: present
			// gives "true", absent gives "false". CQBHandler.isSalesTaxEnabled follows the same
			// rule.
			tmpNode = doc.SelectSingleNode(@"/QBXML/QBXMLMsgsRs/PreferencesQueryRs/PreferencesRet/SalesTaxPreferences");

			isSalesTaxEnabled = new CConfig("IsSalesTaxEnabled");

			if (null == (object)tmpNode)
			{
				isSalesTaxEnabled.value = "false";
			}
			else
			{
				isSalesTaxEnabled.value = "true";
			}

			CQBHandler.isSalesTaxEnabled = null != (object)tmpNode;

			if (tmpNode != null)
			{
				defaultTax = new CConfig("DefaultItemSalesTax");
				defaultSalesTaxCode = new CConfig("DefaultSalesTaxCode");
				salesTaxCodeIfNonTaxable = new CConfig("DefaultNonTaxableSalesTaxCode");
				try
				{
					foreach (System.Xml.XmlNode childNode in tmpNode.ChildNodes)
					{
						if (childNode.Name == "DefaultItemSalesTaxRef")
						{
							// Each Ref element's value is the text of its first child. An empty
							// Ref raises a NullReferenceException that stops reading the remaining
							// children but keeps the values already set.
							defaultTax.value = childNode.ChildNodes[0].InnerText;
						}
						else if (childNode.Name == "DefaultTaxableSalesTaxCodeRef")
						{
							defaultSalesTaxCode.value = childNode.ChildNodes[0].InnerText;
						}
						else if (childNode.Name == "DefaultNonTaxableSalesTaxCodeRef")
						{
							salesTaxCodeIfNonTaxable.value = childNode.ChildNodes[0].InnerText;
						}
						else
						{
							// There is nothing to do.
						}
					}
				}
				catch (System.NullReferenceException)
				{
					// Ignore this exception.
				}

				result.Add(defaultTax);
				result.Add(defaultSalesTaxCode);
				result.Add(salesTaxCodeIfNonTaxable);
			}
			else
			{
				// Without sales tax preferences, only two empty entries are added and
				// DefaultNonTaxableSalesTaxCode is omitted, so the list is one entry shorter.
				result.Add(new CConfig("DefaultItemSalesTax"));
				result.Add(new CConfig("DefaultSalesTaxCode"));
			}

			// IsSalesTaxEnabled always follows the tax-code entries, whichever branch ran.
			result.Add(isSalesTaxEnabled);

			tmpNode = doc.SelectSingleNode(@"/QBXML/QBXMLMsgsRs/PreferencesQueryRs/PreferencesRet/PurchasesAndVendorsPreferences");

			if (tmpNode != null)
			{
				try
				{
					inventoryAndPurchaseOrders = new CConfig("Inventory.and.Purchase.Orders");

					// Takes the text of the first child whatever its name; if the node has no
					// children, the entry is not added at all.
					inventoryAndPurchaseOrders.value = tmpNode.ChildNodes[0].InnerText;

					result.Add(inventoryAndPurchaseOrders);
				}
				catch (System.NullReferenceException)
				{
					// Ignore this exception.
				}
			}

			// Both multi-location entries are added in every case; with no preferences node, they
			// default to "false".
			tmpNode = doc.SelectSingleNode(@"/QBXML/QBXMLMsgsRs/PreferencesQueryRs/PreferencesRet/MultiLocationInventoryPreferences");
			multiLocationAvailable = new CConfig("QB.Multi.Location.Available");
			multiLocationEnabled = new CConfig("QB.Multi.Location.Enabled");

			if (tmpNode != null)
			{
				try
				{
					foreach (System.Xml.XmlNode currentNode in tmpNode.ChildNodes)
					{
						if (currentNode.Name == "IsMultiLocationInventoryAvailable")
						{
							multiLocationAvailable.value = currentNode.InnerText;
						}
						else if (currentNode.Name == "IsMultiLocationInventoryEnabled")
						{
							multiLocationEnabled.value = currentNode.InnerText;
						}
						else
						{
							// There is nothing to do.
						}
					}
				}
				catch (System.NullReferenceException)
				{
					// Ignore this exception.
				}
			}
			else
			{
				multiLocationAvailable.value = "false";
				multiLocationEnabled.value = "false";
			}

			result.Add(multiLocationAvailable);
			result.Add(multiLocationEnabled);

			// The flags compare against the exact lowercase text "true", so any other spelling
			// counts as off.
			Config.isQBInventorySitesEnabled = multiLocationEnabled.value == "true";
			Config.isQBInventorySitesAvailable = multiLocationAvailable.value == "true";
			// When sites are enabled, two extra entries holding "true" are added and the matching
			// Config flags are set. When disabled, those flags are left as they were, not cleared.
			if (multiLocationEnabled.value == "true")
			{
				multiLocationOption = new CConfig("AllItemAvailableOnAllLocations");
				multiLocationOption.value = "true";
				result.Add(multiLocationOption);

				noPromptForMultiLocationOption = new CConfig("NotReassignTransactions");
				noPromptForMultiLocationOption.value = "true";
				result.Add(noPromptForMultiLocationOption);

				Config.isAllItemAvailableOnAllLocations = true;
				Config.isNotReassignTransactions = true;
			}

			tmpNode = doc.SelectSingleNode(@"/QBXML/QBXMLMsgsRs/PreferencesQueryRs/PreferencesRet/ItemsAndInventoryPreferences");

			enhancedReceiving = new CConfig("Enhanced.Inventory.Receiving.Enabled");
			serialIsEnabled = new CConfig("QB.Tracking.Serial.Or.Lot");
			barcodeOption = new CConfig("QB.Barcode.Enabled");
			trackingOption = new CConfig("HF.Tracking.Serial.Or.Lot");

			if (tmpNode != null)
			{
				try
				{
					foreach (System.Xml.XmlNode currentNode in tmpNode.ChildNodes)
					{
						if (currentNode.Name == "EnhancedInventoryReceivingEnabled")
						{
							enhancedReceiving.value = currentNode.InnerText;
						}
						else if (currentNode.Name == "IsTrackingSerialOrLotNumber")
						{
							// The value is matched by substring in this order: None, SerialNumber,
							// LotNumber. For "SerialNumber", trackingQBSerialOrLotNumber becomes 1
							// and trackingHFSerialOrLotNumber 0, and an HF.Tracking.Serial.Or.Lot
							// entry with "None" is added here, ahead of the three entries appended
							// after the loop. "None" only sets the QuickBooks flag to 0 and adds
							// no HF entry, and any other text changes no flag.
							serialOrLot = currentNode.InnerText;
							serialIsEnabled.value = serialOrLot;
							if (serialOrLot.Contains("None"))
							{
								Config.trackingQBSerialOrLotNumber = 0;
							}
							else if (serialOrLot.Contains("SerialNumber"))
							{
								Config.trackingQBSerialOrLotNumber = 1;
								Config.trackingHFSerialOrLotNumber = 0;
								trackingOption.value = "None";
								result.Add(trackingOption);
							}
							else if (serialOrLot.Contains("LotNumber"))
							{
								Config.trackingQBSerialOrLotNumber = 2;
								Config.trackingHFSerialOrLotNumber = 0;
								trackingOption.value = "None";
								result.Add(trackingOption);
							}
						}
						else if (currentNode.Name == "IsBarcodeEnabled")
						{
							barcodeOption.value = currentNode.InnerText;
						}
						else
						{
							// There is nothing to do.
						}
					}
				}
				catch (System.NullReferenceException)
				{
					// Ignore this exception.
				}
			}
			else
			{
				// Missing preferences give "false", "NONE" and "false", and leave both tracking
				// flags in Config unchanged.
				enhancedReceiving.value = "false";
				serialIsEnabled.value = "NONE";
				barcodeOption.value = "false";
			}

			// These three entries close the list and are added whether or not the preferences node
			// exists.
			result.Add(enhancedReceiving);
			result.Add(serialIsEnabled);
			result.Add(barcodeOption);
		}

		return result;
	}

	/// <summary>
	/// Builds a CCompany with id "1" and a CAddress for its ship address from a CompanyQuery
	/// response, and returns them as a two-item list. Returns an empty list when responseSet is
	/// null, has no responses, or lacks CompanyRet, and null when the XML does not parse.
	/// </summary>
	internal static System.Collections.ArrayList CompanyExtract(Interop.QBFC12.IMsgSetResponse responseSet)
	{
		System.Collections.ArrayList result = null;
		System.Xml.XmlNode tmpNode;
		System.Xml.XmlNode addressBlockNode;
		System.Xml.XmlDocument doc = null;
		CCompany company;
		CAddress shipAddress;
		CQBHandler h = null;
		int tmpIndex;
		int index;

		tmpNode = null;
		result = new System.Collections.ArrayList();

		if (null != (object)responseSet && responseSet.ResponseList.Count > 0)
		{
			doc = new XmlDocument();
			doc.XmlResolver = null;
			h = CQBHandler.getInstance();
			try
			{
				doc.LoadXml(responseSet.ToXMLString());
			}
			catch (XmlException)
			{
				return null;
			}

			// SelectSingleNode takes the first CompanyRet only; any further ones are ignored.
			tmpNode = doc.SelectSingleNode(@"/QBXML/QBXMLMsgsRs/CompanyQueryRs/CompanyRet");
			if (tmpNode != null)
			{
				company = new CCompany("1");
				shipAddress = new CAddress("CompanyShipAddress", "Modify");
				// Children are read by position: tmpIndex moves on only when the expected name
				// matches, so the fields must appear in this order. A missing field is simply
				// skipped, but an element with any other name at the current position stops all
				// later matches.
				tmpIndex = 0;
				try
				{
					// Trace with children CompanyName, AddressBlock(Addr1, Addr2), Phone.
					// CompanyName matches at 0 and tmpIndex becomes 1. LegalCompanyName fails at
					// 1. AddressBlock matches and tmpIndex becomes 2. Phone matches at 2 and
					// tmpIndex becomes 3. The Fax check then gets null past the end, the
					// NullReferenceException is caught, and both objects are still added.
					if (tmpNode.ChildNodes[tmpIndex].Name == "CompanyName")
					{
						company.companyName = tmpNode.ChildNodes[tmpIndex++].InnerText;
					}

					if (tmpNode.ChildNodes[tmpIndex].Name == "LegalCompanyName")
					{
						company.legalCompanyName = tmpNode.ChildNodes[tmpIndex++].InnerText;
					}

					if (tmpNode.ChildNodes[tmpIndex].Name == "AddressBlock")
					{
						// The address lines use the same positional scheme with their own index.
						// In the trace above, Addr1 and Addr2 are read, Addr3 hits the end, and
						// the inner catch lets Phone, Fax, Email and the web site still be tried.
						index = 0;
						addressBlockNode = tmpNode.ChildNodes[tmpIndex++];
						try
						{
							if (addressBlockNode.ChildNodes[index].Name == "Addr1")
							{
								shipAddress.addr1 = addressBlockNode.ChildNodes[index++].InnerText;
							}

							if (addressBlockNode.ChildNodes[index].Name == "Addr2")
							{
								shipAddress.addr2 = addressBlockNode.ChildNodes[index++].InnerText;
							}

							if (addressBlockNode.ChildNodes[index].Name == "Addr3")
							{
								shipAddress.addr3 = addressBlockNode.ChildNodes[index++].InnerText;
							}

							if (addressBlockNode.ChildNodes[index].Name == "Addr4")
							{
								shipAddress.addr4 = addressBlockNode.ChildNodes[index++].InnerText;
							}

							if (addressBlockNode.ChildNodes[index].Name == "Addr5")
							{
								shipAddress.addr5 = addressBlockNode.ChildNodes[index++].InnerText;
							}
						}
						catch (System.NullReferenceException)
						{
							// Ignore this exception.
						}
					}

					if (tmpNode.ChildNodes[tmpIndex].Name == "Phone")
					{
						company.Phone = tmpNode.ChildNodes[tmpIndex++].InnerText;
					}

					if (tmpNode.ChildNodes[tmpIndex].Name == "Fax")
					{
						company.Fax = tmpNode.ChildNodes[tmpIndex++].InnerText;
					}

					if (tmpNode.ChildNodes[tmpIndex].Name == "Email")
					{
						company.Email = tmpNode.ChildNodes[tmpIndex++].InnerText;
					}

					if (tmpNode.ChildNodes[tmpIndex].Name == "CompanyWebSite")
					{
						company.webSite = tmpNode.ChildNodes[tmpIndex++].InnerText;
					}
				}
				catch (System.NullReferenceException)
				{
					// Ignore this exception.
				}
				// Both objects are added even when reading stopped early, so unread fields keep
				// their constructor defaults.
				result.Add(company);
				result.Add(shipAddress);
			}
		}

		return result;
	}

	/// <summary>
	/// First of a run of QuickBooks reporters that each repeat lt_exc unchanged. None returns a
	/// status, so a caller cannot tell whether the text reached the log.
	/// </summary>
	internal static void lt_qbe1(System.Exception ex)
	   {
	      string msg = null;

		   IEvtLogInterface ipcLogger = null;
			int port = 10609;

	      msg ="Exception " + ex.GetType().ToString() + "\r\n" +
		   		  "Message: " + ex.Message + "\r\n" +
					  "Stack: " + ex.StackTrace + "\r\n" +
					  "Source: " + ex.Source;

			try
			{
				ipcLogger = Activator.GetObject(typeof(IEvtLogInterface), "ipc://TorteNiaEventLogService/TorteNia") as IEvtLogInterface;
		         DateTime  currTime = DateTime.Now;
		         ipcLogger.LogMessage(msg, currTime, 1);
	    	}
			catch (SocketException)
			{
			}
			catch (System.Runtime.Remoting.RemotingException)
			{
			}

			catch (System.Exception )
			{
				try
				{
				 	MessageBox.Show(msg, "Exception");
			   	}
				catch (System.Exception )
				{
			   	}
			}
	   }

	/// <summary>
	/// Same formatting and IPC delivery as lt_qbe1; a missing logging service leaves no trace.
	/// </summary>
	internal static void lt_qbe2(System.Exception ex)
	   {
	      string msg = null;

		   IEvtLogInterface ipcLogger = null;
			int port = 10609;

	      msg ="Exception " + ex.GetType().ToString() + "\r\n" +
		   		  "Message: " + ex.Message + "\r\n" +
					  "Stack: " + ex.StackTrace + "\r\n" +
					  "Source: " + ex.Source;

			try
			{
				ipcLogger = Activator.GetObject(typeof(IEvtLogInterface), "ipc://TorteNiaEventLogService/TorteNia") as IEvtLogInterface;
		         DateTime  currTime = DateTime.Now;
		         ipcLogger.LogMessage(msg, currTime, 1);
	    	}
			catch (SocketException)
			{
			}
			catch (System.Runtime.Remoting.RemotingException)
			{
			}

			catch (System.Exception )
			{
				try
				{
				 	MessageBox.Show(msg, "Exception");
			   	}
				catch (System.Exception )
				{
			   	}
			}
	   }

	/// <summary>
	/// Copy of lt_qbe1: logs over IPC and shows a message box only if the failure is neither a
	/// SocketException nor a RemotingException.
	/// </summary>
	internal static void lt_qbe3(System.Exception ex)
	   {
	      string msg = null;

		   IEvtLogInterface ipcLogger = null;
			int port = 10609;

	      msg ="Exception " + ex.GetType().ToString() + "\r\n" +
		   		  "Message: " + ex.Message + "\r\n" +
					  "Stack: " + ex.StackTrace + "\r\n" +
					  "Source: " + ex.Source;

			try
			{
				ipcLogger = Activator.GetObject(typeof(IEvtLogInterface), "ipc://TorteNiaEventLogService/TorteNia") as IEvtLogInterface;
		         DateTime  currTime = DateTime.Now;
		         ipcLogger.LogMessage(msg, currTime, 1);
	    	}
			catch (SocketException)
			{
			}
			catch (System.Runtime.Remoting.RemotingException)
			{
			}

			catch (System.Exception )
			{
				try
				{
				 	MessageBox.Show(msg, "Exception");
			   	}
				catch (System.Exception )
				{
			   	}
			}
	   }

	/// <summary>
	/// Identical reporter; the text carries type, message, stack trace and source, each on its own
	/// line.
	/// </summary>
	internal static void lt_qbe4(System.Exception ex)
	   {
	      string msg = null;

		   IEvtLogInterface ipcLogger = null;
			int port = 10609;

	      msg ="Exception " + ex.GetType().ToString() + "\r\n" +
		   		  "Message: " + ex.Message + "\r\n" +
					  "Stack: " + ex.StackTrace + "\r\n" +
					  "Source: " + ex.Source;

			try
			{
				ipcLogger = Activator.GetObject(typeof(IEvtLogInterface), "ipc://TorteNiaEventLogService/TorteNia") as IEvtLogInterface;
		         DateTime  currTime = DateTime.Now;
		         ipcLogger.LogMessage(msg, currTime, 1);
	    	}
			catch (SocketException)
			{
			}
			catch (System.Runtime.Remoting.RemotingException)
			{
			}

			catch (System.Exception )
			{
				try
				{
				 	MessageBox.Show(msg, "Exception");
			   	}
				catch (System.Exception )
				{
			   	}
			}
	   }

	/// <summary>
	/// Another copy of the shared reporter body, with the same level value 1 and local timestamp.
	/// </summary>
	internal static void lt_qbe5(System.Exception ex)
	   {
	      string msg = null;

		   IEvtLogInterface ipcLogger = null;
			int port = 10609;

	      msg ="Exception " + ex.GetType().ToString() + "\r\n" +
		   		  "Message: " + ex.Message + "\r\n" +
					  "Stack: " + ex.StackTrace + "\r\n" +
					  "Source: " + ex.Source;

			try
			{
				ipcLogger = Activator.GetObject(typeof(IEvtLogInterface), "ipc://TorteNiaEventLogService/TorteNia") as IEvtLogInterface;
		         DateTime  currTime = DateTime.Now;
		         ipcLogger.LogMessage(msg, currTime, 1);
	    	}
			catch (SocketException)
			{
			}
			catch (System.Runtime.Remoting.RemotingException)
			{
			}

			catch (System.Exception )
			{
				try
				{
				 	MessageBox.Show(msg, "Exception");
			   	}
				catch (System.Exception )
				{
			   	}
			}
	   }

	/// <summary>
	/// Reporter identical to lt_qbe1; the message box it may show is modal and stops the calling
	/// thread until closed.
	/// </summary>
	internal static void lt_qbe6(System.Exception ex)
	   {
	      string msg = null;

		   IEvtLogInterface ipcLogger = null;
			int port = 10609;

	      msg ="Exception " + ex.GetType().ToString() + "\r\n" +
		   		  "Message: " + ex.Message + "\r\n" +
					  "Stack: " + ex.StackTrace + "\r\n" +
					  "Source: " + ex.Source;

			try
			{
				ipcLogger = Activator.GetObject(typeof(IEvtLogInterface), "ipc://TorteNiaEventLogService/TorteNia") as IEvtLogInterface;
		         DateTime  currTime = DateTime.Now;
		         ipcLogger.LogMessage(msg, currTime, 1);
	    	}
			catch (SocketException)
			{
			}
			catch (System.Runtime.Remoting.RemotingException)
			{
			}

			catch (System.Exception )
			{
				try
				{
				 	MessageBox.Show(msg, "Exception");
			   	}
				catch (System.Exception )
				{
			   	}
			}
	   }

	/// <summary>
	/// Despite its different name, this has the same reporter body as lt_qbe1 through lt_qbe11.
	/// </summary>
	internal static void qbe_exception7(System.Exception ex)
	   {
	      string msg = null;

		   IEvtLogInterface ipcLogger = null;
			int port = 10609;

	      msg ="Exception " + ex.GetType().ToString() + "\r\n" +
		   		  "Message: " + ex.Message + "\r\n" +
					  "Stack: " + ex.StackTrace + "\r\n" +
					  "Source: " + ex.Source;

			try
			{
				ipcLogger = Activator.GetObject(typeof(IEvtLogInterface), "ipc://TorteNiaEventLogService/TorteNia") as IEvtLogInterface;
		         DateTime  currTime = DateTime.Now;
		         ipcLogger.LogMessage(msg, currTime, 1);
	    	}
			catch (SocketException)
			{
			}
			catch (System.Runtime.Remoting.RemotingException)
			{
			}

			catch (System.Exception )
			{
				try
				{
				 	MessageBox.Show(msg, "Exception");
			   	}
				catch (System.Exception )
				{
			   	}
			}
	   }

	/// <summary>
	/// Copy of the shared reporter; a null ex throws while the text is built, before the try is
	/// entered.
	/// </summary>
	internal static void lt_qbe8(System.Exception ex)
	   {
	      string msg = null;

		   IEvtLogInterface ipcLogger = null;
			int port = 10609;

	      msg ="Exception " + ex.GetType().ToString() + "\r\n" +
		   		  "Message: " + ex.Message + "\r\n" +
					  "Stack: " + ex.StackTrace + "\r\n" +
					  "Source: " + ex.Source;

			try
			{
				ipcLogger = Activator.GetObject(typeof(IEvtLogInterface), "ipc://TorteNiaEventLogService/TorteNia") as IEvtLogInterface;
		         DateTime  currTime = DateTime.Now;
		         ipcLogger.LogMessage(msg, currTime, 1);
	    	}
			catch (SocketException)
			{
			}
			catch (System.Runtime.Remoting.RemotingException)
			{
			}

			catch (System.Exception )
			{
				try
				{
				 	MessageBox.Show(msg, "Exception");
			   	}
				catch (System.Exception )
				{
			   	}
			}
	   }

	/// <summary>
	/// Shared reporter body again; the proxy is created afresh on every call, and nothing is cached
	/// between reports.
	/// </summary>
	internal static void lt_qbe9(System.Exception ex)
	   {
	      string msg = null;

		   IEvtLogInterface ipcLogger = null;
			int port = 10609;

	      msg ="Exception " + ex.GetType().ToString() + "\r\n" +
		   		  "Message: " + ex.Message + "\r\n" +
					  "Stack: " + ex.StackTrace + "\r\n" +
					  "Source: " + ex.Source;

			try
			{
				ipcLogger = Activator.GetObject(typeof(IEvtLogInterface), "ipc://TorteNiaEventLogService/TorteNia") as IEvtLogInterface;
		         DateTime  currTime = DateTime.Now;
		         ipcLogger.LogMessage(msg, currTime, 1);
	    	}
			catch (SocketException)
			{
			}
			catch (System.Runtime.Remoting.RemotingException)
			{
			}

			catch (System.Exception )
			{
				try
				{
				 	MessageBox.Show(msg, "Exception");
			   	}
				catch (System.Exception )
				{
			   	}
			}
	   }

	/// <summary>
	/// Same as lt_qbe1; errors from showing the fallback box are swallowed, so it does not throw
	/// once the text is built.
	/// </summary>
	internal static void lt_qbe10(System.Exception ex)
	   {
	      string msg = null;

		   IEvtLogInterface ipcLogger = null;
			int port = 10609;

	      msg ="Exception " + ex.GetType().ToString() + "\r\n" +
		   		  "Message: " + ex.Message + "\r\n" +
					  "Stack: " + ex.StackTrace + "\r\n" +
					  "Source: " + ex.Source;

			try
			{
				ipcLogger = Activator.GetObject(typeof(IEvtLogInterface), "ipc://TorteNiaEventLogService/TorteNia") as IEvtLogInterface;
		         DateTime  currTime = DateTime.Now;
		         ipcLogger.LogMessage(msg, currTime, 1);
	    	}
			catch (SocketException)
			{
			}
			catch (System.Runtime.Remoting.RemotingException)
			{
			}

			catch (System.Exception )
			{
				try
				{
				 	MessageBox.Show(msg, "Exception");
			   	}
				catch (System.Exception )
				{
			   	}
			}
	   }

	/// <summary>
	/// Last of the lt_qbe reporters, unchanged from lt_qbe1.
	/// </summary>
	internal static void lt_qbe11(System.Exception ex)
	   {
	      string msg = null;

		   IEvtLogInterface ipcLogger = null;
			int port = 10609;

	      msg ="Exception " + ex.GetType().ToString() + "\r\n" +
		   		  "Message: " + ex.Message + "\r\n" +
					  "Stack: " + ex.StackTrace + "\r\n" +
					  "Source: " + ex.Source;

			try
			{
				ipcLogger = Activator.GetObject(typeof(IEvtLogInterface), "ipc://TorteNiaEventLogService/TorteNia") as IEvtLogInterface;
		         DateTime  currTime = DateTime.Now;
		         ipcLogger.LogMessage(msg, currTime, 1);
	    	}
			catch (SocketException)
			{
			}
			catch (System.Runtime.Remoting.RemotingException)
			{
			}

			catch (System.Exception )
			{
				try
				{
				 	MessageBox.Show(msg, "Exception");
			   	}
				catch (System.Exception )
				{
			   	}
			}
	   }

	/// <summary>
	/// Reporter with the shared body: IPC log at level 1, silent on remoting and socket errors,
	/// message box otherwise.
	/// </summary>
	internal static void rlex_handler14(System.Exception ex)
	   {
	      string msg = null;

		   IEvtLogInterface ipcLogger = null;
			int port = 10609;

	      msg ="Exception " + ex.GetType().ToString() + "\r\n" +
		   		  "Message: " + ex.Message + "\r\n" +
					  "Stack: " + ex.StackTrace + "\r\n" +
					  "Source: " + ex.Source;

			try
			{
				ipcLogger = Activator.GetObject(typeof(IEvtLogInterface), "ipc://TorteNiaEventLogService/TorteNia") as IEvtLogInterface;
		         DateTime  currTime = DateTime.Now;
		         ipcLogger.LogMessage(msg, currTime, 1);
	    	}
			catch (SocketException)
			{
			}
			catch (System.Runtime.Remoting.RemotingException)
			{
			}

			catch (System.Exception )
			{
				try
				{
				 	MessageBox.Show(msg, "Exception");
			   	}
				catch (System.Exception )
				{
			   	}
			}
	   }

	/// <summary>
	/// Copy of rlex_handler14 with no differences.
	/// </summary>
	internal static void rlex_handler15(System.Exception ex)
	   {
	      string msg = null;

		   IEvtLogInterface ipcLogger = null;
			int port = 10609;

	      msg ="Exception " + ex.GetType().ToString() + "\r\n" +
		   		  "Message: " + ex.Message + "\r\n" +
					  "Stack: " + ex.StackTrace + "\r\n" +
					  "Source: " + ex.Source;

			try
			{
				ipcLogger = Activator.GetObject(typeof(IEvtLogInterface), "ipc://TorteNiaEventLogService/TorteNia") as IEvtLogInterface;
		         DateTime  currTime = DateTime.Now;
		         ipcLogger.LogMessage(msg, currTime, 1);
	    	}
			catch (SocketException)
			{
			}
			catch (System.Runtime.Remoting.RemotingException)
			{
			}

			catch (System.Exception )
			{
				try
				{
				 	MessageBox.Show(msg, "Exception");
			   	}
				catch (System.Exception )
				{
			   	}
			}
	   }

	/// <summary>
	/// Third rlex reporter; formats and delivers ex exactly as rlex_handler14 does.
	/// </summary>
	internal static void rlex_handler16(System.Exception ex)
	   {
	      string msg = null;

		   IEvtLogInterface ipcLogger = null;
			int port = 10609;

	      msg ="Exception " + ex.GetType().ToString() + "\r\n" +
		   		  "Message: " + ex.Message + "\r\n" +
					  "Stack: " + ex.StackTrace + "\r\n" +
					  "Source: " + ex.Source;

			try
			{
				ipcLogger = Activator.GetObject(typeof(IEvtLogInterface), "ipc://TorteNiaEventLogService/TorteNia") as IEvtLogInterface;
		         DateTime  currTime = DateTime.Now;
		         ipcLogger.LogMessage(msg, currTime, 1);
	    	}
			catch (SocketException)
			{
			}
			catch (System.Runtime.Remoting.RemotingException)
			{
			}

			catch (System.Exception )
			{
				try
				{
				 	MessageBox.Show(msg, "Exception");
			   	}
				catch (System.Exception )
				{
			   	}
			}
	   }

	/// <summary>
	/// Reporter with the common body. Its output looks the same in the log as every other
	/// reporter's, since no caller name is added to the text.
	/// </summary>
	internal static void lt_e9(System.Exception ex)
	   {
	      string msg = null;

		   IEvtLogInterface ipcLogger = null;
			int port = 10609;

	      msg ="Exception " + ex.GetType().ToString() + "\r\n" +
		   		  "Message: " + ex.Message + "\r\n" +
					  "Stack: " + ex.StackTrace + "\r\n" +
					  "Source: " + ex.Source;

			try
			{
				ipcLogger = Activator.GetObject(typeof(IEvtLogInterface), "ipc://TorteNiaEventLogService/TorteNia") as IEvtLogInterface;
		         DateTime  currTime = DateTime.Now;
		         ipcLogger.LogMessage(msg, currTime, 1);
	    	}
			catch (SocketException)
			{
			}
			catch (System.Runtime.Remoting.RemotingException)
			{
			}

			catch (System.Exception )
			{
				try
				{
				 	MessageBox.Show(msg, "Exception");
			   	}
				catch (System.Exception )
				{
			   	}
			}
	   }

	/// <summary>
	/// Same body as lt_e9, including the local-time stamp taken just before the remote call.
	/// </summary>
	internal static void lt_e10(System.Exception ex)
	   {
	      string msg = null;

		   IEvtLogInterface ipcLogger = null;
			int port = 10609;

	      msg ="Exception " + ex.GetType().ToString() + "\r\n" +
		   		  "Message: " + ex.Message + "\r\n" +
					  "Stack: " + ex.StackTrace + "\r\n" +
					  "Source: " + ex.Source;

			try
			{
				ipcLogger = Activator.GetObject(typeof(IEvtLogInterface), "ipc://TorteNiaEventLogService/TorteNia") as IEvtLogInterface;
		         DateTime  currTime = DateTime.Now;
		         ipcLogger.LogMessage(msg, currTime, 1);
	    	}
			catch (SocketException)
			{
			}
			catch (System.Runtime.Remoting.RemotingException)
			{
			}

			catch (System.Exception )
			{
				try
				{
				 	MessageBox.Show(msg, "Exception");
			   	}
				catch (System.Exception )
				{
			   	}
			}
	   }

	/// <summary>
	/// Item-reading reporter; shares the body of lt_exc, including the silent drop when the service
	/// is unreachable.
	/// </summary>
	internal static void lt_itemexception1(System.Exception ex)
	   {
	      string msg = null;

		   IEvtLogInterface ipcLogger = null;
			int port = 10609;

	      msg ="Exception " + ex.GetType().ToString() + "\r\n" +
		   		  "Message: " + ex.Message + "\r\n" +
					  "Stack: " + ex.StackTrace + "\r\n" +
					  "Source: " + ex.Source;

			try
			{
				ipcLogger = Activator.GetObject(typeof(IEvtLogInterface), "ipc://TorteNiaEventLogService/TorteNia") as IEvtLogInterface;
		         DateTime  currTime = DateTime.Now;
		         ipcLogger.LogMessage(msg, currTime, 1);
	    	}
			catch (SocketException)
			{
			}
			catch (System.Runtime.Remoting.RemotingException)
			{
			}

			catch (System.Exception )
			{
				try
				{
				 	MessageBox.Show(msg, "Exception");
			   	}
				catch (System.Exception )
				{
			   	}
			}
	   }

	/// <summary>
	/// Second item reporter, an exact copy of lt_itemexception1.
	/// </summary>
	internal static void lt_itemexception2(System.Exception ex)
	   {
	      string msg = null;

		   IEvtLogInterface ipcLogger = null;
			int port = 10609;

	      msg ="Exception " + ex.GetType().ToString() + "\r\n" +
		   		  "Message: " + ex.Message + "\r\n" +
					  "Stack: " + ex.StackTrace + "\r\n" +
					  "Source: " + ex.Source;

			try
			{
				ipcLogger = Activator.GetObject(typeof(IEvtLogInterface), "ipc://TorteNiaEventLogService/TorteNia") as IEvtLogInterface;
		         DateTime  currTime = DateTime.Now;
		         ipcLogger.LogMessage(msg, currTime, 1);
	    	}
			catch (SocketException)
			{
			}
			catch (System.Runtime.Remoting.RemotingException)
			{
			}

			catch (System.Exception )
			{
				try
				{
				 	MessageBox.Show(msg, "Exception");
			   	}
				catch (System.Exception )
				{
			   	}
			}
	   }

	/// <summary>
	/// Third item reporter; same IPC delivery and message-box fallback as lt_itemexception1.
	/// </summary>
	internal static void lt_itemexception3(System.Exception ex)
	   {
	      string msg = null;

		   IEvtLogInterface ipcLogger = null;
			int port = 10609;

	      msg ="Exception " + ex.GetType().ToString() + "\r\n" +
		   		  "Message: " + ex.Message + "\r\n" +
					  "Stack: " + ex.StackTrace + "\r\n" +
					  "Source: " + ex.Source;

			try
			{
				ipcLogger = Activator.GetObject(typeof(IEvtLogInterface), "ipc://TorteNiaEventLogService/TorteNia") as IEvtLogInterface;
		         DateTime  currTime = DateTime.Now;
		         ipcLogger.LogMessage(msg, currTime, 1);
	    	}
			catch (SocketException)
			{
			}
			catch (System.Runtime.Remoting.RemotingException)
			{
			}

			catch (System.Exception )
			{
				try
				{
				 	MessageBox.Show(msg, "Exception");
			   	}
				catch (System.Exception )
				{
			   	}
			}
	   }

	/// <summary>
	/// Fourth item reporter, unchanged from lt_itemexception1.
	/// </summary>
	internal static void lt_itemexception4(System.Exception ex)
	   {
	      string msg = null;

		   IEvtLogInterface ipcLogger = null;
			int port = 10609;

	      msg ="Exception " + ex.GetType().ToString() + "\r\n" +
		   		  "Message: " + ex.Message + "\r\n" +
					  "Stack: " + ex.StackTrace + "\r\n" +
					  "Source: " + ex.Source;

			try
			{
				ipcLogger = Activator.GetObject(typeof(IEvtLogInterface), "ipc://TorteNiaEventLogService/TorteNia") as IEvtLogInterface;
		         DateTime  currTime = DateTime.Now;
		         ipcLogger.LogMessage(msg, currTime, 1);
	    	}
			catch (SocketException)
			{
			}
			catch (System.Runtime.Remoting.RemotingException)
			{
			}

			catch (System.Exception )
			{
				try
				{
				 	MessageBox.Show(msg, "Exception");
			   	}
				catch (System.Exception )
				{
			   	}
			}
	   }

	/// <summary>
	/// Reporter with the common body; the exception's Source property is included as the last line
	/// of the text.
	/// </summary>
	internal static void lt_exception2(System.Exception ex)
	   {
	      string msg = null;

		   IEvtLogInterface ipcLogger = null;
			int port = 10609;

	      msg ="Exception " + ex.GetType().ToString() + "\r\n" +
		   		  "Message: " + ex.Message + "\r\n" +
					  "Stack: " + ex.StackTrace + "\r\n" +
					  "Source: " + ex.Source;

			try
			{
				ipcLogger = Activator.GetObject(typeof(IEvtLogInterface), "ipc://TorteNiaEventLogService/TorteNia") as IEvtLogInterface;
		         DateTime  currTime = DateTime.Now;
		         ipcLogger.LogMessage(msg, currTime, 1);
	    	}
			catch (SocketException)
			{
			}
			catch (System.Runtime.Remoting.RemotingException)
			{
			}

			catch (System.Exception )
			{
				try
				{
				 	MessageBox.Show(msg, "Exception");
			   	}
				catch (System.Exception )
				{
			   	}
			}
	   }

	/// <summary>
	/// Turns each SalesRepRet in a SalesRepQuery response into a CSalesRep tagged with oper.
	/// Returns null when responseSet is null or empty and when the XML fails to parse; otherwise
	/// returns a list that may be empty. A rep whose data raises an exception is logged and left
	/// out, and the rest are still read.
	/// </summary>
	internal static System.Collections.ArrayList extractSalesRep(Interop.QBFC12.IMsgSetResponse responseSet, string oper, bool detailed)
	{
		System.Collections.ArrayList result = null;
		CSalesRep tmpSalesRep;
		System.Xml.XmlNodeList salesRepNodes;
		System.Xml.XmlDocument doc = null;
		CQBHandler h;
		System.Exception ex;
		System.Globalization.NumberFormatInfo numberFormatInfo = null;
		h = null;
		doc = null;
		numberFormatInfo = null;
		salesRepNodes = null;
		tmpSalesRep = null;
		ex = null;

		result = null;

		h = CQBHandler.getInstance();
		if (null != (object)responseSet && responseSet.ResponseList.Count > 0)
		{
			doc = new XmlDocument();
			doc.XmlResolver = null;
			try
			{
				doc.LoadXml(responseSet.ToXMLString());
			}
			catch (XmlException)
			{
				return null;
			}

			result = new System.Collections.ArrayList();
			numberFormatInfo = new System.Globalization.CultureInfo("en-US", false).NumberFormat;
			numberFormatInfo.NumberDecimalSeparator = ".";

			salesRepNodes = doc.SelectNodes(@"/QBXML/QBXMLMsgsRs/SalesRepQueryRs/SalesRepRet");

			if (null != salesRepNodes)
			{
				// Progress runs from 0 to the number of reps found and is set once, before the
				// loop.
				h.setProgressStatus("TorteNia is reading Sales Reps...", 0, salesRepNodes.Count);
				foreach (System.Xml.XmlNode childRootNode in salesRepNodes)
				{
					try
					{
						// The constructor gets the text of the first child, which the loop below
						// also stores as listId when that child is named ListID.
						tmpSalesRep = new CSalesRep(childRootNode.ChildNodes[0].InnerText, oper);

						foreach (System.Xml.XmlNode itemNode in childRootNode)
						{
							if (itemNode.Name == "ListID")
							{
								tmpSalesRep.listId = itemNode.InnerText;
							}
							else if (itemNode.Name == "IsActive")
							{
								// XmlConvert accepts only "true", "false", "1" and "0" here; any
								// other text throws, and the catch below drops the rep.
								tmpSalesRep.isActive = System.Xml.XmlConvert.ToBoolean(itemNode.InnerText);
							}
							else if (itemNode.Name == "Initial")
							{
								// Children are applied in document order, so when both Initial and
								// SalesRepEntityRef are present, the later one decides name.
								tmpSalesRep.name = itemNode.InnerText;
							}
							else if (itemNode.Name == "SalesRepEntityRef")
							{
								// XmlNodeList returns null for an index past the end, so these
								// checks cover a Ref with fewer than two children. The second
								// child's text becomes name and the first child's text becomes
								// SalesRepEntityRef.
								if (itemNode.ChildNodes[1] != null)
								{
									tmpSalesRep.name = itemNode.ChildNodes[1].InnerText;
								}
								if (itemNode.ChildNodes[0] != null)
								{
									tmpSalesRep.SalesRepEntityRef = itemNode.ChildNodes[0].InnerText;
								}
							}
						}
					}
					catch (Exception x2)
					{
						// The exception goes to the handler's log, and continue skips the Add, so
						// a half-filled rep never enters the list.
						ex = x2;
						h.logException(ex);
						continue;
					}
					result.Add(tmpSalesRep);
				}
			}
		}

		return result;
	}

	/// <summary>
	/// Reporter with the shared body: IPC first, modal box only for non-remoting failures.
	/// </summary>
	internal static void process22(System.Exception ex)
	   {
	      string msg = null;

		   IEvtLogInterface ipcLogger = null;
			int port = 10609;

	      msg ="Exception " + ex.GetType().ToString() + "\r\n" +
		   		  "Message: " + ex.Message + "\r\n" +
					  "Stack: " + ex.StackTrace + "\r\n" +
					  "Source: " + ex.Source;

			try
			{
				ipcLogger = Activator.GetObject(typeof(IEvtLogInterface), "ipc://TorteNiaEventLogService/TorteNia") as IEvtLogInterface;
		         DateTime  currTime = DateTime.Now;
		         ipcLogger.LogMessage(msg, currTime, 1);
	    	}
			catch (SocketException)
			{
			}
			catch (System.Runtime.Remoting.RemotingException)
			{
			}

			catch (System.Exception )
			{
				try
				{
				 	MessageBox.Show(msg, "Exception");
			   	}
				catch (System.Exception )
				{
			   	}
			}
	   }

	/// <summary>
	/// First unit-of-measure reporter, identical to lt_exc.
	/// </summary>
	internal static void lt_uom_exc1(System.Exception ex)
	{
		string msg = null;
		IEvtLogInterface ipcLogger = null;
		int port = 10609;

		msg = "Exception " + ex.GetType().ToString() + "\r\n" + "Message: " + ex.Message + "\r\n" + "Stack: " + ex.StackTrace + "\r\n" + "Source: " + ex.Source;

		try
		{
			ipcLogger = Activator.GetObject(typeof(IEvtLogInterface), "ipc://TorteNiaEventLogService/TorteNia") as IEvtLogInterface;
			DateTime currTime = DateTime.Now;
			ipcLogger.LogMessage(msg, currTime, 1);
		}
		catch (SocketException)
		{
		}
		catch (System.Runtime.Remoting.RemotingException)
		{
		}
		catch (System.Exception)
		{
			try
			{
				MessageBox.Show(msg, "Exception");
			}
			catch (System.Exception)
			{
			}
		}
	}

	/// <summary>
	/// Second unit-of-measure reporter, a copy of lt_uom_exc1.
	/// </summary>
	internal static void lt_uom_exc2(System.Exception ex)
	{
		string msg = null;
		IEvtLogInterface ipcLogger = null;
		int port = 10609;

		msg = "Exception " + ex.GetType().ToString() + "\r\n" + "Message: " + ex.Message + "\r\n" + "Stack: " + ex.StackTrace + "\r\n" + "Source: " + ex.Source;

		try
		{
			ipcLogger = Activator.GetObject(typeof(IEvtLogInterface), "ipc://TorteNiaEventLogService/TorteNia") as IEvtLogInterface;
			DateTime currTime = DateTime.Now;
			ipcLogger.LogMessage(msg, currTime, 1);
		}
		catch (SocketException)
		{
		}
		catch (System.Runtime.Remoting.RemotingException)
		{
		}
		catch (System.Exception)
		{
			try
			{
				MessageBox.Show(msg, "Exception");
			}
			catch (System.Exception)
			{
			}
		}
	}

	/// <summary>
	/// Third unit-of-measure reporter, a copy of lt_uom_exc1.
	/// </summary>
	internal static void lt_uom_exc3(System.Exception ex)
	{
		string msg = null;
		IEvtLogInterface ipcLogger = null;
		int port = 10609;

		msg = "Exception " + ex.GetType().ToString() + "\r\n" + "Message: " + ex.Message + "\r\n" + "Stack: " + ex.StackTrace + "\r\n" + "Source: " + ex.Source;

		try
		{
			ipcLogger = Activator.GetObject(typeof(IEvtLogInterface), "ipc://TorteNiaEventLogService/TorteNia") as IEvtLogInterface;
			DateTime currTime = DateTime.Now;
			ipcLogger.LogMessage(msg, currTime, 1);
		}
		catch (SocketException)
		{
		}
		catch (System.Runtime.Remoting.RemotingException)
		{
		}
		catch (System.Exception)
		{
			try
			{
				MessageBox.Show(msg, "Exception");
			}
			catch (System.Exception)
			{
			}
		}
	}

	/// <summary>
	/// Lists every unit-of-measure set in the response as CUnitOfMeasureSetItem rows: one base row
	/// with ratio 1.0, followed by one row per related unit, all tagged with a short set key.
	/// Returns null when responseSet is null or empty or the XML fails to parse; otherwise returns
	/// a list that is empty when no set is usable.
	/// </summary>
	internal static System.Collections.ArrayList InventoryUOMExtract(Interop.QBFC12.IMsgSetResponse responseSet)
	{
		int index;
		System.Xml.XmlNode xUnit;
		CUnitOfMeasureSetItem uomSetItem;
		string unitOfMeasureSet;
		System.Collections.ArrayList result = null;
		CQBHandler h = null;
		uomSetItem = null;

		h = CQBHandler.getInstance();

		index = 0;
		xUnit = null;
		unitOfMeasureSet = null;

		System.Xml.XmlDocument doc = null;

		System.Xml.XmlNodeList unitNodes = null;
		System.Globalization.NumberFormatInfo numberFormatInfo = null;

		if (null != (object)responseSet && responseSet.ResponseList.Count > 0)
		{
			doc = new XmlDocument();
			doc.XmlResolver = null;
			try
			{
				doc.LoadXml(responseSet.ToXMLString());
			}
			catch (XmlException)
			{
				return null;
			}

			// Sets CQBHandler.isQuickBooksPro when the statusCode attribute of
			// UnitOfMeasureSetQueryRs equals the text "3250". This line is outside any try and
			// expects that element and attribute to exist; otherwise the NullReferenceException
			// leaves the method.
			CQBHandler.isQuickBooksPro = doc.SelectSingleNode("/QBXML/QBXMLMsgsRs/UnitOfMeasureSetQueryRs").Attributes["statusCode"].Value == "3250";

			// Logs the negation of that flag, so the message reads True when the unit-of-measure
			// feature is taken as present.
			h.logMessage("DEBUG: UoM feature (items): " + (!CQBHandler.isQuickBooksPro), SeverityStatus.INFORM);

			// en-US with a forced dot separator makes ratio parsing independent of the machine's
			// culture: "12.5" becomes 12.5 everywhere.
			numberFormatInfo = new System.Globalization.CultureInfo("en-US", false).NumberFormat;
			numberFormatInfo.NumberDecimalSeparator = ".";

			result = new System.Collections.ArrayList();
			// GetElementsByTagName finds set elements at any depth, not only directly under the
			// query response.
			unitNodes = doc.GetElementsByTagName("UnitOfMeasureSetRet");

			int tmpI = 0;
			int tmpJ = 0;

			while (tmpI < unitNodes.Count)
			{
				tmpJ = 0;
				// tmpI advances before the body runs, so the continue statements below always move
				// on to the next set.
				index = tmpI++;
				xUnit = unitNodes[index];
				try
				{
					// With ListID first, its text supplies the key and tmpJ moves to 1. Otherwise
					// a new GUID string is used, so a set without ListID still gets a distinct
					// key.
					if (xUnit.ChildNodes[tmpJ].Name == "ListID")
					{
						unitOfMeasureSet = xUnit.ChildNodes[tmpJ++].InnerText;
					}
					else
					{
						unitOfMeasureSet = System.Guid.NewGuid().ToString();
					}
					// Keeps the text before the first hyphen, so "80000001-1234567890" gives
					// "80000001". Text without a hyphen makes IndexOf return -1, Substring throws,
					// and the outer catch logs it and skips the whole set.
					unitOfMeasureSet = unitOfMeasureSet.Substring(0, unitOfMeasureSet.IndexOf("-"));
					// The pre-increment means scanning starts one past tmpJ: at index 2 after a
					// ListID, or at index 1 otherwise. It stops on the first BaseUnit child.
					while (++tmpJ < xUnit.ChildNodes.Count && xUnit.ChildNodes[tmpJ].Name != "BaseUnit")
					{
					}
					// Reaching the end without a BaseUnit skips the set, so no rows are produced
					// for it.
					if (tmpJ == xUnit.ChildNodes.Count)
					{
						continue;
					}
					try
					{
						if (xUnit.ChildNodes[tmpJ].Name == "BaseUnit")
						{
							// The item is created before its children are read, so a missing child
							// caught as NullReferenceException leaves a partly filled item that is
							// still added below.
							uomSetItem = new CUnitOfMeasureSetItem("", "Modify");

							uomSetItem.baseUnit = true;
							uomSetItem.UnitOfMeasureSet = unitOfMeasureSet;
							// Unit text is the first child's text with the second in parentheses,
							// for example "Each(ea)".
							uomSetItem.UnitOfMeasure = xUnit.ChildNodes[tmpJ].ChildNodes[0].InnerText + "(" + xUnit.ChildNodes[tmpJ].ChildNodes[1].InnerText + ")";
							uomSetItem.conversionRatio = 1.0;
						}
					}
					catch (NullReferenceException)
					{
						// Ignore this exception.
					}
					catch (System.Exception ex)
					{
						h.logException(ex);
						continue;
					}
					result.Add(uomSetItem);

					// Only RelatedUnit elements directly after BaseUnit are read; the first child
					// with another name ends the set.
					while ((++tmpJ < xUnit.ChildNodes.Count) && (xUnit.ChildNodes[tmpJ].Name == "RelatedUnit"))
					{
						uomSetItem = null;
						try
						{
							uomSetItem = new CUnitOfMeasureSetItem("", "Modify");
							uomSetItem.baseUnit = false;
							uomSetItem.UnitOfMeasureSet = unitOfMeasureSet;
							uomSetItem.UnitOfMeasure = xUnit.ChildNodes[tmpJ].ChildNodes[0].InnerText + "(" + xUnit.ChildNodes[tmpJ].ChildNodes[1].InnerText + ")";
							// The third child holds the ratio, so "12" gives 12.0. A parse failure
							// is logged, and continue moves this inner loop to the next related
							// unit, dropping only that one row.
							uomSetItem.conversionRatio = double.Parse(xUnit.ChildNodes[tmpJ].ChildNodes[2].InnerText, numberFormatInfo);
						}
						catch (NullReferenceException)
						{
							// Ignore this exception.
						}
						catch (System.Exception ex)
						{
							h.logException(ex);
							continue;
						}
						result.Add(uomSetItem);
					}
				}
				catch (NullReferenceException)
				{
					// A NullReferenceException at the set level, such as a set with no children,
					// skips the set without logging; other exceptions are logged first.
					continue;
				}
				catch (System.Exception ex)
				{
					h.logException(ex);
					continue;
				}
			}
		}

		return result;
	}

	/// <summary>
	/// Reporter with the shared body: formatted text over IPC at level 1, message box only when
	/// that fails for a non-remoting reason.
	/// </summary>
	internal static void RLEXHandler33(System.Exception ex)
	   {
	      string msg = null;

		   IEvtLogInterface ipcLogger = null;
			int port = 10609;

	      msg ="Exception " + ex.GetType().ToString() + "\r\n" +
		   		  "Message: " + ex.Message + "\r\n" +
					  "Stack: " + ex.StackTrace + "\r\n" +
					  "Source: " + ex.Source;

			try
			{
				ipcLogger = Activator.GetObject(typeof(IEvtLogInterface), "ipc://TorteNiaEventLogService/TorteNia") as IEvtLogInterface;
		         DateTime  currTime = DateTime.Now;
		         ipcLogger.LogMessage(msg, currTime, 1);
	    	}
			catch (SocketException)
			{
			}
			catch (System.Runtime.Remoting.RemotingException)
			{
			}

			catch (System.Exception )
			{
				try
				{
				 	MessageBox.Show(msg, "Exception");
			   	}
				catch (System.Exception )
				{
			   	}
			}
	   }

	/// <summary>
	/// Customer-update reporter, the last copy of the shared body; it reports failures and does not
	/// rethrow them.
	/// </summary>
	internal static void UpdateShiftCustomerException(System.Exception ex)
	   {
	      string msg = null;

		   IEvtLogInterface ipcLogger = null;
			int port = 10609;

	      msg ="Exception " + ex.GetType().ToString() + "\r\n" +
		   		  "Message: " + ex.Message + "\r\n" +
					  "Stack: " + ex.StackTrace + "\r\n" +
					  "Source: " + ex.Source;

			try
			{
				ipcLogger = Activator.GetObject(typeof(IEvtLogInterface), "ipc://TorteNiaEventLogService/TorteNia") as IEvtLogInterface;
		         DateTime  currTime = DateTime.Now;
		         ipcLogger.LogMessage(msg, currTime, 1);
	    	}
			catch (SocketException)
			{
			}
			catch (System.Runtime.Remoting.RemotingException)
			{
			}

			catch (System.Exception )
			{
				try
				{
				 	MessageBox.Show(msg, "Exception");
			   	}
				catch (System.Exception )
				{
			   	}
			}
	   }
}
