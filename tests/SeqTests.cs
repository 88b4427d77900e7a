/*
 * Checks the sequence counters against the shared test database: reading a counter that was never
 * used, counting up per ObjectID and per set of extra arguments, counting up inside a caller's
 * transaction, adding one to a filtered group of counters, and failing when two rows share one
 * ObjectID. Each test uses its own "seq-..." ObjectIDs so the counters of different tests stay
 * apart.
 */
using System;
using System.Data.SqlClient;

using RENRILIA.Base.BusinessRules;
using RENRILIA.Base.SystemFrameworks;
using Xunit;

namespace Enterprise.Tests
{
    /// <summary>
    /// xUnit runs classes in the same named collection one after another, so these database tests
    /// never run in parallel.
    /// </summary>
    [Collection("Database")]
    public class SeqTests
    {
        [Fact]
        public void CurrentValueStartsAtZeroAndNextValueCountsUp()
        {
            Seq seq = new Seq();
            // An ObjectID that was never used reads 0; after two next values the current value is
            // the last one handed out, here 2.
            Assert.Equal(0, seq.GetCurValue("seq-invoice"));
            Assert.Equal(1, seq.GetNextValue("seq-invoice"));
            Assert.Equal(2, seq.GetNextValue("seq-invoice"));
            Assert.Equal(2, seq.GetCurValue("seq-invoice"));
        }

        [Fact]
        public void EachParameterSetHasItsOwnSequence()
        {
            Seq seq = new Seq();
            // Each distinct list of extra arguments has its own counter starting at 1, so ("a")
            // and ("b") are separate, and ("a") reaching 2 leaves ("a","b") at 1.
            Assert.Equal(1, seq.GetNextValue("seq-set"));
            Assert.Equal(1, seq.GetNextValue("seq-set", "a"));
            Assert.Equal(1, seq.GetNextValue("seq-set", "a", "b"));
            Assert.Equal(1, seq.GetNextValue("seq-set", "a", "b", "c"));
            Assert.Equal(1, seq.GetNextValue("seq-set", "b"));
            Assert.Equal(2, seq.GetNextValue("seq-set", "a"));
            Assert.Equal(2, seq.GetNextValue("seq-set", "a", "b", "c"));
            Assert.Equal(2, seq.GetCurValue("seq-set", "a"));
            Assert.Equal(1, seq.GetCurValue("seq-set", "a", "b"));
            // A combination that was never used reads 0 instead of failing.
            Assert.Equal(0, seq.GetCurValue("seq-set", "x", "y", "z"));
        }

        [Fact]
        public void NextValuesInACallersTransactionAreKeptOnlyWhenItCommits()
        {
            Seq seq = new Seq();
            using (SqlConnection conn = new SqlConnection(GConfiguration.ConnectionString))
            {
                conn.Open();
                using (SqlTransaction tx = conn.BeginTransaction())
                {
                    // Passing the transaction and its connection makes the increments part of that
                    // transaction, so rolling it back discards 1 and 2 and the next transaction
                    // hands out 1 again.
                    Assert.Equal(1, seq.GetNextValue("seq-tx", "p", tx, conn));
                    Assert.Equal(2, seq.GetNextValue("seq-tx", "p", tx, conn));
                    tx.Rollback();
                }
                using (SqlTransaction tx = conn.BeginTransaction())
                {
                    Assert.Equal(1, seq.GetNextValue("seq-tx", "p", tx, conn));
                    tx.Commit();
                }
            }
            // Without a transaction the call continues from the committed value 1.
            Assert.Equal(2, seq.GetNextValue("seq-tx", "p"));
        }

        [Fact]
        public void MultiNextValueAddsOneToEverySelectedSequence()
        {
            Seq seq = new Seq();
            // Sets the counters to 1 and 2 so the single multi call can be checked as adding one
            // to each, giving 2 and 3.
            seq.GetNextValue("seq-multi-1");
            seq.GetNextValue("seq-multi-2");
            seq.GetNextValue("seq-multi-2");
            using (SqlConnection conn = new SqlConnection(GConfiguration.ConnectionString))
            {
                conn.Open();
                using (SqlTransaction tx = conn.BeginTransaction())
                {
                    // The condition text is given whole, including WHERE, and the LIKE pattern
                    // selects both counters.
                    seq.GetMultiNextValue("WHERE ObjectID LIKE 'seq-multi-%'", tx, conn);
                    tx.Commit();
                }
            }
            Assert.Equal(2, seq.GetCurValue("seq-multi-1"));
            Assert.Equal(3, seq.GetCurValue("seq-multi-2"));
        }

        [Fact]
        public void TwoRowsForOneSequenceAreLoggedAndThrown()
        {
            // Inserts two rows for one ObjectID directly through SQL, a state the Seq methods
            // themselves are not used to create.
            new DBSync().ExecSqlCommand("INSERT INTO Seq (ObjectID, CurrentValue) VALUES ('seq-twice', 1); INSERT INTO Seq (ObjectID, CurrentValue) VALUES ('seq-twice', 2)");
            string log = TestData.TraceOf(() =>
            {
                // Assert.Throws requires exactly Exception, not a subclass, and its message must
                // name the method and the ObjectID.
                Exception e = Assert.Throws<Exception>(() => new Seq().GetCurValue("seq-twice"));
                Assert.Contains("GetCurValue(seq-twice)", e.Message);
            });
            Assert.Contains("FailureAudit: GetCurValue(seq-twice)", log);
        }
    }
}
