/*
 * Tests IDConfig, which builds IDs from saved templates whose ^…^ tokens stand for sequences, date
 * parts, the branch and job-related values. NewID previews the next ID without using it up; NextID
 * returns it and advances the counter. Sequence counters are kept separately for each combination
 * of the condition values listed in the token. Overloads take a transaction and connection, or a
 * Hashtable of inputs in place of the job ID and branch arguments.
 */
using System;
using System.Collections;
using System.Data.SqlClient;

using RENRILIA.Base.BusinessRules;
using RENRILIA.Base.Common.Data;
using RENRILIA.Base.SystemFrameworks;
using Xunit;

namespace Enterprise.Tests
{
    [Collection("Database")]
    public class IDConfigTests
    {
        /// <summary>
        /// The cast to object lets ?? pick DBNull for a missing AdditionInfo1.
        /// </summary>
        private static void SaveTemplate(string idName, string content, string additionInfo1)
        {
            IDConfigData data = new IDConfigData();
            TestData.AddRow(data, "IDConfig", "IDConfigID", "IC-" + idName, "IDName", idName, "ConfigContent", content,
                "AdditionInfo1", (object)additionInfo1 ?? DBNull.Value, "Memo", "template " + idName);
            Assert.True(new IDConfig().Update(data));
        }

        /// <summary>
        /// Passed by ref, so Update may replace the caller's DataSet variable.
        /// </summary>
        private static void SaveUploadFile(string memo)
        {
            UploadFileData data = new UploadFileData();
            TestData.AddRow(data, "UploadFile", "Memo", memo);
            Assert.True(new UploadFile().Update(ref data));
        }

        [Fact]
        public void NewIDShowsTheNextIDAndNextIDUsesItUp()
        {
            SaveTemplate("INV", "INV-^SEQ/()/4^", null);
            IDConfig config = new IDConfig();
            // Two previews in a row give the same ID, because NewID does not advance the counter.
            Assert.Equal("INV-0001", config.NewID("INV", "", ""));
            Assert.Equal("INV-0001", config.NewID("INV", "", ""));
            // NextID returns the ID just previewed and uses it up, so the next preview shows 0002.
            Assert.Equal("INV-0001", config.NextID("INV", "", ""));
            Assert.Equal("INV-0002", config.NewID("INV", "", ""));
            Assert.Equal("INV-0002", config.NextID("INV", "", ""));
            Assert.Equal("INV", config.GetIDConfigByIDConfigID("IC-INV").Tables["IDConfig"].Rows[0]["IDName"]);
            Assert.Single(config.GetIDConfigByCondition("WHERE IDName='INV'").Tables["IDConfig"].Rows);
            Assert.Single(config.QueryIDConfig("template INV", "").Tables["IDConfig"].Rows);
        }

        [Fact]
        public void DatePartsComeFromTheDatabaseClockAndBranchFromTheCaller()
        {
            SaveTemplate("DATED", "^BRANCHID^^YEAR/2^^MONTH^^DAY^", null);
            // The year, month and day come from SysParm.GetSysTime, the database clock; the branch
            // is the third argument.
            Assert.Equal("SH" + new SysParm().GetSysTime().ToString("yyMMdd"), new IDConfig().NextID("DATED", "", "SH"));
        }

        /// <summary>
        /// With BRANCHID among the conditions, A and B count apart: A gives 001 and 002, B gives
        /// 001, then the previews show 002 for B and 003 for A.
        /// </summary>
        [Theory]
        [InlineData("SEQ-1", "^SEQ/(BRANCHID)/3^")]
        [InlineData("SEQ-2", "^SEQ/(YEAR,BRANCHID)/3^")]
        [InlineData("SEQ-3", "^SEQ/(YEAR,MONTH,BRANCHID)/3^")]
        public void SequencesCountPerConditionValue(string idName, string content)
        {
            SaveTemplate(idName, content, null);
            IDConfig config = new IDConfig();
            Assert.Equal("001", config.NextID(idName, "", "A"));
            Assert.Equal("002", config.NextID(idName, "", "A"));
            Assert.Equal("001", config.NextID(idName, "", "B"));
            Assert.Equal("002", config.NewID(idName, "", "B"));
            Assert.Equal("003", config.NewID(idName, "", "A"));
        }

