/*
 * Tests code tables and the in-memory preload built from them against the shared database. The
 * constructor creates CT_Port if it is missing, so each test can save ports with CodeTable.Update.
 * The tests show that Update takes rows under the unified columns ID, DefCN, DefEN and DefBIG,
 * stores them in the table's own Port-prefixed columns and assigns a CT-prefixed ID. The second
 * test registers preload entries and checks that MemoryDB loads the used entries in order and
 * skips one whose table fails. It also checks that the older loader includes unused entries too.
 */
using System.Data;

using RENRILIA.Base.BusinessRules;
using RENRILIA.Base.Common.Data;
using Xunit;

namespace Enterprise.Tests
{
    [Collection("Database")]
    public class CodeTableTests
    {
        public CodeTableTests()
        {
            new DBSync().ExecSqlCommand("CREATE TABLE IF NOT EXISTS CT_Port (PortID nvarchar(20) PRIMARY KEY, PortDefCN nvarchar(50), PortDefEN nvarchar(50), PortDefBIG nvarchar(50))");
        }

        private static string SavePort(string english)
        {
            CodeTableData data = new CodeTableData();
            // ID is left unset here; Update assigns it to this row, which is read after the call.
            DataRow row = TestData.AddRow(data, "CodeTable", "DefCN", "港口", "DefEN", english, "DefBIG", "港口");
            Assert.True(new CodeTable().Update("renrilia.dbo.CT_Port", ref data));
            return (string)row["ID"];
        }

        [Fact]
        public void SavesAndLoadsACodeTableUnderUnifiedColumnNames()
        {
            string id = SavePort("Shanghai");
            Assert.Matches(@"^CT\d{6}$", id);
            // The raw table stores the English name under PortDefEN, while GetCodeTableByTableName
            // below returns it as DefEN.
            Assert.Equal("Shanghai", new DBSync().GetDataSetBySQLCmd("select PortDefEN from CT_Port where PortID='" + id + "'").Tables[0].Rows[0][0]);

            DataTable table = new CodeTable().GetCodeTableByTableName("renrilia.dbo.CT_Port").Tables[0];
            // The owner prefix renrilia.dbo. is dropped from the loaded table's name.
            Assert.Equal("CT_Port", table.TableName);
            Assert.Equal(new[] { "ID", "DefCN", "DefEN", "DefBIG" }, new[] { table.Columns[0].ColumnName, table.Columns[1].ColumnName, table.Columns[2].ColumnName, table.Columns[3].ColumnName });
            Assert.Single(table.Select("ID='" + id + "' AND DefEN='Shanghai'"));
        }

        [Fact]
        public void MemoryDBLoadsTheUsedTablesAndSkipsOneThatFails()
        {
            SavePort("Ningbo");
            PreLoadTableData tables = new PreLoadTableData();
            TestData.AddRow(tables, "PreLoadTable", "PreLoadTableName", "renrilia.dbo.CT_Port", "IsSTDCodeTable", true, "IsUsed", true);
            TestData.AddRow(tables, "PreLoadTable", "PreLoadTableName", "SysParm", "IsSTDCodeTable", false, "SqlString", "select SysParmID from SysParm", "IsUsed", true);
            TestData.AddRow(tables, "PreLoadTable", "PreLoadTableName", "NoSuchTable", "IsSTDCodeTable", false, "IsUsed", true);
            // Introduce is marked unused, so GetMemoryDB leaves it out, while GetMemoryDB_bk still
            // loads it.
            TestData.AddRow(tables, "PreLoadTable", "PreLoadTableName", "Introduce", "IsSTDCodeTable", false, "IsUsed", false);
            Assert.True(new PreLoadTable().Update(tables));
            DataSet memory = null, older = null;
            // The string TraceOf returns is expected to name NoSuchTable, the entry that fails to
            // load and is skipped.
            string log = TestData.TraceOf(() =>
            {
                memory = new MemoryDB().GetMemoryDB();
                older = new MemoryDB().GetMemoryDB_bk();
            });

            Assert.Equal(new[] { "CT_Port", "SysParm" }, new[] { memory.Tables[0].TableName, memory.Tables[1].TableName });
            Assert.Equal(2, memory.Tables.Count);
            Assert.Single(memory.Tables["CT_Port"].Select("DefEN='Ningbo'"));
            // The SqlString for SysParm selects only SysParmID, so the loaded table has just that
            // one column.
            Assert.Single(memory.Tables["SysParm"].Columns);
            Assert.Contains("NoSuchTable", log);
            Assert.True(older.Tables.Contains("Introduce"));
            Assert.True(older.Tables.Contains("CT_Port"));
        }
    }
}
