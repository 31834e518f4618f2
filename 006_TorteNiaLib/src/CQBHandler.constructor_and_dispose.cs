/*
 * Sets up the handler's shared state in a private constructor: the config, a QuickBooks session
 * manager, thread-synchronized request and log queues, and semaphores. It then reads TorteNia.ini,
 * next to the executable, for the QuickBooks file name and database DSN, opens the database
 * connection, and asks the application to exit if that fails. Remote IPC event loggers are
 * registered, and an exception logger is added when the ini enables it. A helper rewrites
 * inventory adjustment requests so each quantity becomes a difference from the current on-hand
 * quantity at its bin, and the dispose pattern releases resources.
 */
using System;
using System.ServiceProcess;
using System.Windows.Forms;
using System.Threading;
using System.Collections;
using System.Data;
using System.Xml;
using System.IO;
using System.Text;
using System.Globalization;
using Interop.QBFC12;
using System.Resources;
using Galbevex;
using Galbevex.QBInteraction;


public partial class CQBHandler : IDisposable
{
	private CQBHandler()
	{
		settings = new Config();

		sessionManager = new QBSessionManagerClass();
		// Synchronized wrappers lock each enqueue and dequeue, so several threads can share the
		// two queues.
		requestsQueue = Queue.Synchronized(new Queue());
		logMessagesQueue = Queue.Synchronized(new Queue());

		// create dbWrapper
		dbWrapper = null;

		// create Semaphores objects
		workingSemaphore = new Semaphore(0, 1);
		// These four start with their single slot free and act as locks. The working and exit
		// semaphores start taken, so a wait on them blocks until other code releases them.
		loggingSemaphore = new Semaphore(1, 1);
		progressSemaphore = new Semaphore(1, 1);
		unitsSemaphore = new Semaphore(1, 1);
		qbClosingSemaphore = new Semaphore(1, 1);
		exitSemaphore = new Semaphore(0, 1);

        // create QBs interaction objects
        qbEngine = null;
        qbAdapter = null;


        // create events_loggers list
        eventLoggersList = new ArrayList(1);

		// set logger to null
		logger = null;

        StringBuilder buffer = new StringBuilder(256);
        // The ini path comes from the executable's directory, not the current working directory.
        String iniPath = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + "/TorteNia.ini";

		// read from .ini file the name of file opened in QB
        if (0u < Module1.GetPrivateProfileString("Application", "QBFile", "", buffer, 256u, iniPath))
        {
            // A positive count means the QBFile key yielded text, which is passed on as the
            // QuickBooks file name.
            qbEngine = new CQBInteraction(buffer.ToString(), ENConnectionType.ctLocalQBD);
        }
        else
        {
            qbEngine = new CQBInteraction("", ENConnectionType.ctLocalQBD);
        }

        // connect Stand Alone program to database
        if (0u < Module1.GetPrivateProfileString("Database", "DSN", "TorteNia", buffer, 256u, iniPath))
        {
            // The connection string saved here replaces the static default and is opened with the
            // static isolation level.
            connectionString = "DSN=" + buffer.ToString();
            dbWrapper = CDBInteraction.openConnection(connectionString, isolationLvl);
        }

		// terminate programm if dataBase or QuickBooks are unavailable
		if(null == dbWrapper || null == qbEngine)
		{
			// Application.Exit only tells message loops to close and then returns, so the rest of
			// the constructor still runs.
			System.Windows.Forms.Application.Exit();
		}

		// create logger
		addEventLogger( Activator.GetObject(typeof(MarshalByRefObject), "ipc://TorteNia" + Environment.UserName + "SystemMonitor/TorteNia" ));

        // The buffer is reused, and the comparison is exact, so only the value "YES" in capitals
        // enables the exception logger.
        if (0u < Module1.GetPrivateProfileString("Application", "LogException", "TorteNia", buffer, 256u, iniPath) && buffer.ToString() == "YES")
            try
            {
                addEventLogger(Activator.GetObject(typeof(ExceptionLogger.CExceptionLogger), "ipc://TorteNiaEventLogService/TorteNiaExceptionLogger"));
                ConnectToEventLogger("ipc://TorteNiaEventLogService/TorteNiaExceptionLogger");
            }
            catch (Exception exc)
            {
                // A failure to reach the remote logger is logged, and construction carries on.
                logException(exc);
            }
	}

