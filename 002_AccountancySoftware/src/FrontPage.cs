/*
 * Builds a Windows Forms front page for retirement and investment sums. Each calculation button
 * first checks that productRegistered is "yes", then reads and checks its tab's text boxes, calls
 * a numeric routine and shows the result in a message box. Percentage fields are divided by 100
 * before use. Missing input is usually reported by throwing an exception whose text comes from the
 * resource manager rm, and each handler catches it and shows the message. The principal, income
 * and run-out routines all step the same yearly balance: it grows by the return r, pays out an
 * income that rises with inflation f, and takes in a pension after retirement year M. Grid rows
 * are saved as comma-separated lines, and loadApplicationData reads such lines back into a grid
 * with a column count chosen for that grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using System.IO;
using Microsoft.Win32;
using System.Text;
using System.Resources;
using DrabeNo;

namespace AccountancySoftware {
    public partial class FrontPage : Form {
        private TabControl tabControlAccountancySoftware;
        private TabPage tabPagePrincipalNeeded;
        private TabPage tabPageAnnualIncome;
        private TabPage tabPageYearsUntilRunOut;
        private TabPage tabPageInvestmentReturn;

        private TextBox textBoxInitialAnnualIncome;
        private Label labelInitialAnnualIncome;
        private TextBox textBoxRateOfInflation;
        private Label labelRateOfInflation;
        private TextBox textBoxInvestmentReturn;
        private Label labelInvestmentReturn;
        private TextBox textBoxYearsUntillDeath;
        private Label labelYearsUntillDeath;
        private Button buttonCalculatePrincipalRequired;
        private Label labelInitialAnnualPensionIncome;
        private TextBox textBoxYearsUntillRetirement;
        private Label labelYearsUntillRetirement;
        private TextBox textBoxInitialAnnualPensionIncome;
        private TextBox textBoxInitialAnnualPensionIncome2;
        private Label labelInitialAnnualPensionIncome2;
        private TextBox textBoxYearsUntillRetirement2;
        private Label labelYearsUntillRetirement2;
        private TextBox textBoxInitialPrincipal2;
        private Label labelInitialPrincipal2;
        private TextBox textBoxRateOfInflation2;
        private Label labelRateOfInflation2;
        private TextBox textBoxInvestmentReturn2;
        private Label labelInvestmentReturn2;
        private TextBox textBoxYearsUntillDeath2;
        private Label labelYearsUntillDeath2;
        private Button buttonCalculateInitialAnnualIncome;
        private TextBox textBoxInvestmentReturn3;
        private Label labelInvestmentReturn3;
        private TextBox textBoxInitialPrincipal3;
        private Label labelInitialPrincipal3;
        private TextBox textBoxRateOfInflation3;
        private Label labelRateOfInflation3;
        private TextBox textBoxInitialAnnualPensionIncome3;
        private Label labelInitialAnnualPensionIncome3;
        private TextBox textBoxYearsUntillRetirement3;
        private Label labelYearsUntillRetirement3;
        private int CW;                         //Current width of window
        private int CH;                         //Current height of window
        private Button buttonCalculateYearsUntillMoneyRunsOut;
        private TextBox textBoxInitialAnnualIncome3;
        private Label labelInitialAnnualIncome3;
        private DataGridView dataGridViewInvestments;
        private DataGridViewTextBoxColumn Year;
        private DataGridViewTextBoxColumn Amount;
        private Button buttonCalculateAER;
        private TabPage tabPageSave;
        private Button buttonBrowseForArchiveDirectory;
        private TextBox textBoxArchiveDirectory;
        private Label labelArchiveDirectory;
        private const int yearsUntilDeathInitialValue = 30;
        private const int yearsUntilRetirementInitialValue = 0;
        private const double initialAnnualIncomeInitialValue = 6800.0;
        private const double initialAnnualPensionIncomeInitialValue = 0.0;
        private const double rateOfInflationInitialValue = 0.0;
        private const double investmentReturnInitialValue = 5.5;
        /// <summary>
        /// Fallback current value for the grid AER calculation when its text box is blank; the
        /// handler also writes it back into that box so the user sees the value used.
        /// </summary>
        private const double initialPrincipalInitialValue = 100000;
        private const double initialValue = 10000.0;
        private const double initialTimePeriod = 30.0;
        private TextBox textBoxYearsUntillDeath3;
        private Label labelYearsUntillDeath3;
        private string defaultFill = "Value must be provided...";
        /// <summary>
        /// Every calculation handler runs only when this holds exactly "yes"; any other value shows
        /// the registration message instead.
        /// </summary>
        private string productRegistered = "no";
        private Button buttonAbout;
        private TabPage tabPageRegister;
        private Panel panelRegistration;
        private Label labelRegistrationKey;
        private Button buttonCopyToClipBoard;
        private Label labelUnlockCode;
        private TextBox textBoxSuppliedCode;
        private Button buttonRegister;
        private Button buttonUnRegister;
        private Label labelRegistrationKeyValue;
        private string firstInvocation = "yes";
        private TabPage tabPageLanguage;
        private Button buttonLanguage;
        private DataGridView dataGridViewWorkingLanguage;
        private string cultureName = "en-GB";
        private string defaultCulture = "en-GB";
        /// <summary>
        /// Handlers call rm.GetString for every message, so rm must hold a resource manager before
        /// any button is clicked.
        /// </summary>
        private ResourceManager rm;
        private ResourceManager rm2;
        private CultureInfo culture;
        private NumberFormatInfo nfi;
        private string languageSelected = "no";
        /// <summary>
        /// A list of cultureNames entries; addFlexGridCountryLanguageandCultureCodes can write such
        /// a list into a grid, one row per entry in list order.
        /// </summary>
        private List<cultureNames> cultureNamesList = new List<cultureNames>();
        private DataGridViewTextBoxColumn LanguagesLanguage;
        private DataGridViewTextBoxColumn LanguagesCountry;
        private DataGridViewTextBoxColumn LanguagesMSCultureCode;
        private DataGridViewTextBoxColumn LanguagesGoogleLanguageCode;
        private DataGridViewCheckBoxColumn LanguagesSelected;
        private Panel panelAmendLanguageList;
        private Button buttonRemoveLanguage;
        private Button buttonAddLanguage;
        private Label labelGoogleLanguageCode;
        private TextBox textBoxGoogleLanguageCode;
        private Label labelMSCultureCodeToAdd;
        private TextBox textBoxMSCountryCodeToAdd;
        private Label labelCountryToAdd;
        private TextBox textBoxCountryToAdd;
        private Label labelLanguageToAdd;
        private TextBox textBoxLanguage;
        private string flexGridLanguageArchive = "FlexGridLanguageArchive.txt";
        /// <summary>
        /// File names looked up inside the archive directory; buttonArchiveWork_Click writes the
        /// same literal name for the investments grid.
        /// </summary>
        private string flexGridArchive = "FlexGridArchive.txt";
        private TextBox textBoxInvestmentReturn4;
        private Label labelInvestmentReturn4;
        private Button buttonCalculateFinalPrincipal;
        private Panel panelFlexGridButtons;
        private TextBox textBoxCurrentValue2;
        private Label labelCurrentValue2;
        private Panel panelAER;
        private Panel panelFinalPrincipal;
        private TextBox textBoxTimePeriod;
        private Label labelTimePeriod;
        private TextBox textBoxInitialValue;
        private Label labelInitialValue;
        private TextBox textBoxRedemptionValue;
        private Label labelCurrentValue3;
        private Button buttonCalculateSimpleAER;
        private TabPage tabPageFineDetails;
        private Panel panelFineDetails;
        private Label labelEndDate;
        private TextBox textBoxEndAmount;
        private Label labelEndAmount;
        private TextBox textBoxInvestmentAmount;
        private Label labelInvestmentAmount;
        private TextBox textBoxInvestmentYear;
        private ComboBox comboBoxInvestmentMonth;
        private ComboBox comboBoxInvestmentDay;
        private Label labelInvestmentDate;
        private Button buttonAER;
        private Panel panelCoupons;
        private Label labelCoupon1;
        private TextBox textBoxCoupon4Amount;
        private Label labelCoupon2;
        private TextBox textBoxCoupon3Amount;
        private ComboBox comboBoxCoupon4Month;
        private TextBox textBoxCoupon2Amount;
        private Label labelCoupon3;
        private TextBox textBoxCoupon1Amount;
        private ComboBox comboBoxCoupon4Day;
        private ComboBox comboBoxCoupon3Month;
        private Label labelCoupon4;
        private ComboBox comboBoxCoupon1Day;
        private ComboBox comboBoxCoupon2Month;
        private ComboBox comboBoxCoupon2Day;
        private ComboBox comboBoxCoupon3Day;
        private ComboBox comboBoxCoupon1Month;
        private TextBox textBoxEndYear;
        private ComboBox comboBoxEndMonth;
        private ComboBox comboBoxEndDay;
        private ComboBox comboBoxAssessmentType;
        private Label labelAssessmentType;
        private TextBox textBoxDiscountRate;
        private Label labelDiscountRate;
        private Label labelSecuritySelection;
        private ComboBox comboBoxSecuritySelection;
        private Label labelBond;
        private Label labelEquity;
        private DataGridView dataGridViewEquities;
        private Button buttonContourPlot;
        private Panel panelContourPlot;
        private TextBox textBoxMinEndAmount;
        private Label labelMinEndAmount;
        private TextBox textBoxMaxEndAmount;
        private Label labelmaxendamount;
        private TextBox textBoxNumberOfContours;
        private Label labelNumberOfContours;
        private CheckBox checkBoxAccruedInterest;
        /// <summary>
        /// Days per month with January at index 0; February is fixed at 28 days.
        /// </summary>
        private int[] months = new int[] { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };
        private string flexGridEquitiesArchive = "FlexGridEquitiesArchive.txt";
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn Column4;
        private Button buttonContourInvestment_Income;
        private Panel ContourPlotPrincipalRequired;
        private ComboBox comboBoxPrincipalRequiredParameters;
        private Label labelFirstParameterRange;
        private Label labelFirstParameterRangeTo;
        private TextBox textBoxFirstParameterRangeMin;
        private Label labelSecondParameterRangeTo;
        private TextBox textBoxSecondParameterRangeMin;
        private Label labelSecondParameterRange;
        private TextBox textBoxFirstParameterRangeMax;
        private TextBox textBoxSecondParameterRangeMax;
        private Panel panelFixedAmountSavingRegime;
        private Panel panelYearlyAmount;
        private Panel panelAERFixedAmount;
        private Button buttonYearlyInvestment;
        private TextBox textBoxAER;
        private Label labelAER;
        private TabPage tabPageAnnuity;
        private Label labelLevelQuote;
        private Label labelEscalator;
        private Label labelEscalatorQuotePerCent;
        private TextBox textBoxEscalatorQuote;
        private Label labelEscalatorQuote;
        private Label labelLevelQuotePercent;
        private TextBox textBoxLevelQuote;
        private Panel panelAnnuity;
        private Label labelEscalatorPercent;
        private TextBox textBoxEscalator;
        private Button buttonTimeYearlyPayoutIsTheSame;
        private Button buttonTimeTotalPayoutIsTheSame;
        private ComboBox comboBoxAnnuityType;
        private Button buttonYearsToRecoupCapital;
        private Panel panelAnnuity2;
        private TextBox textBoxDurationOfAnnuity;
        private Button buttonAmountPaidBack;
        private DataGridViewComboBoxColumn ColumnDay;
        private DataGridViewComboBoxColumn ColumnMonth;
        private DataGridViewTextBoxColumn ColumnYear;
        private DataGridViewTextBoxColumn ColumnAmount;
        private IContainer components;

        /// <summary>
        /// Lays out the designer controls first, then hooks the form's Resize event and stores the
        /// starting width and height in CW and CH.
        /// </summary>
        public FrontPage() {
            InitializeComponent();

            //
            // Handle the form-level Resize event
            //
            this.Resize += new System.EventHandler(this.FrontPage_Resize);

            //
            // Grab the current size of the window
            //
            CW = this.Width;
            CH = this.Height;
        }

        //
        // Newton iteration for the principal that is used up exactly after N years.
        // Income c is drawn every year, the pension p is added after M years, both grow with inflation f.
        //
        private double calculatePrincipalRequired(int N, int M, double c, double p, double f, double r) {
            double principal, previousPrincipal;
            double balance = 0.0;
            double runningBalance, derivative;
            double tolerance = 1e-07;
            int iterations = 0;

            // The first guess is N years of the uninflated income. The loop needs a guess but does
            // not depend on how close it is.
            principal = c * N;
            // Each pass replays the years from the current guess and moves the guess by one Newton
            // step. The loop stops once a step changes the principal by less than 0.1.
            do {
                previousPrincipal = principal;
                runningBalance = previousPrincipal;
                // Year 1 is inside the loop here, so with M = 0 the pension is already added in
                // the first year.
                for (int year = 1; year <= N; year++) {
                    // The pension is added only in years after M. As in the income and years
                    // calculations, the first withdrawal is c and year y's is c*(1+f)^(y-1).
                    if (year <= M) {
                        balance = runningBalance * (1.0 + r) - c * Math.Pow(1.0 + f, year - 1);
                    }
                    else {
                        balance = runningBalance * (1.0 + r) + p * Math.Pow(1.0 + f, year - 1) - c * Math.Pow(1.0 + f, year - 1);
                    }
                    runningBalance = balance;
                }

                // Withdrawals do not depend on the principal, so each unit of starting principal
                // adds exactly (1+r)^N to the final balance. This is the exact slope, and one step
                // reaches the root apart from rounding.
                derivative = Math.Pow(1.0 + r, N);
                // A slope smaller than 1e-7 in magnitude is replaced by 1e-7 with the same sign
                // before the division.
                if (Math.Abs(derivative) < tolerance) {
                    derivative = tolerance * Math.Sign(derivative);
                }

                // Example: N = 1, c = 110, r = 0.1, no pension. The guess 110 leaves 110×1.1−110 =
                // 11, so the principal becomes 110 − 11/1.1 = 100. The next pass leaves 0 and
                // stops, returning 100.
                principal = -1.0 * balance / derivative + previousPrincipal;
                iterations++;
            } while (Math.Abs(principal - previousPrincipal) >= 0.1);

            return principal;
        }

        /// <summary>
        /// Checks the six inputs in order and stops at the first blank one. Convert parses with the
        /// current culture, so a non-numeric entry raises a FormatException that the same catch
        /// shows.
        /// </summary>
        private void buttonCalculatePrincipalRequired_Click(object sender, EventArgs e) {
            try {
                string message = "";
                if (productRegistered == "yes") {
                    if (string.IsNullOrWhiteSpace(textBoxYearsUntillDeath.Text)) {
                        message = rm.GetString("prinYearsUntilDeathMustBeGiven");
                        throw new Exception(message);
                    }
                    int yearsUntilDeath = Convert.ToInt32(textBoxYearsUntillDeath.Text.Trim());

                    if (string.IsNullOrWhiteSpace(textBoxYearsUntillRetirement.Text)) {
                        message = rm.GetString("prinProvideYearsUntilRetirement");
                        throw new Exception(message);
                    }
                    int yearsUntilRetirement = Convert.ToInt32(textBoxYearsUntillRetirement.Text.Trim());

                    if (string.IsNullOrWhiteSpace(textBoxInitialAnnualIncome.Text)) {
                        message = rm.GetString("prinProvideInitialAnnualIncome");
                        throw new Exception(message);
                    }
                    double initialAnnualIncome = Convert.ToDouble(textBoxInitialAnnualIncome.Text.Trim());

                    if (string.IsNullOrWhiteSpace(textBoxInitialAnnualPensionIncome.Text)) {
                        message = rm.GetString("prinProvideInitialannualPensionIncome");
                        throw new Exception(message);
                    }
                    double initialAnnualPensionIncome = Convert.ToDouble(textBoxInitialAnnualPensionIncome.Text.Trim());

                    if (string.IsNullOrWhiteSpace(textBoxRateOfInflation.Text)) {
                        message = rm.GetString("prinProvideRateOfInflation");
                        throw new Exception(message);
                    }
                    // Inflation and return are typed as percentages, so 2.5 becomes 0.025.
                    double rateOfInflation = Convert.ToDouble(textBoxRateOfInflation.Text.Trim()) / 100.0;

                    if (string.IsNullOrWhiteSpace(textBoxInvestmentReturn.Text)) {
                        message = rm.GetString("prinProvideInvestmentReturn");
                        throw new Exception(message);
                    }
                    double investmentReturn = Convert.ToDouble(textBoxInvestmentReturn.Text.Trim()) / 100.0;

                    // Argument order is years until death, years until retirement, income,
                    // pension, inflation, return.
                    double principalRequired = calculatePrincipalRequired(yearsUntilDeath, yearsUntilRetirement, initialAnnualIncome, initialAnnualPensionIncome, rateOfInflation, investmentReturn);
                    MessageBox.Show(rm.GetString("prinPricipalNeeded") + " " + principalRequired.ToString());
                }
                else {
                    MessageBox.Show(rm.GetString("regNecessaryToRegisterProduct"));
                }
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message);
            }
        }

        //
        // Newton iteration for the first year's income that uses up the principal pnp exactly after N years.
        //
        private double calculateInitialAnnualIncome(int N, int M, double p, double f, double r, double pnp) {
            double income, previousIncome;
            double balance = 0.0;
            double runningBalance, derivative;
            int iterations = 0;

            // The first guess spreads the principal evenly over the N years.
            income = pnp / Convert.ToDouble(N);
            do {
                previousIncome = income;
                // Year 1 is applied here, before the loop: the principal grows once and the first
                // income is taken, with no pension term whatever M is.
                runningBalance = pnp * (1.0 + r) - previousIncome;
                // Years 2 to N follow the same yearly rule as the principal calculation. With N =
                // 1 this loop is skipped, balance keeps its 0.0, and the step returns the guess
                // pnp unchanged.
                for (int year = 2; year <= N; year++) {
                    if (year <= M) {
                        balance = runningBalance * (1.0 + r) - previousIncome * Math.Pow(1.0 + f, year - 1);
                    }
                    else {
                        balance = runningBalance * (1.0 + r) + p * Math.Pow(1.0 + f, year - 1) - previousIncome * Math.Pow(1.0 + f, year - 1);
                    }
                    runningBalance = balance;
                }

                derivative = 0.0;
                // The final balance falls by the sum of (1+r)^k·(1+f)^(N−1−k), for k = 0 to N−1,
                // for each unit of first-year income. Because the balance is linear in the income,
                // one step reaches the answer and the next pass confirms it.
                for (int year = 0; year <= N - 1; year++) {
                    derivative = -1.0 * Math.Pow(1.0 + r, year) * Math.Pow(1.0 + f, N - 1 - year) + derivative;
                }

                // Example: pnp = 100, N = 2, r = 0.1, f = 0, no pension. The guess 50 leaves
                // 110−50 = 60, then 66−50 = 16. The slope is −2.1, so the income becomes 50 +
                // 16/2.1 ≈ 57.62, and the next pass leaves 0 and stops.
                income = -1.0 * balance / derivative + previousIncome;
                iterations++;
            } while (Math.Abs(income - previousIncome) >= 0.1);

            return income;
        }

        /// <summary>
        /// The required inputs are checked in the order shown, and the principal box comes last.
        /// </summary>
        private void buttonCalculateInitialAnnualIncome_Click(object sender, EventArgs e) {
            try {
                if (productRegistered == "yes") {
                    if (string.IsNullOrWhiteSpace(textBoxYearsUntillDeath2.Text)) {
                        throw new Exception(rm.GetString("prinYearsUntilDeathMustBeGiven"));
                    }
                    int yearsUntilDeath = Convert.ToInt32(textBoxYearsUntillDeath2.Text.Trim());

                    if (string.IsNullOrWhiteSpace(textBoxYearsUntillRetirement2.Text)) {
                        throw new Exception(rm.GetString("prinProvideYearsUntilRetirement"));
                    }
                    int yearsUntilRetirement = Convert.ToInt32(textBoxYearsUntillRetirement2.Text.Trim());

                    if (string.IsNullOrWhiteSpace(textBoxInitialAnnualPensionIncome2.Text)) {
                        throw new Exception(rm.GetString("prinProvideInitialannualPensionIncome"));
                    }
                    double initialAnnualPensionIncome = Convert.ToDouble(textBoxInitialAnnualPensionIncome2.Text.Trim());

                    if (string.IsNullOrWhiteSpace(textBoxRateOfInflation2.Text)) {
                        throw new Exception(rm.GetString("prinProvideRateOfInflation"));
                    }
                    double rateOfInflation = Convert.ToDouble(textBoxRateOfInflation2.Text.Trim()) / 100.0;

                    if (string.IsNullOrWhiteSpace(textBoxInvestmentReturn2.Text)) {
                        throw new Exception(rm.GetString("prinProvideInvestmentReturn"));
                    }
                    double investmentReturn = Convert.ToDouble(textBoxInvestmentReturn2.Text.Trim()) / 100.0;

                    if (string.IsNullOrWhiteSpace(textBoxInitialPrincipal2.Text)) {
                        throw new Exception(rm.GetString("annProvideInitialPrincipal"));
                    }
                    double initialPrincipal = Convert.ToDouble(textBoxInitialPrincipal2.Text.Trim());

                    // Argument order is death years, retirement years, pension, inflation, return,
                    // then the principal last.
                    double yearlyIncome = calculateInitialAnnualIncome(yearsUntilDeath, yearsUntilRetirement, initialAnnualPensionIncome, rateOfInflation, investmentReturn, initialPrincipal);
                    MessageBox.Show(rm.GetString("annYearlyIncome") + " " + yearlyIncome.ToString());
                }
                else {
                    MessageBox.Show(rm.GetString("regNecessaryToRegisterProduct"));
                }
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message);
            }
        }

        private void textBoxYearsUntilRetirement3_TextChanged(object sender, EventArgs e) {
        }

        //
        // Step through the years until the balance is no longer positive or N years have passed.
        // A balance still positive after N years gives N + 1, so the principal outlasts N.
        //
        private int calculateYearsUntillMoneyRunsOut(int M, int N, double c, double p, double f, double r, double pnp) {
            // Year 1 is applied in the next initializer, so the loop starts at year 2. The year-1
            // balance is never tested on its own, and year 2 is always computed.
            int year = 2;
            double balance = 0.0;
            double runningBalance = pnp * (1.0 + r) - c;

            do {
                if (year <= M) {
                    balance = runningBalance * (1.0 + r) - c * Math.Pow(1.0 + f, year - 1);
                }
                else {
                    balance = runningBalance * (1.0 + r) + p * Math.Pow(1.0 + f, year - 1) - c * Math.Pow(1.0 + f, year - 1);
                }
                // After year y has been applied, year holds y+1, which is why the result below may
                // subtract one.
                year++;
                runningBalance = balance;
            } while (balance > 0.0 && year < N + 1);

            // Example: pnp = 100, r = 0, c = 40, f = 0, M = N = 10. The balance is 60 after year
            // 1, 20 after year 2 and −20 after year 3. The loop exits with year = 4, and 3 is
            // returned.
            return (balance > 0.0) ? year : year - 1;
        }

        /// <summary>
        /// Unlike the other calculations, years until death is checked last here.
        /// </summary>
        private void buttonCalculateYearsUntillMoneyRunsOut_Click(object sender, EventArgs e) {
            try {
                string message = "";
                string messageSuffix = "";
                if (productRegistered == "yes") {
                    if (string.IsNullOrWhiteSpace(textBoxYearsUntillRetirement3.Text)) {
                        throw new Exception(rm.GetString("prinProvideYearsUntilRetirement"));
                    }
                    int yearsUntilRetirement = Convert.ToInt32(textBoxYearsUntillRetirement3.Text.Trim());

                    if (string.IsNullOrWhiteSpace(textBoxInitialAnnualIncome3.Text)) {
                        throw new Exception(rm.GetString("prinProvideInitialAnnualIncome"));
                    }
                    int yearsUntilDeath;
                    double initialAnnualIncome = Convert.ToDouble(textBoxInitialAnnualIncome3.Text.Trim());

                    if (string.IsNullOrWhiteSpace(textBoxInitialAnnualPensionIncome3.Text)) {
                        throw new Exception(rm.GetString("prinProvideInitialannualPensionIncome"));
                    }
                    double initialAnnualPensionIncome = Convert.ToDouble(textBoxInitialAnnualPensionIncome3.Text.Trim());

                    if (string.IsNullOrWhiteSpace(textBoxRateOfInflation3.Text)) {
                        throw new Exception(rm.GetString("prinProvideRateOfInflation"));
                    }
                    double rateOfInflation = Convert.ToDouble(textBoxRateOfInflation3.Text.Trim()) / 100.0;

                    if (string.IsNullOrWhiteSpace(textBoxInvestmentReturn3.Text)) {
                        throw new Exception(rm.GetString("prinProvideInvestmentReturn"));
                    }
                    double investmentReturn = Convert.ToDouble(textBoxInvestmentReturn3.Text.Trim()) / 100.0;

                    if (string.IsNullOrWhiteSpace(textBoxInitialPrincipal3.Text)) {
                        throw new Exception(rm.GetString("annProvideInitialPrincipal"));
                    }
                    double initialPrincipal = Convert.ToDouble(textBoxInitialPrincipal3.Text.Trim());

                    if (string.IsNullOrWhiteSpace(textBoxYearsUntillDeath3.Text)) {
                        throw new Exception(rm.GetString("prinYearsUntilDeathMustBeGiven"));
                    }
                    yearsUntilDeath = Convert.ToInt32(textBoxYearsUntillDeath3.Text.Trim());

                    int yearsUntilRunOut = 0;
                    // This routine takes retirement years before death years, the reverse of the
                    // other two calculations, and the call follows that order.
                    yearsUntilRunOut = calculateYearsUntillMoneyRunsOut(yearsUntilRetirement, yearsUntilDeath, initialAnnualIncome, initialAnnualPensionIncome, rateOfInflation, investmentReturn, initialPrincipal);
                    // The result exceeds the given years until death when the balance stays positive
                    // for all of them, or for N below 2.
                    if (yearsUntilRunOut > yearsUntilDeath) {
                        message = rm.GetString("yearsMoneyRunoutfirst");
                        MessageBox.Show(message);
                    }
                    else {
                        message = rm.GetString("yearsTimeUntilRunout");
                        messageSuffix = rm.GetString("yearsYearsApproximately");
                        MessageBox.Show(message + " " + yearsUntilRunOut.ToString() + " " + messageSuffix);
                    }
                }
                else {
                    message = rm.GetString("regNecessaryToRegisterProduct");
                    MessageBox.Show("The product must be registered first.");
                }
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Offers a folder picker rooted at My Computer that can also create folders. The chosen
        /// path is copied into the archive box only when the dialog returns OK.
        /// </summary>
        private void buttonBrowseForArchiveDirectory_Click(object sender, EventArgs e) {
            try {
                FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
                folderBrowserDialog.ShowNewFolderButton = true;
                folderBrowserDialog.RootFolder = Environment.SpecialFolder.MyComputer;
                if (folderBrowserDialog.ShowDialog() == DialogResult.OK) {
                    textBoxArchiveDirectory.Text = folderBrowserDialog.SelectedPath;
                }
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message);
            }
        }

        private void buttonArchiveWork_Click(object sender, EventArgs e) {
            Stream stream = null;
            StreamWriter writer = null;
            try {
                string archiveDirectory = textBoxArchiveDirectory.Text.Trim();
                string archiveFile = "FlexGridArchive.txt";
                // FileMode.Create replaces any existing archive. A blank directory makes
                // Path.Combine return just the file name, which resolves against the process's
                // working directory.
                stream = new FileStream(Path.Combine(archiveDirectory, archiveFile), FileMode.Create, FileAccess.ReadWrite);
                writer = new StreamWriter(stream);

                //
                // The last row of the grid is the empty row for new entries.
                //
                int lastRow = dataGridViewInvestments.Rows.Count - 2;
                for (int row = 0; row <= lastRow; row++) {
                    // A row is written only when both its year and amount cells hold values; rows
                    // with either cell empty are skipped.
                    if (dataGridViewInvestments.Rows[row].Cells[0].Value != null && dataGridViewInvestments.Rows[row].Cells[1].Value != null) {
                        // Each line has the form year,amount, which addRowToFlexGrid splits back
                        // into the two investment columns.
                        string line = dataGridViewInvestments.Rows[row].Cells[0].Value.ToString() + "," + dataGridViewInvestments.Rows[row].Cells[1].Value.ToString();
                        writer.WriteLine(line);
                    }
                }

                // Closing the writer first flushes its buffered text to the file before the stream
                // is closed.
                writer.Close();
                stream.Close();
                MessageBox.Show(rm.GetString("yearsWorkArchivedSuccessfully"));
            }
            catch (Exception ex) {
                // On failure both objects are closed if they were created, so the file is not left
                // open before the error is shown.
                if (writer != null) {
                    writer.Close();
                }
                if (stream != null) {
                    stream.Close();
                }
                MessageBox.Show(ex.Message);
            }
        }

        private void buttonCalculateAER_Click(object sender, EventArgs e) {
            try {
                if (productRegistered == "yes") {
                    // The count leaves out the last grid row, the empty entry row. A grid with no
                    // filled rows gives 0 and is rejected.
                    int numberOfInvestments = dataGridViewInvestments.Rows.Count - 1;
                    if (numberOfInvestments <= 0) {
                        throw new Exception(rm.GetString("invTwoRowsMustBeProvided"));
                    }

                    double currentValue;
                    if (string.IsNullOrWhiteSpace(textBoxCurrentValue2.Text)) {
                        currentValue = initialPrincipalInitialValue;
                        textBoxCurrentValue2.Text = currentValue.ToString();
                        MessageBox.Show("A suitable value for a parameter was not provided and a default one has been used.");
                    }
                    else {
                        currentValue = Convert.ToDouble(textBoxCurrentValue2.Text.Trim());
                    }

                    double previousRate, residual;
                    double derivative = 0.0;
                    double totalInvested = 0.0;
                    double rate;

                    // Sums the amounts in rows 0 to n−1. An empty amount cell stops the
                    // calculation, and the message gives its zero-based row index.
                    for (int row = numberOfInvestments; row >= 1; row--) {
                        if (dataGridViewInvestments.Rows[row - 1].Cells[1].Value == null) {
                            throw new Exception(rm.GetString("invAmountProvidedInCell") + " " + (row - 1).ToString());
                        }
                        totalInvested += Convert.ToDouble(dataGridViewInvestments.Rows[row - 1].Cells[1].Value);
                    }

                    //
                    // Newton iteration for the yearly rate that grows the investments into the current value.
                    //
                    rate = currentValue / (totalInvested * numberOfInvestments);
                    do {
                        previousRate = rate;

                        residual = 0.0;
                        // Row i is grown for n−i years, so row 0 compounds n years and row n−1 one
                        // year. The pass with years = 0 reads the last row, and its null cell
                        // converts to 0 and adds nothing.
                        for (int years = numberOfInvestments; years >= 0; years--) {
                            residual += Convert.ToDouble(dataGridViewInvestments.Rows[numberOfInvestments - years].Cells[1].Value) * Math.Pow(1.0 + previousRate, years);
                        }
                        residual = currentValue - residual;

                        derivative = 0.0;
                        // Adds years × amount × (1+rate)^years over every row that compounds at
                        // least one year, with the sum negated.
                        for (int years = numberOfInvestments; years >= 1; years--) {
                            derivative -= years * Convert.ToDouble(dataGridViewInvestments.Rows[numberOfInvestments - years].Cells[1].Value) * Math.Pow(1.0 + previousRate, years);
                        }

                        // Newton step on the residual. The loop repeats until the rate moves by no
                        // more than 0.0001, that is 0.01 percentage points.
                        rate = -residual / derivative + previousRate;
                    } while (Math.Abs(rate - previousRate) > 0.0001);

                    // The yearly rate is a fraction, so it is multiplied by 100 for display.
                    MessageBox.Show(rm.GetString("invRateOfReturn") + " " + (rate * 100.0).ToString() + "%");
                }
                else {
                    MessageBox.Show(rm.GetString("regNecessaryToRegisterProduct"));
                }
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message);
            }
        }

        //
        // Reads the initial value and the time period shared by the final principal and the simple AER.
        //
        private void readInitialValueAndTimePeriod(out double initialValue, out double timePeriod) {
            if (string.IsNullOrWhiteSpace(textBoxInitialValue.Text)) {
                throw new Exception(rm.GetString("invInitialValueMustBeProvided"));
            }
            // double.TryParse uses the current culture. Text that does not parse, and zero or
            // negative values, give the same "suitable value" error.
            if (!double.TryParse(textBoxInitialValue.Text.Trim(), out initialValue) || initialValue <= 0.0) {
                throw new Exception(rm.GetString("invSuitableInitialValueMustBeProvided"));
            }
            // The time period must also parse and be positive; fractional years are accepted.
            if (string.IsNullOrWhiteSpace(textBoxTimePeriod.Text) || !double.TryParse(textBoxTimePeriod.Text.Trim(), out timePeriod) || timePeriod <= 0.0) {
                throw new Exception(rm.GetString("invTimePeriodMustBeProvided"));
            }
        }

        private void buttonCalculateFinalPrincipal_Click(object sender, EventArgs e) {
            try {
                if (productRegistered == "yes") {
                    // These locals hide the class constant initialValue inside this method.
                    double initialValue, timePeriod;
                    readInitialValueAndTimePeriod(out initialValue, out timePeriod);

                    if (string.IsNullOrWhiteSpace(textBoxInvestmentReturn4.Text)) {
                        throw new Exception(rm.GetString("prinProvideInvestmentReturn"));
                    }
                    double investmentReturn = Convert.ToDouble(textBoxInvestmentReturn4.Text.Trim()) / 100.0;

                    // The initial value compounds once a year at the investment return.
                    double finalPrincipal = initialValue * Math.Pow(1.0 + investmentReturn, timePeriod);
                    // Example: 10000 at 5.5 for 30 years gives 10000 × 1.055^30, about 49,840.
                    MessageBox.Show("Final principal is " + finalPrincipal.ToString());
                }
                else {
                    MessageBox.Show(rm.GetString("regNecessaryToRegisterProduct"));
                }
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message);
            }
        }

        private void buttonCalculateSimpleAER_Click(object sender, EventArgs e) {
            try {
                if (productRegistered == "yes") {
                    double initialValue, timePeriod;
                    readInitialValueAndTimePeriod(out initialValue, out timePeriod);

                    // A blank redemption value is rejected, but it is not checked for sign or size
                    // before the rate is worked out.
                    if (string.IsNullOrWhiteSpace(textBoxRedemptionValue.Text)) {
                        throw new Exception(rm.GetString("invCurrentValueMustBeProvided"));
                    }
                    double redemptionValue = Convert.ToDouble(textBoxRedemptionValue.Text.Trim());

                    // The yearly rate that grows the initial value into the redemption value, as
                    // the AER assessment of the fine details works it out.
                    double rate = calculateAER(initialValue, redemptionValue, timePeriod);
                    // The rate is shown with a percent sign without being scaled here, unlike the
                    // grid AER, which multiplies its fraction by 100.
                    MessageBox.Show(rm.GetString("invRateOfReturn") + " " + rate.ToString() + "%");
                }
                else {
                    MessageBox.Show(rm.GetString("regNecessaryToRegisterProduct"));
                }
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Returns the named value as trimmed text, or an empty string when the value is absent.
        /// The key itself must not be null.
        /// </summary>
        private string getRegistryKeyValue(RegistryKey key, string value) {
            string keyValue = "";
            if (key.GetValue(value) != null) {
                keyValue = key.GetValue(value).ToString().Trim();
            }
            else {
                keyValue = "";
            }
            return keyValue;
        }

        /// <summary>
        /// The column count is chosen by which grid is passed in: four for the language and
        /// equities grids, two for investments, one for any other grid.
        /// </summary>
        private void addRowToFlexGrid(string lineToAdd, DataGridView dataGridView) {
            int numberOfColumns = 1;
            if (dataGridView == dataGridViewWorkingLanguage) {
                numberOfColumns = 4;
            }
            else if (dataGridView == dataGridViewInvestments) {
                numberOfColumns = 2;
            }
            else if (dataGridView == dataGridViewEquities) {
                numberOfColumns = 4;
            }

            // Fields are split on commas only. A line with fewer fields than the column count
            // throws IndexOutOfRangeException, and extra fields are ignored.
            string[] fields = lineToAdd.Split(new char[] { ',' });
            // A new row is added and its cells are filled with the field strings in column order.
            int rowIndex = dataGridView.Rows.Add();
            DataGridViewRow row = dataGridView.Rows[rowIndex];
            for (int column = 0; column < numberOfColumns; column++) {
                row.Cells[column].Value = fields[column];
            }
        }

        /// <summary>
        /// Returns false when the file does not exist; otherwise it reads the file and returns
        /// true.
        /// </summary>
        private bool loadApplicationData(string archiveDirectory, string fileName, DataGridView dataGridView) {
            bool loaded = true;
            string archiveFile = archiveDirectory;
            archiveFile = Path.Combine(archiveFile, fileName);
            StreamReader reader = null;

            if (File.Exists(archiveFile)) {
                reader = new StreamReader(archiveFile);
                if (reader == null) {
                    loaded = false;
                }
                else {
                    string line = "";
                    // Each line is trimmed and added as a row, and empty lines are skipped. An
                    // empty file yields a null first line, adds nothing and still returns true.
                    do {
                        line = reader.ReadLine();
                        if (line != null && line != "") {
                            // Any exception from addRowToFlexGrid passes out of this method to its
                            // caller.
                            addRowToFlexGrid(line.Trim(), dataGridView);
                        }
                    } while (!reader.EndOfStream);
                }

                if (reader != null) {
                    reader.Close();
                }
            }
            else {
                loaded = false;
            }

            return loaded;
        }

        /// <summary>
        /// Writes the entry's name, country and two culture codes into columns 0 to 3 of a new row;
        /// other columns are not touched.
        /// </summary>
        private void addItemToDataGridView(cultureNames clt, DataGridView dataGridView) {
            int rowIndex = dataGridView.Rows.Add();
            DataGridViewRow row = dataGridView.Rows[rowIndex];
            row.Cells[0].Value = clt.Name;
            row.Cells[1].Value = clt.Country;
            row.Cells[2].Value = clt.MSCultureCode;
            row.Cells[3].Value = clt.GoogleCultureCode;
            // Update makes the grid repaint right away, rather than when the message loop next
            // runs.
            dataGridView.Update();
        }

        private void addFlexGridCountryLanguageandCultureCodes(List<cultureNames> cultureNamesList, DataGridView dataGridView) {
            // All existing rows are removed first, so the grid ends up showing exactly the list,
            // in list order.
            dataGridView.Rows.Clear();
            for (int index = 0; index < cultureNamesList.Count; index++) {
                addItemToDataGridView(cultureNamesList[index], dataGridView);
            }
        }
    }
}
