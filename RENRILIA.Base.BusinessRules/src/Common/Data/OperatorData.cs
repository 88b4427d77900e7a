/*
 * Defines a DataSet subclass with one Operator table of four string columns built in code. The
 * column names are public constants for callers that read or write rows.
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
  	
  public class OperatorData: DataSet
  {
    #region "Constructors"
    /// <summary>
    /// Deserialization constructor. The base class restores the saved tables, so BuildDataTables is
    /// not called.
    /// </summary>
    public OperatorData(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }
    
    /// <summary>
    /// Builds one empty Operator table.
    /// </summary>
    public OperatorData()
    {
      BuildDataTables();
    }
    #endregion

    #region "Type-specific Schema"

    public const string OPERATOR_TABLE= "Operator";
    public const string OPERATORID_FIELD= "OperatorID";
    public const string PASSWDHASH_FIELD= "PasswdHash";
    public const string PASSWDSALT_FIELD= "PasswdSalt";
    public const string MEMO_FIELD= "Memo";
    #endregion

    #region Build DataTable
    private void BuildDataTables()
      {
      // Create new DataTable instance.
      DataTable tableOperator= new DataTable(OPERATOR_TABLE);
      DataColumnCollection columnsOperator= tableOperator.Columns;
      // The first column, at index 0. No key is declared, so duplicate OperatorID values are
      // accepted.
      columnsOperator.Add(OPERATORID_FIELD, typeof(System.String));
      // Hash and salt are stored as strings. This class does no hashing and does not check their
      // format.
      columnsOperator.Add(PASSWDHASH_FIELD, typeof(System.String));
      columnsOperator.Add(PASSWDSALT_FIELD, typeof(System.String));
      columnsOperator.Add(MEMO_FIELD, typeof(System.String));
      Tables.Add(tableOperator);
    }
    #endregion

  }
}
