/*
 * Defines a DataSet subclass with one Seq table of six columns built in code: the Int32 columns
 * SeqID and CurrentValue, plus four string columns for the object and its three parameters.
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
  	
  public class SeqData: DataSet
  {
    #region "Constructors"
    /// <summary>
    /// Deserialization constructor. The base class restores the table and its rows, so
    /// BuildDataTables is skipped.
    /// </summary>
    public SeqData(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }
    
    /// <summary>
    /// Builds one empty Seq table.
    /// </summary>
    public SeqData()
    {
      BuildDataTables();
    }
    #endregion

    #region "Type-specific Schema"

    public const string SEQ_TABLE= "Seq";
    public const string SEQID_FIELD= "SeqID";
    public const string OBJECTID_FIELD= "ObjectID";
    public const string OBJECTPARM1_FIELD= "ObjectParm1";
    public const string OBJECTPARM2_FIELD= "ObjectParm2";
    public const string OBJECTPARM3_FIELD= "ObjectParm3";
    public const string CURRENTVALUE_FIELD= "CurrentValue";
    #endregion

    #region Build DataTable
    private void BuildDataTables()
      {
      // Create new DataTable instance.
      DataTable tableSeq= new DataTable(SEQ_TABLE);
      DataColumnCollection columnsSeq= tableSeq.Columns;
      // Unlike the string IDs in the other DataSet classes here, SeqID is Int32.
      columnsSeq.Add(SEQID_FIELD, typeof(System.Int32));
      columnsSeq.Add(OBJECTID_FIELD, typeof(System.String));
      columnsSeq.Add(OBJECTPARM1_FIELD, typeof(System.String));
      columnsSeq.Add(OBJECTPARM2_FIELD, typeof(System.String));
      columnsSeq.Add(OBJECTPARM3_FIELD, typeof(System.String));
      // CurrentValue is an Int32 column. This class does not increment it, and a value that is not
      // numeric or falls outside the Int32 range is refused with an exception when it is set on a
      // row.
      columnsSeq.Add(CURRENTVALUE_FIELD, typeof(System.Int32));
      Tables.Add(tableSeq);
    }
    #endregion

  }
}