        [Fact]
        public void JobYearAndJobIDSequenceComeFromTheJobID()
        {
            SaveTemplate("JobID", "^BRANCHID/1^^YEAR/2^^SEQ/()/4^", null);
            SaveTemplate("HBL", "^JOBYEAR^-^JOBIDSEQ^", "select * from UploadFile where Memo='^JobID^'");
            IDConfig config = new IDConfig();
            // JOBYEAR takes 26 out of S260007 according to the JobID template's one-character
            // branch and two-digit year. The letter follows the number of rows the AdditionInfo1
            // query returns once ^JobID^ becomes S260007: none gives A.
            Assert.Equal("26-S260007A", config.NextID("HBL", "S260007", "S"));
            SaveUploadFile("S260007");
            // One matching UploadFile row moves the letter to B.
            Assert.Equal("26-S260007B", config.NewID("HBL", "S260007", "S"));
            // The extra count of 2 moves one row's B two letters further, to D.
            Assert.Equal("26-S260007D", config.NextID("HBL", "S260007", "S", 2));
        }

        [Fact]
        public void NextIDInATransactionIsUndoneByItsRollback()
        {
            SaveTemplate("TXID", "TX^SEQ/(BRANCHID)/2^", null);
            SaveTemplate("TXSEQ", "TS^SEQ/()/2^", null);
            IDConfig config = new IDConfig();
            using (SqlConnection conn = new SqlConnection(GConfiguration.ConnectionString))
            {
                conn.Open();
                using (SqlTransaction tx = conn.BeginTransaction())
                {
                    // Inside the caller's transaction the counter advances, so the next call in
                    // that transaction sees TX02.
                    Assert.Equal("TX01", config.NextID("TXID", "", "A", tx, conn));
                    Assert.Equal("TX02", config.NextID("TXID", "", "A", 0, tx, conn));
                    Assert.Equal("TS01", config.NextID("TXSEQ", "", "", tx, conn));
                    tx.Rollback();
                }
            }
            // The rollback undid all three increments, so both counters start again at 01.
            Assert.Equal("TX01", config.NextID("TXID", "", "A"));
            Assert.Equal("TS01", config.NewID("TXSEQ", "", ""));
        }

        [Fact]
        public void HashtableItemsGiveTheDateBranchAndPODCode()
        {
            SaveTemplate("HT", "^BRANCHID^^YEAR/4^^MONTH^^DAY^-^SEQ/(YEAR)/2^", null);
            IDConfig config = new IDConfig();
            // IDDate supplies the date parts and BranchID the branch, in place of the database
            // clock and the branch argument.
            Hashtable items = new Hashtable { { "BranchID", "GZ" }, { "IDDate", new DateTime(2020, 3, 4) } };
            Assert.Equal("GZ20200304-01", config.NewID("HT", items));
            Assert.Equal("GZ20200304-01", config.NextID("HT", items));
            // The earlier NextID used up 01 for this year, so the preview shows 02.
            Assert.Equal("GZ20200304-02", config.NewID("HT", items));

            SaveTemplate("POD", "^JOBIDSEQ^", "select * from UploadFile where Memo='^PODCode^'");
            SaveUploadFile("POD-XMN");
            SysParmData parm = new SysParmData();
            TestData.AddRow(parm, "SysParm", "SysParmID", "IsPODJobNo", "SysParmValue", "1");
            Assert.True(new SysParm().Update(parm));
            Hashtable podItems = new Hashtable { { "JobID", "J1" }, { "PODCode", "POD-XMN" } };
            // One UploadFile row matches POD-XMN, so JOBIDSEQ appends B to J1. NewID and NextID
            // agree because the letter comes from counting rows.
            Assert.Equal("J1B", config.NewID("POD", podItems));
            Assert.Equal("J1B", config.NextID("POD", podItems));
        }
    }
}
