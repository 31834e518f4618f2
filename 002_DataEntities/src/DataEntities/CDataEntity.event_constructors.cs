namespace DataEntities{

using System;
using System.Globalization;
using System.Reflection;

public abstract partial class CDataEntity
{
   /// <summary>
   /// Initializes an instance of a CDataEntity object for a QuickBooks list event operation.
   /// </summary>
   /// <param name="tblName">Name of the table in the database.</param>
   /// <param name="oper">List event operation (Add, Modify, Merge, Delete).</param>
   public CDataEntity(String tblName, Interop.QBFC12.ENListEventOperation oper)
   {
       timeModified = DateTime.Now;
       tableName = tblName;
       if (oper == Interop.QBFC12.ENListEventOperation.leoDelete)
           operType = ENOperationType.enDelete;
       else if (oper == Interop.QBFC12.ENListEventOperation.leoModify || oper == Interop.QBFC12.ENListEventOperation.leoMerge)
           operType = ENOperationType.enUpdate;
       else if (oper == Interop.QBFC12.ENListEventOperation.leoAdd)
           operType = ENOperationType.enInsert;
       else
           operType = ENOperationType.enNone;
   }

   /// <summary>
   /// Initializes an instance of a CDataEntity object for a QuickBooks transaction event operation.
   /// </summary>
   /// <param name="tblName">Name of the table in the database.</param>
   /// <param name="oper">Transaction event operation (Add, Modify, Delete).</param>
   public CDataEntity(String tblName, Interop.QBFC12.ENTxnEventOperation oper)
   {
       timeModified = DateTime.Now;
       tableName = tblName;
       if (oper == Interop.QBFC12.ENTxnEventOperation.teoDelete)
           operType = ENOperationType.enDelete;
       else if (oper == Interop.QBFC12.ENTxnEventOperation.teoModify)
           operType = ENOperationType.enUpdate;
       else if (oper == Interop.QBFC12.ENTxnEventOperation.teoAdd)
           operType = ENOperationType.enInsert;
       else
           operType = ENOperationType.enNone;
   }

   /// <summary>
   /// Returns the value of a public field as an SQL literal; a null value is the literal null.
   /// </summary>
   protected String getStringFieldValue(FieldInfo inf)
   {
       String ret = toSqlLiteral(inf.GetValue(this));
       return ret ?? "null";
   }

   /// <summary>
   /// Returns the value of a key property as an SQL literal, or null when the key has no value.
   /// </summary>
   protected String getStringFieldValue(PropertyInfo pinfo)
   {
       return toSqlLiteral(pinfo.GetValue(this, null));
   }

   private static String toSqlLiteral(object val)
   {
       if (val == null)
           return null;
       if (val is String)
           return "'" + ((String)val).Replace("'", "''") + "'";
       if (val is DateTime)
           return "'" + ((DateTime)val).ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + "'";
       if (val is bool)
           return ((bool)val) ? "1" : "0";
       return Convert.ToString(val, CultureInfo.InvariantCulture);
   }
}
}
