/*
 * Defines a DataSet subclass holding a single AuthorizedMachine table whose eleven columns are
 * created in code and whose names are public string constants. Callers create an instance, add or
 * fill rows, and read values by those constant names. The Serializable attribute and the special
 * constructor let an instance round-trip through .NET serialization as the same type.
 */
using System.Data;
using System;
using System.Runtime.Serialization;

namespace RENRILIA.Base.Common.Data
{
  /// <summary>
  ///	Represents strongly named DataSet class.
  ///</summary>
  [Serializable()]
  [System.ComponentModel.DesignerCategoryAttribute("Code")]
  	
  public class AuthorizedMachineData: DataSet
  {
    #region "Constructors"
    /// <summary>
    /// Used during deserialization: the base DataSet constructor restores the tables and rows from
    /// the serialized data, so BuildDataTables is not called here. Calling it would add a second
    /// table with the same name, which the DataSet's table collection rejects.
    /// </summary>
    public AuthorizedMachineData(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }
    
    /// <summary>
    /// Builds one empty AuthorizedMachine table.
    /// </summary>
    public AuthorizedMachineData()
    {
      // The schema is built once per new instance. The table starts with no rows, no primary key
      // and nullable columns, so the table itself does not reject duplicate AuthorizedMachineID
      // values.
      BuildDataTables();
    }
    #endregion

    #region "Type-specific Schema"

    public const string AUTHORIZEDMACHINE_TABLE= "AuthorizedMachine";
    public const string AUTHORIZEDMACHINEID_FIELD= "AuthorizedMachineID";
    public const string CPUPROCESSORID_FIELD= "CPUProcessorId";
    public const string ISAUTHORIZED_FIELD= "IsAuthorized";
    public const string HOSTNAME_FIELD= "HostName";
    public const string LASTACCESSIP_FIELD= "LastAccessIP";
    public const string FIRSTLOGINTIME_FIELD= "FirstLoginTime";
    public const string COMPANYNAME_FIELD= "CompanyName";
    public const string CONTACTNAME_FIELD= "ContactName";
    public const string TEL_FIELD= "Tel";
    public const string MSN_FIELD= "Msn";
    public const string MEMO_FIELD= "Memo";
    #endregion

    #region Build DataTable
    private void BuildDataTables()
      {
      // Create new DataTable instance.
      DataTable tableAuthorizedMachine= new DataTable(AUTHORIZEDMACHINE_TABLE);
      DataColumnCollection columnsAuthorizedMachine= tableAuthorizedMachine.Columns;
      columnsAuthorizedMachine.Add(AUTHORIZEDMACHINEID_FIELD, typeof(System.String));
      columnsAuthorizedMachine.Add(CPUPROCESSORID_FIELD, typeof(System.String));
      // Typed Boolean, so a value that cannot be converted to true or false is refused with an
      // exception when it is set on a row.
      columnsAuthorizedMachine.Add(ISAUTHORIZED_FIELD, typeof(System.Boolean));
      columnsAuthorizedMachine.Add(HOSTNAME_FIELD, typeof(System.String));
      columnsAuthorizedMachine.Add(LASTACCESSIP_FIELD, typeof(System.String));
      // Typed DateTime. An unset time stays DBNull rather than a default date.
      columnsAuthorizedMachine.Add(FIRSTLOGINTIME_FIELD, typeof(System.DateTime));
      columnsAuthorizedMachine.Add(COMPANYNAME_FIELD, typeof(System.String));
      columnsAuthorizedMachine.Add(CONTACTNAME_FIELD, typeof(System.String));
      columnsAuthorizedMachine.Add(TEL_FIELD, typeof(System.String));
      columnsAuthorizedMachine.Add(MSN_FIELD, typeof(System.String));
      columnsAuthorizedMachine.Add(MEMO_FIELD, typeof(System.String));
      Tables.Add(tableAuthorizedMachine);
    }
    #endregion

  }
}