	/// <summary>
	/// Returns null for malformed XML. For each adjustment line it fetches the item's per-site
	/// quantities, queried once per item ListID, and finds the site whose location ListID matches.
	/// It replaces the requested QuantityDifference with the requested value minus the quantity on
	/// hand. A line with no matching site is left as it is.
	/// </summary>
	private string uploadAdjustmentQBML(string requestXML)
	{
        XmlDocument reqXML = null;
        XmlDocument ItemSitesXML = new XmlDocument();
        XmlNode node;
        XmlNode node1;
        XmlNode node2;
        XmlNodeList nodes;
        XmlNodeList nodes1;
        String itemListID;
        String locationListId;
        Hashtable hashtableItem = null;
        
        try
        {
            reqXML = new XmlDocument();
            ItemSitesXML = new XmlDocument();
            reqXML.LoadXml(requestXML);

        }
        catch (XmlException)
        {
            return null;
        }

        nodes = reqXML.GetElementsByTagName("InventoryAdjustmentLineAdd");

        hashtableItem = new Hashtable();

        foreach (XmlNode n in nodes)
        {
            //получить ListID
            node = n.SelectSingleNode("ItemRef/ListID");
            itemListID = node.InnerText;

            //получить ListID-location
            node = n.SelectSingleNode("QuantityAdjustment/InventorySiteLocationRef/ListID");
            locationListId = node.InnerText;

            if (!hashtableItem.ContainsKey(itemListID))
            {
                String resultStr;
                resultStr = qbEngine.getQOHOnBin(itemListID);
                hashtableItem.Add(itemListID, resultStr);
            }
        
             // Each load replaces the document's previous contents, so only this item's sites are
             // searched.
             ItemSitesXML.LoadXml(hashtableItem[itemListID].ToString());

            nodes1 = ItemSitesXML.GetElementsByTagName("ItemSitesRet");

            foreach (XmlNode itemSite in nodes1)
            {
                //Location
                node1 = itemSite.SelectSingleNode("InventorySiteLocationRef");
                if (node1 != null)
                {
                    //получить ListID по Bin
                    node2 = node1.SelectSingleNode("ListID");
                    String location = node2.InnerText;
                    if (location == locationListId)
                    {
                        //получить кол-во по Bin
                        node = itemSite.SelectSingleNode("QuantityOnHand");
                        Double QuantityOnHand = Convert.ToDouble(node.InnerText, CultureInfo.InvariantCulture);

                        //обновить кол-во в секции запроса
                        node = n.SelectSingleNode("QuantityAdjustment/QuantityDifference");
                        // For example, a requested 10 with 4 on hand becomes 6, and a requested 3
                        // becomes -1.
                        Double QuantityDifference = Convert.ToDouble(node.InnerText, CultureInfo.InvariantCulture) - QuantityOnHand;
                        node.InnerText = QuantityDifference.ToString(CultureInfo.InvariantCulture);
                        // Only the first matching site is used.
                        break;
                    }
                }
            }
        }

        return reqXML.OuterXml;
	}


	public void Dispose() 
	{ 
		// Finalization is suppressed after both resource kinds are released, because nothing
		// remains for the finalizer.
		Dispose(true); 
		GC.SuppressFinalize(this); 
	} 

	/// <summary>
	/// With disposing true, managed and unmanaged resources are released. The finalizer path releases
	/// unmanaged ones.
	/// </summary>
	protected virtual void Dispose(bool disposing) 
	{ 
		if(disposing) 
		{ 
			releaseManagedResources();
			releaseUnmanagedResources();
		} 
		else 
		{ 
			releaseUnmanagedResources();
		} 
	} 

	/// <summary>
	/// These static flags are shared by all code in the process, and the semaphores do not guard
	/// them.
	/// </summary>
	public static bool isProcessing = false;
    public static bool isQuickBooksPro = false;
    public static bool isSalesTaxEnabled = true;

	public static bool isMissedInvoiceloading = false;

	public static bool isQBFileOpened = true;

	static CQBHandler instance = null;

    static Semaphore generalSemaphore = new Semaphore(1, 1);
    static Mutex recoveryMutex = new Mutex();

    static String connectionString = "TorteNia";
    /// <summary>
    /// Read-uncommitted lets queries see uncommitted changes from other transactions.
    /// </summary>
    static IsolationLevel isolationLvl = IsolationLevel.ReadUncommitted;
};
