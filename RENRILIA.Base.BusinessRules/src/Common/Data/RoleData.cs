/*
 * Defines a DataSet subclass with one Role table of six string columns built in code, including
 * three role-name columns with the CN, EN and BIG suffixes. The table and column names are public
 * constants.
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
  	
  public class RoleData: DataSet
  {
    #region "Constructors"
    /// <summary>
    /// Deserialization constructor. The base class restores the tables, so BuildDataTables is not
    /// called.
    /// </summary>
    public RoleData(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }
    
    /// <summary>
    /// Builds one empty Role table.
    /// </summary>
    public RoleData()
    {
      BuildDataTables();
    }
    #endregion

    #region "Type-specific Schema"

    public const string ROLE_TABLE= "Role";
    public const string ROLEID_FIELD= "RoleID";
    public const string ROLENAMECN_FIELD= "RoleNameCN";
    public const string ROLENAMEEN_FIELD= "RoleNameEN";
    public const string ROLENAMEBIG_FIELD= "RoleNameBIG";
    public const string ROLEDESC_FIELD= "RoleDesc";
    public const string MEMO_FIELD= "Memo";
    #endregion

    #region Build DataTable
    private void BuildDataTables()
      {
      // Create new DataTable instance.
      DataTable tableRole= new DataTable(ROLE_TABLE);
      DataColumnCollection columnsRole= tableRole.Columns;
      // Column index 0. No key is declared, so duplicate RoleID values are accepted.
      columnsRole.Add(ROLEID_FIELD, typeof(System.String));
      // The three name columns are independent strings. Nothing here fills one from another when
      // one is empty or DBNull.
      columnsRole.Add(ROLENAMECN_FIELD, typeof(System.String));
      columnsRole.Add(ROLENAMEEN_FIELD, typeof(System.String));
      columnsRole.Add(ROLENAMEBIG_FIELD, typeof(System.String));
      columnsRole.Add(ROLEDESC_FIELD, typeof(System.String));
      columnsRole.Add(MEMO_FIELD, typeof(System.String));
      Tables.Add(tableRole);
    }
    #endregion

  }
}
