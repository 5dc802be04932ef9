/*
 * Restores the front page from the current user's registry and from archive files at start, and
 * saves it back when the form closes. At Load the culture and resources are set first, then each
 * saved value is copied into one or more boxes, and the investment, equities and language grids
 * are read from files in the archive directory. At closing a registered product writes the grids
 * back and stores every value, while an unregistered one has its registry subkey deleted.
 * Registration compares a typed code with the machine's ProductId after both pass through
 * DecodeKey, a digit-by-digit permutation. productRegistered, cultureName, culture, nfi,
 * languageSelected and firstInvocation are shared between Load, FormClosing and the button
 * handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using DrabeNo;
using Microsoft.Win32;
using System.Resources;
using System.Globalization;

namespace AccountancySoftware
{
    public partial class FrontPage : Form
    {

        /// <summary>
        /// Runs once when the form loads. Every step sits in one try, so an exception part way
        /// through shows its message and leaves the boxes after that point with whatever text they
        /// had before.
        /// </summary>
        private void FrontPage_Load(object sender, EventArgs e)
        {
            // try block added 21 September 2021
            StreamReader sr               = null;

            try
            {
            string archiveDirectory = "";
            string principal = "";
            string initialAnnualIncome = "";
            string rateOfInflation = "";
            string rateOfInvestmentReturn = "";
            string yearsToRetirement = "";
            string yearsToDeath = "";
            string pension = "";
            string currentValue = "";
            string initialValue = "";
            string csvTimePeriod = "";

            Microsoft.Win32.RegistryKey key = null;

            // CreateSubKey opens the subkey or creates it empty on a first run, so the else branch
            // below is taken only when it returns null.
            key = Registry.CurrentUser.CreateSubKey("SOFTWARE\\AccountancySoftware");
            

            if (key != null)
            {
                    // here, the language is set. 21 September 2021
                    // this code block added 16 Sptember 2021
                    string currentCultureName = getRegistryKeyValue(key, "AccountancySoftwareCulture");

                    // A missing or blank stored culture falls back to en-GB, so the CultureInfo
                    // constructor below always gets a name.
                    if (string.IsNullOrWhiteSpace(currentCultureName))
                    {
                        currentCultureName = "en-GB";
                    }


                        cultureName = currentCultureName;


                    // next two lines added 21 September 2021.
                    culture     = new System.Globalization.CultureInfo(cultureName);
                        // nfi is set only on this path and in buttonLanguage_Click; the else
                        // branch below leaves it as it was.
                        nfi     = culture.NumberFormat;

                    // This is the first place culture name is set in the application 16 September 2021
                    languageSelected = getRegistryKeyValue(key, "AccountancySoftwareLanguageSelected");

                    // buttonLanguage_Click makes the same two calls in the same order when the
                    // user changes the working language.
                    setupResourceManager(culture);   // 16 September 2021;
                labelControlsOfFrontPageOfApplication(); // 16 September 2021

                    // firstInvocation only decides, further down, whether a failed grid load is
                    // reported; FormClosing sets it to "no".
                    firstInvocation     = getRegistryKeyValue(key, "AccountancySoftwareFirstInvocation");
                    archiveDirectory    = getRegistryKeyValue(key, "AccountancySoftwareArchiveDirectory");
                    // labelControlsOfPrincipalNeededTab and labelControlsOfInitialAnnualIncomeTab
                    // below write default numbers into several of these boxes, so any labelling
                    // pass has to run before these reads or it would replace the saved values.
                    textBoxArchiveDirectory.Text = archiveDirectory;
                principal       = getRegistryKeyValue(key, "AccountancySoftwarePrincipal");
                // One stored value fills matching boxes on several tabs, but FormClosing saves
                // only one box of each group, so an edit made in any other copy is lost at close.
                textBoxInitialPrincipal2.Text = principal;
                textBoxInitialPrincipal3.Text = principal;

                initialAnnualIncome = getRegistryKeyValue(key, "AccountancySoftwareInitialAnnualIncome");
                textBoxInitialAnnualIncome.Text = initialAnnualIncome;
                textBoxInitialAnnualIncome3.Text = initialAnnualIncome;

                rateOfInflation     = getRegistryKeyValue(key, "AccountancySoftwareRateOfInflation");
                textBoxRateOfInflation.Text = rateOfInflation;
                textBoxRateOfInflation2.Text = rateOfInflation;
                textBoxRateOfInflation3.Text = rateOfInflation;
                
                rateOfInvestmentReturn = getRegistryKeyValue(key, "AccountancySoftwareInvestmentreturn");
                textBoxInvestmentReturn.Text = rateOfInvestmentReturn;
                textBoxInvestmentReturn2.Text = rateOfInvestmentReturn;
                textBoxInvestmentReturn3.Text = rateOfInvestmentReturn;
                textBoxInvestmentReturn4.Text = rateOfInvestmentReturn;

                yearsToRetirement    = getRegistryKeyValue(key, "AccountancySoftwareYearsToRetirement");
                textBoxYearsUntillRetirement.Text = yearsToRetirement;
                textBoxYearsUntillRetirement2.Text = yearsToRetirement;
                textBoxYearsUntillRetirement3.Text = yearsToRetirement;

                 yearsToDeath        = getRegistryKeyValue(key, "AccountancySoftwareYearsToDeath");
                textBoxYearsUntillDeath.Text = yearsToDeath;
                textBoxYearsUntillDeath2.Text = yearsToDeath;
                textBoxYearsUntillDeath3.Text = yearsToDeath;

                pension = getRegistryKeyValue(key, "AccountancySoftwareInitialPension");
                textBoxInitialAnnualPensionIncome.Text  = pension;
                textBoxInitialAnnualPensionIncome2.Text = pension;
                textBoxInitialAnnualPensionIncome3.Text = pension;

                    // next four lines added 13 January 2021 
                    textBoxFirstParameterRangeMin.Text  = getRegistryKeyValue(key, "AccountancySoftwareFirstParameterMin");
                    textBoxFirstParameterRangeMax.Text  = getRegistryKeyValue(key, "AccountancySoftwareFirstParameterMax");
                    textBoxSecondParameterRangeMin.Text = getRegistryKeyValue(key, "AccountancySoftwareSecondParameterMin");
                    textBoxSecondParameterRangeMax.Text = getRegistryKeyValue(key, "AccountancySoftwareSecondParameterMax");
                    // eof


                currentValue = getRegistryKeyValue(key, "AccountancySoftwareCurrentValue2");
                // currentValue is reused: first for the CurrentValue2 setting, then for
                // CurrentValue3, which goes into textBoxRedemptionValue.
                textBoxCurrentValue2.Text = currentValue ;

                    currentValue = getRegistryKeyValue(key, "AccountancySoftwareCurrentValue3");
                    textBoxRedemptionValue.Text = currentValue;

                    initialValue         = getRegistryKeyValue(key, "AccountancySoftwareInitialValue");
                textBoxInitialValue.Text = initialValue;

                    csvTimePeriod        = getRegistryKeyValue(key, "AccountancySoftwareTimePeriod");
                textBoxTimePeriod.Text = csvTimePeriod;

                productRegistered = getRegistryKeyValue(key, "AccountancySoftwareRegistered");


                    string strLanguage = getRegistryKeyValue(key, "AccountancySoftwareLanguageToAdd");
                    textBoxLanguage.Text = strLanguage;

                    string strCountry = getRegistryKeyValue(key, "AccountancySoftwareCountryToAdd");
                    textBoxCountryToAdd.Text = strCountry;

                    string strMSCountry = getRegistryKeyValue(key, "AccountancySoftwareMSCountryCodeToAdd");
                    textBoxMSCountryCodeToAdd.Text = strMSCountry;

                    string strGoogleLanguageCode = getRegistryKeyValue(key, "AccountancySoftwareGoogleLangaugeCodeToAdd");
                    textBoxGoogleLanguageCode.Text = strGoogleLanguageCode;

                    // 29 November 2021
                    textBoxAER.Text = getRegistryKeyValue(key, "AccountancySoftware");

                    comboBoxInvestmentDay.Text   = getRegistryKeyValue(key, "AccountancySoftwareStartDay");
                    comboBoxInvestmentMonth.Text = getRegistryKeyValue(key, "AccountancySoftwareStartMonth");
                    textBoxInvestmentYear.Text   = getRegistryKeyValue(key, "AccountancySoftwareStartYear");
                    textBoxInvestmentAmount.Text = getRegistryKeyValue(key, "AccountancySoftwareInvestment");

                    comboBoxEndDay.Text   = getRegistryKeyValue(key, "AccountancySoftwareEndDay");
                    comboBoxEndMonth.Text = getRegistryKeyValue(key, "AccountancySoftwareEndMonth");
                    textBoxEndYear.Text   = getRegistryKeyValue(key, "AccountancySoftwareEndYear");
                    textBoxEndAmount.Text = getRegistryKeyValue(key, "AccountancySoftwareEndAmount");

                    comboBoxCoupon1Day.Text   = getRegistryKeyValue(key, "AccountancySoftwareCoupon1Day");
                    comboBoxCoupon1Month.Text = getRegistryKeyValue(key, "AccountancySoftwareCoupon1Month");
                    // The coupon amount value names are spelled exactly as FormClosing writes
                    // them; a change to either side alone would stop the amount coming back.
                    textBoxCoupon1Amount.Text = getRegistryKeyValue(key, "AccountsncySoftwareCoupon1Amount");

                    comboBoxCoupon2Day.Text   = getRegistryKeyValue(key, "AccountancySoftwareCoupon2Day");
                    comboBoxCoupon2Month.Text = getRegistryKeyValue(key, "AccountancySoftwareCoupon2Month");
                    textBoxCoupon2Amount.Text = getRegistryKeyValue(key, "AccountsncySoftwareCoupon2Amount");

                    comboBoxCoupon3Day.Text   = getRegistryKeyValue(key, "AccountancySoftwareCoupon3Day");
                    comboBoxCoupon3Month.Text = getRegistryKeyValue(key, "AccountancySoftwareCoupon3Month");
                    textBoxCoupon3Amount.Text = getRegistryKeyValue(key, "AccountsncySoftwareCoupon3Amount");

                    comboBoxCoupon4Day.Text   = getRegistryKeyValue(key, "AccountancySoftwareCoupon4Day");
                    comboBoxCoupon4Month.Text = getRegistryKeyValue(key, "AccountancySoftwareCoupon4Month");
                    textBoxCoupon4Amount.Text = getRegistryKeyValue(key, "AccountsncySoftwareCoupon4Amount");

                    textBoxMaxEndAmount.Text      = getRegistryKeyValue(key, "AccountancySoftwareMaxEndAmount");
                    textBoxMinEndAmount.Text      = getRegistryKeyValue(key, "AccountancySoftwareMinEndAmount");
                    textBoxNumberOfContours.Text  = getRegistryKeyValue(key, "AccountancySoftwareNumberOfContours");

                    textBoxLevelQuote.Text        = getRegistryKeyValue(key, "AccountancySoftwareLevelQuote");
                    textBoxEscalatorQuote.Text    = getRegistryKeyValue(key, "AccountancySoftwareEscalatorQuote");
                    textBoxEscalator.Text         = getRegistryKeyValue(key, "AccountancySoftwareEscalator");
                    comboBoxAnnuityType.Text      = getRegistryKeyValue(key, "AccountancySoftwareAnnuityType");
                    textBoxDurationOfAnnuity.Text = getRegistryKeyValue(key, "AccountancySoftwareDurationOfAnnuity");

                }
            else
            {
                // Without a key no saved values are read: the language counts as not chosen and
                // defaultCulture is used for resources and labels.
                languageSelected = "no";

                cultureName = defaultCulture;
               culture = new System.Globalization.CultureInfo(cultureName);

                setupResourceManager(culture);   //  16 September 2021;
                labelControlsOfFrontPageOfApplication(); // 16 September 2021
            }

            // this if block added 24 September 2019, to ensure that unregistered products cannot have any business calculation run.
            // this is a condition precedent for version 1.9.0 and onwards.
            if (productRegistered == "yes")
            {
                // A registered product shows no key and labels the key area as the one to
                // un-register with.
                labelRegistrationKeyValue.Text = "";
                labelRegistrationKey.Text = "Key to un-register";
            }
            else
            {
                // Any other value, including empty on a first run, shows the encoded machine key
                // the user must send to register.
                showKeyToRegister();
            }

                // these lines get data from flex grids and put them into GUI
                if (  !string.IsNullOrWhiteSpace(archiveDirectory) && archiveDirectory!= defaultFill)
                {
                    // A failed load is reported only when firstInvocation is exactly "no", that is
                    // after at least one registered close; on a first run the grid is just left
                    // empty.
                    if (!(loadApplicationData(archiveDirectory, flexGridArchive, dataGridViewInvestments)) && !string.IsNullOrEmpty(firstInvocation) && firstInvocation == "no")
                    {
                            MessageBox.Show(rm.GetString("regProblemLoadingInvFlexGrid"));
                    }
                    if(!(loadApplicationData(archiveDirectory, flexGridEquitiesArchive, dataGridViewEquities)) && !string.IsNullOrEmpty(firstInvocation) && firstInvocation == "no")
                    {
                        // Unlike the investments message this one is fixed English text, not taken
                        // from the resources.
                        MessageBox.Show("There was a problem loading " + flexGridEquitiesArchive);
                    }
                    // The language grid is the only one with a fallback: if its file cannot be
                    // read it is filled with the built-in startup languages, with no message.
                    if (!(loadApplicationData(archiveDirectory, flexGridLanguageArchive, dataGridViewWorkingLanguage)))
                    {
                        populateFlexGridWithStartupLanguages();
                    }
                    
                }
                else
                {
                    // With no archive directory set, or one equal to defaultFill, no files are
                    // read and only the language grid gets its startup list.
                    populateFlexGridWithStartupLanguages();
                }

            }

            catch (System.Exception excep)
            {
                // sr is declared null before the try and is not assigned anywhere in this method,
                // so this close is skipped.
                if (sr != null)
                {
                    sr.Close();
                }

                MessageBox.Show(excep.Message);
            }
        }       

        /// <summary>
        /// Rebuilds cultureNamesList as a new list each time, so earlier entries are dropped, then
        /// copies it into the working-language grid.
        /// </summary>
        private void populateFlexGridWithStartupLanguages()
        {
            cultureNamesList = new List<cultureNames>();

            setupLanguagesArray(cultureNamesList);

            addFlexGridCountryLanguageandCultureCodes(cultureNamesList, dataGridViewWorkingLanguage);
        }

        /// <summary>
        /// Blank or whitespace text is not written as empty: the resource string for
        /// lblValueMustBeProvided is stored instead, and Load will later put that text into the
        /// box.
        /// </summary>
        private void setRegistryKeyValue(ref Microsoft.Win32.RegistryKey key, string term, string value)
        {
            if (!string.IsNullOrWhiteSpace(value))
            {
                key.SetValue(term, value);
            }
            else
            {
                string strValue = rm2.GetString("lblValueMustBeProvided");
                key.SetValue(term, strValue);
            }
        }

        /// <summary>
        /// Same as setRegistryKeyValue except that blank text is stored as an empty string, so a
        /// box left blank comes back blank; FormClosing uses it only for the four coupon amounts.
        /// </summary>
        private void setRegistryKeyValueNULL(ref Microsoft.Win32.RegistryKey key, string term, string value)
        {
            if (!string.IsNullOrWhiteSpace(value))
            {
                key.SetValue(term, value);
            }
            else
            {
                string strValue = "";
                key.SetValue(term, strValue);
            }
        }

        // 5 March 2020
        private string FindByDisplayName(RegistryKey parentKey, string name)
        {
            // Looks through the direct subkeys of parentKey for one whose DisplayName equals name
            // and returns its InstallLocation, or an empty string when none does or an exception
            // occurs.
            string strFind = "";

            try
            {
                // https://stackoverflow.com/questions/23750451/how-to-display-all-fields-in-registry-uninstall-key

                string[] nameList = parentKey.GetSubKeyNames();

                if (parentKey != null)
                {
                    foreach (string keyName in parentKey.GetSubKeyNames())
                    {
                        using (RegistryKey subKey = parentKey.OpenSubKey(keyName))
                        {
                            String displayName = (String)subKey.GetValue("DisplayName");
                            String displayLocation = (String)subKey.GetValue("InstallLocation");

                            // Subkeys lacking either a DisplayName or an InstallLocation are
                            // skipped.
                            if (!string.IsNullOrEmpty(displayName) && !string.IsNullOrEmpty(displayLocation))
                            { 
                                // The match is exact and case-sensitive, and the loop keeps going
                                // after a match, so if several subkeys match, the last one in
                                // GetSubKeyNames order wins.
                                if (displayName == name)
                                {
                                    strFind = (String)subKey.GetValue("InstallLocation");
                                }
                            }
                        }
                    }
                }

                return strFind;
            }
            catch(System.Exception excep)
            {
                MessageBox.Show(excep.Message);

                return strFind;
            }
        }

        /// <summary>
        /// Counts the rows from the top whose first cell holds non-blank text and stops at the
        /// first row that does not; with first cells "A", "B", "" and "C" it returns 2, so rows
        /// after a blank one are not counted.
        /// </summary>
        private int getNumberOfNonEmptyRows(DataGridView dataGridView)  //21 September 2019
        {
            int rows = 0;

            while (true)
            {
                // The null test comes first so ToString is never called on an empty cell.
                if (dataGridView.Rows[rows].Cells[0].Value != null && !string.IsNullOrWhiteSpace(dataGridView.Rows[rows].Cells[0].Value.ToString()))
                {
                    rows++;
                }
                else
                {
                    break;
                }
            }

            return rows;
        }


        // returns true if the data is succesfully archived
        private bool archiveApplicationDataHelper(string pathString, DataGridView dataGridView)  //21 September 2019
        {
            // Writes the leading non-empty rows of one grid to pathString as comma-separated lines
            // and returns true after closing the writer.
            bool bitReturn = true;

            StreamWriter sw          = null;
            int numberOfCols = 1;

            // The column count depends on which grid is passed: 2 for investments, 4 for languages
            // and equities, 1 for any other grid. In the language grid, column 4 holds the tick
            // box read by getToggledLanguageRows, so the ticks are not written.
            if (dataGridView == dataGridViewInvestments)
            {
                numberOfCols = 2;
            }
            else if (dataGridView == dataGridViewWorkingLanguage)
            {
                numberOfCols = 4;
            }
            else if (dataGridView == dataGridViewEquities)
            {
                numberOfCols = 4;
            }

            // false means the file is overwritten, so each save replaces the whole archive rather
            // than adding to it.
            sw = new StreamWriter(pathString, false); // not in append mode

            if (sw != null)
            {
                // Only the rows counted by getNumberOfNonEmptyRows are written, so rows below a
                // blank first cell are not saved.
                int nonEmptyNumberOfRows = this.getNumberOfNonEmptyRows(dataGridView); // 25 September 2019

                // write out the rows
                for (int rowCounter = 0; rowCounter < nonEmptyNumberOfRows; rowCounter++)
                {
                    string stringWrite = "";

                    // write out the values in the row
                    for (int colCounter = 0; colCounter < numberOfCols; colCounter++)
                    {
                        string strCellValue = "";

                        // An empty cell becomes an empty field, which keeps the number of commas
                        // on every line the same.
                        if (dataGridView.Rows[rowCounter].Cells[colCounter].Value == null)
                        {
                            strCellValue = "";
                        }
                        else
                        {
                            strCellValue = dataGridView.Rows[rowCounter].Cells[colCounter].Value.ToString().Trim();
                        }
     
                        // A comma goes after every value except the last; a two-column investment
                        // row holding "GBP" and " 1.5 " is written as "GBP,1.5".
                        if (colCounter < (numberOfCols - 1))
                        {
                            stringWrite = stringWrite + strCellValue + ",";
                        }
                        else
                        {
                            stringWrite = stringWrite + strCellValue;
                        }
                    }

                    sw.WriteLine(stringWrite);
                }

                sw.Close();
            }
            else
            {
                bitReturn = false;
            }

            return bitReturn;
        }


        // returns true if the data is succesfully archived
        private bool archiveApplicationData(string archiveDirectory)
        {
            // Saves the investments, languages and equities grids, each to its own file name
            // inside archiveDirectory.
            bool bitReturn = true;

            string fileName  = "";
            string pathString = archiveDirectory;

            fileName = flexGridArchive;

            string pathStringInvestments = System.IO.Path.Combine(pathString, fileName);

            // A failed investments or languages save only shows a message; it does not change what
            // this method returns.
            bool bitReturn1 = archiveApplicationDataHelper(pathStringInvestments, dataGridViewInvestments);

            if (!bitReturn1)
            {
                MessageBox.Show(rm.GetString("saveProblemSavingInvestments"));
            }


            fileName = flexGridLanguageArchive;

            string pathStringLanguages = System.IO.Path.Combine(pathString, fileName);

            bool bitReturn2 = archiveApplicationDataHelper(pathStringLanguages, dataGridViewWorkingLanguage);

            if (!bitReturn2)
            {
                MessageBox.Show(rm.GetString("saveProblemSavingLanguages"));
            }

            fileName = flexGridEquitiesArchive;

            string pathStringEquities = System.IO.Path.Combine(pathString, fileName);

            // The return value comes from the equities save alone, so an earlier failure is still
            // returned as true if this one succeeds.
            bitReturn = archiveApplicationDataHelper(pathStringEquities, dataGridViewEquities);

            if (!bitReturn)
            {
                MessageBox.Show("There was a problem saving the equities archive.");
            }

            return bitReturn;
        }


        // this function added 26 June 2020
        private bool controlArchivingApplicationData(ref string archiveDirectory)
        {
            // Archives the grids and passes back through archiveDirectory the folder actually
            // used, which FormClosing then stores in the registry.
            bool bitReturn         = true;
            archiveDirectory         = textBoxArchiveDirectory.Text.Trim();

            // The box is compared with the resource string strDefaultFill here, while Load
            // compares the stored directory with defaultFill.
            string strDefaultFill = rm.GetString("strDefaultFill");

           
            if (string.IsNullOrWhiteSpace(archiveDirectory) || archiveDirectory == strDefaultFill)
            {
                MessageBox.Show("You must provide an archive directory");
                FolderBrowserDialog fbd = new FolderBrowserDialog();
                fbd.ShowNewFolderButton = true;
                fbd.RootFolder = System.Environment.SpecialFolder.MyComputer;
                // When the user picks a folder it replaces the box text and the grids are saved
                // there; on cancel nothing is saved, false is returned, and archiveDirectory keeps
                // the blank or default text.
                if (fbd.ShowDialog() == DialogResult.OK)
                {
                    archiveDirectory = fbd.SelectedPath.Trim();
                    textBoxArchiveDirectory.Text = archiveDirectory;
                    bitReturn = archiveApplicationData(archiveDirectory);
                }
                else
                {
                    bitReturn = false;
                }
            }
            else
            {

                bitReturn = archiveApplicationData(archiveDirectory);

            }

            return bitReturn;
        }


        // this event handler saves all of the entered data. This is NOT good practice
        // maybe should be using database instead, but the point is to get product out asap
        // and we can always re-code it at a later date.

        // 26 July 2019
        private void FrontPage_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs when the form is closing. An exception is shown in a message but e.Cancel is
            // never set, so the form still closes.
            try
            {
                Microsoft.Win32.RegistryKey key = null;

                key = Registry.CurrentUser.CreateSubKey("SOFTWARE\\AccountancySoftware");

                // Only a registered product keeps its data; for any other value the else branch
                // below removes all saved settings.
                if (productRegistered == "yes")
                {
                    string archiveDirectory = "";

                    // The grids are archived before the registry is written, so the directory
                    // stored below is the one the files actually went to, or the unchanged box
                    // text if the folder dialog was cancelled.
                    bool bitVAL = controlArchivingApplicationData(ref archiveDirectory);

                    if (!bitVAL)
                    {
                        MessageBox.Show(rm.GetString("regProblemWritingApplicationData"));
                    }

                    if (key != null)
                    {
                        // Setting firstInvocation to "no" turns on the grid-load error messages in
                        // Load from the next start.
                        firstInvocation = "no";
                        setRegistryKeyValue(ref key, "AccountancySoftwareFirstInvocation", firstInvocation);
                        setRegistryKeyValue(ref key, "AccountancySoftwareArchiveDirectory", archiveDirectory);

                        // One box of each group is saved, the same groups that Load copies into
                        // several boxes.
                        setRegistryKeyValue(ref key, "AccountancySoftwarePrincipal", textBoxInitialPrincipal2.Text.Trim());
                        setRegistryKeyValue(ref key, "AccountancySoftwareInitialAnnualIncome", textBoxInitialAnnualIncome.Text.Trim());
                        setRegistryKeyValue(ref key, "AccountancySoftwareRateOfInflation", textBoxRateOfInflation.Text.Trim());
                        setRegistryKeyValue(ref key, "AccountancySoftwareInvestmentreturn", textBoxInvestmentReturn.Text.Trim());
                        setRegistryKeyValue(ref key, "AccountancySoftwareYearsToRetirement", textBoxYearsUntillRetirement.Text.Trim());
                        setRegistryKeyValue(ref key, "AccountancySoftwareYearsToDeath", textBoxYearsUntillDeath.Text.Trim());
                        setRegistryKeyValue(ref key, "AccountancySoftwareInitialPension", textBoxInitialAnnualPensionIncome.Text.Trim());
                        setRegistryKeyValue(ref key, "AccountancySoftwareCurrentValue2", textBoxCurrentValue2.Text.Trim());
                        setRegistryKeyValue(ref key, "AccountancySoftwareCurrentValue3", textBoxRedemptionValue.Text.Trim());
                        setRegistryKeyValue(ref key, "AccountancySoftwareInitialValue", textBoxInitialValue.Text.Trim());
                        setRegistryKeyValue(ref key, "AccountancySoftwareTimePeriod", textBoxTimePeriod.Text.Trim());
                        // productRegistered is always "yes" on this path, which is how Load knows
                        // the product is registered next time.
                        setRegistryKeyValue(ref key, "AccountancySoftwareRegistered", productRegistered);

                            // next four lines added 13 January 2021 
                            setRegistryKeyValue(ref key, "AccountancySoftwareFirstParameterMin", textBoxFirstParameterRangeMin.Text.Trim());
                            setRegistryKeyValue(ref key, "AccountancySoftwareFirstParameterMax", textBoxFirstParameterRangeMax.Text.Trim());
                            setRegistryKeyValue(ref key, "AccountancySoftwareSecondParameterMin", textBoxSecondParameterRangeMin.Text.Trim());
                            setRegistryKeyValue(ref key, "AccountancySoftwareSecondParameterMax", textBoxSecondParameterRangeMax.Text.Trim());
                            // eof

                            // New code block added 16 September 2021
                            setRegistryKeyValue(ref key, "AccountancySoftwareCulture", cultureName);
                            // The culture and language choice from buttonLanguage_Click are saved
                            // here, to be read back first at the next Load.
                            setRegistryKeyValue(ref key, "AccountancySoftwareLanguageSelected", languageSelected);
                            setRegistryKeyValue(ref key, "AccountancySoftwareLanguageToAdd", textBoxLanguage.Text.Trim());
                            setRegistryKeyValue(ref key, "AccountancySoftwareCountryToAdd", textBoxCountryToAdd.Text.Trim());
                            setRegistryKeyValue(ref key, "AccountancySoftwareMSCountryCodeToAdd", textBoxMSCountryCodeToAdd.Text.Trim());
                            setRegistryKeyValue(ref key, "AccountancySoftwareGoogleLangaugeCodeToAdd", textBoxGoogleLanguageCode.Text.Trim());

                            // As with every setRegistryKeyValue call, a box left blank is stored
                            // as the lblValueMustBeProvided text, not as an empty value.
                            setRegistryKeyValue(ref key, "AccountancySoftwareMaxEndAmount", textBoxMaxEndAmount.Text.Trim());
                            setRegistryKeyValue(ref key, "AccountancySoftwareMinEndAmount", textBoxMinEndAmount.Text.Trim());
                            setRegistryKeyValue(ref key, "AccountancySoftwareNumberOfContours", textBoxNumberOfContours.Text.Trim());

                            // 29 November 2021
                            setRegistryKeyValue(ref key, "AccountancySoftware", textBoxAER.Text.Trim()); 

                            setRegistryKeyValue(ref key, "AccountancySoftwareStartDay", comboBoxInvestmentDay.Text.Trim());
                            setRegistryKeyValue(ref key, "AccountancySoftwareStartMonth", comboBoxInvestmentMonth.Text.Trim());
                            setRegistryKeyValue(ref key, "AccountancySoftwareStartYear", textBoxInvestmentYear.Text.Trim());
                            setRegistryKeyValue(ref key, "AccountancySoftwareInvestment", textBoxInvestmentAmount.Text.Trim());

                            setRegistryKeyValue(ref key, "AccountancySoftwareEndDay", comboBoxEndDay.Text.Trim());
                            setRegistryKeyValue(ref key, "AccountancySoftwareEndMonth", comboBoxEndMonth.Text.Trim());
                            setRegistryKeyValue(ref key, "AccountancySoftwareEndYear", textBoxEndYear.Text.Trim());
                            setRegistryKeyValue(ref key, "AccountancySoftwareEndAmount", textBoxEndAmount.Text.Trim());

                            setRegistryKeyValue(ref key, "AccountancySoftwareCoupon1Day", comboBoxCoupon1Day.Text.Trim());
                            setRegistryKeyValue(ref key, "AccountancySoftwareCoupon1Month", comboBoxCoupon1Month.Text.Trim());
                            // Coupon amounts use the NULL variant, so an unused coupon comes back
                            // empty rather than holding a message text.
                            setRegistryKeyValueNULL(ref key, "AccountsncySoftwareCoupon1Amount", textBoxCoupon1Amount.Text.Trim());

                            setRegistryKeyValue(ref key, "AccountancySoftwareCoupon2Day", comboBoxCoupon2Day.Text.Trim());
                            setRegistryKeyValue(ref key, "AccountancySoftwareCoupon2Month", comboBoxCoupon2Month.Text.Trim());
                            setRegistryKeyValueNULL(ref key, "AccountsncySoftwareCoupon2Amount", textBoxCoupon2Amount.Text.Trim());

                            setRegistryKeyValue(ref key, "AccountancySoftwareCoupon3Day", comboBoxCoupon3Day.Text.Trim());
                            setRegistryKeyValue(ref key, "AccountancySoftwareCoupon3Month", comboBoxCoupon3Month.Text.Trim());
                            setRegistryKeyValueNULL(ref key, "AccountsncySoftwareCoupon3Amount", textBoxCoupon3Amount.Text.Trim());

                            setRegistryKeyValue(ref key, "AccountancySoftwareCoupon4Day", comboBoxCoupon4Day.Text.Trim());
                            setRegistryKeyValue(ref key, "AccountancySoftwareCoupon4Month", comboBoxCoupon4Month.Text.Trim());
                            setRegistryKeyValueNULL(ref key, "AccountsncySoftwareCoupon4Amount", textBoxCoupon4Amount.Text.Trim());

                            setRegistryKeyValue(ref key, "AccountancySoftwareLevelQuote", textBoxLevelQuote.Text.Trim());
                            setRegistryKeyValue(ref key, "AccountancySoftwareEscalatorQuote", textBoxEscalatorQuote.Text.Trim());
                            setRegistryKeyValue(ref key, "AccountancySoftwareEscalator", textBoxEscalator.Text.Trim());
                            setRegistryKeyValue(ref key, "AccountancySoftwareAnnuityType", comboBoxAnnuityType.Text.Trim());
                            setRegistryKeyValue(ref key, "AccountancySoftwareDurationOfAnnuity", textBoxDurationOfAnnuity.Text.Trim());
                        }
                    else
                    {
                        MessageBox.Show(rm.GetString("regProblemWritingApplicationData"));
                    }
                }
                else
                {
                    // this is a new piece of code added 30 November 2021
                    Registry.CurrentUser.DeleteSubKey("SOFTWARE\\AccountancySoftware");

                    // The subkey was created just above by CreateSubKey, so it exists when
                    // deleted, and the next Load starts with no saved values and shows the key to
                    // register again.
                    textBoxArchiveDirectory.Text = "";
                }
            }

            catch (System.Exception excep)
            {
                MessageBox.Show(excep.Message);
            }
        }

        // next three lines added 24 June 2020.  This is a stub that is originally auto-generated
        // when desiging the GUI
        private void textBoxInitialAnnualPensionIncome_TextChanged(object sender, EventArgs e)
        {

        }

        // 26 July 2020
        private void FrontPage_Resize(object sender, EventArgs e)
        {
            // A minimized window is left as it is, so that its layout comes back on restore.
            if (WindowState == FormWindowState.Minimized) return;
            try
            {
                // Each ratio is the growth since the last recorded size: with CW 800 and a new
                // width of 1000, xRatio is 200 / 800 = 0.25.
                double xRatio = (double)(this.Width - CW) / CW;
                double yRatio = (double)(this.Height - CH) / CH;
                foreach (Control c in this.Controls)
                {
                    // Only the direct children of the form are scaled here; with xRatio 0.25 a
                    // control 200 wide at left 40 becomes 250 wide at left 50. The int cast drops
                    // fractions, so a control 3 wide gains 0 from 0.75.
                    c.Width += (int)(c.Width * xRatio);
                    c.Height += (int)(c.Height * yRatio);
                    c.Left += (int)(c.Left * xRatio);
                    c.Top += (int)(c.Top * yRatio);
                }
                // Storing the new size makes the next resize relative to this one instead of to
                // the first size.
                CW = this.Width;
                CH = this.Height;

            }
            catch (System.Exception excep)
            {
                MessageBox.Show(excep.Message);
            }
        }


        // This event is activated by the button btnAbout on the Calculation tab.  It gives some general information about
        // the program, taken from the assembly info.

        // 9 September 2019

        private void buttonAbout_Click(object sender, EventArgs e)
        {
            try
            {
                // https://stackoverflow.com/questions/909555/how-can-i-get-the-assemblys-last-modified-date
                Version version = Assembly.GetExecutingAssembly().GetName().Version;

                string strAppTitle;
                string strVersion;
                string strPublisher;
                string strSupportTel;
                string strCopyright;

                strAppTitle = " " + Assembly.GetExecutingAssembly().GetName().Name;
                strPublisher = "                Brightledger Ltd";

                strVersion = "                    " + version.Major.ToString() + "." + version.Minor.ToString() + "." + version.Build.ToString() + ".";
                strSupportTel = "Support phone number   +44 (0)20 7946 0000";
                strCopyright = "                                  (c) Alex Sample";
                MessageBox.Show("Application Name: " + strAppTitle + "\nPublisher: " + strPublisher + "\nVersion: " + strVersion + "\n" + strSupportTel + "\n\n" + strCopyright);
            }
            catch (System.Exception excep)
            {
                MessageBox.Show(excep.Message);
            }
        }

        // This event is fired off when the button "Copy to clip board" is activated.  This is on the register tab.  This button results in the users serial number of his/her
        // computer being written to the clip board so that the user can paste it into an email and email it to the support number for registration.

        // 9 September 2019


        private void buttonCopyToClipBoard_Click(object sender, EventArgs e)
        {
            try
            {
                // The trimmed label text is copied; an empty label makes Clipboard.SetText throw,
                // and that message is shown by the catch.
                Clipboard.SetText(labelRegistrationKeyValue.Text.Trim());
            }
            catch (System.Exception excep)
            {
                MessageBox.Show(excep.Message);
            }
        }


        // This method gets the unique product id of the machine that the software is loaded onto.

        // 9 September 2019

        private string getProductID()
        {
            //https://stackoverflow.com/questions/1186406/device-id-serial-number-for-a-computer-c-sharp
            RegistryKey localMachine32;

            // The 64-bit registry view is opened on a 64-bit Windows and the 32-bit view
            // otherwise, despite the variable name.
            if (Environment.Is64BitOperatingSystem)
            {
                localMachine32 = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
            }
            else
            {
                localMachine32 = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
            }

            // Reads the Windows ProductId from HKEY_LOCAL_MACHINE; this is the machine value that
            // EncodeKey turns into the key to register and that buttonRegister_Click checks the
            // typed code against.
            return localMachine32.OpenSubKey(@"Software\Microsoft\Windows NT\CurrentVersion").GetValue("ProductId").ToString();
        }


        // This method decrypts what would have been written to the label for printing and typed into an email for the registration code (in this
        // case the unlock code).

        // 9 September 2019

        private string DecodeKey(string key)
        {
            // Replaces each digit with perm of its value and copies every other character
            // unchanged, so the result has the same number of characters as key for ASCII input.
            string DecryptedChar = "";

            for (int i = 0; i < key.Length; i++)
            {
                if (Char.IsDigit(key[i]))
                {
                    // Subtracting 48, the code of '0', turns the character into its digit value:
                    // '3' gives 3 and perm(3) gives 0, so "a3" becomes "a0". Char.IsDigit also
                    // accepts other Unicode decimal digits, whose value minus 48 falls outside 0
                    // to 9, and for those "-1" is appended.
                    DecryptedChar = DecryptedChar + perm((Convert.ToInt32(key[  i]) - 48)).ToString();
                }
                else
                {
                    DecryptedChar = DecryptedChar + key[i].ToString();
                }
            }

            return DecryptedChar;
        }


        // This method encrypts what would have been written to the label for printing and typed into an email for the registration code (in this
        // case the unlock code).

        // 9 September 2019

        private string EncodeKey(string key)
        {
            // Mirror of DecodeKey using permInv, so a string passed through EncodeKey and then
            // DecodeKey comes back unchanged.
            string EncryptedChar = "";

            for (int i = 0; i < key.Length; i++)
            {
                if (Char.IsDigit(key[i]))
                {
                    // Example: '0' has value 0 and permInv(0) gives 3, so "a0" becomes "a3".
                    EncryptedChar = EncryptedChar + permInv((Convert.ToInt32(key[i]) - 48)).ToString();
                }
                else
                {
                    EncryptedChar = EncryptedChar + key[i].ToString();
                }
            }

            return EncryptedChar;
        }

        private int perm2(int n)
        {
            switch (n)
            {
                case 0:
                    {
                        return 1;
                    }

                case 1:
                    {
                        return 9;
                    }

                case 2:
                    {
                        return 8;
                    }

                case 3:
                    {
                        return 4;
                    }

                case 4:
                    {
                        return 2;
                    }

                case 5:
                    {
                        return 7;
                    }

                case 6:
                    {
                        return 3;
                    }

                case 7:
                    {
                        return 0;
                    }

                case 8:
                    {
                        return 6;
                    }

                case 9:
                    {
                        return 5;
                    }

                default:
                    {
                        return -1;
                    }
            }
        }


        // This method defines the encryption permutation mapping

        // 9 September 2019

        private int perm(int n)
        {
            // Maps each digit 0 to 9 to a different digit, and anything else to -1; it is used by
            // DecodeKey.
            switch (n)
            {
                case 0:
                    {
                        return 4;
                    }

                case 1:
                    {
                        return 2;
                    }

                case 2:
                    {
                        return 9;
                    }

                case 3:
                    {
                        return 0;
                    }

                case 4:
                    {
                        return 1;
                    }

                case 5:
                    {
                        return 6;
                    }

                case 6:
                    {
                        return 7;
                    }

                case 7:
                    {
                        return 3;
                    }

                case 8:
                    {
                        return 5;
                    }

                case 9:
                    {
                        return 8;
                    }

                default:
                    {
                        return -1;
                    }
            }
        }


        // This method defines the reverse encryption permutation mapping

        // 9 September 2019


        private int permInv(int n)
        {
            // Undoes perm for every digit: perm(3) is 0 and permInv(0) is 3, and the same holds
            // for each of the ten digits, so the two tables must be changed together.
            switch (n)
            {
                case 0:
                    {
                        return 3;
                    }

                case 1:
                    {
                        return 4;
                    }

                case 2:
                    {
                        return 1;
                    }

                case 3:
                    {
                        return 7;
                    }

                case 4:
                    {
                        return 0;
                    }

                case 5:
                    {
                        return 8;
                    }

                case 6:
                    {
                        return 5;
                    }

                case 7:
                    {
                        return 6;
                    }

                case 8:
                    {
                        return 9;
                    }

                case 9:
                    {
                        return 2;
                    }

                default:
                    {
                        return -1;
                    }
            }
        }


        // This checks the unlock code the user has typed in (exchanged through email for a characteristic of their machine)

        private void buttonRegister_Click(object sender, EventArgs e)
        {
            try
            {
                // Both the typed code and the machine ProductId go through DecodeKey before they
                // are compared; the encoded ProductId is prepared in case they differ.
                string product_id = getProductID();
                string decryptedString = DecodeKey(textBoxSuppliedCode.Text.Trim());
                string product_def = DecodeKey(product_id);
                string encryptedString = EncodeKey(product_id);

                // this checks if the unlock code entered is genuine
                if (product_def != decryptedString)
                {
                    // On a mismatch the encoded key is shown in a message and in the key label,
                    // and the product is marked unregistered.
                    MessageBox.Show("Please email registration@brightledger.example with key: " + Environment.NewLine + Environment.NewLine + encryptedString + Environment.NewLine + Environment.NewLine + " to obtain your unlock code");
                    labelRegistrationKeyValue.Text = encryptedString;
                    productRegistered = "no";
                }
                else
                {
                    // Registration takes effect at once, but it is only written to the registry by
                    // FormClosing when the form closes.
                    productRegistered = "yes";
                    MessageBox.Show(rm.GetString("regApplicationIsRegistered"));
                }
            }
            catch (System.Exception excep)
            {
                MessageBox.Show(excep.Message);
            }
        }

        // This shows the key that an unregistered user sends to obtain the unlock code: the
        // product id of the machine, encoded.

        private void showKeyToRegister()
        {
            // https://stackoverflow.com/questions/1186406/device-id-serial-number-for-a-computer-c-sharp
            string product_id = getProductID();

            // The label text is fixed English and replaces any resource text set by
            // labelControlsOfRegisterTab.
            labelRegistrationKey.Text = "Key to register";
            string encryptedString1 = EncodeKey(product_id);
            labelRegistrationKeyValue.Text = encryptedString1;
        }

        // This forgets the registration; FormClosing then forgets the saved data, as for any
        // unregistered product, and the key to register is shown again as at start.

        private void buttonUnRegister_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the in-memory flag changes here; the saved settings are removed by
                // FormClosing.
                productRegistered = "no";
                showKeyToRegister();

                MessageBox.Show(rm.GetString("regProductUnregistered"));
            }
            catch (System.Exception excep)
            {
                MessageBox.Show(excep.Message);
            }
        }

        // The rows of the language grid whose Selected box is ticked.

        private List<DataGridViewRow> getToggledLanguageRows()
        {
            // Column 4 is the tick box; Convert.ToBoolean turns a null cell into false, so
            // unticked and new rows are left out.
            return dataGridViewWorkingLanguage.Rows.Cast<DataGridViewRow>().Where(row => Convert.ToBoolean(row.Cells[4].Value)).ToList();
        }

        // This makes the one language toggled in the language grid the working language of the
        // application. FormClosing saves it and Load reads it back.

        private void buttonLanguage_Click(object sender, EventArgs e)
        {
            try
            {
                List<DataGridViewRow> toggled = getToggledLanguageRows();

                // Exactly one ticked row is required; none or several only show a message and
                // change nothing.
                if (toggled.Count == 0)
                {
                    MessageBox.Show(rm.GetString("languageARecordMustBeSelected"));
                }
                else if (toggled.Count > 1)
                {
                    MessageBox.Show(rm.GetString("languageMoreThanOneRecordSelected"));
                }
                else
                {
                    // Column 2 holds the culture code. An unknown code or an empty cell makes this
                    // line throw, and the catch below reports it before any shared field is
                    // changed.
                    culture = new System.Globalization.CultureInfo(toggled[0].Cells[2].Value.ToString().Trim());
                    // cultureName is taken from the created culture, so a code typed as "en-gb" is
                    // stored in the form "en-GB".
                    cultureName = culture.Name;
                    nfi = culture.NumberFormat;
                    languageSelected = "yes";

                    setupResourceManager(culture);
                    labelControlsOfFrontPageOfApplication();

                    // Column 0, the language name, is put into the resource message through
                    // string.Format.
                    MessageBox.Show(string.Format(rm.GetString("languageLanguageSelected"), toggled[0].Cells[0].Value));
                }
            }
            catch (System.Exception excep)
            {
                // The error text is itself taken from the resources of whatever culture was in
                // force before this attempt.
                MessageBox.Show(string.Format(rm.GetString("languageProblemSettingWorkingLanguage"), excep.Message));
            }
        }

        private void buttonAddLanguage_Click(object sender, EventArgs e)
        {
            try
            {
                // The four boxes are trimmed and added as one row with no check here that they are
                // filled, and FormClosing saves the same boxes for the next start.
                cultureNames clt = new cultureNames();
                clt.Name = textBoxLanguage.Text.Trim();
                clt.Country = textBoxCountryToAdd.Text.Trim();
                clt.MSCultureCode = textBoxMSCountryCodeToAdd.Text.Trim();
                clt.GoogleCultureCode = textBoxGoogleLanguageCode.Text.Trim();

                addItemToDataGridView(clt, dataGridViewWorkingLanguage);

                MessageBox.Show(rm.GetString("languageLanguageSuccessfullyAdded"));
            }
            catch (System.Exception excep)
            {
                MessageBox.Show(excep.Message);
            }
        }

        private void buttonRemoveLanguage_Click(object sender, EventArgs e)
        {
            try
            {
                // getToggledLanguageRows returns a separate list, so rows can be removed from the
                // grid while that list is being walked.
                foreach (DataGridViewRow row in getToggledLanguageRows())
                {
                    dataGridViewWorkingLanguage.Rows.Remove(row);
                }

                // The success message is shown even when no row was ticked and nothing was
                // removed.
                MessageBox.Show(rm.GetString("languageLanguageSuccessfullyRemoved"));
            }
            catch (System.Exception excep)
            {
                MessageBox.Show(excep.Message);
            }
        }

        // 5 October 2019.  This just sets the labels on the registration tab

        private void labelControlsOfRegisterTab(System.Resources.ResourceManager rm2)
        {

            // Sets the Register tab caption, its labels and its buttons from the given resource
            // manager.
            string str;

            str = rm2.GetString("tabRegister");
            tabControlAccountancySoftware.TabPages["tabPageRegister"].Text = str;
            str = rm2.GetString("lblKeyToRegister");
            labelRegistrationKey.Text = str;

            str = rm2.GetString("lblUnlockCode");
            labelUnlockCode.Text = str;
            // buttonCopyToClipBoard is set twice and labelUnlockCode twice, so the later strings,
            // btnCopyToClipboard and the same lblUnlockCode, are the ones shown.
            str = rm2.GetString("btnCopyToKeyboard");
            buttonCopyToClipBoard.Text = str;
            str = rm2.GetString("btnRegister");
            buttonRegister.Text = str;

            str = rm2.GetString("lblUnlockCode");
            labelUnlockCode.Text = str;
            str = rm2.GetString("btnUnregister");
            buttonUnRegister.Text = str;
            str = rm2.GetString("btnCopyToClipboard");
            buttonCopyToClipBoard.Text = str;
        }

        // 5 October 2019.  This just sets the labels on the Principal Needed tab

        private void labelControlsOfPrincipalNeededTab(System.Resources.ResourceManager rm2)
        {

            // Sets the Principal Needed tab captions from the resources and also resets its input
            // boxes to fixed defaults.
            string str;

            str = rm2.GetString("tabPrincipalNeeded");
            tabControlAccountancySoftware.TabPages["tabPagePrincipalNeeded"].Text = str;

            str = rm2.GetString("lblYearsUntillDeath");
            labelYearsUntillDeath.Text = str;
            // These defaults overwrite whatever the boxes hold: 30 years until death, 0 years
            // until retirement, no pension, 3.0 inflation, 5.5 investment return and an initial
            // annual income of 20000.
            textBoxYearsUntillDeath.Text = "30";

            str = rm2.GetString("lblYearsUntillRetirement");
            labelYearsUntillRetirement.Text = str;
            textBoxYearsUntillRetirement.Text = "0";

            str = rm2.GetString("lblInitialAnnualPensionIncome");
            labelInitialAnnualPensionIncome.Text = str;
            textBoxInitialAnnualPensionIncome.Text = "0";

            str = rm2.GetString("lblRateOfInflation");
            labelRateOfInflation.Text = str;
            textBoxRateOfInflation.Text = "3.0";

            str = rm2.GetString("lblInvestmentReturn");
            labelInvestmentReturn.Text = str;
            textBoxInvestmentReturn.Text = "5.5";

            str = rm2.GetString("lblInitialAnnualIncome");
            labelInitialAnnualIncome.Text = str;
            textBoxInitialAnnualIncome.Text = "20000";

            str = rm2.GetString("btnCalculatePrincipalRequired");
            buttonCalculatePrincipalRequired.Text = str;
        }

        // 5 October 2019.  This just sets the labels on the initial annual income tab

        private void labelControlsOfInitialAnnualIncomeTab(System.Resources.ResourceManager rm2)
        {

            // Sets the Initial Annual Income tab captions from the resources and resets its boxes,
            // the second copies of the shared values, to fixed defaults.
            string str;


            // initial annual income
            str = rm2.GetString("tabInitialAnnualIncome");
            tabControlAccountancySoftware.TabPages["tabPageAnnualIncome"].Text = str;

            str = rm2.GetString("lblYearsUntillDeath");
            labelYearsUntillDeath2.Text = str;
            textBoxYearsUntillDeath2.Text = "30";

            str = rm2.GetString("lblYearsUntillRetirement");
            labelYearsUntillRetirement2.Text = str;
            textBoxYearsUntillRetirement2.Text = "0";

            str = rm2.GetString("lblInitialAnnualPensionIncome");
            labelInitialAnnualPensionIncome2.Text = str;
            textBoxInitialAnnualPensionIncome2.Text = "0";

            str = rm2.GetString("lblRateOfInflation");
            labelRateOfInflation2.Text = str;
            textBoxRateOfInflation2.Text = "3.0";

            str = rm2.GetString("lblInvestmentReturn");
            labelInvestmentReturn2.Text = str;
            textBoxInvestmentReturn2.Text = "5.5";

            str = rm2.GetString("lblInitialPrincipal");
            labelInitialPrincipal2.Text = str;
            // The initial principal default is 400000; textBoxInitialPrincipal2 is the principal
            // box that FormClosing saves, so if this runs after Load, the saved principal is
            // replaced.
            textBoxInitialPrincipal2.Text = "400000";

            str = rm2.GetString("btnInitialAnnualIncome");
            buttonCalculateInitialAnnualIncome.Text = str;

        }
    }
}
