/*
 * Checks DormeVanConfiguration, both as the section registered in the application's config file
 * and as a handler fed XML it cannot read, through the static values the class exposes.
 */
using System.Configuration;
using System.Xml;

using DormeVan.Common;
using RENRILIA.Base.SystemFrameworks;
using Xunit;

namespace Enterprise.Tests
{
    public class DormeVanConfigurationTests
    {
        [Fact]
        public void TheRegisteredSectionIsReadWithDefaultsForWhatDoesNotParse()
        {
            Assert.NotNull(ConfigurationManager.GetSection("DormeVan"));
            Assert.False(DormeVanConfiguration.EnablePageCache);
            Assert.Equal(120, DormeVanConfiguration.PageCacheExpiresInSeconds);
            Assert.False(DormeVanConfiguration.EnableSsl);
            // Both connection strings end up equal to the application's GConfiguration connection
            // string.
            Assert.Equal(GConfiguration.ConnectionString, DormeVanConfiguration.ConnectionString);
            Assert.Equal(GConfiguration.ConnectionString, DormeVanConfiguration.ConnectionString2);
        }

        [Fact]
        public void ASectionThatCannotBeReadGivesAllDefaults()
        {
            XmlDocument section = new XmlDocument();
            section.LoadXml("<DormeVan><add key='DormeVan.Web.EnableSsl' value='true' /><unknown /></DormeVan>");
            // An unknown element makes Create return null and resets every static value to its
            // default, so EnableSsl is false although the section set it to true.
            Assert.Null(new DormeVanConfiguration().Create(null, null, section.DocumentElement));
            Assert.True(DormeVanConfiguration.EnablePageCache);
            Assert.Equal(3600, DormeVanConfiguration.PageCacheExpiresInSeconds);
            Assert.False(DormeVanConfiguration.EnableSsl);
        }
    }
}
