/*
 * Tests DBSync against the shared database: plain SQL batches with affected-row counts, reading a
 * query into a DataSet and saving its edits back, server PRINT messages and the current database,
 * stored procedures with their parameters, and conversion between simplified and traditional
 * Chinese characters. Each test builds its own DBSync and seeds the rows it needs. None of them
 * deletes what it inserts, so the row IDs used here differ from those of other tests in the
 * collection.
 */
using System.Data;

using RENRILIA.Base.BusinessRules;
using Xunit;

namespace Enterprise.Tests
{
    /// <summary>
    /// Joining the "Database" collection gives the class the shared DatabaseFixture and keeps it
    /// from running in parallel with the other classes of that collection.
    /// </summary>
    [Collection("Database")]
    public class DBSyncTests
    {
        [Fact]
        public void RunsSqlAndSavesADataSet()
        {
            DBSync sync = new DBSync();
            // Both INSERTs run as one batch, and the returned count is their sum: 1 + 1 = 2.
            Assert.Equal(2, sync.ExecSqlCommand("INSERT INTO Introduce (IntroduceID, Memo) VALUES ('IN-1', 'sync'); INSERT INTO Introduce (IntroduceID, Memo) VALUES ('IN-2', 'sync')"));
            // Only the two rows inserted just above carry the memo 'sync', so two rows change.
            Assert.Equal(2, sync.ExecSqlCommand("UPDATE Introduce SET Memo='synced' WHERE Memo='sync'"));
            DataSet ds = sync.GetDataSetBySQLCmd("select * from Introduce where Memo='synced' order by IntroduceID");
            Assert.Equal(2, ds.Tables[0].Rows.Count);

            // UpdateDs2DB receives only the DataSet, so the table's name is the one part of it
            // that names Introduce.
            ds.Tables[0].TableName = "Introduce";
            ds.Tables[0].Rows[0]["Memo"] = "saved";
            // One modified, one deleted and one added row let a single save cover all three row
            // states.
            ds.Tables[0].Rows[1].Delete();
            // Values are positional, so IN-3 and 'added' must match the column order that select *
            // returned.
            ds.Tables[0].Rows.Add("IN-3", "added");
            Assert.True(sync.UpdateDs2DB(ds));
            // After the save IN-1 holds 'saved' and IN-3 holds 'added', so the min and max over
            // those two memos are IN-1 and IN-3.
            Assert.Equal(new object[] { "IN-1", "IN-3" }, new[] { Scalar("select min(IntroduceID) from Introduce where Memo in ('saved', 'added')"), Scalar("select max(IntroduceID) from Introduce where Memo in ('saved', 'added')") });
            Assert.Equal(0, Scalar("select count(*) from Introduce where IntroduceID='IN-2'"));
        }

        /// <summary>
        /// Uses a fresh DBSync and returns the first column of the first row; a query that returns
        /// no rows makes Rows[0] throw.
        /// </summary>
        private static object Scalar(string sql)
        {
            return new DBSync().GetDataSetBySQLCmd(sql).Tables[0].Rows[0][0];
        }

        [Fact]
        public void ReturnsTheServersMessagesAndDatabase()
        {
            DBSync sync = new DBSync();
            string log;
            // PRINT output comes back through log rather than as a table, so the two SELECTs give
            // exactly two tables.
            DataSet ds = sync.ExecuteWithResults("PRINT 'checking'; select 1 as One; select 'two' as Two", out log);
            Assert.Equal(2, ds.Tables.Count);
            Assert.Equal("two", ds.Tables[1].Rows[0]["Two"]);
            Assert.Equal("checking", log);

            string database;
            // The statements are separated by newlines. USE switches the context, which the out
            // database reports. The DELETE matches no row, so the count is 0.
            int count = sync.ExecuteNonQuery("USE renrilia\nPRINT 'cleaning'\nDELETE FROM Introduce WHERE IntroduceID='no-such-row'", out database, out log);
            Assert.Equal(0, count);
            Assert.Equal("renrilia", database);
            // Contains rather than Equal, because the log holds both the server's context-change
            // message and the PRINT text.
            Assert.Contains("Changed database context to 'renrilia'.", log);
            Assert.Contains("cleaning", log);
        }

