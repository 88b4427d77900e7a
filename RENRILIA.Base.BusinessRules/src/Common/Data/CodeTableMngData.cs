/*
 * Defines a DataSet subclass holding one CodeTableMng table with two string columns, an ID and a
 * memo, created in code and named by public constants.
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
  	
  public class CodeTableMngData: DataSet
  {
    #region "Constructors"
    /// <summary>
    /// Lets deserialization rebuild the object as this type. The base constructor restores its
    /// tables, so BuildDataTables is skipped.
    /// </summary>
    public CodeTableMngData(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }
    
    /// <summary>
    /// Builds one empty CodeTableMng table.
    /// </summary>
    public CodeTableMngData()
    {
      BuildDataTables();
    }
    #endregion

    #region "Type-specific Schema"

    public const string CODETABLEMNG_TABLE= "CodeTableMng";
    public const string CODETABLEMNGID_FIELD= "CodeTableMngID";
    public const string MEMO_FIELD= "Memo";
    #endregion

    #region Build DataTable
    private void BuildDataTables()
      {
      // Create new DataTable instance.
      DataTable tableCodeTableMng= new DataTable(CODETABLEMNG_TABLE);
      DataColumnCollection columnsCodeTableMng= tableCodeTableMng.Columns;
      columnsCodeTableMng.Add(CODETABLEMNGID_FIELD, typeof(System.String));
      columnsCodeTableMng.Add(MEMO_FIELD, typeof(System.String));
      // The table joins the DataSet only after all its columns exist. No key is set, so repeated
      // CodeTableMngID values are accepted.
      Tables.Add(tableCodeTableMng);
    }
    #endregion

  }
}
