using System.Configuration;

namespace RENRILIA.Base.SystemFrameworks
{
    /// <summary>
    /// The application's settings that the business rules and the data access layer read.
    /// </summary>
    public class GConfiguration
    {
        /// <summary>
        /// The application's connectionStrings entry named ConnectionString.
        /// </summary>
        public static string ConnectionString
        {
            get { return ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString; }
        }
    }
}
