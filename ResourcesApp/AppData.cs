/*
 * Parses the XML string held in the project resources and turns each "Languages" element into a
 * Language with its ID, name and culture code.
 */
using ResourcesApp.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace ResourcesApp
{
    public class AppData
    {
        public static List<Language> GetLanguages()
        {
            List<Language> Languages = new List<Language>();

            // Descendants matches "Languages" elements at any depth, so each match yields one
            // Language.
            foreach (var Element in XDocument.Parse(Resources.AppData).Descendants("Languages"))
            {
                var Language = new Language();

                // First throws if the child element is absent.
                Language.LanguageID = Convert.ToInt32(Element.Descendants("frLanguageID").First().Value);

                Language.LanguageName = Element.Descendants("fName").First().Value;

                Language.CultureCode = Element.Descendants("fCultureCode").First().Value;

                Languages.Add(Language);
            }

            return Languages;
        }
    }
}
