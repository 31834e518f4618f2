/*
 * Holds one named setting in the "Config" table, where value and configType are columns and the
 * private property Name is the key.
 */
using System;
using System.Data.Odbc;
using Interop.QBFC12;
using DataEntities;

   public class CConfig : CDataEntity
   {
	/// <summary>
	/// Has no modifier, so it is private and not a column; it is used only through Name.
	/// </summary>
	String name;
	public String value;
	public String configType;
	public CConfig(String configName) : base("Config", "Modify")
    {  	    
	    value = null;
	    configType="string";
	    name = configName;
    }
	String Name { get { return name; } }
  
   }
