/*
 * Acts as a configuration section handler. When the configuration system loads its section, Create
 * parses it as name/value pairs and stores database, page-cache and SSL settings in static fields.
 * It passes each constant default to ReadSetting and uses the defaults outright when parsing
 * fails. The static properties expose those fields, so they read false or 0 until Create has run.
 * ConnectionString and ConnectionString2 instead come from the connectionStrings entry named
 * ConnectionString, read once when the type is first used.
 */
using System.Configuration;
using System.Xml;
using System.Collections.Specialized;

namespace DormeVan.Common
{
    public class DormeVanConfiguration : IConfigurationSectionHandler
    {
        /// <summary>
        /// Keys looked up in the section's name/value pairs.
        /// </summary>
        private const string WEB_ENABLEPAGECACHE = "DormeVan.Web.EnablePageCache";
        private const string WEB_PAGECACHEEXPIRESINSECONDS = "DormeVan.Web.PageCacheExpiresInSeconds";
        private const string DATAACCESS_CONNECTIONSTRING = "DormeVan.DataAccess.ConnectionString";
        private const string WEB_ENABLESSL = "DormeVan.Web.EnableSsl";

        /// <summary>
        /// Defaults used outright when the section cannot be parsed, and otherwise passed to
        /// ReadSetting as the fallback.
        /// </summary>
        private const bool WEB_ENABLEPAGECACHE_DEFAULT = true;
        private const int WEB_PAGECACHEEXPIRESINSECONDS_DEFAULT = 3600;
        private const string DATAACCESS_CONNECTIONSTRING_DEFAULT = "user id=TruckMIS_DEMO;password=;initial catalog=TruckMIS_DEMO;data source=dbhost.example;Connect Timeout=30";
        private const bool WEB_ENABLESSL_DEFAULT = false;
        public const  string connstr = "user id=sa;password=;initial catalog=TruckMIS_STDV1.0;data source=SERVER01;Connect Timeout=30";

        /// <summary>
        /// Static initializers run on first use of the type. If no connection string named
        /// ConnectionString exists, the indexer returns null and this line throws, which surfaces
        /// as a TypeInitializationException.
        /// </summary>
        private static string strConnection = ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString;
        private static string strConnection2 = ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString;

        private static string dbConnectionString;
        private static bool enablePageCache;
        private static int pageCacheExpiresInSeconds;
        private static bool enableSsl;

        #region IConfigurationSectionHandler Members

        public object Create(object parent, object configContext, System.Xml.XmlNode section)
        {
            // Any failure while parsing the section is swallowed and treated like an absent
            // section, so a malformed section silently yields the defaults.
            NameValueCollection nvc;
            try
            {
                NameValueSectionHandler h = new NameValueSectionHandler();
                nvc = (NameValueCollection) h.Create(parent, configContext, section);
            }
            catch
            {
                nvc = null;
            }

            if (nvc == null)
            {
                dbConnectionString = DATAACCESS_CONNECTIONSTRING_DEFAULT;
                pageCacheExpiresInSeconds = WEB_PAGECACHEEXPIRESINSECONDS_DEFAULT;
                enablePageCache = WEB_ENABLEPAGECACHE_DEFAULT;
                enableSsl = WEB_ENABLESSL_DEFAULT;
            }
            else
            {
                dbConnectionString = SystemFrameworks.ApplicationConfiguration.ReadSetting(nvc, DATAACCESS_CONNECTIONSTRING, DATAACCESS_CONNECTIONSTRING_DEFAULT);
                pageCacheExpiresInSeconds = SystemFrameworks.ApplicationConfiguration.ReadSetting(nvc, WEB_PAGECACHEEXPIRESINSECONDS, WEB_PAGECACHEEXPIRESINSECONDS_DEFAULT);
                enablePageCache = SystemFrameworks.ApplicationConfiguration.ReadSetting(nvc, WEB_ENABLEPAGECACHE, WEB_ENABLEPAGECACHE_DEFAULT);
                enableSsl = SystemFrameworks.ApplicationConfiguration.ReadSetting(nvc, WEB_ENABLESSL, WEB_ENABLESSL_DEFAULT);
            }
            // Returns the parsed collection, or null when parsing failed; the settings themselves
            // are kept in the static fields.
            return nvc;
        }

        #endregion

        #region properties

        public static bool EnablePageCache
        {
            get { return DormeVanConfiguration.enablePageCache; }
        }

        public static int PageCacheExpiresInSeconds
        {
            get { return DormeVanConfiguration.pageCacheExpiresInSeconds; }
        }

        /// <summary>
        /// Returns the value read from connectionStrings, not the dbConnectionString field set by
        /// Create.
        /// </summary>
        public static string ConnectionString
        {
            get { return DormeVanConfiguration.strConnection; }
        }

        public static string ConnectionString2
        {
            get { return DormeVanConfiguration.strConnection2; }
        }

        public static bool EnableSsl
        {
            get { return DormeVanConfiguration.enableSsl; }
        }

        #endregion
    }
}
