/*
 * Defines a DataSet subclass with one IDConfig table of five string columns created in code. The
 * columns are named by public constants, which callers use when filling or reading rows.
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
  	
  public class IDConfigData: DataSet
  {
    #region "Constructors"
    /// <summary>
    /// Deserialization constructor. The base DataSet restores tables and data, so no schema is
    /// built here.
    /// </summary>
    public IDConfigData(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }
    
    /// <summary>
    /// Builds one empty IDConfig table.
    /// </summary>
    public IDConfigData()
    {
      // Builds the schema once for each new instance, leaving the table empty.
      BuildDataTables();
    }
    #endregion

    #region "Type-specific Schema"

    public const string IDCONFIG_TABLE= "IDConfig";
    public const string IDCONFIGID_FIELD= "IDConfigID";
    public const string IDNAME_FIELD= "IDName";
    public const string CONFIGCONTENT_FIELD= "ConfigContent";
    public const string ADDITIONINFO1_FIELD= "AdditionInfo1";
    public const string MEMO_FIELD= "Memo";
    #endregion

    #region Build DataTable
    private void BuildDataTables()
      {
      // Create new DataTable instance.
      DataTable tableIDConfig= new DataTable(IDCONFIG_TABLE);
      DataColumnCollection columnsIDConfig= tableIDConfig.Columns;
      // The first column added, hence index 0. No primary key is declared on it, so the table
      // accepts duplicate IDConfigID values.
      columnsIDConfig.Add(IDCONFIGID_FIELD, typeof(System.String));
      columnsIDConfig.Add(IDNAME_FIELD, typeof(System.String));
      columnsIDConfig.Add(CONFIGCONTENT_FIELD, typeof(System.String));
      columnsIDConfig.Add(ADDITIONINFO1_FIELD, typeof(System.String));
      columnsIDConfig.Add(MEMO_FIELD, typeof(System.String));
      Tables.Add(tableIDConfig);
    }
    #endregion

  }
}
