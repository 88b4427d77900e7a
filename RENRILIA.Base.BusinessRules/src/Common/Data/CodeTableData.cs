/*
 * Defines a DataSet subclass with one CodeTable table of four string columns, built in code. The
 * table and column names are public constants that callers use to index rows.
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
  	
  public class CodeTableData: DataSet
  {
    #region "Constructors"
    /// <summary>
    /// Deserialization constructor. The base class restores the saved tables, so the schema is not
    /// rebuilt here.
    /// </summary>
    public CodeTableData(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }
    
    /// <summary>
    /// Builds one empty CodeTable table.
    /// </summary>
    public CodeTableData()
    {
      BuildDataTables();
    }
    #endregion

    #region "Type-specific Schema"

    public const string CODETABLE_TABLE= "CodeTable";
    public const string ID_FIELD= "ID";
    public const string DEFCN_FIELD= "DefCN";
    public const string DEFEN_FIELD= "DefEN";
    public const string DEFBIG_FIELD= "DefBIG";
    #endregion

    #region Build DataTable
    private void BuildDataTables()
      {
      // Create new DataTable instance.
      DataTable tableCodeTable= new DataTable(CODETABLE_TABLE);
      DataColumnCollection columnsCodeTable= tableCodeTable.Columns;
      // Added first, so it is column index 0 for callers that read by position. No key is
      // declared, so duplicate ID values are accepted.
      columnsCodeTable.Add(ID_FIELD, typeof(System.String));
      columnsCodeTable.Add(DEFCN_FIELD, typeof(System.String));
      columnsCodeTable.Add(DEFEN_FIELD, typeof(System.String));
      columnsCodeTable.Add(DEFBIG_FIELD, typeof(System.String));
      Tables.Add(tableCodeTable);
    }
    #endregion

  }
}
