/*
 * The shared base that turns an entity object into SQL for its table by reflection. Public
 * instance fields, including the inherited timeModified, become column and value lists. Non-public
 * instance properties declared by the subclass become the key conditions, joined with and.
 * getSqlString picks an insert, update or delete string from operType, and each string builder
 * returns null as soon as a key value comes back null. prepareCommand instead builds parameterized
 * commands: for an insert or update it first counts matching keys and then calls prepareUpdateCmd
 * or prepareInsertCmd. Both of those clear and refill the same OdbcCommand.
 */
namespace DataEntities{

using System;
using System.Data;
using System.Data.Odbc;
using System.Reflection;
using System.Collections;

[System.Runtime.InteropServices.ComVisible(false)]
public abstract partial class CDataEntity
{
    /// <summary>
    /// The name of the Odbc database user for whom to create the queries.
    /// </summary>
    protected static String dbUserName = "DBA";
	/// <summary>
	/// A public field, so every subclass also writes a "timeModified" column, set to construction
	/// time.
	/// </summary>
	public DateTime timeModified;
	/// <summary>
	/// Protected, so reflection over public fields leaves it out of the columns; it only drives
	/// which statement is built.
	/// </summary>
	protected ENOperationType operType;
   /// <summary>
   /// Protected, so it is not a column; it is placed after "DBA" in every statement.
   /// </summary>
   protected String tableName;
   /// <summary>
   /// Initializes an instance of a CDataEntity object given the name of the table used in the database and 
   /// the operation for which the record should be enqueued.
   /// </summary>
   /// <param name="tblName">Name of the table in the database.</param>
   /// <param name="oper">Type of operation for which thte data to be updated.</param>
      public CDataEntity(String tblName, String oper)
      {
	  // Setting enNone first keeps the value defined even when oper matches no known word.
	  timeModified = DateTime.Now;
          operType = ENOperationType.enNone;
          tableName = tblName;
	  // The match is exact and case-sensitive, so "delete" or "modify" falls through to enNone and
	  // makes getSqlString return null.
	  if(oper == "Delete")
	      operType = ENOperationType.enDelete;
	  else if(oper == "Modify" || oper == "Merge")
	      operType = ENOperationType.enUpdate;
	  else if(oper == "Add")
	      operType = ENOperationType.enInsert;
	  else
	      operType = ENOperationType.enNone;

      }

   /// <summary>
   /// With no operation given, getSqlString and prepareCommand return null until operType is
   /// changed.
   /// </summary>
   public CDataEntity(String tblName)
   {
	   timeModified = DateTime.Now;
       operType = ENOperationType.enNone;
       tableName = tblName;
   }

   public CDataEntity()
   {
   }
   /// <summary>
   /// Returns an SQL update string for the current object, based on its type and the properties that it contains.
   /// </summary>
   /// <returns>SQL string</returns> 
   public virtual String getSqlString() 
   {
       String ret;
       // enNone and any other value give null, and the caller must handle that.
       switch (operType)
       { 
           case ENOperationType.enInsert: 
               ret = InsertString;
               break;
           case ENOperationType.enUpdate: 
               ret = UpdateString;
               break;
           case ENOperationType.enDelete:
               ret = DeleteString;
               break;
           default:
               ret = null; 
               break;
       }
       return ret;


   }

