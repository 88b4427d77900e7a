/*
 * Defines a DataSet subclass with one RoleDef table of four string columns, built in code, which
 * links a RoleID to a SecuObjID. The table and column names are public constants.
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
  	
  public class RoleDefData: DataSet
  {
    #region "Constructors"
    /// <summary>
    /// Deserialization constructor. The base DataSet restores tables and rows without rebuilding
    /// the schema.
    /// </summary>
    public RoleDefData(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }
    
    /// <summary>
    /// Builds one empty RoleDef table.
    /// </summary>
    public RoleDefData()
    {
      BuildDataTables();
    }
    #endregion

    #region "Type-specific Schema"

    public const string ROLEDEF_TABLE= "RoleDef";
    public const string ROLEDEFID_FIELD= "RoleDefID";
    public const string ROLEID_FIELD= "RoleID";
    public const string SECUOBJID_FIELD= "SecuObjID";
    public const string MEMO_FIELD= "Memo";
    #endregion

    #region Build DataTable
    private void BuildDataTables()
      {
      // Create new DataTable instance.
      DataTable tableRoleDef= new DataTable(ROLEDEF_TABLE);
      DataColumnCollection columnsRoleDef= tableRoleDef.Columns;
      columnsRoleDef.Add(ROLEDEFID_FIELD, typeof(System.String));
      columnsRoleDef.Add(ROLEID_FIELD, typeof(System.String));
      // Matches the column name in SecuObjData. No relation is declared, so a SecuObjID with no
      // matching row is accepted.
      columnsRoleDef.Add(SECUOBJID_FIELD, typeof(System.String));
      columnsRoleDef.Add(MEMO_FIELD, typeof(System.String));
      Tables.Add(tableRoleDef);
    }
    #endregion

  }
}
