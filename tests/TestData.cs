/*
 * Helpers for the database tests: one builds a row in a typed DataSet from name/value pairs, the
 * other captures what an action writes to Trace.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;

namespace Enterprise.Tests
{
    internal static class TestData
    {
        /// <summary>Adds a row to the DataSet's table: column names and values in pairs.</summary>
        internal static DataRow AddRow(DataSet data, string table, params object[] namesAndValues)
        {
            DataRow row = data.Tables[table].NewRow();
            // Arguments must come in name/value pairs; an odd count makes the last i + 1 index
            // past the end of the array.
            for (int i = 0; i < namesAndValues.Length; i += 2)
                row[(string)namesAndValues[i]] = namesAndValues[i + 1];
            data.Tables[table].Rows.Add(row);
            return row;
        }

        /// <summary>What the action writes to System.Diagnostics.Trace.</summary>
        internal static string TraceOf(Action action)
        {
            StringWriter log = new StringWriter();
            TextWriterTraceListener listener = new TextWriterTraceListener(log);
            // Trace.Listeners is shared by the whole process, so the listener is removed in
            // finally even when the action throws, keeping later tests from writing into this log.
            Trace.Listeners.Add(listener);
            try
            {
                action();
            }
            finally
            {
                Trace.Listeners.Remove(listener);
            }
            return log.ToString();
        }
    }
}