   public String TableName { get { return tableName; } }
   /// <summary>
   /// Produces UPDATE "DBA"."table" SET "f" = value, … WHERE "k" = value and …; each value comes
   /// from getStringFieldValue. A null key value returns null instead of a statement.
   /// </summary>
   public virtual String UpdateString 
	{
	   get
	   {
		   PropertyInfo pinfo = null;
		   FieldInfo inf = null;
		   String pairs;
		   String pairsPk;
		   pairs = null;
		   pairsPk = null;
		   IEnumerator members;
		   String query, valString;
		   MemberInfo[] mems = null;

		  
		  inf = null;
		  pinfo = null;
		  members = null;
		  pairs = "";
		  pairsPk = "";
		  valString = null;
         // Every public field is included, even one named listId, unlike prepareUpdateCmd.
         mems = GetType().GetFields(BindingFlags.Instance|BindingFlags.Public);
		  inf = null;
		  pinfo = null;
		  members = mems.GetEnumerator();
		  while(members.MoveNext()) 
		  {
		    inf = members.Current as FieldInfo;
		    if(inf==null) continue;
		    pairs += ((pairs == "") ? "" : ", ") + "\""+inf.Name+"\" = "+getStringFieldValue(inf);
		  }
		  // Only non-public properties count as keys, so a public property such as
		  // CAccount.qbListID is ignored.
		  mems = GetType().GetProperties(BindingFlags.Instance|BindingFlags.NonPublic);
		  members = mems.GetEnumerator();
		  while(members.MoveNext())
		  {
		    pinfo = members.Current as PropertyInfo;
		    if(pinfo == null) 
			    continue;
		    valString = getStringFieldValue(pinfo);
		    if(valString == null)
		    {
			    query= null;
			    return query;
		    }

		    pairsPk += ((pairsPk == "") ? "" : " and ")+"\""+pinfo.Name+"\" = "+getStringFieldValue(pinfo);
		  }
		  // For a CCheck with key "9-1", the WHERE part reads "QBListID" = followed by whatever
		  // getStringFieldValue returns for "9-1".
		  query= "UPDATE \"" + dbUserName + "\".\"" + tableName + "\" SET " + pairs + " WHERE " + pairsPk + ";";
		  return query;
	   }
	}
   /// <summary>
   /// Lists every public field and then every key property in one column list, with the values in
   /// the same order. So a key column is written on insert as well.
   /// </summary>
   public virtual String InsertString 
	{
		get
	  	{
		    PropertyInfo pinfo = null;
		    FieldInfo inf = null;
		    String pairs1;
		    String pairs2;
		    pairs1 = null;
			pairs2 = null;
		    IEnumerator members;
			MemberInfo[] mems = null;
		  String query = null;
		  query = "";
		  pairs1="";
		  pairs2="";
		  mems = GetType().GetFields(BindingFlags.Instance|BindingFlags.Public);
		  inf = null;
		  pinfo = null;
		  members = mems.GetEnumerator();
		  while(members.MoveNext()) 
		  {
		    inf = members.Current as FieldInfo;
		    if(inf == null) 
			    continue;
		    pairs1 += ((pairs1 == "") ? "" : ", ")+"\"" + inf.Name + "\"";
		    pairs2 += ((pairs2 == "") ? "" : ", ")+ getStringFieldValue(inf);
		  }
		  mems = GetType().GetProperties(BindingFlags.Instance|BindingFlags.NonPublic);
		  members = mems.GetEnumerator();
		  while(members.MoveNext())
		  {
			pinfo = members.Current as PropertyInfo;
			if(pinfo == null) 
				continue;
			// If any key value is null, no partial INSERT is returned; the result is null.
			if(getStringFieldValue(pinfo) == null)
			{
			    query = null;
			    return query;
			}
			pairs1 += ((pairs1 == "") ? "" : ", ")+"\"" + pinfo.Name + "\"";
			pairs2 += ((pairs2 == "") ? "" : ", ")+ getStringFieldValue(pinfo);
		  }  
		  query = "INSERT INTO \"" + dbUserName + "\".\"" + tableName + "\" (" + pairs1 + ") VALUES (" + pairs2 + ");";
		  return query;
		}
	}
   /// <summary>
   /// Uses only the key properties, so the object's other fields have no effect on which rows are
   /// deleted.
   /// </summary>
   public virtual String DeleteString 
	{
	   get
	   {
		   PropertyInfo pinfo = null;
		   string pairsPk = null;
		   pinfo = null;
		   IEnumerator members;
		   String query, valString;
		   MemberInfo[] mems = null;
		  pairsPk = "";
		  pinfo = null;
		  valString = null;
		  mems = GetType().GetProperties(BindingFlags.Instance|BindingFlags.NonPublic);
		  members = mems.GetEnumerator();
		  while(members.MoveNext())
		  {
		    pinfo = members.Current as PropertyInfo;
		    if(pinfo == null) 
			    continue;
		    valString = getStringFieldValue(pinfo);
		    if(valString == null)
		    {
			    query= null;
			    return query;
		    }

		    pairsPk += ((pairsPk == "") ? "" : " and ")+"\""+pinfo.Name+"\" = "+valString;    
		    
		  }
		  // If a type has no non-public properties, pairsPk stays empty and the statement ends in
		  // "WHERE ;".
		  query = "DELETE FROM \"" + dbUserName + "\".\"" + tableName + "\" WHERE " + pairsPk + ";";
          return query;

	   }
   }
   /// <summary>
   /// The base version does no work and always reports success.
   /// </summary>
   public virtual bool updateDatabase(OdbcConnection conn, OdbcTransaction trans) 
   {
       bool ret = true;
       return ret;
   }

