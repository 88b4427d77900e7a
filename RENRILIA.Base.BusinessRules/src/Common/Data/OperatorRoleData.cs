/*
 * Defines a DataSet subclass whose one OperatorRole table pairs an OperatorID with a RoleID under
 * its own OperatorRoleID. All three columns are strings, and the column names are public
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
  	
  public class OperatorRoleData: DataSet
  {
    #region "Constructors"
    /// <summary>
    /// Deserialization constructor. The base DataSet restores tables and rows, so the schema is not
    /// rebuilt.
    /// </summary>
    public OperatorRoleData(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }
    
    /// <summary>
    /// Builds one empty OperatorRole table.
    /// </summary>
    public OperatorRoleData()
    {
      BuildDataTables();
    }
    #endregion

    #region "Type-specific Schema"

    public const string OPERATORROLE_TABLE= "OperatorRole";
    public const string OPERATORROLEID_FIELD= "OperatorRoleID";
    public const string OPERATORID_FIELD= "OperatorID";
    public const string ROLEID_FIELD= "RoleID";
    public const string MEMO_FIELD= "Memo";
    #endregion

    #region Build DataTable
    private void BuildDataTables()
      {
      // Create new DataTable instance.
      DataTable tableOperatorRole= new DataTable(OPERATORROLE_TABLE);
      DataColumnCollection columnsOperatorRole= tableOperatorRole.Columns;
      columnsOperatorRole.Add(OPERATORROLEID_FIELD, typeof(System.String));
      // OperatorID and RoleID match column names in OperatorData and RoleData. No uniqueness is
      // set, so the same pair may appear in several rows.
      columnsOperatorRole.Add(OPERATORID_FIELD, typeof(System.String));
      columnsOperatorRole.Add(ROLEID_FIELD, typeof(System.String));
      columnsOperatorRole.Add(MEMO_FIELD, typeof(System.String));
      Tables.Add(tableOperatorRole);
    }
    #endregion

  }
}
