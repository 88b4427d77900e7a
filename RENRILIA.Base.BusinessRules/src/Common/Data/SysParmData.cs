/*
 * Describes a DataSet with a single SysParm table of three string columns: parameter ID, value and
 * memo. The default constructor builds the empty table, and the serialization constructor restores
 * it instead.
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
  	
  public class SysParmData: DataSet
  {
    #region "Constructors"
    /// <summary>
    /// The base constructor brings the SysParm table back from the serialized data, so the schema
    /// is not built a second time here.
    /// </summary>
    public SysParmData(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }
    
    /// <summary>
    /// Builds one empty SysParm table.
    /// </summary>
    public SysParmData()
    {
      BuildDataTables();
    }
    #endregion

    #region "Type-specific Schema"

    public const string SYSPARM_TABLE= "SysParm";
    public const string SYSPARMID_FIELD= "SysParmID";
    public const string SYSPARMVALUE_FIELD= "SysParmValue";
    public const string MEMO_FIELD= "Memo";
    #endregion

    #region Build DataTable
    private void BuildDataTables()
      {
      // Create new DataTable instance.
      DataTable tableSysParm= new DataTable(SYSPARM_TABLE);
      DataColumnCollection columnsSysParm= tableSysParm.Columns;
      // Every value is stored as a string. No primary key is set, so Rows.Find cannot be used on
      // this table.
      columnsSysParm.Add(SYSPARMID_FIELD, typeof(System.String));
      columnsSysParm.Add(SYSPARMVALUE_FIELD, typeof(System.String));
      columnsSysParm.Add(MEMO_FIELD, typeof(System.String));
      Tables.Add(tableSysParm);
    }
    #endregion

  }
}
