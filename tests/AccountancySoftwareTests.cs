/*
 * Tests drive the AccountancySoftware front page the way a user would: they set text, add grid
 * rows or toggle cells by control name, click a button, and assert on the message text the click
 * returns. Each test class instance first deletes the saved values under the current user's
 * registry key and makes its own temporary archive directory. Every page it starts is tracked in a
 * list so that Dispose can close it unregistered and remove the key and the directory afterwards.
 * Registration is switched by writing the page's private productRegistered field, so the
 * calculations behind the gate can be reached without a valid code. Contour tests read the private
 * matrix and axis vectors of the opened chart to check individual cells.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AccountancySoftware;
using Microsoft.Win32;
using Xunit;

namespace DrabeNo.Tests
{
    /// <summary>
    /// The AccountancySoftware window as Main creates it, driven through its controls under Xvfb.
    /// Each test starts from no saved values; a gated calculation is reached by the test setting
    /// productRegistered itself.
    /// </summary>
    public class AccountancySoftwareTests : IDisposable
    {
        /// <summary>
        /// Registry path under HKEY_CURRENT_USER where the page keeps its values between runs; the
        /// constructor and Dispose both remove it so no test sees another's saved state.
        /// </summary>
        private const string SavedValues = "SOFTWARE\\AccountancySoftware";
        /// <summary>
        /// Pages still open and owned by this test, closed and disposed in Dispose;
        /// CloseRegisteredAndStart takes a page out before closing it itself.
        /// </summary>
        private readonly List<FrontPage> m_pages = new List<FrontPage>();
        /// <summary>
        /// A fresh GUID-named folder under the temp path, so archive files from parallel or earlier
        /// tests never collide.
        /// </summary>
        private readonly string m_archive = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        public AccountancySoftwareTests()
        {
            // The false argument makes a missing key no error, which is the normal case on a clean
            // machine.
            Registry.CurrentUser.DeleteSubKeyTree(SavedValues, false);
            Directory.CreateDirectory(m_archive);
        }

        public void Dispose()
        {
            // Closing an unregistered window forgets the saved values.
            foreach (FrontPage page in m_pages)
            {
                // Set to "no" before closing so this close does not write the test's values back
                // into the registry.
                SetRegistered(page, "no");
                Ui.Modal(() => page.Close());
                page.Dispose();
            }
            // Removed again in case a registered close in the test wrote the key after the
            // constructor cleared it.
            Registry.CurrentUser.DeleteSubKeyTree(SavedValues, false);
            // Recursive delete, since archive tests leave FlexGridArchive.txt inside.
            Directory.Delete(m_archive, true);
        }

        private FrontPage Start()
        {
            FrontPage page = null;
            List<string> messages = Ui.Modal(() =>
            {
                page = new FrontPage();
                page.Show();
                Ui.Pump();
            });
            // A fresh start with no saved values must raise no message at all.
            Assert.Empty(messages);
            // Tracked so Dispose closes and disposes it even when an assertion fails first.
            m_pages.Add(page);
            return page;
        }

        /// <summary>
        /// Closes the window as a registered one, which saves its values, and starts the next.
        /// </summary>
        private FrontPage CloseRegisteredAndStart(FrontPage page)
        {
            SetRegistered(page, "yes");
            // Taken out of the list so Dispose does not close and dispose this page a second time
            // or mark it unregistered.
            m_pages.Remove(page);
            // The registered close is expected to save silently, with no message.
            Assert.Empty(Ui.Modal(() => page.Close()));
            page.Dispose();
            return Start();
        }

        private static void SetRegistered(FrontPage page, string registered)
        {
            // Writes the private string field directly; the tests use "yes" and "no", which skips
            // the code check done by buttonRegister.
            typeof(FrontPage).GetField("productRegistered", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(page, registered);
        }

        private static T Get<T>(FrontPage page, string name) where T : Control
        {
            return Ui.Find<T>(page, name);
        }

        private static void Type(FrontPage page, params string[] namesAndTexts)
        {
            // Arguments are name, text pairs, so an odd count throws IndexOutOfRange on the last
            // name. Setting Text directly raises TextChanged but no key events.
            for (int i = 0; i < namesAndTexts.Length; i += 2)
                Get<Control>(page, namesAndTexts[i]).Text = namesAndTexts[i + 1];
        }

        /// <summary>
        /// Shows the tab that holds the button, clicks it and returns the messages it shows.
        /// </summary>
        private static List<string> Click(FrontPage page, string button)
        {
            Button b = Get<Button>(page, button);
            // Walks up the parents to the enclosing TabPage and selects it, since PerformClick
            // does nothing on a button that cannot be selected, and a button on a hidden tab is
            // not visible. A button outside any TabPage would end the walk on a null parent.
            Control parent = b.Parent;
            while (!(parent is TabPage)) parent = parent.Parent;
            ((TabControl)parent.Parent).SelectedTab = (TabPage)parent;
            Ui.Pump(50);
            return Ui.Modal(() => b.PerformClick());
        }

        private static string ClickForMessage(FrontPage page, string button)
        {
            // Single throws unless the click produced exactly one message, so a missing or extra
            // dialog fails the test.
            return Click(page, button).Single();
        }

        [Fact]
        public void StartCaptionsTheWindowFillsTheLanguagesAndShowsTheKey()
        {
            FrontPage page = Start();
            // The captions come from resources, so these check that the default language was
            // applied at start.
            Assert.Equal("Save Work", Get<TabPage>(page, "tabPageSave").Text);
            Assert.Equal("Calculate Yrs Until Money Runs Out", Get<Button>(page, "buttonCalculateYearsUntillMoneyRunsOut").Text);
            DataGridView languages = Get<DataGridView>(page, "dataGridViewWorkingLanguage");
            // Column 2 of the language grid holds the culture code; the first row is en-GB.
            Assert.Equal("en-GB", languages.Rows[0].Cells[2].Value);
            Assert.True(languages.Rows.Count > 2);
            string productId = (string)Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Windows NT\CurrentVersion").GetValue("ProductId");
            string key = Get<Label>(page, "labelRegistrationKeyValue").Text;
            // The key is the product id with its digits permuted.
            Assert.Equal(productId.Length, key.Length);
            // Non-digit characters must match in the same order, so only the digits may move.
            Assert.Equal(productId.Where(c => !char.IsDigit(c)), key.Where(c => !char.IsDigit(c)));
            Assert.Equal("Key to register", Get<Label>(page, "labelRegistrationKey").Text);
        }

        [Fact]
        public void PrincipalRequiredNeedsRegistrationThenShowsThePrincipal()
        {
            FrontPage page = Start();
            Type(page, "textBoxYearsUntillDeath", "1", "textBoxYearsUntillRetirement", "0", "textBoxInitialAnnualPensionIncome", "0",
                "textBoxRateOfInflation", "0", "textBoxInvestmentReturn", "5", "textBoxInitialAnnualIncome", "1000");
            // Unregistered, the calculation stops at the gate message and does no work.
            Assert.Equal("Necessary to register product", ClickForMessage(page, "buttonCalculatePrincipalRequired"));

            SetRegistered(page, "yes");
            string message = ClickForMessage(page, "buttonCalculatePrincipalRequired");
            // One year of 1000 drawn after 5% growth needs 1000 / 1.05.
            Assert.StartsWith("Principal needed.", message);
            // The principal is the last space-separated word of the message; 1000 / 1.05 is about
            // 952.38, checked to six decimals.
            Assert.Equal(1000 / 1.05, double.Parse(message.Split(' ').Last()), 6);
        }

        [Fact]
        public void RegisterWithAWrongCodeLeavesTheProductUnregistered()
        {
            FrontPage page = Start();
            // A code that does not match the key shown is refused, and the gated AER button that
            // follows still reports the product unregistered.
            Type(page, "textBoxSuppliedCode", "12345-00000");
            Assert.StartsWith("Please email", ClickForMessage(page, "buttonRegister"));
            Assert.Equal("Necessary to register product", ClickForMessage(page, "buttonCalculateAER"));
        }

        [Fact]
        public void AboutNamesTheProgramAndItsVersion()
        {
            FrontPage page = Start();
            string about = ClickForMessage(page, "buttonAbout");
            Assert.Contains("Application Name:  AccountancySoftware", about);
            // Only the leading three parts of the version are fixed; the fourth may vary.
            Assert.Contains("1.9.0.", about);
        }

        [Fact]
        public void CopyPutsTheKeyOnTheClipboard()
        {
            FrontPage page = Start();
            Assert.Empty(Click(page, "buttonCopyToClipBoard"));
            // The click itself shows no message; the clipboard must then hold exactly the label's
            // text.
            Assert.Equal(Get<Label>(page, "labelRegistrationKeyValue").Text, Clipboard.GetText());
        }

        [Fact]
        public void ArchiveWorkWritesTheInvestmentsGrid()
        {
            FrontPage page = Start();
            Type(page, "textBoxArchiveDirectory", m_archive);
            DataGridView investments = Get<DataGridView>(page, "dataGridViewInvestments");
            investments.Rows.Add("2020", "100");
            investments.Rows.Add("2021", "250");
            Assert.Equal("Your work is archived within {0}.", ClickForMessage(page, "buttonArchiveWork"));
            // One line per grid row, its cells joined by commas, written to FlexGridArchive.txt in
            // the typed directory.
            Assert.Equal(new[] { "2020,100", "2021,250" }, File.ReadAllLines(Path.Combine(m_archive, "FlexGridArchive.txt")));
        }

        [Fact]
        public void ClosingARegisteredWindowSavesWhatTheNextStartShows()
        {
            FrontPage page = Start();
            // The archive directory is typed as well, so that the registered close keeps its files
            // in this test's temporary folder.
            Type(page, "textBoxArchiveDirectory", m_archive, "textBoxInitialPrincipal2", "123456", "textBoxLevelQuote", "6.5");
            Get<DataGridView>(page, "dataGridViewInvestments").Rows.Add("2019", "500");
            FrontPage next = CloseRegisteredAndStart(page);
            Assert.Equal("123456", Get<TextBox>(next, "textBoxInitialPrincipal2").Text);
            // The principal typed on one tab comes back in both principal boxes after the restart,
            // so one saved value feeds both.
            Assert.Equal("123456", Get<TextBox>(next, "textBoxInitialPrincipal3").Text);
            Assert.Equal("6.5", Get<TextBox>(next, "textBoxLevelQuote").Text);
            DataGridView investments = Get<DataGridView>(next, "dataGridViewInvestments");
            // Grid rows are saved too; column 1 holds the amount.
            Assert.Equal("500", investments.Rows[0].Cells[1].Value);
            // The saved language list still starts with the default row.
            Assert.Equal("en-GB", Get<DataGridView>(next, "dataGridViewWorkingLanguage").Rows[0].Cells[2].Value);
        }

        private static double NumberBefore(string message, string suffix)
        {
            // Assumes the message ends with suffix without checking; for a message ending "...
            // 4.87%" and suffix "%", it parses 4.87, the word after the last space.
            string text = message.Substring(0, message.Length - suffix.Length);
            return double.Parse(text.Substring(text.LastIndexOf(' ') + 1));
        }

        [Fact]
        public void ChoosingALanguageNeedsExactlyOneToggledRow()
        {
            FrontPage page = Start();
            DataGridView languages = Get<DataGridView>(page, "dataGridViewWorkingLanguage");
            // Column 4 of the language grid is the toggle; with none set the button refuses.
            Assert.Equal("One language must be toggled.", ClickForMessage(page, "buttonLanguage"));
            languages.Rows[0].Cells[4].Value = true;
            languages.Rows[1].Cells[4].Value = true;
            Assert.Equal("Only one language must be toggled.", ClickForMessage(page, "buttonLanguage"));

            languages.Rows[0].Cells[4].Value = false;
            // Row 1 is taken to be US English: choosing it sets the thread's UI culture and the
            // private cultureName field to en-US.
            Assert.Equal("The language selected is English.", ClickForMessage(page, "buttonLanguage"));
            Assert.Equal("en-US", System.Threading.Thread.CurrentThread.CurrentUICulture.Name);
            Assert.Equal("en-US", Field<string>(page, "cultureName"));

            // A row whose code is no culture leaves the working language as it was, and a
            // registered close saves that one, so the next start restores all.
            Type(page, "textBoxLanguage", "Nowhere", "textBoxMSCountryCodeToAdd", "xx-QQ", "textBoxInitialPrincipal2", "123456");
            Assert.Equal("Language added.", ClickForMessage(page, "buttonAddLanguage"));
            languages.Rows[1].Cells[4].Value = false;
            languages.Rows.Cast<DataGridViewRow>().Single(r => "xx-QQ".Equals(r.Cells[2].Value)).Cells[4].Value = true;
            // xx-QQ is not a culture the runtime knows, so setting it fails with a message and
            // cultureName stays en-US.
            Assert.StartsWith(" Problem setting working language:", ClickForMessage(page, "buttonLanguage"));
            Assert.Equal("en-US", Field<string>(page, "cultureName"));
            Type(page, "textBoxArchiveDirectory", m_archive);
            FrontPage next = CloseRegisteredAndStart(page);
            // Closing while registered saved the registration too, so the next start offers
            // un-registering.
            Assert.Equal("Key to un-register", Get<Label>(next, "labelRegistrationKey").Text);
            Assert.Equal("123456", Get<TextBox>(next, "textBoxInitialPrincipal2").Text);
        }

        [Fact]
        public void AddingAndRemovingALanguage()
        {
            FrontPage page = Start();
            DataGridView languages = Get<DataGridView>(page, "dataGridViewWorkingLanguage");
            // The four text boxes fill the first four columns of the new row: language, country,
            // culture code and the other language code.
            Type(page, "textBoxLanguage", "Dutch", "textBoxCountryToAdd", "Netherlands", "textBoxMSCountryCodeToAdd", "nl-NL", "textBoxGoogleLanguageCode", "nl");
            Assert.Equal("Language added.", ClickForMessage(page, "buttonAddLanguage"));
            DataGridViewRow added = languages.Rows.Cast<DataGridViewRow>().Single(r => "nl-NL".Equals(r.Cells[2].Value));
            Assert.Equal(new object[] { "Dutch", "Netherlands", "nl-NL", "nl" }, added.Cells.Cast<DataGridViewCell>().Take(4).Select(c => c.Value));

            int rows = languages.Rows.Count;
            // Removal acts on the toggled row; exactly one row should go and no nl-NL row remain.
            added.Cells[4].Value = true;
            Assert.Equal("Language removed.", ClickForMessage(page, "buttonRemoveLanguage"));
            Assert.Equal(rows - 1, languages.Rows.Count);
            Assert.DoesNotContain(languages.Rows.Cast<DataGridViewRow>(), r => "nl-NL".Equals(r.Cells[2].Value));
        }

        [Fact]
        public void UnregisteringStopsTheCalculationsAndShowsTheKeyAgain()
        {
            FrontPage page = Start();
            SetRegistered(page, "yes");
            // Blanked first so the later NotEmpty proves unregistering wrote the key back.
            Get<Label>(page, "labelRegistrationKeyValue").Text = "";
            Assert.Equal("Product is unregistered.", ClickForMessage(page, "buttonUnRegister"));
            Assert.Equal("Key to register", Get<Label>(page, "labelRegistrationKey").Text);
            Assert.NotEmpty(Get<Label>(page, "labelRegistrationKeyValue").Text);
            // Once unregistered, the gated calculations refuse again.
            Assert.Equal("Necessary to register product", ClickForMessage(page, "buttonCalculateFinalPrincipal"));
        }

        [Fact]
        public void FinalPrincipalAndSimpleAerOfTypedValues()
        {
            FrontPage page = Start();
            SetRegistered(page, "yes");
            Type(page, "textBoxInitialValue", "1000", "textBoxInvestmentReturn4", "10", "textBoxTimePeriod", "2", "textBoxRedemptionValue", "");
            // 1000 at 10% for 2 periods compounds to 1000 * 1.1 * 1.1 = 1210.
            Assert.Equal(1210.0, double.Parse(ClickForMessage(page, "buttonCalculateFinalPrincipal").Split(' ').Last()), 9);
            // With the redemption value blank the simple AER has nothing to compare against and
            // says so.
            Assert.StartsWith("The current value, or the current redemption value must be provided.", ClickForMessage(page, "buttonCalculateSimpleAER"));

            Type(page, "textBoxRedemptionValue", "1210");
            string aer = ClickForMessage(page, "buttonCalculateSimpleAER");
            Assert.StartsWith("Rate of return.", aer);
            // Cut down to two decimals as the fine details' AER is.
            Assert.InRange(NumberBefore(aer, "%"), 9.99, 10.0);

            // "ten" does not parse as a number, so the final principal has no starting value.
            Type(page, "textBoxInitialValue", "ten");
            Assert.StartsWith("Either current, or redemption, or initial value must be provided.", ClickForMessage(page, "buttonCalculateFinalPrincipal"));
            Type(page, "textBoxInitialValue", "1000", "textBoxTimePeriod", "");
            // Blanking the period alone gives its own message before any rate is worked out.
            Assert.StartsWith("The time period concerning investment", ClickForMessage(page, "buttonCalculateSimpleAER"));
        }

        [Fact]
        public void ABlankYearsUntilDeathShowsItsOwnMessage()
        {
            FrontPage page = Start();
            SetRegistered(page, "yes");
            // A single space counts as blank just as an empty box does; each of the three buttons
            // checks its own tab's box.
            Type(page, "textBoxYearsUntillDeath", " ", "textBoxYearsUntillDeath2", "");
            Assert.Equal("Years until death must be given.", ClickForMessage(page, "buttonCalculatePrincipalRequired"));
            Assert.Equal("Years until death must be given.", ClickForMessage(page, "buttonCalculateInitialAnnualIncome"));
            Assert.Equal("Years until death must be given.", ClickForMessage(page, "buttonContourInvestment_Income"));
        }

        private static T Field<T>(object owner, string name)
        {
            // GetField returns null for a missing name, which then throws on GetValue rather than
            // returning a default.
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// The contour plot that a click opened, as its Graph draws it.
        /// </summary>
        private static Chart2D OpenedContour(FrontPage page, string button)
        {
            // Counting forms before and after proves the click opened exactly one new GraphForm;
            // Last assumes the newest form is listed last.
            int before = Application.OpenForms.OfType<GraphForm>().Count();
            Assert.Empty(Click(page, button));
            GraphForm graph = Application.OpenForms.OfType<GraphForm>().Last();
            Assert.Equal(before + 1, Application.OpenForms.OfType<GraphForm>().Count());
            // The chart object is kept and its fields read after the form is closed.
            Chart2D chart = graph.chart;
            graph.Close();
            return chart;
        }

        [Fact]
        public void SimpleInterestContourForAStartAndEndInOneYear()
        {
            FrontPage page = Start();
            Type(page, "comboBoxInvestmentDay", "1", "comboBoxInvestmentMonth", "March", "textBoxInvestmentYear", "2020", "textBoxInvestmentAmount", "100",
                "comboBoxEndDay", "1", "comboBoxEndMonth", "September", "textBoxEndYear", "2020", "textBoxEndAmount", "110",
                "textBoxMinEndAmount", "100", "textBoxMaxEndAmount", "120", "textBoxNumberOfContours", "5");
            // Dates run from 1 March to 1 September 2020, with end amounts between 100 and 120 in
            // 5 contours.
            Chart2D chart = OpenedContour(page, "buttonContourPlot");
            // One redemption date a month, March to September.
            Matrix z = Field<Matrix>(chart, "m_matrixToPlot");
            // March through September inclusive is 7 monthly dates.
            Assert.Equal(7, z.Nrows);
            // The date runs across and the price up: the cell of June (92 days from March) and
            // the fifth price holds that price's simple rate over those days.
            double price = Field<Vector>(chart, "m_dataY")[5];
            // Prices step by (120 - 100) / 7, so index 5 is 100 + 5 * 20 / 7, about 114.29.
            Assert.Equal(100.0 + 5 * 20.0 / 7, price, 9);
            // March to June is 31 + 30 + 31 = 92 days. The rate 10000 * 14.2857 / 25.2055 is about
            // 5667.7, which (int) cuts to 5667, giving 56.67 after dividing by 100.
            Assert.Equal((int)(100.0 * 100.0 * (price - 100.0) / (100.0 * 92 / 365.0)) / 100.0, z[5, 3], 9);
        }

        [Fact]
        public void InvestmentReturnAnnualIncomeContourTakesEachCellFromItsAxes()
        {
            FrontPage page = Start();
            Type(page, "textBoxYearsUntillDeath", "1", "textBoxYearsUntillRetirement", "0", "textBoxInitialAnnualPensionIncome", "0",
                "textBoxRateOfInflation", "0", "textBoxInvestmentReturn", "5", "textBoxInitialAnnualIncome", "1000",
                "comboBoxPrincipalRequiredParameters", "InvestmentReturnAnnualIncome",
                "textBoxFirstParameterRangeMin", "1", "textBoxFirstParameterRangeMax", "11",
                "textBoxSecondParameterRangeMin", "1000", "textBoxSecondParameterRangeMax", "2000");
            Chart2D chart = OpenedContour(page, "buttonContourInvestment_Income");
            Matrix z = Field<Matrix>(chart, "m_matrixToPlot");
            Vector returns = Field<Vector>(chart, "m_dataX"), incomes = Field<Vector>(chart, "m_dataY");
            // The return range typed in percent, 1 to 11, arrives as fractions, so the first is
            // 0.01.
            Assert.Equal(0.01, returns[0], 12);
            Assert.Equal(1000.0, incomes[0], 12);
            // One year's income drawn after a year's return: income / (1 + return).
            foreach (int row in new[] { 0, 7, 49 })
                foreach (int col in new[] { 0, 20, 49 })
                    Assert.Equal(incomes[row] / (1.0 + returns[col]), z[row, col], 6);
        }

        [Fact]
        public void InitialAnnualIncomeAndYearsUntilTheMoneyRunsOut()
        {
            FrontPage page = Start();
            SetRegistered(page, "yes");
            Type(page, "textBoxYearsUntillDeath2", "2", "textBoxYearsUntillRetirement2", "0", "textBoxInitialAnnualPensionIncome2", "0",
                "textBoxRateOfInflation2", "0", "textBoxInvestmentReturn2", "5", "textBoxInitialPrincipal2", "1000");
            // (1000 * 1.05 - c) * 1.05 = c gives c = 1102.5 / 2.05.
            Assert.Equal(1102.5 / 2.05, double.Parse(ClickForMessage(page, "buttonCalculateInitialAnnualIncome").Split(' ').Last()), 6);

            Type(page, "textBoxYearsUntillDeath3", "10", "textBoxYearsUntillRetirement3", "0", "textBoxInitialAnnualIncome3", "1000",
                "textBoxInitialAnnualPensionIncome3", "0", "textBoxRateOfInflation3", "0", "textBoxInvestmentReturn3", "0", "textBoxInitialPrincipal3", "3500");
            // At 0% return, 3500 pays three full years of 1000 and part of a fourth, reported as 4
            // years.
            Assert.EndsWith("collected. 4 years (approximately)", ClickForMessage(page, "buttonCalculateYearsUntillMoneyRunsOut"));

            // A principal that lasts all ten years gets the message that says so.
            Type(page, "textBoxInitialPrincipal3", "20000");
            // Reads the private ResourceManager so the expected text is whatever the current
            // culture's resources hold.
            System.Resources.ResourceManager rm = (System.Resources.ResourceManager)typeof(FrontPage).GetField("rm", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);
            // 20000 covers all ten years of 1000 at 0%, so the money never runs out within the
            // span.
            Assert.Equal(rm.GetString("yearsMoneyRunoutfirst"), ClickForMessage(page, "buttonCalculateYearsUntillMoneyRunsOut"));
        }

        [Fact]
        public void AerOfTheInvestmentsGridAndTheYearlyAmountToSave()
        {
            FrontPage page = Start();
            SetRegistered(page, "yes");
            Get<DataGridView>(page, "dataGridViewInvestments").Rows.Add("2020", "100");
            Type(page, "textBoxCurrentValue2", "110");
            // The grid's single investment of 100 against a current value of 110 is expected to
            // give 10%, to three decimals.
            Assert.Equal(10.0, NumberBefore(ClickForMessage(page, "buttonCalculateAER"), "%"), 3);

            // 100 saved at the start of the one year grows to 105 at 5%.
            Type(page, "textBoxRedemptionValue", "105", "textBoxAER", "5", "textBoxTimePeriod", "1");
            // Saving 100 at the start of one year at 5% reaches 100 * 1.05 = 105.
            Assert.Equal("Yearly amount to save is 100", ClickForMessage(page, "buttonYearlyInvestment"));
        }

        [Fact]
        public void FineDetailsAssessBondCouponsAndEquityDividends()
        {
            FrontPage page = Start();
            Type(page, "comboBoxInvestmentDay", "1", "comboBoxInvestmentMonth", "January", "textBoxInvestmentYear", "2020", "textBoxInvestmentAmount", "100",
                "comboBoxEndDay", "1", "comboBoxEndMonth", "January", "textBoxEndYear", "2022", "textBoxEndAmount", "100",
                "comboBoxSecuritySelection", "Bond", "comboBoxAssessmentType", "AER",
                "comboBoxCoupon1Day", "1", "comboBoxCoupon1Month", "July", "textBoxCoupon1Amount", "5");
            // Coupons of 5 in July 2020 and July 2021 make 110 from 100 over 731 days.
            Assert.Equal("Assessment (Annual equivalent rate) 4.87%", ClickForMessage(page, "buttonAER"));

            Type(page, "textBoxEndYear", "2021", "comboBoxSecuritySelection", "Equity", "comboBoxAssessmentType", "SIR");
            DataGridView dividends = Get<DataGridView>(page, "dataGridViewEquities");
            dividends.Rows.Add("1", "June", "2020", "4");
            dividends.Rows.Add("1", "December", "2020", "6");
            // 10 of dividends on 100 over 366 days.
            Assert.Equal("Assessment (Simple interest rate) 9.97%", ClickForMessage(page, "buttonAER"));

            // The same bond's SIR, and its DCF at 5%, where each coupon counts only discounted.
            Type(page, "textBoxEndYear", "2022", "comboBoxSecuritySelection", "Bond");
            // Simple rate on the same 10 over 731 days is 10 * 365 / 731, about 4.99%.
            Assert.Equal("Assessment (Simple interest rate) 4.99%", ClickForMessage(page, "buttonAER"));
            Type(page, "comboBoxAssessmentType", "DCF", "textBoxDiscountRate", "5");
            Assert.Equal("Assessment (Discounted cash flow rate) 4.68%", ClickForMessage(page, "buttonAER"));

            // With no coupon in range, no interest accrues.
            Type(page, "comboBoxAssessmentType", "SIR", "textBoxCoupon1Amount", "");
            Get<CheckBox>(page, "checkBoxAccruedInterest").Checked = true;
            // With the coupon amount blank, accrued interest being on still gives a 0% rate.
            Assert.Equal("Assessment (Simple interest rate) 0%", ClickForMessage(page, "buttonAER"));
        }

        [Fact]
        public void TheFourAnnuityCalculations()
        {
            FrontPage page = Start();
            Type(page, "textBoxLevelQuote", "5", "comboBoxAnnuityType", "Level");
            // A level quote of 5% returns 100 of principal in 100 / 5 = 20 years.
            Assert.Equal("Level annuity pays out principal in 20 years", ClickForMessage(page, "buttonYearsToRecoupCapital"));

            Type(page, "textBoxLevelQuote", "6", "textBoxEscalatorQuote", "4", "textBoxEscalator", "3");
            Assert.Equal("The yearly payout of the two are the same after 13 years", ClickForMessage(page, "buttonTimeYearlyPayoutIsTheSame"));
            Assert.Equal("The total payout of the escalator is greater than the level after 27 years", ClickForMessage(page, "buttonTimeTotalPayoutIsTheSame"));

            Type(page, "comboBoxAnnuityType", "Escalator", "textBoxDurationOfAnnuity", "10");
            // Payments of 4 rising by 3% a year sum over 10 years to 4 * (1.03 ^ 10 - 1) / 0.03,
            // about 45.86.
            Assert.Equal("Escalator pays out 45.86 in 10 years", ClickForMessage(page, "buttonAmountPaidBack"));
        }
    }
}