   /// <summary>
   /// Returns null for a null command or for enNone or an unknown operation. Otherwise it returns
   /// the same command object, filled in for the chosen statement.
   /// </summary>
   public virtual OdbcCommand prepareCommand(OdbcCommand cmdToUse)
   {
       String pairsPk = "";
       PropertyInfo pinfo = null;
       IEnumerator members;
       OdbcCommand retVal = null;
       if (cmdToUse == null)
           return null;
       retVal = cmdToUse;
       // The key parameters added below belong only to the existence check; the prepare methods
       // clear them again.
       retVal.Parameters.Clear();
       switch (operType)
       {
           case ENOperationType.enInsert:
           case ENOperationType.enUpdate:
               // the record is updated if it already exists, otherwise it is inserted
               var Properties = GetType().GetProperties(BindingFlags.Instance | BindingFlags.NonPublic);
               members = Properties.GetEnumerator();
               while (members.MoveNext())
               {
                   pinfo = members.Current as PropertyInfo;
                   if (pinfo == null) continue;
                   // The "_pk" suffix keeps key parameter names apart from any field parameter of
                   // the same name.
                   pairsPk += (pairsPk == "" ? "" : " and ") + "\"" + pinfo.Name + "\" = :" + pinfo.Name + "_pk";
                   retVal.Parameters.AddWithValue(pinfo.Name + "_pk", pinfo.GetValue(this, null));
               }
               // This runs a query now, so cmdToUse must already have an open connection, and a
               // transaction if one is in use, before prepareCommand is called.
               retVal.CommandText = "SELECT count() FROM \"" + dbUserName + "\".\"" + tableName + "\" WHERE " + pairsPk + ";";
               retVal.Prepare();
               // The count decides the statement: 1 or more gives an UPDATE, 0 gives an INSERT. So
               // "Add" and "Modify" both act as an upsert.
               if (int.Parse(retVal.ExecuteScalar().ToString()) != 0)
                   return prepareUpdateCmd(cmdToUse);
               return prepareInsertCmd(cmdToUse);
           case ENOperationType.enDelete:
               return prepareDeleteCmd(cmdToUse);
           default:
               return null; 
       }

   }
 
   /// <summary>
   /// Returns null. Subclasses without an override therefore also get null from capitalize.
   /// </summary>
   public override String ToString() {
     String debug = null;
     return debug;
  }

