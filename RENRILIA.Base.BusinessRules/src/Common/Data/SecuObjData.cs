/*
 * Defines a DataSet subclass holding one SecuObj table with a string ID column and a string memo
 * column, created in code and named by public constants.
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
  	
  public class SecuObjData: DataSet
  {
    #region "Constructors"
    /// <summary>
    /// Deserialization constructor. Tables come back through the base class, so the schema is not
    /// built here.
    /// </summary>
    public SecuObjData(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }
    
    /// <summary>
    /// Builds one empty SecuObj table.
    /// </summary>
    public SecuObjData()
    {
      BuildDataTables();
    }
    #endregion

    #region "Type-specific Schema"

    public const string SECUOBJ_TABLE= "SecuObj";
    public const string SECUOBJID_FIELD= "SecuObjID";
    public const string MEMO_FIELD= "Memo";
    #endregion

    #region Build DataTable
    private void BuildDataTables()
      {
      // Create new DataTable instance.
      DataTable tableSecuObj= new DataTable(SECUOBJ_TABLE);
      DataColumnCollection columnsSecuObj= tableSecuObj.Columns;
      columnsSecuObj.Add(SECUOBJID_FIELD, typeof(System.String));
      columnsSecuObj.Add(MEMO_FIELD, typeof(System.String));
      // No primary key is set, so repeated SecuObjID values are accepted.
      Tables.Add(tableSecuObj);
    }
    #endregion

  }
}
