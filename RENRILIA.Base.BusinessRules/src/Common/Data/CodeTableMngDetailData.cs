/*
 * Defines a DataSet subclass with one CodeTableMngDetail table of three string columns, built in
 * code. Its CODETABLEMNGID_FIELD column has the same name as the ID column in CodeTableMngData,
 * though no relation between the two DataSets is declared.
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
  	
  public class CodeTableMngDetailData: DataSet
  {
    #region "Constructors"
    /// <summary>
    /// Deserialization constructor. The saved tables come back through the base class, not through
    /// BuildDataTables.
    /// </summary>
    public CodeTableMngDetailData(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }
    
    /// <summary>
    /// Builds one empty CodeTableMngDetail table.
    /// </summary>
    public CodeTableMngDetailData()
    {
      BuildDataTables();
    }
    #endregion

    #region "Type-specific Schema"

    public const string CODETABLEMNGDETAIL_TABLE= "CodeTableMngDetail";
    public const string CODETABLEMNGDETAILID_FIELD= "CodeTableMngDetailID";
    public const string CODETABLEMNGID_FIELD= "CodeTableMngID";
    public const string MEMO_FIELD= "Memo";
    #endregion

    #region Build DataTable
    private void BuildDataTables()
      {
      // Create new DataTable instance.
      DataTable tableCodeTableMngDetail= new DataTable(CODETABLEMNGDETAIL_TABLE);
      DataColumnCollection columnsCodeTableMngDetail= tableCodeTableMngDetail.Columns;
      columnsCodeTableMngDetail.Add(CODETABLEMNGDETAILID_FIELD, typeof(System.String));
      // A plain string column. No DataRelation or constraint checks that the value exists in a
      // CodeTableMng row.
      columnsCodeTableMngDetail.Add(CODETABLEMNGID_FIELD, typeof(System.String));
      columnsCodeTableMngDetail.Add(MEMO_FIELD, typeof(System.String));
      Tables.Add(tableCodeTableMngDetail);
    }
    #endregion

  }
}
