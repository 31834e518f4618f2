/*
 * Handles the local SQL database, the QuickBooks request engine and a remoting visual component. A
 * background loop drains a shared log-message queue and sends each message through reflection to
 * every subscribed event logger, dropping any subscriber whose call fails. Lookup methods build
 * SQL text with quoteSqlValue-escaped literals and run it through dbWrapper, mapping between local
 * ListID values and QuickBooks QBListID values. Many of them return a neutral value (false, null
 * or an empty list) when dbWrapper is null or the query fails. Name-clash checks send qbXML
 * queries through qbEngine and rename clashing Customer rows. Progress wrappers forward to a
 * visual proxy that is fetched on first use and gated by isFirstSync, and the load methods wrap an
 * engine import in a database transaction with start and finish timestamps.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Xml;
using System.Collections;
using System.Threading;

using DataEntities;
using EventLogger;
using ExceptionLog;
using Galbevex;
using Galbevex.Visual;
using SYMENIARmtComp;
using Interop.QBFC12;

	public partial class CQBHandler : IDisposable
	{
		/// <summary>
		/// Forwards the exception unchanged to Module1.dw; the catch blocks below call it after
		/// their own logMessage call.
		/// </summary>
		public void logException( Exception ex )
		{
			Module1.dw( ex );
		}

		#region QbEventLogMessages

		#region Methods

		/// <summary>
		/// Consumer loop for logMessagesQueue, run until bInterruptLogMessagesProcessing is set. It
		/// drains the queue and then parks in an infinite sleep. Another thread must call Interrupt
		/// on this thread to wake it for the next batch; setting the flag alone does not wake a
		/// sleeping loop.
		/// </summary>
		public void processLogMessages()
		{
			CLogMessage msg = null;
			object[] invokingArgs = null;

			System.Exception z = null;
			System.Exception ex = null;
			System.Reflection.MethodInfo logMessageInvoker = null;

			msg          = null;
			invokingArgs = null;
			// Resolved once, before the loop. Because each message is delivered by reflection, a
			// failure inside a logger surfaces as TargetInvocationException rather than as the
			// logger's own exception.
			logMessageInvoker = typeof( IEventLogger ).GetMethod( "LogMessage" );

			while( !this.bInterruptLogMessagesProcessing )
			{
				try
				{
					while( !this.bInterruptLogMessagesProcessing )
					{
						// Queue.Dequeue throws InvalidOperationException when the queue is empty,
						// and that exception is how this inner loop ends; it is caught further
						// down.
						msg = ( logMessagesQueue.Dequeue() as CLogMessage );

						// Messages with SeverityStatus.None are skipped without being delivered to
						// any logger.
						if( msg.severity == SeverityStatus.None )
							continue;

						if( msg != null )
						{
							// Argument order is message, date, severity, with severity cast to
							// int. The same array is reused for every logger in the list.
							invokingArgs = new object[3] { msg.message, msg.date, (int) msg.severity };

							int pos = 0;
							// pos advances only after a successful call; when a logger is removed,
							// the next one shifts into pos. Example: with three loggers where the
							// second fails, the indexes tried are 0, 1, 1, and the loop ends with
							// two loggers left.
							while( pos < eventLoggersList.Count )
							{
								try
								{
									logMessageInvoker.Invoke( eventLoggersList[pos], invokingArgs );
									++pos;
								}
								catch( System.Reflection.TargetInvocationException )
								{
									// the event logging remote object seems to be unreachable
									// remove its subscription.
									eventLoggersList.RemoveAt( pos );

									logMessage(
										"Event logger subscription was removed.",
										SeverityStatus.Emergency );

									GC.Collect();
								}
								catch( Exception ex_ )
								{
									ex = ex_;

									logMessage(
										"Exception occured while logging message. Message:" + ex.Message,
										SeverityStatus.Error );

									// Any other failure also drops the subscriber, after logging
									// the exception text at Error severity.
									eventLoggersList.RemoveAt( pos );
								}
							}
						}
					}
				}
				catch( InvalidOperationException )
				{
					// empty queue signal.
				}
				catch( Exception ex_ )
				{
					// Unexpected failures are logged and control moves on to the sleep below, so
					// one bad message does not end processing.
					z = ex_;

					logMessage(
						"Exception occured while logging message. Message:" + z.Message,
						SeverityStatus.Error );
				}

				try
				{
					// Blocks until Thread.Interrupt is called on this thread. The
					// ThreadInterruptedException is swallowed, and the outer loop rechecks the
					// stop flag before draining again.
					System.Threading.Thread.Sleep( Timeout.Infinite );
				}
				catch( System.Threading.ThreadInterruptedException )
				{
				}
			}
		}

		#endregion

		#endregion QbEventLogMessages

		#region Methods

		/// <summary>
		/// Returns false only when svs_timestamp holds exactly one finish row for qb_download and
		/// its value is later than the floor set in stmpLast. No row, several rows, a value at or
		/// before the floor, or any query failure all count as a first download.
		/// </summary>
		public bool isFirstDownload()
		{
			DataSet ds = null;
			DateTime stmpLast, stmpStart;
			Exception e = null;

			ds = null;
			stmpStart = new DateTime();
			// We won't be having a few years worth of data so
			//	January 1, 1990 should be far enough to get all the data
			stmpLast = new DateTime( 1990, 1, 1 );
			// stmpStart keeps the floor for the comparison, because stmpLast is overwritten with
			// the stored value.
			stmpStart = stmpLast;
			
			try
			{
				
				ds = dbWrapper.getDataSet(
					"SELECT stmp_value FROM svs_timestamp " +
					"WHERE action = 'qb_download' and stmp_type = 'finish';" );
				
				if( null != ds && 1 == ds.Tables[ 0 ].Rows.Count )
				{
					// The cast expects stmp_value to arrive as DateTime. A DBNull value throws
					// InvalidCastException and lands in the catch, which also returns true.
					stmpLast = (System.DateTime) ds.Tables[ 0 ].Rows[ 0 ][ "stmp_value" ];
					if( stmpLast <= stmpStart )
						return true;
					else
						return false; 
				}
				
				return true;	// unreadable results -> we treat it as the first access
			}
			catch( System.Exception ex )
			{
				e = ex;
				logMessage("Failed to get the first synchronization date with QuickBooks.", 
					SeverityStatus.Error);
				logException(e);
			}
			return true;	// unreadable results -> we treat it as the first access
		}

		/// <summary>
		/// True when at least one active Location row exists besides LocationID 1. False when none
		/// exists, the data set is null or the query fails.
		/// </summary>
		public bool isMobileExists()
		{
			DataSet ds = null;
			Exception e = null;

			ds = null;

			try
			{
				ds = dbWrapper.getDataSet(
					"SELECT LocationID FROM \"Location\" WHERE IsActive = 1 and LocationID <> 1;");

				if (null != ds && ds.Tables[0].Rows.Count > 0)
				{
					return true;
				}
					
				return false;
			}
			catch( System.Exception ex )
			{
				e = ex;
				logMessage("Failed to get the information about the Mobile locations.",
					SeverityStatus.Error);
				logException(e);
			}
			return false;
		}

		/// <summary>
		/// A null QBListID returns false without querying. Otherwise any matching
		/// InventoryAdjustment row makes the result true; failures are logged and give false.
		/// </summary>
		public bool isInventoryAdjustmentExists(string QBListID)
		{
			DataSet ds = null;
			Exception e = null;

			ds = null;

			try
			{
				if (null == QBListID)
				{
					return false;
				}

				ds = dbWrapper.getDataSet(
					"SELECT * FROM InventoryAdjustment WHERE QBListID = '" + quoteSqlValue(QBListID) + "';");

				if (null != ds && ds.Tables[0].Rows.Count > 0)
				{
					return true;
				}

				return false;
			}
			catch( System.Exception ex )
			{
				e = ex;
				logMessage("Failed to check Inventory Adjustment in the database.",
					SeverityStatus.Error);
				logException(e);
			}
			return false;
		}

		/// <summary>
		/// Both overloads pass straight through to dbWrapper and report false when no wrapper is
		/// set.
		/// </summary>
		public bool populateItemsToDb(ArrayList itemsInfo)
		{
			if (dbWrapper != null)
				return dbWrapper.populateItemsToDb(itemsInfo);
			return false;
		}

		public bool populateItemsToDb(CDataEntity[] itemsInfo)
		{
			if (dbWrapper != null)
				return dbWrapper.populateItemsToDb(itemsInfo);
			return false;
		}

		/// <summary>
		/// Maps a QuickBooks id to the local ListID in the table named by
		/// getTorteNiaTableName(entity). Returns null when dbWrapper is null, when no row matches,
		/// or when the scalar is not a string.
		/// </summary>
		public string getListIdByQbListId(string entity, string QBListID)
		{
			string t = null;

			if (dbWrapper != null)
			{
				t = "select \"ListID\" from \"" + getTorteNiaTableName(entity) + "\" where \"QBListID\" = '" +
					quoteSqlValue(QBListID) + "'; ";

				return dbWrapper.execScalar(t) as string;
			}
			else
				return null;
		}

		/// <summary>
		/// Builds the body of an SQL IN list. Example: ["A", "B'C"] gives 'A', 'B''C'. The list
		/// must hold at least one element, since list[0] is read unconditionally; an empty
		/// ArrayList throws ArgumentOutOfRangeException, and non-string elements fail the cast.
		/// </summary>
		public string convertArrayListToSqlString( ArrayList list )
		{
			string result = null;

			result = "'" + quoteSqlValue( (string) list[ 0 ] ) + "'";

			for ( int pos = 1; pos < list.Count; ++pos )
				result = result + ", '" + quoteSqlValue( (string) list[ pos ] ) + "'";

			return result;
		}

		/// <summary>
		/// Escapes a value for use inside a single-quoted SQL literal by doubling each quote, so
		/// it's becomes it''s. A null input returns null, which string concatenation then renders
		/// as an empty literal ''.
		/// </summary>
		private static string quoteSqlValue( string value )
		{
			if ( value == null )
				return null;

			return value.Replace( "'", "''" );
		}

		/// <summary>
		/// Table and column names are built from entity. For entity Invoice, the query reads
		/// InvoiceItem and filters its Invoice column by entityId. entity is used as an identifier,
		/// so it must be an existing table prefix.
		/// </summary>
		public string getLineIdByQbLineId(string entity, string entityId, string QBListID)
		{
			string retVal = dbWrapper.execScalar("Select LineID from " + entity +
				"Item where QBLineID = '" + quoteSqlValue(QBListID) + "' and " + entity + " = '" + quoteSqlValue(entityId) + "';") as string;

			return retVal;
		}

		/// <summary>
		/// Reverse of getListIdByQbListId: looks up QBListID by local ListID in the same mapped
		/// table, with the same null results.
		/// </summary>
		public string getQbListIdByListId(string entity, string listID)
		{
			string t = null;

			if ( dbWrapper != null )
			{
				t = "select \"QBListID\" from \"" + getTorteNiaTableName(entity) + "\" where \"ListID\" = '" + 
					quoteSqlValue(listID) + "'; ";

				return dbWrapper.execScalar( t ) as string;
			}
			else
				return null;
		}

		/// <summary>
		/// Provides location id by QBListID if it is already in database
		/// </summary>
		public ValueType getLocationIdByQbListId(string QBListID)
		{
			// Returns the LocationID boxed as int when a Location row matches, or null when none
			// does, so callers must test for null before unboxing.
			DataSet ds = null;
			ds = dbWrapper.getDataSet("SELECT LocationID " +
				"from \"Location\" where QBListID = '" + quoteSqlValue(QBListID) + "';");
			if( ds != null && ds.Tables[0].Rows.Count > 0 )
			{
				return Convert.ToInt32(ds.Tables[0].Rows[0]["LocationID"]);
			}
			return null;
		}

		/// <summary>
		/// Returns the first column of the first row through Convert.ToInt32, or 0 when the query
		/// yields no rows, so an empty result and a stored 0 look the same. A DBNull first value
		/// makes Convert.ToInt32 throw.
		/// </summary>
		public int getInt32( string sql )
		{
			DataSet ds = null;
			ds = dbWrapper.getDataSet(sql);
			if( ds != null && ds.Tables[0].Rows.Count > 0 )
			{
				return Convert.ToInt32(ds.Tables[0].Rows[0][0]);
			}
			return 0;
		}

		/// <summary>
		/// Provides QBListID by location id if it is already in database
		/// </summary>
		public string getQbListIdByLocationId(ValueType LocationId)
		{
			DataSet ds = null;
			// The boxed LocationId is turned into text by concatenation and compared as a quoted
			// literal. For example, 7 gives LocationId = '7', and a null id gives ''.
			ds = dbWrapper.getDataSet("SELECT QBListID " + 
				"from \"Location\" where LocationId = '" + LocationId + "';");
			if( ds != null && ds.Tables[0].Rows.Count > 0 )
			{
				return Convert.ToString(ds.Tables[0].Rows[0]["QBListID"]);
			}
			return null;
		}

		/// <summary>
		/// True when the stored EditSequence differs from editSequence ignoring case, or when no
		/// stored value is found. False when the two match or when dbWrapper is null. Example:
		/// stored ABC with incoming abc gives false.
		/// </summary>
		public bool isEditSequenceChanged( string entity, string QBListID, string editSequence )
		{
			string t = null;
			string retVal = null;
			
			if ( dbWrapper != null )
			{
				t = "select EditSequence from \"" + getTorteNiaTableName( entity ) + "\" where \"QBListID\" = '" +
					quoteSqlValue( QBListID ) + "'; ";

				retVal= dbWrapper.execScalar( t ) as string;
			}

			bool res;
		
			if ( dbWrapper != null && ( retVal == null || ! retVal.ToLower().Equals( editSequence.ToLower() ) ) )
				res = true;
			else
				res = false;

			return res;
		}

		/// <summary>
		/// Both outputs start at 1. If the entity row is found, oldLocId takes its LocationID.
		/// newLocId becomes that same value only when the stored EditSequence equals the given one
		/// (case-sensitive, with NULL read as empty) or Config.isNotReassignTransactions is set.
		/// Example: stored LocationID 5, a changed edit sequence and the flag off give old 5 and
		/// new 1.
		/// </summary>
		public void getLocationsToReassign(string entity, string ListID, string EditSequence, ref ValueType oldLocId, ref ValueType newLocId)
		{
			DataSet ds = null;
			ds = null;
			oldLocId = 1;
			newLocId = 1;

			ds = dbWrapper.getDataSet("SELECT LocationID, " +
				"QBLoaded, " +
				"isnull(EditSequence, '') as EditSequence " +
				"from " + entity + " where ListID = '" +
				quoteSqlValue(ListID) + "';");

			if( ds != null && ds.Tables[0].Rows.Count > 0 )
			{
				oldLocId = Convert.ToInt32(ds.Tables[0].Rows[0]["LocationID"]);
				bool bIsModified = !ds.Tables[0].Rows[0]["EditSequence"].ToString().Equals( EditSequence );
				if( !bIsModified || Config.isNotReassignTransactions )
				{
					newLocId = oldLocId;
				}
			}
		}

		/// <summary>
		/// Asks QuickBooks for every sales rep. For each rep whose entity reference name equals one
		/// of custNames, it renames the matching Customer rows to that name plus _HH_COPY and
		/// records a SalesRepDetails entry. Returns an empty array when the request returns null;
		/// after an exception it returns whatever was collected before it.
		/// </summary>
		public SalesRepDetails[] getSalesRepByCustomer( ArrayList custNames )
		{
			ArrayList details = new ArrayList();
			string reqXml = null;
			XmlDocument doc = null;
			string code = null;
			XmlNode node = null;
			XmlNodeList nl = null;
			IEnumerator ie = null;
            IEnumerator ie1 = null;
			string customerName = null;
			string query = null;
			Exception ex = null;

			IMsgSetResponse qbResult = null;

			try
			{
				// SalesRepQueryRq carries no filter, so the response lists all sales reps.
				// QBXMLVersion supplies the major version, with .0 appended.
				reqXml = "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
					"<?qbxml version=\"" + QBXMLVersion + ".0\"?>" +
					"<QBXML><QBXMLMsgsRq onError=\"stopOnError\">" +
					"<SalesRepQueryRq metaData=\"NoMetaData\">" +
					"</SalesRepQueryRq></QBXMLMsgsRq></QBXML>";
				qbResult = qbEngine.doRequestsFromXMLString(reqXml, false);
				if (null != qbResult)
				{
					doc = new XmlDocument();
					code = null;
					node = null;
					doc.LoadXml(qbResult.ToXMLString());
					nl = doc.SelectNodes("/QBXML/QBXMLMsgsRs/SalesRepQueryRs/SalesRepRet");
					ie = nl.GetEnumerator();

					while (ie.MoveNext())
					{
						node = (XmlNode)ie.Current;
						// The name is taken from the second child node of SalesRepEntityRef by
						// position, not by element name.
						customerName = node.SelectSingleNode("SalesRepEntityRef").ChildNodes[1].InnerText;
						ie1 = custNames.GetEnumerator();
						while (ie1.MoveNext())
						{
							code = (string)ie1.Current;
							// The comparison is exact and case-sensitive. If custNames holds the
							// same name twice, the update runs and a details entry is added once
							// per occurrence.
							if (customerName == code)
							{
								logMessage("Customer's name \"" + code +
									"\" is already in use for the Sales Rep." +
									" It is changed to \"" + code + "_HH_COPY\".",
									SeverityStatus.Warning);
								query = "Update \"Customer\" SET \"Name\" = '" + quoteSqlValue(code) +
									"_HH_COPY', \"FullName\" = '" + quoteSqlValue(code) + "_HH_COPY' WHERE \"Name\" = '" +
									quoteSqlValue(code) + "';";
								dbWrapper.execSqlCommand(query);
								SalesRepDetails rep = new SalesRepDetails();
								rep.entityType = "Customer";
								rep.customerFullName = code + "_HH_COPY";
								rep.entityId = node.SelectSingleNode("SalesRepEntityRef/ListID") == null ? null : node.SelectSingleNode("SalesRepEntityRef/ListID").InnerText;
								rep.ativeStatus = (node.SelectSingleNode("IsActive") != null && node.SelectSingleNode("IsActive").InnerText == "false") ? "Inactive" : "Active";
								// errorMsg is filled in for every entry, whether or not entityId
								// was found.
								rep.errorMsg = "Sales rep of customer " + rep.customerFullName + " has no entity ID.";
								details.Add(rep);
							}
						}
					}
				}
				else
				{
					logMessage("Failed to get information about SalesRep", SeverityStatus.Error);
				}
			}
			catch (Exception tex)
			{
				ex = tex;
				getInstance().logMessage("Failed to get information about SalesRep", SeverityStatus.Error);
				logException(ex);				
			}
			return (SalesRepDetails[]) details.ToArray( typeof( SalesRepDetails ) );
		}

		/// <summary>
		/// Returns custNames with every name that QuickBooks also knows as an employee replaced by
		/// that name plus _HH_COPY, keeping the original order. Clashing Customer rows are renamed
		/// in the database as they are found. When QuickBooks reports no employees, the same
		/// ArrayList instance is returned, not a copy. A null response gives an empty list, and an
		/// exception returns the entries added before it.
		/// </summary>
		public ArrayList getEmployeeByCustomer( ArrayList custNames )
		{
			IMsgSetResponse qbResult = null;
			ArrayList retValue = new ArrayList();
			string query = null;
			string code = null;
			string name = null;
			XmlNode node = null;
			XmlNodeList nl = null;
			XmlDocument doc = null;
			IEnumerator ie = null;

			System.Exception e;
			bool bIsExcepted = false;

			try
			{
				query = "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
					"<?qbxml version=\"" + QBXMLVersion + ".0\"?>" +
					"<QBXML><QBXMLMsgsRq onError=\"stopOnError\">" +
					"<EmployeeQueryRq metaData=\"NoMetaData\">";
				ie = custNames.GetEnumerator();
				while (ie.MoveNext())
				{
					code = (string)ie.Current;
					// Each customer name becomes a FullName filter, passed through cleanString
					// before it is inserted into the XML. IncludeRetElement limits each
					// EmployeeRet to its Name.
					query = query + "<FullName>" + cleanString(code) + "</FullName>";
				}
				query = query + "<IncludeRetElement>Name</IncludeRetElement></EmployeeQueryRq></QBXMLMsgsRq></QBXML>";
				// cleanXMLString is applied to the whole request once it is assembled.
				qbResult = qbEngine.doRequestsFromXMLString(cleanXMLString(query), false);
				if (null != qbResult)
				{
					doc = new XmlDocument();
					name = null;
					doc.LoadXml(qbResult.ToXMLString());
					nl = doc.SelectNodes("/QBXML/QBXMLMsgsRs/EmployeeQueryRs/EmployeeRet");
					if (nl.Count < 1)
					{
						retValue = custNames;
					}
					else
					{
						foreach (string custName in custNames)
						{
							// The flag is reset for each customer and becomes true if any returned
							// employee name equals the customer name exactly.
							bIsExcepted = false;
							IEnumerator ienl = nl.GetEnumerator();
							while (ienl.MoveNext())
							{
								node = (XmlNode)ienl.Current;
								name = node.SelectSingleNode("Name").InnerText;

								if (custName == name)
								{
									logMessage("Customer's name \"" + custName +
									"\" is already in use for the Employee." +
									" It is changed to \"" + custName + "_HH_COPY\".",
									SeverityStatus.Warning);
									query = "Update \"Customer\" SET \"Name\" = '" + quoteSqlValue(custName) +
										"_HH_COPY', \"FullName\" = '" + quoteSqlValue(custName) + "_HH_COPY' WHERE \"Name\" = '" +
										quoteSqlValue(custName) + "';";
									dbWrapper.execSqlCommand(query);
									bIsExcepted = true;
								}
							}
							if (bIsExcepted)
							{
								retValue.Add(custName + "_HH_COPY");
							}
							else
							{
								retValue.Add(custName);
							}
						}
					}
				}
				else
				{
					logMessage("Failed to get information about Employee", SeverityStatus.Error);
				}
			}
			catch (Exception tex)
			{
				e = tex;
				getInstance().logMessage("Failed to get information about Employee", SeverityStatus.Error);
				logException(e);
			}
			return retValue;
		}

		/// <summary>
		/// Delegates to dbWrapper.getIdsList; without a wrapper it returns a fresh empty list
		/// rather than null.
		/// </summary>
		public ArrayList getIdsList( string sqlString )
		{
			if ( dbWrapper != null )
				return dbWrapper.getIdsList( sqlString );
			else
				return new ArrayList();
		}

		/// <summary>
		/// Returns the distinct inventory item ids referenced by the lines of the given
		/// transactions, which are identified by the QBListID values in IDs. Returns an empty list
		/// when type is null or empty, when type is ReceivePayment or JournalEntry, or when IDs is
		/// null or empty. The last check also keeps convertArrayListToSqlString from reading an
		/// empty list.
		/// </summary>
		public ArrayList getItemsFromDeletedTransaction( string type, ArrayList IDs )
		{
			string typeInItem = null;
			string query = null;

			if ( string.IsNullOrEmpty( type ) )
				return new ArrayList();

			if ( type == "ReceivePayment" || type == "JournalEntry" )
				return new ArrayList();

			if ( IDs == null || IDs.Count == 0 )
				return new ArrayList();

			// Maps the transaction type to the local table prefix. ItemReceipt, Bill and
			// VendorCredit share InventoryReceipt, the two credit card types share CreditCard,
			// SalesReceipt uses Receipt, and any other type is used as is. typeInItem is only read
			// by the generic branch below.
			if ( type == "ItemReceipt" || type == "Bill" || type == "VendorCredit" )
				typeInItem = "InventoryReceipt";
			else if ( type == "CreditCardCharge" || type == "CreditCardCredit" )
				typeInItem = "CreditCard";
			else if ( type == "SalesReceipt" )
				typeInItem = "Receipt";
			else
				typeInItem = type;
			// Charge reads inventoryitem straight from the Charge row. BuildAssembly adds the
			// built assembly itself to its component lines through UNION. Transfer joins on
			// TransferID. The generic branch joins X to XItem on XItem.X = X.ListID; for Bill this
			// gives InventoryReceiptItem.InventoryReceipt = InventoryReceipt.ListID.
			if ( type == "Charge" )
				query = "select distinct \"Charge\".inventoryitem  " +
					"from \"Charge\" where \"Charge\".QBListID in (" + convertArrayListToSqlString( IDs ) + ");";
			else if ( type == "BuildAssembly" )
				query = "select distinct BuildAssemblyItem.inventoryitem " +
					"from BuildAssembly, BuildAssemblyItem " +
					"where BuildAssembly.ListID = BuildAssemblyItem.BuildAssembly " + 
					" and BuildAssembly.QBListID in (" + convertArrayListToSqlString( IDs ) + ")" +
					" UNION select distinct BuildAssemblyMain.InventoryAssembly " +
					" from BuildAssembly as BuildAssemblyMain " +
					" WHERE BuildAssemblyMain.QBListID in (" + convertArrayListToSqlString( IDs ) + ");";
			else if ( type == "Transfer" )
				query = "select distinct TransferItem.inventoryitem  " +
					"from Transfer, TransferItem " +
					"where Transfer.ListID = TransferItem.TransferID " +
					" and Transfer.QBListID in (" + convertArrayListToSqlString( IDs ) + ");";
			else
				query = "select distinct \"" + typeInItem + "Item\".inventoryitem  "	+
					"from \"" + typeInItem + "\", \"" + typeInItem + "Item\" " + 
					"where \"" + typeInItem + "\".ListID = \"" + typeInItem + "Item\".\"" + typeInItem + "\" " + 
					" and \"" + typeInItem + "\".QBListID in (" + convertArrayListToSqlString( IDs ) + ");";

			ArrayList retVal = getIdsList( query );

			return retVal;
		}

		/// <summary>
		/// Returns false without a wrapper, like the other boolean check wrappers below.
		/// </summary>
		public bool checkInventoryItem( string itemId )
		{
			if ( dbWrapper != null )
				return dbWrapper.checkInventoryItem( itemId );
			else
				return false;
		}

		public bool checkItemSalesTax( string itemId )
		{
			if ( dbWrapper != null )
				return dbWrapper.checkItemSalesTax( itemId );
			else
				return false;
		}

		/// <summary>
		/// Exact, case-sensitive match against three country names. Any other value gives false,
		/// and a null country throws NullReferenceException.
		/// </summary>
		public bool checkSalesTaxCountry( string country )
		{
			if ( country.Equals("Australia") ||
				country.Equals("Canada") ||
				country.Equals("UK"))
				return true;
			else
				return false;
		}

		public bool checkUnitOfMeasure( string listId, string unitOfMeasureSet )
		{
			if ( dbWrapper != null )
				return dbWrapper.checkUnitOfMeasure( listId, unitOfMeasureSet );
			else
				return false;
		}

		public string checkUnitOfMeasureForInventoryItem( string itemListID,
			string unitOfMeasureSet, string unitOfMeasure )
		{
			if ( dbWrapper != null )
				return dbWrapper.checkUnitOfMeasureForInventoryItem( 
					itemListID, unitOfMeasureSet, unitOfMeasure );
			else
				return null;
		}

		/// <summary>
		/// Returns -1.0 instead of a rate when no wrapper is set.
		/// </summary>
		public double calculateTaxRateForTaxGroup( ArrayList taxIDs )
		{
			if ( dbWrapper != null )
				return dbWrapper.calculateTaxRateForTaxGroup( taxIDs );
			else
				return -1.0;
		}

		/// <summary>
		/// Returns an empty string, not null, when dbWrapper is null.
		/// </summary>
		public string getCreditCardType( string id )
		{
			if ( dbWrapper != null )
				return dbWrapper.getCreditCardType( id );
			else
				return "";
		}

		/// <summary>
		/// A price level counts as existing when the scalar query returns any non-null value for
		/// its ListID. checkVendor below applies the same test to Vendor.
		/// </summary>
		public bool checkPriceLevel( string priceLevelId )
		{
			if ( dbWrapper != null )
				return ( null != dbWrapper.execScalar( 
					"Select \"Name\" from PriceLevel where ListID = '" + 
					quoteSqlValue( priceLevelId ) + "';" ) );
			else
				return false;
		}

		public bool checkVendor( string vendorId )
		{
			if ( dbWrapper != null )
				return ( null != dbWrapper.execScalar( 
					"Select \"Name\" from Vendor where ListID = '" + 
					quoteSqlValue( vendorId ) + "';" ) );
			else
				return false;
		}

		#region Visual TDH_Component call wrappers

		/// <summary>
		/// Does nothing during the first synchronization, which uses the download progress view
		/// instead. Creates the remoting proxy on first use. Activator.GetObject does not contact
		/// the server, so an unreachable visual component shows up as a SocketException or
		/// RemotingException on the call, and both are ignored without logging. Other failures are
		/// logged.
		/// </summary>
		public void showProgressWnd( string sts, int totalSteps, bool setTimer )
		{
			Exception ex = null;
			if(isFirstSync)
			{
				return;
			}
			try
			{
				if ( visualComp == null )
				{
					visualComp = 
						Activator.GetObject(
						typeof( Galbevex.Visual.CVisualComponents ), 
						"ipc://TorteNiaAdapter/TorteNiaVisual")
						as CVisualComponents;	
				}

				visualComp.showProgressWnd( sts, totalSteps, setTimer );
			}
			catch( System.Net.Sockets.SocketException )
			{
				// ignore this case
			}
			catch( System.Runtime.Remoting.RemotingException )
			{
				// ignore this case
			}
			catch( Exception ex_ )
			{
				ex = ex_;
				logException( ex );
			}
		}

		/// <summary>
		/// Same as the three-argument form with setTimer false.
		/// </summary>
		public void showProgressWnd( string sts, int totalSteps )
		{
			this.showProgressWnd( sts, totalSteps, false );
		}

		/// <summary>
		/// Unlike showProgressWnd, this and the following progress calls never create the proxy.
		/// They do nothing until another method has set visualComp.
		/// </summary>
		public void stepProgressBar()
		{
			Exception ex = null;
			if(isFirstSync)
			{
				return;
			}
			try
			{
				if ( visualComp != null )
					visualComp.stepProgressBar();
			}
			catch( System.Net.Sockets.SocketException )
			{
				// ignore this case
			}
			catch( System.Runtime.Remoting.RemotingException )
			{
				// ignore this case
			}
			catch( Exception ex_ )
			{
				ex = ex_;
				logException( ex );
			}
		}

		public void setProgressStatus( string sts, int startPosition,
			int totalSteps )
		{
			Exception ex = null;
			if(isFirstSync)
			{
				return;
			}
			try
			{
				if ( visualComp != null )
					visualComp.setProgressStatus( sts, startPosition, totalSteps );
			}
			catch( System.Net.Sockets.SocketException )
			{
				// ignore this case
			}
			catch( System.Runtime.Remoting.RemotingException )
			{
				// ignore this case
			}
			catch( Exception ex_ )
			{
				ex = ex_;
				logException( ex );
			}
		}

		public void setProgress( int step )
		{
			Exception ex = null;
			if(isFirstSync)
			{
				return;
			}
			try
			{
				if ( visualComp != null )
					visualComp.setProgress( step );
			}
			catch( System.Net.Sockets.SocketException )
			{
				// ignore this case
			}
			catch( System.Runtime.Remoting.RemotingException )
			{
				// ignore this case
			}
			catch( Exception ex_ )
			{
				ex = ex_;
				logException( ex );
			}
		}

		public void closeProgressWnd()
		{
			Exception ex = null;
			if(isFirstSync)
			{
				return;
			}
			try
			{
				if ( visualComp != null )
					visualComp.closeProgressWnd();
			}
			catch( System.Net.Sockets.SocketException )
			{
				// ignore this case
			}
			catch( System.Runtime.Remoting.RemotingException )
			{
				// ignore this case
			}
			catch( Exception ex_ )
			{
				ex = ex_;
				logException( ex );
			}
		}

		/// <summary>
		/// Returns false when skipped during the first synchronization, when no proxy exists, or
		/// when the call fails; otherwise it returns the component's answer.
		/// </summary>
		public bool showDialog( string message )
		{
			bool retVal = false;
			Exception ex = null;
			if(isFirstSync)
			{
				return retVal;
			}
			try
			{
				if ( visualComp != null )
					retVal = visualComp.showDialog( message );
			}
			catch( System.Net.Sockets.SocketException )
			{
				// ignore this case
			}
			catch( System.Runtime.Remoting.RemotingException )
			{
				// ignore this case
			}
			catch( Exception ex_ )
			{
				ex = ex_;
				logException( ex );
			}

			return retVal;
		}

		/// <summary>
		/// Runs only during the first synchronization, the reverse of the progress window methods.
		/// Creates the proxy if needed and logs every exception, including the remoting ones that
		/// the other wrappers ignore.
		/// </summary>
		public void setTransactionStatus( DownloadProgress.Status status, string name,
			bool transactionFullyFinished )
		{
			Exception ex = null;
			if(!isFirstSync)
			{
				return;
			}
			try
			{
				if ( visualComp == null )
				{
					visualComp = 
						Activator.GetObject(
						typeof( Galbevex.Visual.CVisualComponents ), 
						"ipc://TorteNiaAdapter/TorteNiaVisual")
						as CVisualComponents;	
				}
				
				if ( isMissedInvoiceloading )
				{
					// Because the field is static, this sets the flag on the CVisualComponents
					// type in this process, not on the remote object, and this method never resets
					// it to false.
					CVisualComponents.isMissedInvoiceloading = isMissedInvoiceloading;
				}
				visualComp.setTransactionStatus( status, name, transactionFullyFinished );
			}
			catch( Exception ex_ )
			{
				ex = ex_;
				logException( ex );
			}
		}

		/// <summary>
		/// These overloads default transactionFullyFinished to true and name to string.Empty.
		/// </summary>
		public void setTransactionStatus(DownloadProgress.Status status, string name)
		{
			setTransactionStatus( status, name, true );
		}

		public void setTransactionStatus(DownloadProgress.Status status)
		{
			setTransactionStatus(status, string.Empty);
		}

		/// <summary>
		/// Same gating and proxy creation as setTransactionStatus; all exceptions are logged.
		/// </summary>
		public void showDownloadProgress()
		{
			Exception ex = null;
			if(!isFirstSync)
			{
				return;
			}
			try
			{
				if ( visualComp == null )
				{
					visualComp = 
						Activator.GetObject(
						typeof( Galbevex.Visual.CVisualComponents ), 
						"ipc://TorteNiaAdapter/TorteNiaVisual")
						as CVisualComponents;	
				}
				
				visualComp.showDownloadProgress();
			}
			catch( Exception ex_ )
			{
				ex = ex_;
				logException( ex );
			}
		}
		#endregion

		/// <summary>
		/// Not gated by isFirstSync, so it runs in both modes. Creates the proxy if needed and
		/// ignores socket and remoting failures like showProgressWnd does.
		/// </summary>
		public void runDesktopApplication( string commandLine )
		{
			Exception ex = null;
			try
			{
				if ( visualComp == null )
				{
					visualComp = 
						Activator.GetObject(
						typeof( Galbevex.Visual.CVisualComponents ), 
						"ipc://TorteNiaAdapter/TorteNiaVisual")
						as CVisualComponents;	
				}

				visualComp.runDesktopApplication( commandLine );
			}
			catch( System.Net.Sockets.SocketException )
			{
				// ignore this case
			}
			catch( System.Runtime.Remoting.RemotingException )
			{
				// ignore this case
			}
			catch( Exception ex_ )
			{
				ex = ex_;
				logException( ex );
			}
		}

		/// <summary>
		/// Imports unit of measure sets inside one database transaction. The previous units
		/// timestamp is read and passed to loadUnitOfMeasureSetToDB, then the start stamp is
		/// written. On success, the finish stamp gets the same now value and the transaction
		/// commits. On failure, the rollback also undoes the start stamp, so the next run again
		/// receives the same prevUnits. Returns false when either dbWrapper or qbEngine is null.
		/// </summary>
		public bool loadUnits()
		{
			System.Boolean bResult = false;
			System.DateTime now = DateTime.Now;
			DateTime prevUnits;

			if ( dbWrapper != null && qbEngine != null )
			{
				dbWrapper.beginTransaction();

				prevUnits = dbWrapper.getRequestTimestamp( "units" );

				dbWrapper.setRequestTimestamp( "units", "start", now );

				if ( this.qbEngine.loadUnitOfMeasureSetToDB( prevUnits ) )
				{
					dbWrapper.setRequestTimestamp( "units", "finish", now );

					dbWrapper.commitTransaction();
					bResult = true;
				}
				else
				{
					dbWrapper.rollbackTransaction();
				}
			}
			return bResult;
		}

		/// <summary>
		/// Same transaction and timestamp sequence as loadUnits, using the priceLevels key and
		/// loadPriceLevelToDB.
		/// </summary>
		public bool loadPriceLevels()
		{
			System.Boolean bResult = false;
			System.DateTime now = DateTime.Now;
			DateTime prevPriceLevels;

			if ( dbWrapper != null && qbEngine != null )
			{
				dbWrapper.beginTransaction();

				prevPriceLevels = dbWrapper.getRequestTimestamp( "priceLevels" );

				dbWrapper.setRequestTimestamp( "priceLevels", "start", now );

				if ( this.qbEngine.loadPriceLevelToDB( prevPriceLevels ) )
				{
					dbWrapper.setRequestTimestamp( "priceLevels", "finish", now );

					dbWrapper.commitTransaction();
					bResult = true;
				}
				else
				{
					dbWrapper.rollbackTransaction();
				}
			}
			return bResult;
		}

		/// <summary>
		/// Same commit-or-rollback pattern without timestamps; the engine call takes no previous
		/// date.
		/// </summary>
		public bool loadCompanyPreferences()
		{
			System.Boolean bResult = false;

			if ( dbWrapper != null && qbEngine != null )
			{
				dbWrapper.beginTransaction();

				if ( this.qbEngine.loadCompanyPreferencesToDB() )
				{
					dbWrapper.commitTransaction();
					bResult = true;
				}
				else
				{
					dbWrapper.rollbackTransaction();
				}
			}
			return bResult;
		}
		#endregion Methods
	}
