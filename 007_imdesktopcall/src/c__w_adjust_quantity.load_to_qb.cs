/*
 * Uploads a single inventory adjustment to QuickBooks and reports through a PBBoolean whether it
 * was accepted. uf_load_to_qb reads the qbXML version from configuration and the company file path
 * from the ini file. It fills an adjustment request through the SDK session manager with the
 * window's reference number, memo, item and new total. It first offers the request's XML to an
 * application-local remoting endpoint. If that endpoint cannot be reached, it opens its own SDK
 * session and runs the request there. Either path leaves a status code in li_qbmajor, and only a
 * zero code makes the method return true.
 */
using System;
using System.Runtime.Remoting;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;
using Galbevex.Visual;
using RmtComp;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;
	public partial class c__w_adjust_quantity : PBWindow
{
#region "PowerBuilder Functions Code"
#region "Function uf_load_to_qb"
		/// <summary>
		/// Needs is_defaultadjustmentaccountid, is_item_listid and is_inventoryadjustment set, plus
		/// the sle_refnumber, mle_memo and st_totalnew controls filled, before it is called.
		/// Returns true only after a zero status is read; every failure returns false, usually
		/// after a message box.
		/// </summary>
		[PBFunction("uf_load_to_qb", new string[] { }, PBModifier.PUBLIC, PBFunctionType.USER_EVENT)]
		public virtual PBBoolean uf_load_to_qb()
		{
			#region "Function Local Variables"
				PBString ls_messagetitle = PBString.DefaultValue;
				PBString ls_qbxmlversion = PBString.DefaultValue;
				// Starts at -1 so that any path which never reads a QuickBooks status ends in a
				// false result.
				PBInt li_qbmajor = new PBInt(-1);
				PBString ls_qbfilename = new PBString("");
				PBString ls_refnumber = new PBString("");
				PBString ls_memo = new PBString("");
				PBDecimal ll_newqty = new PBDecimal( 0.0m );
				PBOleObject loo_qbsessionmanager = null;
				PBOleObject loo_qbxmlrequestset = null;
				PBOleObject loo_addrquest = null;
				PBOleObject loo_rsrequest = null;
				PBOleObject loo_response = null;
				PBInt li_connectvalue = PBInt.DefaultValue;
				PBThrowable notarget = null;
				PBThrowable laexceptionTry = null;
				TorteNiaRemotingInterface hfri = null;
				CVisualComponents cvc = null;
				PBThrowable beginsession = null;
				PBThrowable dorequests = null;
				PBThrowable disconnect = null;
				PBThrowable pbexception = null;
			#endregion
			// A missing or blank QBXMLVersion setting falls back to major version 7.
			ls_qbxmlversion = PBSystemFunctions.Trim( c__gf_getconfigvalue.gf_getconfigvalue( new PBString("QBXMLVersion") ) ) ;
			if ((bool) c__gf_empty.gf_empty( ls_qbxmlversion ) )
			{
				ls_qbxmlversion = new PBString("7");
			}
			ls_qbfilename = Sybase.PowerBuilder.Win.PBSystemFunctions.ProfileString( c__imdesktop.GetCurrentApplication().gs_ini_file, new PBString("Application"), new PBString("QbFile"), new PBString("") ) ;
			// The session manager is created before the file check, but it is only connected and
			// used after a company file path is known.
			loo_qbsessionmanager = (PBOleObject) CreateInstance( (typeof( PBOleObject ))) ;
			// Without a QbFile entry in the ini file's Application section there is nothing to
			// open, so the method stops with false before any SDK work.
			if ((bool) ( ls_qbfilename == new PBString("") ) )
			{
				this.uo_progressctl.Visible = new PBBoolean( false );
				Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox( new PBString("Error"),new PBString("Cannot find the QuickBooks file"),new PBIconValue( PBIcon.STOPSIGN));
				return new PBBoolean( false );
			}
			this.uo_progressctl.st_status.Text = new PBString("Creating request...");
			try
			{
				try
				{
					// A failure here means the QBFC12 session manager class could not be
					// instantiated. The rethrow reaches the outermost catch, which returns false.
					li_connectvalue = loo_qbsessionmanager.connectToNewObject(new PBString("QBFC12.QBSessionManager"));
				}
				catch ( PBThrowableE laexceptionCatch1 )
				{
					notarget = laexceptionCatch1.E ;
					Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox( new PBString("Error"),new PBString("QuickBooks SDK was not found."),new PBIconValue( PBIcon.STOPSIGN));
					throw new PBThrowableE(notarget );
				}
				// A nonzero result or a null object is treated like a failed connect. This check
				// sits outside the inner try, so its throw also goes straight to the outermost
				// catch.
				if ((bool) (( li_connectvalue != new PBInt(0)  | PBSystemFunctions.IsNull( (PBAny) PBSystemFunctions.PBCheckNull(loo_qbsessionmanager) ) )) )
				{
					Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox( new PBString("Error"),new PBString("Failed to connect to QuickBooks."),new PBIconValue( PBIcon.EXCLAMATION));
					throw new PBThrowableE((PBThrowable) CreateInstance( (typeof( PBThrowable ))) ) ;
				}
				try
				{
					this.uo_progressctl.st_status.Text = new PBString("Adding adjustment information...");
					this.uo_progressctl.hpb_progress.StepIt();
					// The three arguments are country "US", the configured major version converted
					// to an integer, and minor version 0.
					loo_qbxmlrequestset = (PBOleObject) loo_qbsessionmanager.__invoke_method(new PBString("createmsgsetrequest"), new PBUInt((ushort) 3),new PBUnboundedAnyArray( new PBAny((PBString) new PBString("US") ), new PBAny((PBInt) PBSystemFunctions.Integer( (PBAny) ls_qbxmlversion ) ), new PBAny((PBInt) new PBInt(0)) ), PBBoolean.True).Value ;
					if ((bool) PBSystemFunctions.IsNull( (PBAny) PBSystemFunctions.PBCheckNull(loo_qbxmlrequestset) ) )
					{
						Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox( new PBString("Error!"),new PBString("Failed to create request set"),new PBIconValue( PBIcon.EXCLAMATION));
						throw new PBThrowableE((PBThrowable) CreateInstance( (typeof( PBThrowable ))) ) ;
					}
					loo_addrquest = (PBOleObject) loo_qbxmlrequestset.__invoke_method(new PBString("appendinventoryadjustmentaddrq"), new PBUInt((ushort) 0),new PBUnboundedAnyArray(  ), PBBoolean.True).Value ;
					// The adjustment is posted against the default adjustment account and dated
					// today.
					loo_addrquest[new PBString("accountref"), PBBoolean.False].Value[new PBString("listid"), PBBoolean.False].Value.__invoke_method(new PBString("setvalue"), new PBUInt((ushort) 1),new PBUnboundedAnyArray( new PBAny(is_defaultadjustmentaccountid) ), PBBoolean.True ) ;
					loo_addrquest[new PBString("txndate"), PBBoolean.False].Value.__invoke_method(new PBString("setvalue"), new PBUInt((ushort) 1),new PBUnboundedAnyArray( new PBAny(PBSystemFunctions.Today()) ), PBBoolean.True ) ;
					ls_refnumber = this.sle_refnumber.Text;
					loo_addrquest[new PBString("refnumber"), PBBoolean.False].Value.__invoke_method(new PBString("setvalue"), new PBUInt((ushort) 1),new PBUnboundedAnyArray( new PBAny(ls_refnumber) ), PBBoolean.True ) ;
					ls_memo = this.mle_memo.Text;
					// Memo is only set when it holds text; a null or empty memo leaves the field
					// unset in the request.
					if ( (bool) ( ! PBSystemFunctions.IsNull( (PBAny) ls_memo ) & ls_memo != new PBString("")  ) )
					{
						loo_addrquest[new PBString("memo"), PBBoolean.False].Value.__invoke_method(new PBString("setvalue"), new PBUInt((ushort) 1),new PBUnboundedAnyArray( new PBAny(ls_memo) ), PBBoolean.True ) ;
					}
					// Asks that the response carry only TxnID for the added transaction.
					loo_addrquest[new PBString("includeretelementlist"), PBBoolean.False].Value.__invoke_method(new PBString("add"), new PBUInt((ushort) 1),new PBUnboundedAnyArray( new PBAny((PBString) new PBString("TxnID") ) ), PBBoolean.True ) ;
					this.uo_progressctl.st_status.Text = new PBString("Adding adjustment items...");
					this.uo_progressctl.hpb_progress.StepIt();
					// st_totalnew holds the resulting total, and it is sent as a new quantity
					// rather than as a change.
					ll_newqty = PBSystemFunctions.Dec( (PBAny) this.st_totalnew.Text ) ;
					loo_rsrequest = (PBOleObject) loo_addrquest[new PBString("inventoryadjustmentlineaddlist"), PBBoolean.False].Value.__invoke_method(new PBString("append"), new PBUInt((ushort) 0),new PBUnboundedAnyArray(  ), PBBoolean.True ).Value ;
					loo_rsrequest[new PBString("itemref"), PBBoolean.False].Value[new PBString("listid"), PBBoolean.False].Value.__invoke_method(new PBString("setvalue"), new PBUInt((ushort) 1),new PBUnboundedAnyArray( new PBAny(is_item_listid) ), PBBoolean.True ) ;
					// The format writes the quantity with at most five decimal places, so 12.5 is
					// sent as "12.5".
					loo_rsrequest[new PBString("ortypeadjustment"), PBBoolean.False].Value[new PBString("quantityadjustment"), PBBoolean.False].Value[new PBString("orquantityadjustment"), PBBoolean.False].Value[new PBString("newquantity"), PBBoolean.False].Value.__invoke_method(new PBString("setvalue"), new PBUInt((ushort) 1),new PBUnboundedAnyArray( new PBAny((PBString) PBSystemFunctions.String( (PBAny) ll_newqty, new PBString("######0.#####") ) ) ), PBBoolean.True ) ;
				}
				catch ( PBThrowableE laexceptionCatch2 )
				{
					// Any error while filling the request is reported once here and rethrown to
					// the outermost catch, so nothing is sent.
					laexceptionTry = laexceptionCatch2.E ;
					Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox( new PBString("Error"),new PBString("Failed to fill adjustment request to be sent to QuickBooks."),new PBIconValue( PBIcon.STOPSIGN));
					throw new PBThrowableE(laexceptionTry );
				}
				try
				{
					hfri = new TorteNiaRemotingInterface();
					hfri = (TorteNiaRemotingInterface) Activator.GetObject(hfri.GetType(), (string) ( new PBString("ipc://") + c__imdesktop.GetCurrentApplication().cappname + new PBString("Main/") + c__imdesktop.GetCurrentApplication().cappname ) );
					// The endpoint receives the command word "UploadInventoryAdjustment" followed
					// directly by the request set's XML. uf_read_response then turns the reply
					// into the status code.
					ls_messagetitle = (PBString) hfri.sendRequestWithResponse( (string) (PBString) ( (PBAny) new PBString("UploadInventoryAdjustment") + loo_qbxmlrequestset.__invoke_method(new PBString("toxmlstring"), new PBUInt((ushort) 0),new PBUnboundedAnyArray(  ), PBBoolean.True ) ) );
					li_qbmajor = this.uf_read_response(ls_messagetitle);
				}
				catch ( RemotingException laexceptionCatch3 )
				{
					cvc = new CVisualComponents();
					try
					{
						this.uo_progressctl.st_status.Text = new PBString("Connecting to QuickBooks...");
						this.uo_progressctl.hpb_progress.StepIt();
						// Connection type 3 and file-open mode 2 are the values passed to the
						// session manager here; the session opens the file named in the ini file.
						loo_qbsessionmanager.__invoke_method(new PBString("openconnection2"), new PBUInt((ushort) 3),new PBUnboundedAnyArray( new PBAny(c__imdesktop.GetCurrentApplication().cappid), new PBAny(c__imdesktop.GetCurrentApplication().cappname), new PBAny(new PBInt(3)) ), PBBoolean.True ) ;
						loo_qbsessionmanager.__invoke_method(new PBString("beginsession"), new PBUInt((ushort) 2),new PBUnboundedAnyArray( new PBAny((PBString) ls_qbfilename ), new PBAny((PBInt) new PBInt(2)) ), PBBoolean.True ) ;
						cvc.showProgressWnd( (string) new PBString("Uploading inventory adjustment..."), (int) (PBLong) new PBInt(1000), (bool) new PBBoolean(true) );
					}
					catch ( PBThrowableE laexceptionCatch4 )
					{
						beginsession = laexceptionCatch4.E ;
						cvc.closeProgressWnd();
						Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox( new PBString("Error"),new PBString("Failed to connect to QuickBooks."),new PBIconValue( PBIcon.STOPSIGN));
						throw new PBThrowableE(beginsession );
					}
					try
					{
						this.uo_progressctl.st_status.Text = new PBString("Executing request...");
						this.uo_progressctl.hpb_progress.StepIt();
						// Runs the request set built above and returns a response set holding one
						// response per request.
						loo_response = (PBOleObject) loo_qbsessionmanager.__invoke_method(new PBString("dorequests"), new PBUInt((ushort) 1),new PBUnboundedAnyArray( new PBAny(loo_qbxmlrequestset) ), PBBoolean.True).Value ;
					}
					catch ( PBThrowableE laexceptionCatch5 )
					{
						dorequests = laexceptionCatch5.E ;
						cvc.closeProgressWnd();
						Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox( new PBString("Error"),new PBString("Failed to apply inventory adjustment to QuickBooks."),new PBIconValue( PBIcon.STOPSIGN));
						throw new PBThrowableE(dorequests );
					}
					// Shows the status message of the first and only response in the progress
					// control.
					this.uo_progressctl.st_status.Text  = (PBString) loo_response[new PBString("responselist"), PBBoolean.False].Value.__invoke_method(new PBString("getat"), new PBUInt((ushort) 1),new PBUnboundedAnyArray( new PBAny(new PBInt(0)) ), PBBoolean.True).Value[new PBString("statusmessage"), PBBoolean.True];
					this.uo_progressctl.hpb_progress.StepIt();
					try
					{
						this.uo_progressctl.st_status.Text = new PBString("Closing connection...");
						this.uo_progressctl.hpb_progress.StepIt();
						// Ends the session and then closes the connection, in that order, before
						// the status code is read from the already-returned response.
						loo_qbsessionmanager.__invoke_method(new PBString("endsession"), new PBUInt((ushort) 0),new PBUnboundedAnyArray(  ), PBBoolean.True ) ;
						loo_qbsessionmanager.__invoke_method(new PBString("closeconnection"), new PBUInt((ushort) 0),new PBUnboundedAnyArray(  ), PBBoolean.True ) ;
					}
					catch ( PBThrowableE laexceptionCatch6 )
					{
						disconnect = laexceptionCatch6.E ;
						cvc.closeProgressWnd();
						Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox( new PBString("Error"),new PBString("Failed to disconnect from QuickBooks."),new PBIconValue( PBIcon.STOPSIGN));
						throw new PBThrowableE(disconnect );
					}
					cvc.closeProgressWnd();
					// The statuscode of the first response becomes the result; zero means the
					// adjustment was accepted.
					li_qbmajor = PBSystemFunctions.Integer( loo_response[new PBString("responselist"), PBBoolean.False].Value.__invoke_method(new PBString("getat"), new PBUInt((ushort) 1),new PBUnboundedAnyArray( new PBAny(new PBInt(0)) ), PBBoolean.True).Value[new PBString("statuscode"), PBBoolean.True] );
					if ((bool) (li_qbmajor != new PBInt(0)) )
					{
						Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox( new PBString("Warning"),new PBString("Failed to upload ") + is_inventoryadjustment + new PBString(" to QuickBooks.") + new PBString(" Make sure QuickBooks company file is opened in single-user mode and ") + c__imdesktop.GetCurrentApplication().cappname + new PBString(" has permission to connect to company file."),new PBIconValue( PBIcon.STOPSIGN));
					}
				}
				catch ( Exception paexception )
				{
				}
				// Brings this window back to the front after the progress window or external
				// session may have taken focus.
				c__imdesktop.setforegroundwindow((PBULong) Sybase.PowerBuilder.Win.PBSystemFunctions.Handle( (PBPowerObject) this ));
				try
				{
					// A zero status from either the remoting path or the direct session is the
					// only way to return true.
					if ((bool) (li_qbmajor == new PBInt(0)) )
					{
						return new PBBoolean( true );
					}
				}
				catch ( PBThrowableE laexceptionCatch7 )
				{
					pbexception = laexceptionCatch7.E ;
					Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox( new PBString("Error"),new PBString("Failed to update adjustments in the database."),new PBIconValue( PBIcon.STOPSIGN));
					throw new PBThrowableE(pbexception );
				}
			}
			catch ( PBThrowableE laexceptionCatch8 )
			{
			}
			return new PBBoolean( false );
		}
#endregion
#endregion
	}