  /// <summary>
  /// Upper-cases only the first character of ToString. For example "class Sales" becomes "Class
  /// Sales", while null or "" is returned unchanged.
  /// </summary>
  public String capitalize() {
    String name = null;
    name = ToString();
    if (String.IsNullOrEmpty(name))
        return name;
    String capName = (char)(Char.ToUpper(name[0])) + name.Substring(1);
    return capName;
  }
  /// <summary>
  /// Unlike prepareUpdateCmd, this checks each key value and returns null when one is null, so no
  /// delete is issued without a full key.
  /// </summary>
  protected virtual OdbcCommand prepareDeleteCmd(OdbcCommand cmdToUse) 
   {
      String pairsPk;

	  PropertyInfo pinfo = null;
	  IEnumerator members;
	  String valString;
	  OdbcCommand retVal = null;
	  pairsPk = "";
	  pinfo = null;
	  valString = null;
      if (cmdToUse == null)
          return null;
      retVal = cmdToUse;
      // remove all parameters from the previous commands since the object model changes and so the 
      // calls may violate the seq to parameters mapping
      retVal.Parameters.Clear();
      var Properties = GetType().GetProperties(BindingFlags.Instance | BindingFlags.NonPublic);
	  members = Properties.GetEnumerator();
	  while(members.MoveNext())
      {
	    pinfo = members.Current as PropertyInfo;
	    if(pinfo == null) continue;
	    valString = getStringFieldValue(pinfo);
	    // since it is a composite PK none of them must be null.  preempt the query
	    if(valString==null)
	    {
		return null;
	    }
	    // Parameter names here have no "_pk" suffix because the DELETE holds no other parameters.
	    pairsPk += (pairsPk == ""  ? "" : " and ") + "\"" + pinfo.Name + "\" = :" + pinfo.Name;
	    retVal.Parameters.AddWithValue(pinfo.Name, pinfo.GetValue(this, null));
	  }
      retVal.CommandText = "DELETE FROM \"" + dbUserName + "\".\"" + tableName + "\" WHERE " + pairsPk + ";";
      return retVal;

   }
  /// <summary>
  /// In SET, a null field becomes a literal null and a non-null field becomes a parameter. The key
  /// values are bound with "_pk" names without any null check.
  /// </summary>
  protected virtual OdbcCommand prepareUpdateCmd(OdbcCommand cmdToUse) 
  {
		  String pairs, pairsPk;

		  IEnumerator members;
		  OdbcCommand retVal = null;
		  pairs = "";
		  pairsPk = "";
		  var Fields = GetType().GetFields(BindingFlags.Instance | BindingFlags.Public);
		  FieldInfo f = null;
		  PropertyInfo pinfo = null;
		  members = Fields.GetEnumerator();
		  object valobj;
		  valobj = null;
      if (cmdToUse == null)
          return null;
      retVal = cmdToUse;
      // remove all parameters from the previous commands since the object model changes and so the 
      // calls may violate the seq to parameters mapping
      retVal.Parameters.Clear();
      while(members.MoveNext())
		{
		    f = members.Current as FieldInfo;
		    // A field named listId is never changed by an update, even when it is not the key.
		    if(f.Name.Equals("listId")) continue;
		    valobj = f.GetValue(this);
		    if(valobj == null)
		    {
			pairs += (pairs == "" ? "" : ", ") + "\"" + f.Name + "\" = null";
		    }
		    else 
		    {
			    pairs += (pairs == "" ? "" : ", ") + "\"" + f.Name + "\" = :" + f.Name;
			    retVal.Parameters.AddWithValue(f.Name, f.GetValue(this));
		    }
		}
		var Properties = GetType().GetProperties(BindingFlags.Instance | BindingFlags.NonPublic);
		members = Properties.GetEnumerator();
		while(members.MoveNext())
		{
		    pinfo = members.Current as PropertyInfo;
		    if(pinfo == null) continue;
		    // For CCheckItem this gives "checK" = :checK_pk and "qbLineiD" = :qbLineiD_pk.
		    pairsPk += (pairsPk == ""  ? "" : " and ") + "\"" + pinfo.Name + "\" = :" + pinfo.Name + "_pk";
		    retVal.Parameters.AddWithValue(pinfo.Name + "_pk", pinfo.GetValue(this, null));
		}
      retVal.CommandText = "UPDATE \"" + dbUserName + "\".\"" + tableName + "\" SET " + pairs + " WHERE " + pairsPk + ";";
      return retVal;
   }
   /// <summary>
   /// The key properties are always added, while null fields are left out. For example, a CAddress
   /// with only city set inserts "timeModified", "city", "isDefault" and "listiD".
   /// </summary>
   protected virtual OdbcCommand prepareInsertCmd(OdbcCommand cmdToUse) 
   {
		  String pairs1, pairs2;
		  FieldInfo f = null;
		  PropertyInfo pinfo = null;
		  pairs1 = "";
		  pairs2 = "";
		  OdbcCommand retVal = null;
      if (cmdToUse == null)
          return null;
      retVal = cmdToUse;
      var Fields = GetType().GetFields(BindingFlags.Instance | BindingFlags.Public);
		  var members = Fields.GetEnumerator();
      // remove all parameters from the previous commands since the object model changes and so the 
      // calls may violate the seq to parameters mapping
      retVal.Parameters.Clear();
      while (members.MoveNext())
      {
          f = members.Current as FieldInfo;
          // Leaving out a null column leaves its value to the database rather than writing null,
          // which differs from prepareUpdateCmd.
          if(f == null || f.GetValue(this) == null) continue;
          pairs1 += (pairs1 == "" ? "" : ", ") + "\"" + f.Name + "\"";
          pairs2 += (pairs2 == "" ? ":" : ", :") + f.Name;
          
          retVal.Parameters.AddWithValue(f.Name, f.GetValue(this));
      }
      var pinfos = GetType().GetProperties(BindingFlags.Instance | BindingFlags.NonPublic);
      members = pinfos.GetEnumerator();
      while(members.MoveNext())
      {
          pinfo = members.Current as PropertyInfo;
          if(pinfo == null) continue;
          pairs1 += (pairs1 == "" ? "" : ", ") + "\"" + pinfo.Name + "\"";
          // The value placeholders follow the column order, with keys as :name_pk after the :field
          // entries.
          pairs2 += (pairs2 == "" ? ":" : ", :") + pinfo.Name + "_pk";
          
          retVal.Parameters.AddWithValue(pinfo.Name + "_pk", pinfo.GetValue(this, null));
      }
      retVal.CommandText = "INSERT INTO \"" + dbUserName + "\".\"" + tableName + "\" (" + pairs1 + ") VALUES (" + pairs2 + ");";
      return retVal;
   }
}
}
