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
        private const string SavedValues = "SOFTWARE\\AccountancySoftware";
        private readonly List<FrontPage> m_pages = new List<FrontPage>();
        private readonly string m_archive = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        public AccountancySoftwareTests()
        {
            Registry.CurrentUser.DeleteSubKeyTree(SavedValues, false);
            Directory.CreateDirectory(m_archive);
        }

        public void Dispose()
        {
            // Closing an unregistered window forgets the saved values.
            foreach (FrontPage page in m_pages)
            {
                SetRegistered(page, "no");
                Ui.Modal(() => page.Close());
                page.Dispose();
            }
            Registry.CurrentUser.DeleteSubKeyTree(SavedValues, false);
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
            Assert.Empty(messages);
            m_pages.Add(page);
            return page;
        }

        private static void SetRegistered(FrontPage page, string registered)
        {
            typeof(FrontPage).GetField("productRegistered", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(page, registered);
        }

        private static T Get<T>(FrontPage page, string name) where T : Control
        {
            return Ui.Find<T>(page, name);
        }

        private static void Type(FrontPage page, params string[] namesAndTexts)
        {
            for (int i = 0; i < namesAndTexts.Length; i += 2)
                Get<Control>(page, namesAndTexts[i]).Text = namesAndTexts[i + 1];
        }

        /// <summary>
        /// Shows the tab that holds the button, clicks it and returns the messages it shows.
        /// </summary>
        private static List<string> Click(FrontPage page, string button)
        {
            Button b = Get<Button>(page, button);
            Control parent = b.Parent;
            while (!(parent is TabPage)) parent = parent.Parent;
            ((TabControl)parent.Parent).SelectedTab = (TabPage)parent;
            Ui.Pump(50);
            return Ui.Modal(() => b.PerformClick());
        }

        private static string ClickForMessage(FrontPage page, string button)
        {
            return Click(page, button).Single();
        }

        [Fact]
        public void StartCaptionsTheWindowFillsTheLanguagesAndShowsTheKey()
        {
            FrontPage page = Start();
            Assert.Equal("Save Work", Get<TabPage>(page, "tabPageSave").Text);
            Assert.Equal("Calculate Yrs Until Money Runs Out", Get<Button>(page, "buttonCalculateYearsUntillMoneyRunsOut").Text);
            DataGridView languages = Get<DataGridView>(page, "dataGridViewWorkingLanguage");
            Assert.Equal("en-GB", languages.Rows[0].Cells[2].Value);
            Assert.True(languages.Rows.Count > 2);
            string productId = (string)Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Windows NT\CurrentVersion").GetValue("ProductId");
            string key = Get<Label>(page, "labelRegistrationKeyValue").Text;
            // The key is the product id with its digits permuted.
            Assert.Equal(productId.Length, key.Length);
            Assert.Equal(productId.Where(c => !char.IsDigit(c)), key.Where(c => !char.IsDigit(c)));
            Assert.Equal("Key to register", Get<Label>(page, "labelRegistrationKey").Text);
        }

        [Fact]
        public void PrincipalRequiredNeedsRegistrationThenShowsThePrincipal()
        {
            FrontPage page = Start();
            Type(page, "textBoxYearsUntillDeath", "1", "textBoxYearsUntillRetirement", "0", "textBoxInitialAnnualPensionIncome", "0",
                "textBoxRateOfInflation", "0", "textBoxInvestmentReturn", "5", "textBoxInitialAnnualIncome", "1000");
            Assert.Equal("Necessary to register product", ClickForMessage(page, "buttonCalculatePrincipalRequired"));

            SetRegistered(page, "yes");
            string message = ClickForMessage(page, "buttonCalculatePrincipalRequired");
            // One year of 1000 drawn after 5% growth needs 1000 / 1.05.
            Assert.StartsWith("Principal needed.", message);
            Assert.Equal(1000 / 1.05, double.Parse(message.Split(' ').Last()), 6);
        }

        [Fact]
        public void RegisterWithAWrongCodeLeavesTheProductUnregistered()
        {
            FrontPage page = Start();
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
            Assert.Contains("1.9.0.", about);
        }

        [Fact]
        public void CopyPutsTheKeyOnTheClipboard()
        {
            FrontPage page = Start();
            Assert.Empty(Click(page, "buttonCopyToClipBoard"));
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
            Assert.Equal(new[] { "2020,100", "2021,250" }, File.ReadAllLines(Path.Combine(m_archive, "FlexGridArchive.txt")));
        }

        [Fact]
        public void ClosingARegisteredWindowSavesWhatTheNextStartShows()
        {
            FrontPage page = Start();
            SetRegistered(page, "yes");
            Type(page, "textBoxArchiveDirectory", m_archive, "textBoxInitialPrincipal2", "123456", "textBoxLevelQuote", "6.5");
            Get<DataGridView>(page, "dataGridViewInvestments").Rows.Add("2019", "500");
            m_pages.Remove(page);
            Assert.Empty(Ui.Modal(() => page.Close()));
            page.Dispose();

            FrontPage next = Start();
            Assert.Equal("123456", Get<TextBox>(next, "textBoxInitialPrincipal2").Text);
            Assert.Equal("123456", Get<TextBox>(next, "textBoxInitialPrincipal3").Text);
            Assert.Equal("6.5", Get<TextBox>(next, "textBoxLevelQuote").Text);
            DataGridView investments = Get<DataGridView>(next, "dataGridViewInvestments");
            Assert.Equal("500", investments.Rows[0].Cells[1].Value);
            Assert.Equal("en-GB", Get<DataGridView>(next, "dataGridViewWorkingLanguage").Rows[0].Cells[2].Value);
        }
    }
}
