using System;
using System.Diagnostics;

namespace RENRILIA.Base.SystemFrameworks
{
    /// <summary>
    /// Checks the business rules' preconditions.
    /// </summary>
    public class ApplicationAssert
    {
        /// <summary>
        /// Throws an ApplicationException with the error text and the caller's line when the condition is false.
        /// </summary>
        public static void CheckCondition(bool condition, string errorText, int lineNumber)
        {
            if (!condition)
            {
                throw new ApplicationException(errorText + " (line " + lineNumber + ")");
            }
        }

        /// <summary>
        /// The source line of the code that reads this property.
        /// </summary>
        public static int LineNumber
        {
            get { return new StackFrame(1, true).GetFileLineNumber(); }
        }
    }
}
