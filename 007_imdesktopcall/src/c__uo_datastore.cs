/*
 * Datastore subclass whose initializer leaves DataObject empty. Callers such as ids_sites_info set
 * the DataObject and transaction before they retrieve.
 */
using PBWin = Sybase.PowerBuilder.Win;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;
using Sybase.PowerBuilder.DB;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;

[PBGroup("uo_datastore", PBGroupType.UserObject, @"d:\galbevex\tortenia\ml\lorvira\desktop\6.9.0\imdesktop.pbl", null)]
public partial class c__uo_datastore : PBWin.PBDataStore
{
	#region	Constructor

		private void _init() {
		    DataObject = new PBString("");
		}
	#endregion

}