        [Fact]
        public void RunsStoredProceduresWithTheirParameters()
        {
            DBSync sync = new DBSync();
            sync.ExecSqlCommand("INSERT INTO TextTemplate (TextTemplateID, Memo) VALUES ('TT-sp-1', 'a'); INSERT INTO TextTemplate (TextTemplateID, Memo) VALUES ('TT-sp-2', 'b')");
            sync.ExecSqlCommand("CREATE PROCEDURE sp_TextTemplates @Condition nvarchar(100) AS SELECT * FROM TextTemplate WHERE TextTemplateID LIKE @Condition ORDER BY TextTemplateID");
            sync.ExecSqlCommand("CREATE PROCEDURE sp_TextTemplateList @Condition nvarchar(100), @Mode nvarchar(10) AS SELECT TextTemplateID AS ID, @Mode AS Mode FROM TextTemplate WHERE Memo=@Condition");
            sync.ExecSqlCommand("CREATE PROCEDURE sp_TouchTextTemplates AS UPDATE TextTemplate SET Memo='touched' WHERE TextTemplateID LIKE 'TT-sp-%'");
            sync.ExecSqlCommand("CREATE TABLE Shipment (ShipmentID nvarchar(10), Port nvarchar(50), Weight decimal(10,2)); INSERT INTO Shipment VALUES ('SH1', 'Shanghai', 13.5); INSERT INTO Shipment VALUES ('SH2', 'Rotterdam', 20.00)");
            // Joined concatenates all four parameters, so the result shows which argument of
            // GetStatReport is bound to which parameter.
            sync.ExecSqlCommand("CREATE PROCEDURE sp_Stat @Condition1 nvarchar(100), @Condition2 nvarchar(100), @ColumnCondition nvarchar(100), @Mode nvarchar(10) AS SELECT Port, SUM(Weight) AS W, @Condition1 || @Condition2 || @ColumnCondition || @Mode AS Joined FROM Shipment GROUP BY Port ORDER BY Port");

            // The condition is bound to @Condition, and the LIKE pattern matches both seeded rows.
            Assert.Equal(2, sync.GetDataSetBySPCondition("TT-sp-%", "sp_TextTemplates").Tables[0].Rows.Count);
            // "b" is bound to @Condition and "list" to @Mode. Only TT-sp-2 has the memo 'b'. The
            // procedure name is given with a schema prefix.
            DataRow item = sync.GetListViewBySPCondition("b", "list", "dbo.sp_TextTemplateList").Tables[0].Rows[0];
            Assert.Equal(new object[] { "TT-sp-2", "list" }, new[] { item["ID"], item["Mode"] });
            // The count is the number of rows the procedure updated: the two TT-sp rows.
            Assert.Equal(2, sync.ExecSqlProcCommand("sp_TouchTextTemplates"));
            // The mode comes first and the three conditions last; Joined is "abcd", so a, b and c
            // fill @Condition1 to @ColumnCondition and d fills @Mode.
            DataTable stat = new Stat().GetStatReport("d", "sp_Stat", "a", "b", "c").Tables[0];
            Assert.Equal("abcd", stat.Rows[0]["Joined"]);
            // Grouped rows are ordered by Port, so Rotterdam's 20.00 comes before Shanghai's 13.5.
            // The sums are compared as double values.
            Assert.Equal(new object[] { 20.0, 13.5 }, new[] { stat.Rows[0]["W"], stat.Rows[1]["W"] });
        }

        [Fact]
        public void ConvertsBetweenSimplifiedAndTraditionalCharacters()
        {
            DBSync sync = new DBSync();
            // A mode of 1 converts simplified to traditional and 0 converts back; the space and
            // the digit pass through unchanged.
            Assert.Equal("中華人民共和國 1", sync.GB2BIG("中华人民共和国 1", 1));
            Assert.Equal("中华人民共和国 1", sync.GB2BIG("中華人民共和國 1", 0));
            // The mapping is not one to one: 头发 becomes 頭發, yet 頭髮 also converts back to 头发.
            Assert.Equal("頭發", sync.GB2BIG("头发", 1));
            Assert.Equal("头发", sync.GB2BIG("頭髮", 0));
        }
    }
}
