/*
 * Each method forwards to TableAccess with the table name Introduce. The two loads, by ID and by
 * condition text, return IntroduceData, and the update saves a DataSet and reports success. There
 * are no fields, and Dispose does nothing.
 */
using System;
using System.Data;

using RENRILIA.Base.Common.Data;

namespace RENRILIA.Base.DataAccess
{
    /// <summary>
    /// Loads and saves the Introduce table.
    /// </summary>
    public class Introduces : IDisposable
    {
        public IntroduceData LoadIntroduceByIntroduceID(string id)
        {
            return TableAccess.LoadByID<IntroduceData>("Introduce", id);
        }

        public IntroduceData LoadIntroduceByCondition(string condition)
        {
            return TableAccess.LoadByCondition<IntroduceData>("Introduce", condition);
        }

        public bool UpdateIntroduce(DataSet data)
        {
            return TableAccess.Update(data, "Introduce");
        }

        public void Dispose()
        {
        }
    }
}
