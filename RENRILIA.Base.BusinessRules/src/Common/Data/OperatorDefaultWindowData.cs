/*
 * Defines a DataSet subclass with one OperatorDefaultWindow table of three string columns, created
 * in code, named by public constants and serializable as this type.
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
  	
  public class OperatorDefaultWindowData: DataSet
  {
    #region "Constructors"
    /// <summary>
    /// Used by deserialization. The base class restores the table, so the schema is not built again
    /// here.
    /// </summary>
    public OperatorDefaultWindowData(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }
    
    /// <summary>
    /// Builds one empty OperatorDefaultWindow table.
    /// </summary>
    public OperatorDefaultWindowData()
    {
      BuildDataTables();
    }
    #endregion

    #region "Type-specific Schema"

    public const string OPERATORDEFAULTWINDOW_TABLE= "OperatorDefaultWindow";
    public const string OPERATORDEFAULTWINDOWID_FIELD= "OperatorDefaultWindowID";
    public const string OPERATORID_FIELD= "OperatorID";
    public const string MEMO_FIELD= "Memo";
    #endregion

    #region Build DataTable
    private void BuildDataTables()
      {
      // Create new DataTable instance.
      DataTable tableOperatorDefaultWindow= new DataTable(OPERATORDEFAULTWINDOW_TABLE);
      DataColumnCollection columnsOperatorDefaultWindow= tableOperatorDefaultWindow.Columns;
      columnsOperatorDefaultWindow.Add(OPERATORDEFAULTWINDOWID_FIELD, typeof(System.String));
      // Uses the same column name as the ID column in OperatorData. No relation or constraint
      // between the two DataSets is declared, so unmatched values are accepted.
      columnsOperatorDefaultWindow.Add(OPERATORID_FIELD, typeof(System.String));
      columnsOperatorDefaultWindow.Add(MEMO_FIELD, typeof(System.String));
      Tables.Add(tableOperatorDefaultWindow);
    }
    #endregion

  }
}
