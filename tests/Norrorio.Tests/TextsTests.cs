/*
 * Checks the app's text resources: the shipped language list, and the Localization extension that
 * looks up a resource key in the current UI culture. The culture tests save CurrentUICulture first
 * and restore it in finally, because the value is shared with later tests on the same thread.
 */
using System.Globalization;
using System.Linq;
using Norrorio.App.Code;
using ResourcesApp;
using Xunit;

namespace Norrorio.Tests
{
    public class TextsTests
    {
        [Fact]
        public void ShippedAppDataParsesIntoBothLanguages()
        {
            var Languages = AppData.GetLanguages();

            // Languages are expected in a fixed order, English with ID 1 and then German with ID
            // 2, and a language's ToString gives its display name.
            Assert.Equal(new[] { 1, 2 }, Languages.Select(x => x.LanguageID));
            Assert.Equal(new[] { "en-US", "de-DE" }, Languages.Select(x => x.CultureCode));
            Assert.Equal("English", Languages[0].ToString());
        }

        [Fact]
        public void LocalizationGivesTheTextInTheCurrentCulture()
        {
            var Before = CultureInfo.CurrentUICulture;
            try
            {
                CultureInfo.CurrentUICulture = new CultureInfo("en-US");
                // ProvideValue is called with null, so the lookup needs no service provider. The
                // English result must match the resource manager's en-US entry, and the German one
                // must differ from it.
                var English = new Localization { Resource = "LABEL_Login" }.ProvideValue(null);
                CultureInfo.CurrentUICulture = new CultureInfo("de-DE");
                var German = new Localization { Resource = "LABEL_Login" }.ProvideValue(null);

                Assert.Equal(AppEntries.ResourceManager.GetString("LABEL_Login", new CultureInfo("en-US")), English);
                Assert.NotEqual(English, German);
            }
            finally
            {
                CultureInfo.CurrentUICulture = Before;
            }
        }
    
        [Fact]
        public void LocalizationWithRemoveHtmlStripsTagsBracketsAndPipeSpans()
        {
            var Before = CultureInfo.CurrentUICulture;
            try
            {
                CultureInfo.CurrentUICulture = new CultureInfo("en-US");
                var Raw = (string)new Localization { Resource = "TEXT_AgbT2" }.ProvideValue(null);
                var Stripped = (string)new Localization { Resource = "TEXT_AgbT2", RemoveHTML = true }.ProvideValue(null);

                // The raw text contains bold tags, and RemoveHTML reduces it to the plain sentence
                // alone.
                Assert.Contains("<b>", Raw);
                Assert.Equal("Membership is free.", Stripped);
            }
            finally
            {
                CultureInfo.CurrentUICulture = Before;
            }
        }
    }
}
