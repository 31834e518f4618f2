/*
 * Holds one line of an inventory assembly, an item and its quantity, on a CDataEntity named
 * "InventoryAssemblyLine". The id-taking constructors accept the operation as text or as an
 * ENListEventOperation value. They keep the assembly id and the line id in private fields that are
 * readable only through the private inventoryassembly and lineid properties. The parameterless
 * constructor leaves both ids null, and every constructor starts Quantity at 0.
 */
namespace DataEntities
{
    using System.Data.Odbc;


    [System.Runtime.InteropServices.ComVisible(false)]
    public class CInventoryAssemblyLine : CDataEntity
    {
        public string InventoryItem;
        public double Quantity;

        /// <summary>
        /// Set only by the constructors; nothing in this class changes them afterwards.
        /// </summary>
        private string InventoryAssembly;
        private string LineId;

        public CInventoryAssemblyLine(string inventoryAssembly, string lineId, string oper)
            : base("InventoryAssemblyLine", oper)
        {
            this.InventoryItem = null;
            this.Quantity = 0;

            this.InventoryAssembly = inventoryAssembly;
            this.LineId = lineId;
        }
        /// <summary>
        /// Unlike the transaction line classes, this overload takes the list event operation type,
        /// as the customer and employee records do.
        /// </summary>
        public CInventoryAssemblyLine(string inventoryAssembly, string lineId, Interop.QBFC12.ENListEventOperation oper)
            : base("InventoryAssemblyLine", oper)
        {
            this.InventoryItem = null;
            this.Quantity = 0;

            this.InventoryAssembly = inventoryAssembly;
            this.LineId = lineId;
        }

        public CInventoryAssemblyLine()
            : base("InventoryAssemblyLine")
        {
            this.InventoryItem = null;
            this.Quantity = 0;

            this.InventoryAssembly = null;
            this.LineId = null;
        }

        private string inventoryassembly
        {
            get { return InventoryAssembly; }
        }

        private string lineid
        {
            get { return LineId; }
        }
    }
}
