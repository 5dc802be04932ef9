/*
 * Switches the form's user-interface language and supplies small helpers for the language and date
 * inputs. The resource managers are set from a chosen culture first, and the captioning routine
 * then reads every tab, label, button and column header text through them. The built-in language
 * list and the month and day parsers are standalone helpers that share no state with the rest.
 */
using DrabeNo;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using Label = AccountancySoftware.Labels;
using Strings = AccountancySoftware.Strings;

namespace AccountancySoftware
{
    public partial class FrontPage : Form
    {
        /// <summary>
        /// One row of the language table: a display name and country, plus a .NET culture name and
        /// a separate shorter language code for the same language.
        /// </summary>
        private class cultureNames
        {
            public string Name { get; set; }
            public string Country { get; set; }
            public string MSCultureCode { get; set; }
            public string GoogleCultureCode { get; set; }
        }

        // rm answers the messages (Strings) and rm2 the captions (Labels), both in the given
        // culture.
        private void setupResourceManager(CultureInfo cultureInfo)
        {
            // Setting the thread's UI culture matters because GetString calls that pass no culture
            // look up the thread's current UI culture.
            Thread.CurrentThread.CurrentUICulture = cultureInfo;
            Strings.Culture = cultureInfo;
            Label.Culture = cultureInfo;
            // Taken after the Culture properties are set, so later lookups through rm and rm2
            // resolve to the chosen language.
            rm = Strings.ResourceManager;
            rm2 = Label.ResourceManager;
        }

        // Captions the whole window in the working language.
        private void labelControlsOfFrontPageOfApplication()
        {
            // Reads rm2, so setupResourceManager must have run first or this call fails on a null
            // manager.
            labelControlsOfPrincipalNeededTab(rm2);
            labelControlsOfInitialAnnualIncomeTab(rm2);
            labelControlsOfRegisterTab(rm2);

            // years until the money runs out
            tabControlAccountancySoftware.TabPages["tabPageYearsUntilRunOut"].Text = rm2.GetString("tabYearsUntilRunOut");
            labelYearsUntillDeath3.Text = rm2.GetString("lblYearsUntillDeath");
            labelYearsUntillRetirement3.Text = rm2.GetString("lblYearsUntillRetirement");
            labelInitialAnnualIncome3.Text = rm2.GetString("lblInitialAnnualIncome");
            labelInitialAnnualPensionIncome3.Text = rm2.GetString("lblInitialAnnualPensionIncome");
            labelRateOfInflation3.Text = rm2.GetString("lblRateOfInflation");
            labelInvestmentReturn3.Text = rm2.GetString("lblInvestmentReturn");
            labelInitialPrincipal3.Text = rm2.GetString("lblInitialPrincipal");
            buttonCalculateYearsUntillMoneyRunsOut.Text = rm2.GetString("btnYearsUntilMoneyRunsOut");

            // investment return
            tabControlAccountancySoftware.TabPages["tabPageInvestmentReturn"].Text = rm2.GetString("tabInvestmentReturn");
            Year.HeaderText = rm2.GetString("colYear");
            Amount.HeaderText = rm2.GetString("colAmount");
            labelCurrentValue2.Text = rm2.GetString("lblCurrentValue");
            buttonCalculateAER.Text = rm2.GetString("btnCalculateAER");
            labelInitialValue.Text = rm2.GetString("lblInitialValue");
            // Shares the lblInvestmentReturn key with labelInvestmentReturn3, so both labels
            // always show the same caption.
            labelInvestmentReturn4.Text = rm2.GetString("lblInvestmentReturn");
            labelTimePeriod.Text = rm2.GetString("lblTimePeriod");
            // Uses its own key, so this label's caption can differ from labelCurrentValue2 above.
            labelCurrentValue3.Text = rm2.GetString("lblCurrentRedemptionValue");

            // save work
            tabControlAccountancySoftware.TabPages["tabPageSave"].Text = rm2.GetString("tabSaveWork");
            labelArchiveDirectory.Text = rm2.GetString("lblArchiveDirectory");
            buttonArchiveWork.Text = rm2.GetString("btnArchiveWork");
            buttonAbout.Text = rm2.GetString("btnAbout");

            // language
            tabControlAccountancySoftware.TabPages["tabPageLanguage"].Text = rm2.GetString("tabLanguage");
            LanguagesLanguage.HeaderText = rm2.GetString("colLanguage");
            LanguagesCountry.HeaderText = rm2.GetString("colCountry");
            LanguagesMSCultureCode.HeaderText = rm2.GetString("colMSCultureCode");
            LanguagesGoogleLanguageCode.HeaderText = rm2.GetString("colGoogleLanguageCode");
            LanguagesSelected.HeaderText = rm2.GetString("colSelected");
            buttonLanguage.Text = rm2.GetString("btnSelectLanguage");
            labelLanguageToAdd.Text = rm2.GetString("lblLanguage");
            labelCountryToAdd.Text = rm2.GetString("lblCountry");
            labelMSCultureCodeToAdd.Text = rm2.GetString("lblCultureCode");
            labelGoogleLanguageCode.Text = rm2.GetString("lblLanguageCode");
            buttonAddLanguage.Text = rm2.GetString("btnAddLanguage");
            buttonRemoveLanguage.Text = rm2.GetString("btnRemoveLanguage");
        }

        // The languages offered at the first start; English of the United Kingdom is the default
        // culture.
        private void setupLanguagesArray(List<cultureNames> languages)
        {
            // Entries are appended without clearing the list, so calling this on a filled list
            // adds the six rows again; both English rows share the short code en and differ only
            // in their culture name.
            languages.Add(new cultureNames { Name = "English", Country = "United Kingdom", MSCultureCode = "en-GB", GoogleCultureCode = "en" });
            languages.Add(new cultureNames { Name = "English", Country = "United States", MSCultureCode = "en-US", GoogleCultureCode = "en" });
            languages.Add(new cultureNames { Name = "French", Country = "France", MSCultureCode = "fr-FR", GoogleCultureCode = "fr" });
            languages.Add(new cultureNames { Name = "German", Country = "Germany", MSCultureCode = "de-DE", GoogleCultureCode = "de" });
            languages.Add(new cultureNames { Name = "Spanish", Country = "Spain", MSCultureCode = "es-ES", GoogleCultureCode = "es" });
            languages.Add(new cultureNames { Name = "Italian", Country = "Italy", MSCultureCode = "it-IT", GoogleCultureCode = "it" });
        }

        // The month combo boxes hold the English month names: January is 1 and December 12.
        private int convertMonthStringToNumber(string month)
        {
            // Matching is exact and case-sensitive after trimming; for example " March" is found
            // at index 2 and returns 3, while a name not in the list gives IndexOf -1 and so
            // returns 0; null input throws.
            return Array.IndexOf(DateTimeFormatInfo.InvariantInfo.MonthNames, month.Trim()) + 1;
        }

        // The day combo boxes hold the days of the month, 1 to 31.
        private int convertDayOfWeekStringToNumber(string day)
        {
            // Parses the trimmed text as an integer, so " 07" gives 7; non-numeric text throws a
            // FormatException and no check keeps the value within 1 to 31.
            return Convert.ToInt32(day.Trim());
        }
    }
}
