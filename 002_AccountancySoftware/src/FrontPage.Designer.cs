namespace AccountancySoftware
{
    partial class FrontPage
    {
        private System.Windows.Forms.Button buttonArchiveWork;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControlAccountancySoftware = new System.Windows.Forms.TabControl();
            this.tabPagePrincipalNeeded = new System.Windows.Forms.TabPage();
            this.labelYearsUntillDeath = new System.Windows.Forms.Label();
            this.textBoxYearsUntillDeath = new System.Windows.Forms.TextBox();
            this.labelYearsUntillRetirement = new System.Windows.Forms.Label();
            this.textBoxYearsUntillRetirement = new System.Windows.Forms.TextBox();
            this.labelInitialAnnualPensionIncome = new System.Windows.Forms.Label();
            this.textBoxInitialAnnualPensionIncome = new System.Windows.Forms.TextBox();
            this.labelRateOfInflation = new System.Windows.Forms.Label();
            this.textBoxRateOfInflation = new System.Windows.Forms.TextBox();
            this.labelInvestmentReturn = new System.Windows.Forms.Label();
            this.textBoxInvestmentReturn = new System.Windows.Forms.TextBox();
            this.labelInitialAnnualIncome = new System.Windows.Forms.Label();
            this.textBoxInitialAnnualIncome = new System.Windows.Forms.TextBox();
            this.buttonCalculatePrincipalRequired = new System.Windows.Forms.Button();
            this.buttonAbout = new System.Windows.Forms.Button();
            this.ContourPlotPrincipalRequired = new System.Windows.Forms.Panel();
            this.comboBoxPrincipalRequiredParameters = new System.Windows.Forms.ComboBox();
            this.labelFirstParameterRange = new System.Windows.Forms.Label();
            this.textBoxFirstParameterRangeMin = new System.Windows.Forms.TextBox();
            this.labelFirstParameterRangeTo = new System.Windows.Forms.Label();
            this.textBoxFirstParameterRangeMax = new System.Windows.Forms.TextBox();
            this.labelSecondParameterRange = new System.Windows.Forms.Label();
            this.textBoxSecondParameterRangeMin = new System.Windows.Forms.TextBox();
            this.labelSecondParameterRangeTo = new System.Windows.Forms.Label();
            this.textBoxSecondParameterRangeMax = new System.Windows.Forms.TextBox();
            this.buttonContourInvestment_Income = new System.Windows.Forms.Button();
            this.tabPageAnnualIncome = new System.Windows.Forms.TabPage();
            this.labelYearsUntillDeath2 = new System.Windows.Forms.Label();
            this.textBoxYearsUntillDeath2 = new System.Windows.Forms.TextBox();
            this.labelYearsUntillRetirement2 = new System.Windows.Forms.Label();
            this.textBoxYearsUntillRetirement2 = new System.Windows.Forms.TextBox();
            this.labelInitialAnnualPensionIncome2 = new System.Windows.Forms.Label();
            this.textBoxInitialAnnualPensionIncome2 = new System.Windows.Forms.TextBox();
            this.labelRateOfInflation2 = new System.Windows.Forms.Label();
            this.textBoxRateOfInflation2 = new System.Windows.Forms.TextBox();
            this.labelInvestmentReturn2 = new System.Windows.Forms.Label();
            this.textBoxInvestmentReturn2 = new System.Windows.Forms.TextBox();
            this.labelInitialPrincipal2 = new System.Windows.Forms.Label();
            this.textBoxInitialPrincipal2 = new System.Windows.Forms.TextBox();
            this.buttonCalculateInitialAnnualIncome = new System.Windows.Forms.Button();
            this.tabPageYearsUntilRunOut = new System.Windows.Forms.TabPage();
            this.labelYearsUntillDeath3 = new System.Windows.Forms.Label();
            this.textBoxYearsUntillDeath3 = new System.Windows.Forms.TextBox();
            this.labelYearsUntillRetirement3 = new System.Windows.Forms.Label();
            this.textBoxYearsUntillRetirement3 = new System.Windows.Forms.TextBox();
            this.labelInitialAnnualIncome3 = new System.Windows.Forms.Label();
            this.textBoxInitialAnnualIncome3 = new System.Windows.Forms.TextBox();
            this.labelInitialAnnualPensionIncome3 = new System.Windows.Forms.Label();
            this.textBoxInitialAnnualPensionIncome3 = new System.Windows.Forms.TextBox();
            this.labelRateOfInflation3 = new System.Windows.Forms.Label();
            this.textBoxRateOfInflation3 = new System.Windows.Forms.TextBox();
            this.labelInvestmentReturn3 = new System.Windows.Forms.Label();
            this.textBoxInvestmentReturn3 = new System.Windows.Forms.TextBox();
            this.labelInitialPrincipal3 = new System.Windows.Forms.Label();
            this.textBoxInitialPrincipal3 = new System.Windows.Forms.TextBox();
            this.buttonCalculateYearsUntillMoneyRunsOut = new System.Windows.Forms.Button();
            this.tabPageInvestmentReturn = new System.Windows.Forms.TabPage();
            this.panelAER = new System.Windows.Forms.Panel();
            this.dataGridViewInvestments = new System.Windows.Forms.DataGridView();
            this.labelCurrentValue2 = new System.Windows.Forms.Label();
            this.textBoxCurrentValue2 = new System.Windows.Forms.TextBox();
            this.panelFlexGridButtons = new System.Windows.Forms.Panel();
            this.buttonCalculateAER = new System.Windows.Forms.Button();
            this.panelFinalPrincipal = new System.Windows.Forms.Panel();
            this.labelInitialValue = new System.Windows.Forms.Label();
            this.textBoxInitialValue = new System.Windows.Forms.TextBox();
            this.labelInvestmentReturn4 = new System.Windows.Forms.Label();
            this.textBoxInvestmentReturn4 = new System.Windows.Forms.TextBox();
            this.labelTimePeriod = new System.Windows.Forms.Label();
            this.textBoxTimePeriod = new System.Windows.Forms.TextBox();
            this.labelCurrentValue3 = new System.Windows.Forms.Label();
            this.textBoxRedemptionValue = new System.Windows.Forms.TextBox();
            this.buttonCalculateFinalPrincipal = new System.Windows.Forms.Button();
            this.buttonCalculateSimpleAER = new System.Windows.Forms.Button();
            this.panelFixedAmountSavingRegime = new System.Windows.Forms.Panel();
            this.panelAERFixedAmount = new System.Windows.Forms.Panel();
            this.labelAER = new System.Windows.Forms.Label();
            this.textBoxAER = new System.Windows.Forms.TextBox();
            this.panelYearlyAmount = new System.Windows.Forms.Panel();
            this.buttonYearlyInvestment = new System.Windows.Forms.Button();
            this.tabPageFineDetails = new System.Windows.Forms.TabPage();
            this.panelFineDetails = new System.Windows.Forms.Panel();
            this.labelInvestmentDate = new System.Windows.Forms.Label();
            this.comboBoxInvestmentDay = new System.Windows.Forms.ComboBox();
            this.comboBoxInvestmentMonth = new System.Windows.Forms.ComboBox();
            this.textBoxInvestmentYear = new System.Windows.Forms.TextBox();
            this.labelInvestmentAmount = new System.Windows.Forms.Label();
            this.textBoxInvestmentAmount = new System.Windows.Forms.TextBox();
            this.labelEndDate = new System.Windows.Forms.Label();
            this.comboBoxEndDay = new System.Windows.Forms.ComboBox();
            this.comboBoxEndMonth = new System.Windows.Forms.ComboBox();
            this.textBoxEndYear = new System.Windows.Forms.TextBox();
            this.labelEndAmount = new System.Windows.Forms.Label();
            this.textBoxEndAmount = new System.Windows.Forms.TextBox();
            this.labelSecuritySelection = new System.Windows.Forms.Label();
            this.comboBoxSecuritySelection = new System.Windows.Forms.ComboBox();
            this.labelAssessmentType = new System.Windows.Forms.Label();
            this.comboBoxAssessmentType = new System.Windows.Forms.ComboBox();
            this.labelDiscountRate = new System.Windows.Forms.Label();
            this.textBoxDiscountRate = new System.Windows.Forms.TextBox();
            this.checkBoxAccruedInterest = new System.Windows.Forms.CheckBox();
            this.buttonAER = new System.Windows.Forms.Button();
            this.panelCoupons = new System.Windows.Forms.Panel();
            this.labelBond = new System.Windows.Forms.Label();
            this.labelCoupon1 = new System.Windows.Forms.Label();
            this.comboBoxCoupon1Day = new System.Windows.Forms.ComboBox();
            this.comboBoxCoupon1Month = new System.Windows.Forms.ComboBox();
            this.textBoxCoupon1Amount = new System.Windows.Forms.TextBox();
            this.labelCoupon2 = new System.Windows.Forms.Label();
            this.comboBoxCoupon2Day = new System.Windows.Forms.ComboBox();
            this.comboBoxCoupon2Month = new System.Windows.Forms.ComboBox();
            this.textBoxCoupon2Amount = new System.Windows.Forms.TextBox();
            this.labelCoupon3 = new System.Windows.Forms.Label();
            this.comboBoxCoupon3Day = new System.Windows.Forms.ComboBox();
            this.comboBoxCoupon3Month = new System.Windows.Forms.ComboBox();
            this.textBoxCoupon3Amount = new System.Windows.Forms.TextBox();
            this.labelCoupon4 = new System.Windows.Forms.Label();
            this.comboBoxCoupon4Day = new System.Windows.Forms.ComboBox();
            this.comboBoxCoupon4Month = new System.Windows.Forms.ComboBox();
            this.textBoxCoupon4Amount = new System.Windows.Forms.TextBox();
            this.labelEquity = new System.Windows.Forms.Label();
            this.dataGridViewEquities = new System.Windows.Forms.DataGridView();
            this.panelContourPlot = new System.Windows.Forms.Panel();
            this.labelMinEndAmount = new System.Windows.Forms.Label();
            this.textBoxMinEndAmount = new System.Windows.Forms.TextBox();
            this.labelmaxendamount = new System.Windows.Forms.Label();
            this.textBoxMaxEndAmount = new System.Windows.Forms.TextBox();
            this.labelNumberOfContours = new System.Windows.Forms.Label();
            this.textBoxNumberOfContours = new System.Windows.Forms.TextBox();
            this.buttonContourPlot = new System.Windows.Forms.Button();
            this.tabPageAnnuity = new System.Windows.Forms.TabPage();
            this.panelAnnuity = new System.Windows.Forms.Panel();
            this.labelLevelQuote = new System.Windows.Forms.Label();
            this.textBoxLevelQuote = new System.Windows.Forms.TextBox();
            this.labelLevelQuotePercent = new System.Windows.Forms.Label();
            this.labelEscalatorQuote = new System.Windows.Forms.Label();
            this.textBoxEscalatorQuote = new System.Windows.Forms.TextBox();
            this.labelEscalatorQuotePerCent = new System.Windows.Forms.Label();
            this.labelEscalator = new System.Windows.Forms.Label();
            this.textBoxEscalator = new System.Windows.Forms.TextBox();
            this.labelEscalatorPercent = new System.Windows.Forms.Label();
            this.comboBoxAnnuityType = new System.Windows.Forms.ComboBox();
            this.buttonYearsToRecoupCapital = new System.Windows.Forms.Button();
            this.buttonTimeYearlyPayoutIsTheSame = new System.Windows.Forms.Button();
            this.buttonTimeTotalPayoutIsTheSame = new System.Windows.Forms.Button();
            this.panelAnnuity2 = new System.Windows.Forms.Panel();
            this.textBoxDurationOfAnnuity = new System.Windows.Forms.TextBox();
            this.buttonAmountPaidBack = new System.Windows.Forms.Button();
            this.tabPageSave = new System.Windows.Forms.TabPage();
            this.labelArchiveDirectory = new System.Windows.Forms.Label();
            this.textBoxArchiveDirectory = new System.Windows.Forms.TextBox();
            this.buttonBrowseForArchiveDirectory = new System.Windows.Forms.Button();
            this.buttonArchiveWork = new System.Windows.Forms.Button();
            this.tabPageRegister = new System.Windows.Forms.TabPage();
            this.panelRegistration = new System.Windows.Forms.Panel();
            this.labelRegistrationKey = new System.Windows.Forms.Label();
            this.labelRegistrationKeyValue = new System.Windows.Forms.Label();
            this.buttonCopyToClipBoard = new System.Windows.Forms.Button();
            this.labelUnlockCode = new System.Windows.Forms.Label();
            this.textBoxSuppliedCode = new System.Windows.Forms.TextBox();
            this.buttonRegister = new System.Windows.Forms.Button();
            this.buttonUnRegister = new System.Windows.Forms.Button();
            this.tabPageLanguage = new System.Windows.Forms.TabPage();
            this.dataGridViewWorkingLanguage = new System.Windows.Forms.DataGridView();
            this.buttonLanguage = new System.Windows.Forms.Button();
            this.panelAmendLanguageList = new System.Windows.Forms.Panel();
            this.labelLanguageToAdd = new System.Windows.Forms.Label();
            this.textBoxLanguage = new System.Windows.Forms.TextBox();
            this.labelCountryToAdd = new System.Windows.Forms.Label();
            this.textBoxCountryToAdd = new System.Windows.Forms.TextBox();
            this.labelMSCultureCodeToAdd = new System.Windows.Forms.Label();
            this.textBoxMSCountryCodeToAdd = new System.Windows.Forms.TextBox();
            this.labelGoogleLanguageCode = new System.Windows.Forms.Label();
            this.textBoxGoogleLanguageCode = new System.Windows.Forms.TextBox();
            this.buttonAddLanguage = new System.Windows.Forms.Button();
            this.buttonRemoveLanguage = new System.Windows.Forms.Button();
            this.Year = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Amount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDay = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ColumnMonth = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ColumnYear = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LanguagesLanguage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LanguagesCountry = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LanguagesMSCultureCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LanguagesGoogleLanguageCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LanguagesSelected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabControlAccountancySoftware.SuspendLayout();
            this.tabPagePrincipalNeeded.SuspendLayout();
            this.ContourPlotPrincipalRequired.SuspendLayout();
            this.tabPageAnnualIncome.SuspendLayout();
            this.tabPageYearsUntilRunOut.SuspendLayout();
            this.tabPageInvestmentReturn.SuspendLayout();
            this.panelAER.SuspendLayout();
            this.panelFlexGridButtons.SuspendLayout();
            this.panelFinalPrincipal.SuspendLayout();
            this.panelFixedAmountSavingRegime.SuspendLayout();
            this.panelAERFixedAmount.SuspendLayout();
            this.panelYearlyAmount.SuspendLayout();
            this.tabPageFineDetails.SuspendLayout();
            this.panelFineDetails.SuspendLayout();
            this.panelCoupons.SuspendLayout();
            this.panelContourPlot.SuspendLayout();
            this.tabPageAnnuity.SuspendLayout();
            this.panelAnnuity.SuspendLayout();
            this.panelAnnuity2.SuspendLayout();
            this.tabPageSave.SuspendLayout();
            this.tabPageRegister.SuspendLayout();
            this.panelRegistration.SuspendLayout();
            this.tabPageLanguage.SuspendLayout();
            this.panelAmendLanguageList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewInvestments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEquities)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewWorkingLanguage)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControlAccountancySoftware
            // 
            this.tabControlAccountancySoftware.Controls.Add(this.tabPagePrincipalNeeded);
            this.tabControlAccountancySoftware.Controls.Add(this.tabPageAnnualIncome);
            this.tabControlAccountancySoftware.Controls.Add(this.tabPageYearsUntilRunOut);
            this.tabControlAccountancySoftware.Controls.Add(this.tabPageInvestmentReturn);
            this.tabControlAccountancySoftware.Controls.Add(this.tabPageFineDetails);
            this.tabControlAccountancySoftware.Controls.Add(this.tabPageAnnuity);
            this.tabControlAccountancySoftware.Controls.Add(this.tabPageSave);
            this.tabControlAccountancySoftware.Controls.Add(this.tabPageRegister);
            this.tabControlAccountancySoftware.Controls.Add(this.tabPageLanguage);
            this.tabControlAccountancySoftware.Location = new System.Drawing.Point(8, 8);
            this.tabControlAccountancySoftware.Name = "tabControlAccountancySoftware";
            this.tabControlAccountancySoftware.SelectedIndex = 0;
            this.tabControlAccountancySoftware.Size = new System.Drawing.Size(864, 604);
            this.tabControlAccountancySoftware.TabIndex = 0;
            // 
            // tabPagePrincipalNeeded
            // 
            this.tabPagePrincipalNeeded.Controls.Add(this.labelYearsUntillDeath);
            this.tabPagePrincipalNeeded.Controls.Add(this.textBoxYearsUntillDeath);
            this.tabPagePrincipalNeeded.Controls.Add(this.labelYearsUntillRetirement);
            this.tabPagePrincipalNeeded.Controls.Add(this.textBoxYearsUntillRetirement);
            this.tabPagePrincipalNeeded.Controls.Add(this.labelInitialAnnualPensionIncome);
            this.tabPagePrincipalNeeded.Controls.Add(this.textBoxInitialAnnualPensionIncome);
            this.tabPagePrincipalNeeded.Controls.Add(this.labelRateOfInflation);
            this.tabPagePrincipalNeeded.Controls.Add(this.textBoxRateOfInflation);
            this.tabPagePrincipalNeeded.Controls.Add(this.labelInvestmentReturn);
            this.tabPagePrincipalNeeded.Controls.Add(this.textBoxInvestmentReturn);
            this.tabPagePrincipalNeeded.Controls.Add(this.labelInitialAnnualIncome);
            this.tabPagePrincipalNeeded.Controls.Add(this.textBoxInitialAnnualIncome);
            this.tabPagePrincipalNeeded.Controls.Add(this.buttonCalculatePrincipalRequired);
            this.tabPagePrincipalNeeded.Controls.Add(this.buttonAbout);
            this.tabPagePrincipalNeeded.Controls.Add(this.ContourPlotPrincipalRequired);
            this.tabPagePrincipalNeeded.Location = new System.Drawing.Point(4, 22);
            this.tabPagePrincipalNeeded.Name = "tabPagePrincipalNeeded";
            this.tabPagePrincipalNeeded.Padding = new System.Windows.Forms.Padding(3);
            this.tabPagePrincipalNeeded.Size = new System.Drawing.Size(856, 578);
            this.tabPagePrincipalNeeded.TabIndex = 0;
            this.tabPagePrincipalNeeded.Text = "Principal Needed";
            this.tabPagePrincipalNeeded.UseVisualStyleBackColor = true;
            // 
            // labelYearsUntillDeath
            // 
            this.labelYearsUntillDeath.AutoSize = true;
            this.labelYearsUntillDeath.Location = new System.Drawing.Point(20, 23);
            this.labelYearsUntillDeath.Name = "labelYearsUntillDeath";
            this.labelYearsUntillDeath.Size = new System.Drawing.Size(105, 13);
            this.labelYearsUntillDeath.TabIndex = 0;
            this.labelYearsUntillDeath.Text = "Yrs until Death";
            // 
            // textBoxYearsUntillDeath
            // 
            this.textBoxYearsUntillDeath.Location = new System.Drawing.Point(260, 20);
            this.textBoxYearsUntillDeath.Name = "textBoxYearsUntillDeath";
            this.textBoxYearsUntillDeath.Size = new System.Drawing.Size(150, 20);
            this.textBoxYearsUntillDeath.TabIndex = 1;
            // 
            // labelYearsUntillRetirement
            // 
            this.labelYearsUntillRetirement.AutoSize = true;
            this.labelYearsUntillRetirement.Location = new System.Drawing.Point(20, 55);
            this.labelYearsUntillRetirement.Name = "labelYearsUntillRetirement";
            this.labelYearsUntillRetirement.Size = new System.Drawing.Size(140, 13);
            this.labelYearsUntillRetirement.TabIndex = 2;
            this.labelYearsUntillRetirement.Text = "Yrs until Retirement";
            // 
            // textBoxYearsUntillRetirement
            // 
            this.textBoxYearsUntillRetirement.Location = new System.Drawing.Point(260, 52);
            this.textBoxYearsUntillRetirement.Name = "textBoxYearsUntillRetirement";
            this.textBoxYearsUntillRetirement.Size = new System.Drawing.Size(150, 20);
            this.textBoxYearsUntillRetirement.TabIndex = 3;
            // 
            // labelInitialAnnualPensionIncome
            // 
            this.labelInitialAnnualPensionIncome.AutoSize = true;
            this.labelInitialAnnualPensionIncome.Location = new System.Drawing.Point(20, 87);
            this.labelInitialAnnualPensionIncome.Name = "labelInitialAnnualPensionIncome";
            this.labelInitialAnnualPensionIncome.Size = new System.Drawing.Size(203, 13);
            this.labelInitialAnnualPensionIncome.TabIndex = 4;
            this.labelInitialAnnualPensionIncome.Text = "Initial Annual Pension Income";
            // 
            // textBoxInitialAnnualPensionIncome
            // 
            this.textBoxInitialAnnualPensionIncome.Location = new System.Drawing.Point(260, 84);
            this.textBoxInitialAnnualPensionIncome.Name = "textBoxInitialAnnualPensionIncome";
            this.textBoxInitialAnnualPensionIncome.Size = new System.Drawing.Size(150, 20);
            this.textBoxInitialAnnualPensionIncome.TabIndex = 5;
            this.textBoxInitialAnnualPensionIncome.TextChanged += new System.EventHandler(this.textBoxInitialAnnualPensionIncome_TextChanged);
            // 
            // labelRateOfInflation
            // 
            this.labelRateOfInflation.AutoSize = true;
            this.labelRateOfInflation.Location = new System.Drawing.Point(20, 119);
            this.labelRateOfInflation.Name = "labelRateOfInflation";
            this.labelRateOfInflation.Size = new System.Drawing.Size(119, 13);
            this.labelRateOfInflation.TabIndex = 6;
            this.labelRateOfInflation.Text = "Rate of Inflation";
            // 
            // textBoxRateOfInflation
            // 
            this.textBoxRateOfInflation.Location = new System.Drawing.Point(260, 116);
            this.textBoxRateOfInflation.Name = "textBoxRateOfInflation";
            this.textBoxRateOfInflation.Size = new System.Drawing.Size(150, 20);
            this.textBoxRateOfInflation.TabIndex = 7;
            // 
            // labelInvestmentReturn
            // 
            this.labelInvestmentReturn.AutoSize = true;
            this.labelInvestmentReturn.Location = new System.Drawing.Point(20, 151);
            this.labelInvestmentReturn.Name = "labelInvestmentReturn";
            this.labelInvestmentReturn.Size = new System.Drawing.Size(119, 13);
            this.labelInvestmentReturn.TabIndex = 8;
            this.labelInvestmentReturn.Text = "Investment Return";
            // 
            // textBoxInvestmentReturn
            // 
            this.textBoxInvestmentReturn.Location = new System.Drawing.Point(260, 148);
            this.textBoxInvestmentReturn.Name = "textBoxInvestmentReturn";
            this.textBoxInvestmentReturn.Size = new System.Drawing.Size(150, 20);
            this.textBoxInvestmentReturn.TabIndex = 9;
            this.textBoxInvestmentReturn.TextChanged += new System.EventHandler(this.textBoxInvestmentReturn_TextChanged);
            // 
            // labelInitialAnnualIncome
            // 
            this.labelInitialAnnualIncome.AutoSize = true;
            this.labelInitialAnnualIncome.Location = new System.Drawing.Point(20, 183);
            this.labelInitialAnnualIncome.Name = "labelInitialAnnualIncome";
            this.labelInitialAnnualIncome.Size = new System.Drawing.Size(147, 13);
            this.labelInitialAnnualIncome.TabIndex = 10;
            this.labelInitialAnnualIncome.Text = "Initial Annual Income";
            // 
            // textBoxInitialAnnualIncome
            // 
            this.textBoxInitialAnnualIncome.Location = new System.Drawing.Point(260, 180);
            this.textBoxInitialAnnualIncome.Name = "textBoxInitialAnnualIncome";
            this.textBoxInitialAnnualIncome.Size = new System.Drawing.Size(150, 20);
            this.textBoxInitialAnnualIncome.TabIndex = 11;
            // 
            // buttonCalculatePrincipalRequired
            // 
            this.buttonCalculatePrincipalRequired.Location = new System.Drawing.Point(20, 220);
            this.buttonCalculatePrincipalRequired.Name = "buttonCalculatePrincipalRequired";
            this.buttonCalculatePrincipalRequired.Size = new System.Drawing.Size(240, 30);
            this.buttonCalculatePrincipalRequired.TabIndex = 12;
            this.buttonCalculatePrincipalRequired.Text = "Calculate Principal Required";
            this.buttonCalculatePrincipalRequired.UseVisualStyleBackColor = true;
            this.buttonCalculatePrincipalRequired.Click += new System.EventHandler(this.buttonCalculatePrincipalRequired_Click);
            // 
            // buttonAbout
            // 
            this.buttonAbout.Location = new System.Drawing.Point(740, 20);
            this.buttonAbout.Name = "buttonAbout";
            this.buttonAbout.Size = new System.Drawing.Size(100, 30);
            this.buttonAbout.TabIndex = 13;
            this.buttonAbout.Text = "About";
            this.buttonAbout.UseVisualStyleBackColor = true;
            this.buttonAbout.Click += new System.EventHandler(this.buttonAbout_Click);
            // 
            // ContourPlotPrincipalRequired
            // 
            this.ContourPlotPrincipalRequired.Controls.Add(this.comboBoxPrincipalRequiredParameters);
            this.ContourPlotPrincipalRequired.Controls.Add(this.labelFirstParameterRange);
            this.ContourPlotPrincipalRequired.Controls.Add(this.textBoxFirstParameterRangeMin);
            this.ContourPlotPrincipalRequired.Controls.Add(this.labelFirstParameterRangeTo);
            this.ContourPlotPrincipalRequired.Controls.Add(this.textBoxFirstParameterRangeMax);
            this.ContourPlotPrincipalRequired.Controls.Add(this.labelSecondParameterRange);
            this.ContourPlotPrincipalRequired.Controls.Add(this.textBoxSecondParameterRangeMin);
            this.ContourPlotPrincipalRequired.Controls.Add(this.labelSecondParameterRangeTo);
            this.ContourPlotPrincipalRequired.Controls.Add(this.textBoxSecondParameterRangeMax);
            this.ContourPlotPrincipalRequired.Controls.Add(this.buttonContourInvestment_Income);
            this.ContourPlotPrincipalRequired.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ContourPlotPrincipalRequired.Location = new System.Drawing.Point(20, 270);
            this.ContourPlotPrincipalRequired.Name = "ContourPlotPrincipalRequired";
            this.ContourPlotPrincipalRequired.Size = new System.Drawing.Size(600, 160);
            this.ContourPlotPrincipalRequired.TabIndex = 14;
            // 
            // comboBoxPrincipalRequiredParameters
            // 
            this.comboBoxPrincipalRequiredParameters.FormattingEnabled = true;
            this.comboBoxPrincipalRequiredParameters.Items.AddRange(new object[] {
            "InvestmentReturnAnnualIncome",
            "InvestmentReturnYearsUntilDeath",
            "AnnualIncomeYearsUntilDeath"});
            this.comboBoxPrincipalRequiredParameters.Location = new System.Drawing.Point(10, 10);
            this.comboBoxPrincipalRequiredParameters.Name = "comboBoxPrincipalRequiredParameters";
            this.comboBoxPrincipalRequiredParameters.Size = new System.Drawing.Size(300, 21);
            this.comboBoxPrincipalRequiredParameters.TabIndex = 0;
            // 
            // labelFirstParameterRange
            // 
            this.labelFirstParameterRange.AutoSize = true;
            this.labelFirstParameterRange.Location = new System.Drawing.Point(10, 48);
            this.labelFirstParameterRange.Name = "labelFirstParameterRange";
            this.labelFirstParameterRange.Size = new System.Drawing.Size(147, 13);
            this.labelFirstParameterRange.TabIndex = 1;
            this.labelFirstParameterRange.Text = "First parameter range";
            // 
            // textBoxFirstParameterRangeMin
            // 
            this.textBoxFirstParameterRangeMin.Location = new System.Drawing.Point(200, 45);
            this.textBoxFirstParameterRangeMin.Name = "textBoxFirstParameterRangeMin";
            this.textBoxFirstParameterRangeMin.Size = new System.Drawing.Size(100, 20);
            this.textBoxFirstParameterRangeMin.TabIndex = 2;
            // 
            // labelFirstParameterRangeTo
            // 
            this.labelFirstParameterRangeTo.AutoSize = true;
            this.labelFirstParameterRangeTo.Location = new System.Drawing.Point(310, 48);
            this.labelFirstParameterRangeTo.Name = "labelFirstParameterRangeTo";
            this.labelFirstParameterRangeTo.Size = new System.Drawing.Size(30, 13);
            this.labelFirstParameterRangeTo.TabIndex = 3;
            this.labelFirstParameterRangeTo.Text = "to";
            // 
            // textBoxFirstParameterRangeMax
            // 
            this.textBoxFirstParameterRangeMax.Location = new System.Drawing.Point(340, 45);
            this.textBoxFirstParameterRangeMax.Name = "textBoxFirstParameterRangeMax";
            this.textBoxFirstParameterRangeMax.Size = new System.Drawing.Size(100, 20);
            this.textBoxFirstParameterRangeMax.TabIndex = 4;
            // 
            // labelSecondParameterRange
            // 
            this.labelSecondParameterRange.AutoSize = true;
            this.labelSecondParameterRange.Location = new System.Drawing.Point(10, 80);
            this.labelSecondParameterRange.Name = "labelSecondParameterRange";
            this.labelSecondParameterRange.Size = new System.Drawing.Size(154, 13);
            this.labelSecondParameterRange.TabIndex = 5;
            this.labelSecondParameterRange.Text = "Second parameter range";
            // 
            // textBoxSecondParameterRangeMin
            // 
            this.textBoxSecondParameterRangeMin.Location = new System.Drawing.Point(200, 77);
            this.textBoxSecondParameterRangeMin.Name = "textBoxSecondParameterRangeMin";
            this.textBoxSecondParameterRangeMin.Size = new System.Drawing.Size(100, 20);
            this.textBoxSecondParameterRangeMin.TabIndex = 6;
            // 
            // labelSecondParameterRangeTo
            // 
            this.labelSecondParameterRangeTo.AutoSize = true;
            this.labelSecondParameterRangeTo.Location = new System.Drawing.Point(310, 80);
            this.labelSecondParameterRangeTo.Name = "labelSecondParameterRangeTo";
            this.labelSecondParameterRangeTo.Size = new System.Drawing.Size(30, 13);
            this.labelSecondParameterRangeTo.TabIndex = 7;
            this.labelSecondParameterRangeTo.Text = "to";
            // 
            // textBoxSecondParameterRangeMax
            // 
            this.textBoxSecondParameterRangeMax.Location = new System.Drawing.Point(340, 77);
            this.textBoxSecondParameterRangeMax.Name = "textBoxSecondParameterRangeMax";
            this.textBoxSecondParameterRangeMax.Size = new System.Drawing.Size(100, 20);
            this.textBoxSecondParameterRangeMax.TabIndex = 8;
            // 
            // buttonContourInvestment_Income
            // 
            this.buttonContourInvestment_Income.Location = new System.Drawing.Point(10, 115);
            this.buttonContourInvestment_Income.Name = "buttonContourInvestment_Income";
            this.buttonContourInvestment_Income.Size = new System.Drawing.Size(300, 30);
            this.buttonContourInvestment_Income.TabIndex = 9;
            this.buttonContourInvestment_Income.Text = "Contour Plot of Principal Required";
            this.buttonContourInvestment_Income.UseVisualStyleBackColor = true;
            this.buttonContourInvestment_Income.Click += new System.EventHandler(this.buttonContourInvestment_Income_Click);
            // 
            // tabPageAnnualIncome
            // 
            this.tabPageAnnualIncome.Controls.Add(this.labelYearsUntillDeath2);
            this.tabPageAnnualIncome.Controls.Add(this.textBoxYearsUntillDeath2);
            this.tabPageAnnualIncome.Controls.Add(this.labelYearsUntillRetirement2);
            this.tabPageAnnualIncome.Controls.Add(this.textBoxYearsUntillRetirement2);
            this.tabPageAnnualIncome.Controls.Add(this.labelInitialAnnualPensionIncome2);
            this.tabPageAnnualIncome.Controls.Add(this.textBoxInitialAnnualPensionIncome2);
            this.tabPageAnnualIncome.Controls.Add(this.labelRateOfInflation2);
            this.tabPageAnnualIncome.Controls.Add(this.textBoxRateOfInflation2);
            this.tabPageAnnualIncome.Controls.Add(this.labelInvestmentReturn2);
            this.tabPageAnnualIncome.Controls.Add(this.textBoxInvestmentReturn2);
            this.tabPageAnnualIncome.Controls.Add(this.labelInitialPrincipal2);
            this.tabPageAnnualIncome.Controls.Add(this.textBoxInitialPrincipal2);
            this.tabPageAnnualIncome.Controls.Add(this.buttonCalculateInitialAnnualIncome);
            this.tabPageAnnualIncome.Location = new System.Drawing.Point(4, 22);
            this.tabPageAnnualIncome.Name = "tabPageAnnualIncome";
            this.tabPageAnnualIncome.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageAnnualIncome.Size = new System.Drawing.Size(856, 578);
            this.tabPageAnnualIncome.TabIndex = 1;
            this.tabPageAnnualIncome.Text = "Initial Annual Income";
            this.tabPageAnnualIncome.UseVisualStyleBackColor = true;
            // 
            // labelYearsUntillDeath2
            // 
            this.labelYearsUntillDeath2.AutoSize = true;
            this.labelYearsUntillDeath2.Location = new System.Drawing.Point(20, 23);
            this.labelYearsUntillDeath2.Name = "labelYearsUntillDeath2";
            this.labelYearsUntillDeath2.Size = new System.Drawing.Size(105, 13);
            this.labelYearsUntillDeath2.TabIndex = 0;
            this.labelYearsUntillDeath2.Text = "Yrs until Death";
            // 
            // textBoxYearsUntillDeath2
            // 
            this.textBoxYearsUntillDeath2.Location = new System.Drawing.Point(260, 20);
            this.textBoxYearsUntillDeath2.Name = "textBoxYearsUntillDeath2";
            this.textBoxYearsUntillDeath2.Size = new System.Drawing.Size(150, 20);
            this.textBoxYearsUntillDeath2.TabIndex = 1;
            // 
            // labelYearsUntillRetirement2
            // 
            this.labelYearsUntillRetirement2.AutoSize = true;
            this.labelYearsUntillRetirement2.Location = new System.Drawing.Point(20, 55);
            this.labelYearsUntillRetirement2.Name = "labelYearsUntillRetirement2";
            this.labelYearsUntillRetirement2.Size = new System.Drawing.Size(140, 13);
            this.labelYearsUntillRetirement2.TabIndex = 2;
            this.labelYearsUntillRetirement2.Text = "Yrs until Retirement";
            // 
            // textBoxYearsUntillRetirement2
            // 
            this.textBoxYearsUntillRetirement2.Location = new System.Drawing.Point(260, 52);
            this.textBoxYearsUntillRetirement2.Name = "textBoxYearsUntillRetirement2";
            this.textBoxYearsUntillRetirement2.Size = new System.Drawing.Size(150, 20);
            this.textBoxYearsUntillRetirement2.TabIndex = 3;
            // 
            // labelInitialAnnualPensionIncome2
            // 
            this.labelInitialAnnualPensionIncome2.AutoSize = true;
            this.labelInitialAnnualPensionIncome2.Location = new System.Drawing.Point(20, 87);
            this.labelInitialAnnualPensionIncome2.Name = "labelInitialAnnualPensionIncome2";
            this.labelInitialAnnualPensionIncome2.Size = new System.Drawing.Size(203, 13);
            this.labelInitialAnnualPensionIncome2.TabIndex = 4;
            this.labelInitialAnnualPensionIncome2.Text = "Initial Annual Pension Income";
            // 
            // textBoxInitialAnnualPensionIncome2
            // 
            this.textBoxInitialAnnualPensionIncome2.Location = new System.Drawing.Point(260, 84);
            this.textBoxInitialAnnualPensionIncome2.Name = "textBoxInitialAnnualPensionIncome2";
            this.textBoxInitialAnnualPensionIncome2.Size = new System.Drawing.Size(150, 20);
            this.textBoxInitialAnnualPensionIncome2.TabIndex = 5;
            // 
            // labelRateOfInflation2
            // 
            this.labelRateOfInflation2.AutoSize = true;
            this.labelRateOfInflation2.Location = new System.Drawing.Point(20, 119);
            this.labelRateOfInflation2.Name = "labelRateOfInflation2";
            this.labelRateOfInflation2.Size = new System.Drawing.Size(119, 13);
            this.labelRateOfInflation2.TabIndex = 6;
            this.labelRateOfInflation2.Text = "Rate of Inflation";
            // 
            // textBoxRateOfInflation2
            // 
            this.textBoxRateOfInflation2.Location = new System.Drawing.Point(260, 116);
            this.textBoxRateOfInflation2.Name = "textBoxRateOfInflation2";
            this.textBoxRateOfInflation2.Size = new System.Drawing.Size(150, 20);
            this.textBoxRateOfInflation2.TabIndex = 7;
            // 
            // labelInvestmentReturn2
            // 
            this.labelInvestmentReturn2.AutoSize = true;
            this.labelInvestmentReturn2.Location = new System.Drawing.Point(20, 151);
            this.labelInvestmentReturn2.Name = "labelInvestmentReturn2";
            this.labelInvestmentReturn2.Size = new System.Drawing.Size(119, 13);
            this.labelInvestmentReturn2.TabIndex = 8;
            this.labelInvestmentReturn2.Text = "Investment Return";
            // 
            // textBoxInvestmentReturn2
            // 
            this.textBoxInvestmentReturn2.Location = new System.Drawing.Point(260, 148);
            this.textBoxInvestmentReturn2.Name = "textBoxInvestmentReturn2";
            this.textBoxInvestmentReturn2.Size = new System.Drawing.Size(150, 20);
            this.textBoxInvestmentReturn2.TabIndex = 9;
            // 
            // labelInitialPrincipal2
            // 
            this.labelInitialPrincipal2.AutoSize = true;
            this.labelInitialPrincipal2.Location = new System.Drawing.Point(20, 183);
            this.labelInitialPrincipal2.Name = "labelInitialPrincipal2";
            this.labelInitialPrincipal2.Size = new System.Drawing.Size(119, 13);
            this.labelInitialPrincipal2.TabIndex = 10;
            this.labelInitialPrincipal2.Text = "Initial Principal";
            // 
            // textBoxInitialPrincipal2
            // 
            this.textBoxInitialPrincipal2.Location = new System.Drawing.Point(260, 180);
            this.textBoxInitialPrincipal2.Name = "textBoxInitialPrincipal2";
            this.textBoxInitialPrincipal2.Size = new System.Drawing.Size(150, 20);
            this.textBoxInitialPrincipal2.TabIndex = 11;
            // 
            // buttonCalculateInitialAnnualIncome
            // 
            this.buttonCalculateInitialAnnualIncome.Location = new System.Drawing.Point(20, 220);
            this.buttonCalculateInitialAnnualIncome.Name = "buttonCalculateInitialAnnualIncome";
            this.buttonCalculateInitialAnnualIncome.Size = new System.Drawing.Size(240, 30);
            this.buttonCalculateInitialAnnualIncome.TabIndex = 12;
            this.buttonCalculateInitialAnnualIncome.Text = "Calculate Initial Annual Income";
            this.buttonCalculateInitialAnnualIncome.UseVisualStyleBackColor = true;
            this.buttonCalculateInitialAnnualIncome.Click += new System.EventHandler(this.buttonCalculateInitialAnnualIncome_Click);
            // 
            // tabPageYearsUntilRunOut
            // 
            this.tabPageYearsUntilRunOut.Controls.Add(this.labelYearsUntillDeath3);
            this.tabPageYearsUntilRunOut.Controls.Add(this.textBoxYearsUntillDeath3);
            this.tabPageYearsUntilRunOut.Controls.Add(this.labelYearsUntillRetirement3);
            this.tabPageYearsUntilRunOut.Controls.Add(this.textBoxYearsUntillRetirement3);
            this.tabPageYearsUntilRunOut.Controls.Add(this.labelInitialAnnualIncome3);
            this.tabPageYearsUntilRunOut.Controls.Add(this.textBoxInitialAnnualIncome3);
            this.tabPageYearsUntilRunOut.Controls.Add(this.labelInitialAnnualPensionIncome3);
            this.tabPageYearsUntilRunOut.Controls.Add(this.textBoxInitialAnnualPensionIncome3);
            this.tabPageYearsUntilRunOut.Controls.Add(this.labelRateOfInflation3);
            this.tabPageYearsUntilRunOut.Controls.Add(this.textBoxRateOfInflation3);
            this.tabPageYearsUntilRunOut.Controls.Add(this.labelInvestmentReturn3);
            this.tabPageYearsUntilRunOut.Controls.Add(this.textBoxInvestmentReturn3);
            this.tabPageYearsUntilRunOut.Controls.Add(this.labelInitialPrincipal3);
            this.tabPageYearsUntilRunOut.Controls.Add(this.textBoxInitialPrincipal3);
            this.tabPageYearsUntilRunOut.Controls.Add(this.buttonCalculateYearsUntillMoneyRunsOut);
            this.tabPageYearsUntilRunOut.Location = new System.Drawing.Point(4, 22);
            this.tabPageYearsUntilRunOut.Name = "tabPageYearsUntilRunOut";
            this.tabPageYearsUntilRunOut.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageYearsUntilRunOut.Size = new System.Drawing.Size(856, 578);
            this.tabPageYearsUntilRunOut.TabIndex = 2;
            this.tabPageYearsUntilRunOut.Text = "Years Until Runout";
            this.tabPageYearsUntilRunOut.UseVisualStyleBackColor = true;
            // 
            // labelYearsUntillDeath3
            // 
            this.labelYearsUntillDeath3.AutoSize = true;
            this.labelYearsUntillDeath3.Location = new System.Drawing.Point(20, 23);
            this.labelYearsUntillDeath3.Name = "labelYearsUntillDeath3";
            this.labelYearsUntillDeath3.Size = new System.Drawing.Size(105, 13);
            this.labelYearsUntillDeath3.TabIndex = 0;
            this.labelYearsUntillDeath3.Text = "Yrs until Death";
            // 
            // textBoxYearsUntillDeath3
            // 
            this.textBoxYearsUntillDeath3.Location = new System.Drawing.Point(260, 20);
            this.textBoxYearsUntillDeath3.Name = "textBoxYearsUntillDeath3";
            this.textBoxYearsUntillDeath3.Size = new System.Drawing.Size(150, 20);
            this.textBoxYearsUntillDeath3.TabIndex = 1;
            // 
            // labelYearsUntillRetirement3
            // 
            this.labelYearsUntillRetirement3.AutoSize = true;
            this.labelYearsUntillRetirement3.Location = new System.Drawing.Point(20, 55);
            this.labelYearsUntillRetirement3.Name = "labelYearsUntillRetirement3";
            this.labelYearsUntillRetirement3.Size = new System.Drawing.Size(140, 13);
            this.labelYearsUntillRetirement3.TabIndex = 2;
            this.labelYearsUntillRetirement3.Text = "Yrs until Retirement";
            // 
            // textBoxYearsUntillRetirement3
            // 
            this.textBoxYearsUntillRetirement3.Location = new System.Drawing.Point(260, 52);
            this.textBoxYearsUntillRetirement3.Name = "textBoxYearsUntillRetirement3";
            this.textBoxYearsUntillRetirement3.Size = new System.Drawing.Size(150, 20);
            this.textBoxYearsUntillRetirement3.TabIndex = 3;
            this.textBoxYearsUntillRetirement3.TextChanged += new System.EventHandler(this.textBoxYearsUntilRetirement3_TextChanged);
            // 
            // labelInitialAnnualIncome3
            // 
            this.labelInitialAnnualIncome3.AutoSize = true;
            this.labelInitialAnnualIncome3.Location = new System.Drawing.Point(20, 87);
            this.labelInitialAnnualIncome3.Name = "labelInitialAnnualIncome3";
            this.labelInitialAnnualIncome3.Size = new System.Drawing.Size(147, 13);
            this.labelInitialAnnualIncome3.TabIndex = 4;
            this.labelInitialAnnualIncome3.Text = "Initial Annual Income";
            // 
            // textBoxInitialAnnualIncome3
            // 
            this.textBoxInitialAnnualIncome3.Location = new System.Drawing.Point(260, 84);
            this.textBoxInitialAnnualIncome3.Name = "textBoxInitialAnnualIncome3";
            this.textBoxInitialAnnualIncome3.Size = new System.Drawing.Size(150, 20);
            this.textBoxInitialAnnualIncome3.TabIndex = 5;
            // 
            // labelInitialAnnualPensionIncome3
            // 
            this.labelInitialAnnualPensionIncome3.AutoSize = true;
            this.labelInitialAnnualPensionIncome3.Location = new System.Drawing.Point(20, 119);
            this.labelInitialAnnualPensionIncome3.Name = "labelInitialAnnualPensionIncome3";
            this.labelInitialAnnualPensionIncome3.Size = new System.Drawing.Size(203, 13);
            this.labelInitialAnnualPensionIncome3.TabIndex = 6;
            this.labelInitialAnnualPensionIncome3.Text = "Initial Annual Pension Income";
            // 
            // textBoxInitialAnnualPensionIncome3
            // 
            this.textBoxInitialAnnualPensionIncome3.Location = new System.Drawing.Point(260, 116);
            this.textBoxInitialAnnualPensionIncome3.Name = "textBoxInitialAnnualPensionIncome3";
            this.textBoxInitialAnnualPensionIncome3.Size = new System.Drawing.Size(150, 20);
            this.textBoxInitialAnnualPensionIncome3.TabIndex = 7;
            // 
            // labelRateOfInflation3
            // 
            this.labelRateOfInflation3.AutoSize = true;
            this.labelRateOfInflation3.Location = new System.Drawing.Point(20, 151);
            this.labelRateOfInflation3.Name = "labelRateOfInflation3";
            this.labelRateOfInflation3.Size = new System.Drawing.Size(119, 13);
            this.labelRateOfInflation3.TabIndex = 8;
            this.labelRateOfInflation3.Text = "Rate of Inflation";
            // 
            // textBoxRateOfInflation3
            // 
            this.textBoxRateOfInflation3.Location = new System.Drawing.Point(260, 148);
            this.textBoxRateOfInflation3.Name = "textBoxRateOfInflation3";
            this.textBoxRateOfInflation3.Size = new System.Drawing.Size(150, 20);
            this.textBoxRateOfInflation3.TabIndex = 9;
            // 
            // labelInvestmentReturn3
            // 
            this.labelInvestmentReturn3.AutoSize = true;
            this.labelInvestmentReturn3.Location = new System.Drawing.Point(20, 183);
            this.labelInvestmentReturn3.Name = "labelInvestmentReturn3";
            this.labelInvestmentReturn3.Size = new System.Drawing.Size(119, 13);
            this.labelInvestmentReturn3.TabIndex = 10;
            this.labelInvestmentReturn3.Text = "Investment Return";
            // 
            // textBoxInvestmentReturn3
            // 
            this.textBoxInvestmentReturn3.Location = new System.Drawing.Point(260, 180);
            this.textBoxInvestmentReturn3.Name = "textBoxInvestmentReturn3";
            this.textBoxInvestmentReturn3.Size = new System.Drawing.Size(150, 20);
            this.textBoxInvestmentReturn3.TabIndex = 11;
            // 
            // labelInitialPrincipal3
            // 
            this.labelInitialPrincipal3.AutoSize = true;
            this.labelInitialPrincipal3.Location = new System.Drawing.Point(20, 215);
            this.labelInitialPrincipal3.Name = "labelInitialPrincipal3";
            this.labelInitialPrincipal3.Size = new System.Drawing.Size(119, 13);
            this.labelInitialPrincipal3.TabIndex = 12;
            this.labelInitialPrincipal3.Text = "Initial Principal";
            // 
            // textBoxInitialPrincipal3
            // 
            this.textBoxInitialPrincipal3.Location = new System.Drawing.Point(260, 212);
            this.textBoxInitialPrincipal3.Name = "textBoxInitialPrincipal3";
            this.textBoxInitialPrincipal3.Size = new System.Drawing.Size(150, 20);
            this.textBoxInitialPrincipal3.TabIndex = 13;
            // 
            // buttonCalculateYearsUntillMoneyRunsOut
            // 
            this.buttonCalculateYearsUntillMoneyRunsOut.Location = new System.Drawing.Point(20, 252);
            this.buttonCalculateYearsUntillMoneyRunsOut.Name = "buttonCalculateYearsUntillMoneyRunsOut";
            this.buttonCalculateYearsUntillMoneyRunsOut.Size = new System.Drawing.Size(240, 30);
            this.buttonCalculateYearsUntillMoneyRunsOut.TabIndex = 14;
            this.buttonCalculateYearsUntillMoneyRunsOut.Text = "Calculate Yrs Until Money Runs Out";
            this.buttonCalculateYearsUntillMoneyRunsOut.UseVisualStyleBackColor = true;
            this.buttonCalculateYearsUntillMoneyRunsOut.Click += new System.EventHandler(this.buttonCalculateYearsUntillMoneyRunsOut_Click);
            // 
            // tabPageInvestmentReturn
            // 
            this.tabPageInvestmentReturn.Controls.Add(this.panelAER);
            this.tabPageInvestmentReturn.Controls.Add(this.panelFinalPrincipal);
            this.tabPageInvestmentReturn.Controls.Add(this.panelFixedAmountSavingRegime);
            this.tabPageInvestmentReturn.Location = new System.Drawing.Point(4, 22);
            this.tabPageInvestmentReturn.Name = "tabPageInvestmentReturn";
            this.tabPageInvestmentReturn.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageInvestmentReturn.Size = new System.Drawing.Size(856, 578);
            this.tabPageInvestmentReturn.TabIndex = 3;
            this.tabPageInvestmentReturn.Text = "Investment Return";
            this.tabPageInvestmentReturn.UseVisualStyleBackColor = true;
            // 
            // panelAER
            // 
            this.panelAER.Controls.Add(this.dataGridViewInvestments);
            this.panelAER.Controls.Add(this.labelCurrentValue2);
            this.panelAER.Controls.Add(this.textBoxCurrentValue2);
            this.panelAER.Controls.Add(this.panelFlexGridButtons);
            this.panelAER.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelAER.Location = new System.Drawing.Point(10, 10);
            this.panelAER.Name = "panelAER";
            this.panelAER.Size = new System.Drawing.Size(400, 370);
            this.panelAER.TabIndex = 0;
            // 
            // dataGridViewInvestments
            // 
            this.dataGridViewInvestments.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewInvestments.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                        this.Year,
            this.Amount});
            this.dataGridViewInvestments.Location = new System.Drawing.Point(10, 10);
            this.dataGridViewInvestments.Name = "dataGridViewInvestments";
            this.dataGridViewInvestments.Size = new System.Drawing.Size(370, 250);
            this.dataGridViewInvestments.TabIndex = 0;
            // 
            // labelCurrentValue2
            // 
            this.labelCurrentValue2.AutoSize = true;
            this.labelCurrentValue2.Location = new System.Drawing.Point(10, 275);
            this.labelCurrentValue2.Name = "labelCurrentValue2";
            this.labelCurrentValue2.Size = new System.Drawing.Size(91, 13);
            this.labelCurrentValue2.TabIndex = 1;
            this.labelCurrentValue2.Text = "Current Value";
            // 
            // textBoxCurrentValue2
            // 
            this.textBoxCurrentValue2.Location = new System.Drawing.Point(180, 272);
            this.textBoxCurrentValue2.Name = "textBoxCurrentValue2";
            this.textBoxCurrentValue2.Size = new System.Drawing.Size(150, 20);
            this.textBoxCurrentValue2.TabIndex = 2;
            // 
            // panelFlexGridButtons
            // 
            this.panelFlexGridButtons.Controls.Add(this.buttonCalculateAER);
            this.panelFlexGridButtons.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelFlexGridButtons.Location = new System.Drawing.Point(10, 305);
            this.panelFlexGridButtons.Name = "panelFlexGridButtons";
            this.panelFlexGridButtons.Size = new System.Drawing.Size(370, 45);
            this.panelFlexGridButtons.TabIndex = 3;
            // 
            // buttonCalculateAER
            // 
            this.buttonCalculateAER.Location = new System.Drawing.Point(5, 6);
            this.buttonCalculateAER.Name = "buttonCalculateAER";
            this.buttonCalculateAER.Size = new System.Drawing.Size(150, 30);
            this.buttonCalculateAER.TabIndex = 0;
            this.buttonCalculateAER.Text = "Calculate AER";
            this.buttonCalculateAER.UseVisualStyleBackColor = true;
            this.buttonCalculateAER.Click += new System.EventHandler(this.buttonCalculateAER_Click);
            // 
            // panelFinalPrincipal
            // 
            this.panelFinalPrincipal.Controls.Add(this.labelInitialValue);
            this.panelFinalPrincipal.Controls.Add(this.textBoxInitialValue);
            this.panelFinalPrincipal.Controls.Add(this.labelInvestmentReturn4);
            this.panelFinalPrincipal.Controls.Add(this.textBoxInvestmentReturn4);
            this.panelFinalPrincipal.Controls.Add(this.labelTimePeriod);
            this.panelFinalPrincipal.Controls.Add(this.textBoxTimePeriod);
            this.panelFinalPrincipal.Controls.Add(this.labelCurrentValue3);
            this.panelFinalPrincipal.Controls.Add(this.textBoxRedemptionValue);
            this.panelFinalPrincipal.Controls.Add(this.buttonCalculateFinalPrincipal);
            this.panelFinalPrincipal.Controls.Add(this.buttonCalculateSimpleAER);
            this.panelFinalPrincipal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelFinalPrincipal.Location = new System.Drawing.Point(420, 10);
            this.panelFinalPrincipal.Name = "panelFinalPrincipal";
            this.panelFinalPrincipal.Size = new System.Drawing.Size(420, 190);
            this.panelFinalPrincipal.TabIndex = 1;
            // 
            // labelInitialValue
            // 
            this.labelInitialValue.AutoSize = true;
            this.labelInitialValue.Location = new System.Drawing.Point(10, 13);
            this.labelInitialValue.Name = "labelInitialValue";
            this.labelInitialValue.Size = new System.Drawing.Size(91, 13);
            this.labelInitialValue.TabIndex = 0;
            this.labelInitialValue.Text = "Initial Value";
            // 
            // textBoxInitialValue
            // 
            this.textBoxInitialValue.Location = new System.Drawing.Point(200, 10);
            this.textBoxInitialValue.Name = "textBoxInitialValue";
            this.textBoxInitialValue.Size = new System.Drawing.Size(150, 20);
            this.textBoxInitialValue.TabIndex = 1;
            // 
            // labelInvestmentReturn4
            // 
            this.labelInvestmentReturn4.AutoSize = true;
            this.labelInvestmentReturn4.Location = new System.Drawing.Point(10, 45);
            this.labelInvestmentReturn4.Name = "labelInvestmentReturn4";
            this.labelInvestmentReturn4.Size = new System.Drawing.Size(119, 13);
            this.labelInvestmentReturn4.TabIndex = 2;
            this.labelInvestmentReturn4.Text = "Investment Return";
            // 
            // textBoxInvestmentReturn4
            // 
            this.textBoxInvestmentReturn4.Location = new System.Drawing.Point(200, 42);
            this.textBoxInvestmentReturn4.Name = "textBoxInvestmentReturn4";
            this.textBoxInvestmentReturn4.Size = new System.Drawing.Size(150, 20);
            this.textBoxInvestmentReturn4.TabIndex = 3;
            // 
            // labelTimePeriod
            // 
            this.labelTimePeriod.AutoSize = true;
            this.labelTimePeriod.Location = new System.Drawing.Point(10, 77);
            this.labelTimePeriod.Name = "labelTimePeriod";
            this.labelTimePeriod.Size = new System.Drawing.Size(77, 13);
            this.labelTimePeriod.TabIndex = 4;
            this.labelTimePeriod.Text = "Time period";
            // 
            // textBoxTimePeriod
            // 
            this.textBoxTimePeriod.Location = new System.Drawing.Point(200, 74);
            this.textBoxTimePeriod.Name = "textBoxTimePeriod";
            this.textBoxTimePeriod.Size = new System.Drawing.Size(150, 20);
            this.textBoxTimePeriod.TabIndex = 5;
            // 
            // labelCurrentValue3
            // 
            this.labelCurrentValue3.AutoSize = true;
            this.labelCurrentValue3.Location = new System.Drawing.Point(10, 109);
            this.labelCurrentValue3.Name = "labelCurrentValue3";
            this.labelCurrentValue3.Size = new System.Drawing.Size(168, 13);
            this.labelCurrentValue3.TabIndex = 6;
            this.labelCurrentValue3.Text = "Current Redemption Value";
            // 
            // textBoxRedemptionValue
            // 
            this.textBoxRedemptionValue.Location = new System.Drawing.Point(200, 106);
            this.textBoxRedemptionValue.Name = "textBoxRedemptionValue";
            this.textBoxRedemptionValue.Size = new System.Drawing.Size(150, 20);
            this.textBoxRedemptionValue.TabIndex = 7;
            // 
            // buttonCalculateFinalPrincipal
            // 
            this.buttonCalculateFinalPrincipal.Location = new System.Drawing.Point(10, 145);
            this.buttonCalculateFinalPrincipal.Name = "buttonCalculateFinalPrincipal";
            this.buttonCalculateFinalPrincipal.Size = new System.Drawing.Size(190, 30);
            this.buttonCalculateFinalPrincipal.TabIndex = 8;
            this.buttonCalculateFinalPrincipal.Text = "Calculate Final Principal";
            this.buttonCalculateFinalPrincipal.UseVisualStyleBackColor = true;
            this.buttonCalculateFinalPrincipal.Click += new System.EventHandler(this.buttonCalculateFinalPrincipal_Click);
            // 
            // buttonCalculateSimpleAER
            // 
            this.buttonCalculateSimpleAER.Location = new System.Drawing.Point(210, 145);
            this.buttonCalculateSimpleAER.Name = "buttonCalculateSimpleAER";
            this.buttonCalculateSimpleAER.Size = new System.Drawing.Size(190, 30);
            this.buttonCalculateSimpleAER.TabIndex = 9;
            this.buttonCalculateSimpleAER.Text = "Calculate Simple AER";
            this.buttonCalculateSimpleAER.UseVisualStyleBackColor = true;
            this.buttonCalculateSimpleAER.Click += new System.EventHandler(this.buttonCalculateSimpleAER_Click);
            // 
            // panelFixedAmountSavingRegime
            // 
            this.panelFixedAmountSavingRegime.Controls.Add(this.panelAERFixedAmount);
            this.panelFixedAmountSavingRegime.Controls.Add(this.panelYearlyAmount);
            this.panelFixedAmountSavingRegime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelFixedAmountSavingRegime.Location = new System.Drawing.Point(420, 210);
            this.panelFixedAmountSavingRegime.Name = "panelFixedAmountSavingRegime";
            this.panelFixedAmountSavingRegime.Size = new System.Drawing.Size(420, 110);
            this.panelFixedAmountSavingRegime.TabIndex = 2;
            // 
            // panelAERFixedAmount
            // 
            this.panelAERFixedAmount.Controls.Add(this.labelAER);
            this.panelAERFixedAmount.Controls.Add(this.textBoxAER);
            this.panelAERFixedAmount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelAERFixedAmount.Location = new System.Drawing.Point(5, 5);
            this.panelAERFixedAmount.Name = "panelAERFixedAmount";
            this.panelAERFixedAmount.Size = new System.Drawing.Size(405, 40);
            this.panelAERFixedAmount.TabIndex = 0;
            // 
            // labelAER
            // 
            this.labelAER.AutoSize = true;
            this.labelAER.Location = new System.Drawing.Point(5, 12);
            this.labelAER.Name = "labelAER";
            this.labelAER.Size = new System.Drawing.Size(35, 13);
            this.labelAER.TabIndex = 0;
            this.labelAER.Text = "AER %";
            // 
            // textBoxAER
            // 
            this.textBoxAER.Location = new System.Drawing.Point(195, 9);
            this.textBoxAER.Name = "textBoxAER";
            this.textBoxAER.Size = new System.Drawing.Size(150, 20);
            this.textBoxAER.TabIndex = 1;
            // 
            // panelYearlyAmount
            // 
            this.panelYearlyAmount.Controls.Add(this.buttonYearlyInvestment);
            this.panelYearlyAmount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelYearlyAmount.Location = new System.Drawing.Point(5, 55);
            this.panelYearlyAmount.Name = "panelYearlyAmount";
            this.panelYearlyAmount.Size = new System.Drawing.Size(405, 45);
            this.panelYearlyAmount.TabIndex = 1;
            // 
            // buttonYearlyInvestment
            // 
            this.buttonYearlyInvestment.Location = new System.Drawing.Point(5, 6);
            this.buttonYearlyInvestment.Name = "buttonYearlyInvestment";
            this.buttonYearlyInvestment.Size = new System.Drawing.Size(250, 30);
            this.buttonYearlyInvestment.TabIndex = 0;
            this.buttonYearlyInvestment.Text = "Calculate Yearly Amount to Save";
            this.buttonYearlyInvestment.UseVisualStyleBackColor = true;
            this.buttonYearlyInvestment.Click += new System.EventHandler(this.buttonYearlyInvestment_Click);
            // 
            // tabPageFineDetails
            // 
            this.tabPageFineDetails.Controls.Add(this.panelFineDetails);
            this.tabPageFineDetails.Controls.Add(this.panelCoupons);
            this.tabPageFineDetails.Controls.Add(this.labelEquity);
            this.tabPageFineDetails.Controls.Add(this.dataGridViewEquities);
            this.tabPageFineDetails.Controls.Add(this.panelContourPlot);
            this.tabPageFineDetails.Location = new System.Drawing.Point(4, 22);
            this.tabPageFineDetails.Name = "tabPageFineDetails";
            this.tabPageFineDetails.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageFineDetails.Size = new System.Drawing.Size(856, 578);
            this.tabPageFineDetails.TabIndex = 4;
            this.tabPageFineDetails.Text = "Fine Details";
            this.tabPageFineDetails.UseVisualStyleBackColor = true;
            // 
            // panelFineDetails
            // 
            this.panelFineDetails.Controls.Add(this.labelInvestmentDate);
            this.panelFineDetails.Controls.Add(this.comboBoxInvestmentDay);
            this.panelFineDetails.Controls.Add(this.comboBoxInvestmentMonth);
            this.panelFineDetails.Controls.Add(this.textBoxInvestmentYear);
            this.panelFineDetails.Controls.Add(this.labelInvestmentAmount);
            this.panelFineDetails.Controls.Add(this.textBoxInvestmentAmount);
            this.panelFineDetails.Controls.Add(this.labelEndDate);
            this.panelFineDetails.Controls.Add(this.comboBoxEndDay);
            this.panelFineDetails.Controls.Add(this.comboBoxEndMonth);
            this.panelFineDetails.Controls.Add(this.textBoxEndYear);
            this.panelFineDetails.Controls.Add(this.labelEndAmount);
            this.panelFineDetails.Controls.Add(this.textBoxEndAmount);
            this.panelFineDetails.Controls.Add(this.labelSecuritySelection);
            this.panelFineDetails.Controls.Add(this.comboBoxSecuritySelection);
            this.panelFineDetails.Controls.Add(this.labelAssessmentType);
            this.panelFineDetails.Controls.Add(this.comboBoxAssessmentType);
            this.panelFineDetails.Controls.Add(this.labelDiscountRate);
            this.panelFineDetails.Controls.Add(this.textBoxDiscountRate);
            this.panelFineDetails.Controls.Add(this.checkBoxAccruedInterest);
            this.panelFineDetails.Controls.Add(this.buttonAER);
            this.panelFineDetails.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelFineDetails.Location = new System.Drawing.Point(10, 10);
            this.panelFineDetails.Name = "panelFineDetails";
            this.panelFineDetails.Size = new System.Drawing.Size(420, 330);
            this.panelFineDetails.TabIndex = 0;
            // 
            // labelInvestmentDate
            // 
            this.labelInvestmentDate.AutoSize = true;
            this.labelInvestmentDate.Location = new System.Drawing.Point(10, 13);
            this.labelInvestmentDate.Name = "labelInvestmentDate";
            this.labelInvestmentDate.Size = new System.Drawing.Size(70, 13);
            this.labelInvestmentDate.TabIndex = 0;
            this.labelInvestmentDate.Text = "Start date";
            // 
            // comboBoxInvestmentDay
            // 
            this.comboBoxInvestmentDay.FormattingEnabled = true;
            this.comboBoxInvestmentDay.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12",
            "13",
            "14",
            "15",
            "16",
            "17",
            "18",
            "19",
            "20",
            "21",
            "22",
            "23",
            "24",
            "25",
            "26",
            "27",
            "28",
            "29",
            "30",
            "31"});
            this.comboBoxInvestmentDay.Location = new System.Drawing.Point(150, 10);
            this.comboBoxInvestmentDay.Name = "comboBoxInvestmentDay";
            this.comboBoxInvestmentDay.Size = new System.Drawing.Size(50, 21);
            this.comboBoxInvestmentDay.TabIndex = 1;
            // 
            // comboBoxInvestmentMonth
            // 
            this.comboBoxInvestmentMonth.FormattingEnabled = true;
            this.comboBoxInvestmentMonth.Items.AddRange(new object[] {
            "January",
            "February",
            "March",
            "April",
            "May",
            "June",
            "July",
            "August",
            "September",
            "October",
            "November",
            "December"});
            this.comboBoxInvestmentMonth.Location = new System.Drawing.Point(205, 10);
            this.comboBoxInvestmentMonth.Name = "comboBoxInvestmentMonth";
            this.comboBoxInvestmentMonth.Size = new System.Drawing.Size(100, 21);
            this.comboBoxInvestmentMonth.TabIndex = 2;
            // 
            // textBoxInvestmentYear
            // 
            this.textBoxInvestmentYear.Location = new System.Drawing.Point(310, 10);
            this.textBoxInvestmentYear.Name = "textBoxInvestmentYear";
            this.textBoxInvestmentYear.Size = new System.Drawing.Size(60, 20);
            this.textBoxInvestmentYear.TabIndex = 3;
            // 
            // labelInvestmentAmount
            // 
            this.labelInvestmentAmount.AutoSize = true;
            this.labelInvestmentAmount.Location = new System.Drawing.Point(10, 45);
            this.labelInvestmentAmount.Name = "labelInvestmentAmount";
            this.labelInvestmentAmount.Size = new System.Drawing.Size(84, 13);
            this.labelInvestmentAmount.TabIndex = 4;
            this.labelInvestmentAmount.Text = "Start amount";
            // 
            // textBoxInvestmentAmount
            // 
            this.textBoxInvestmentAmount.Location = new System.Drawing.Point(150, 42);
            this.textBoxInvestmentAmount.Name = "textBoxInvestmentAmount";
            this.textBoxInvestmentAmount.Size = new System.Drawing.Size(120, 20);
            this.textBoxInvestmentAmount.TabIndex = 5;
            // 
            // labelEndDate
            // 
            this.labelEndDate.AutoSize = true;
            this.labelEndDate.Location = new System.Drawing.Point(10, 77);
            this.labelEndDate.Name = "labelEndDate";
            this.labelEndDate.Size = new System.Drawing.Size(56, 13);
            this.labelEndDate.TabIndex = 6;
            this.labelEndDate.Text = "End date";
            // 
            // comboBoxEndDay
            // 
            this.comboBoxEndDay.FormattingEnabled = true;
            this.comboBoxEndDay.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12",
            "13",
            "14",
            "15",
            "16",
            "17",
            "18",
            "19",
            "20",
            "21",
            "22",
            "23",
            "24",
            "25",
            "26",
            "27",
            "28",
            "29",
            "30",
            "31"});
            this.comboBoxEndDay.Location = new System.Drawing.Point(150, 74);
            this.comboBoxEndDay.Name = "comboBoxEndDay";
            this.comboBoxEndDay.Size = new System.Drawing.Size(50, 21);
            this.comboBoxEndDay.TabIndex = 7;
            // 
            // comboBoxEndMonth
            // 
            this.comboBoxEndMonth.FormattingEnabled = true;
            this.comboBoxEndMonth.Items.AddRange(new object[] {
            "January",
            "February",
            "March",
            "April",
            "May",
            "June",
            "July",
            "August",
            "September",
            "October",
            "November",
            "December"});
            this.comboBoxEndMonth.Location = new System.Drawing.Point(205, 74);
            this.comboBoxEndMonth.Name = "comboBoxEndMonth";
            this.comboBoxEndMonth.Size = new System.Drawing.Size(100, 21);
            this.comboBoxEndMonth.TabIndex = 8;
            // 
            // textBoxEndYear
            // 
            this.textBoxEndYear.Location = new System.Drawing.Point(310, 74);
            this.textBoxEndYear.Name = "textBoxEndYear";
            this.textBoxEndYear.Size = new System.Drawing.Size(60, 20);
            this.textBoxEndYear.TabIndex = 9;
            // 
            // labelEndAmount
            // 
            this.labelEndAmount.AutoSize = true;
            this.labelEndAmount.Location = new System.Drawing.Point(10, 109);
            this.labelEndAmount.Name = "labelEndAmount";
            this.labelEndAmount.Size = new System.Drawing.Size(70, 13);
            this.labelEndAmount.TabIndex = 10;
            this.labelEndAmount.Text = "End amount";
            // 
            // textBoxEndAmount
            // 
            this.textBoxEndAmount.Location = new System.Drawing.Point(150, 106);
            this.textBoxEndAmount.Name = "textBoxEndAmount";
            this.textBoxEndAmount.Size = new System.Drawing.Size(120, 20);
            this.textBoxEndAmount.TabIndex = 11;
            // 
            // labelSecuritySelection
            // 
            this.labelSecuritySelection.AutoSize = true;
            this.labelSecuritySelection.Location = new System.Drawing.Point(10, 141);
            this.labelSecuritySelection.Name = "labelSecuritySelection";
            this.labelSecuritySelection.Size = new System.Drawing.Size(56, 13);
            this.labelSecuritySelection.TabIndex = 12;
            this.labelSecuritySelection.Text = "Security";
            // 
            // comboBoxSecuritySelection
            // 
            this.comboBoxSecuritySelection.FormattingEnabled = true;
            this.comboBoxSecuritySelection.Items.AddRange(new object[] {
            "Bond",
            "Equity"});
            this.comboBoxSecuritySelection.Location = new System.Drawing.Point(150, 138);
            this.comboBoxSecuritySelection.Name = "comboBoxSecuritySelection";
            this.comboBoxSecuritySelection.Size = new System.Drawing.Size(120, 21);
            this.comboBoxSecuritySelection.TabIndex = 13;
            // 
            // labelAssessmentType
            // 
            this.labelAssessmentType.AutoSize = true;
            this.labelAssessmentType.Location = new System.Drawing.Point(10, 173);
            this.labelAssessmentType.Name = "labelAssessmentType";
            this.labelAssessmentType.Size = new System.Drawing.Size(105, 13);
            this.labelAssessmentType.TabIndex = 14;
            this.labelAssessmentType.Text = "Assessment type";
            // 
            // comboBoxAssessmentType
            // 
            this.comboBoxAssessmentType.FormattingEnabled = true;
            this.comboBoxAssessmentType.Items.AddRange(new object[] {
            "DFM",
            "AER",
            "SIR",
            "DCF"});
            this.comboBoxAssessmentType.Location = new System.Drawing.Point(150, 170);
            this.comboBoxAssessmentType.Name = "comboBoxAssessmentType";
            this.comboBoxAssessmentType.Size = new System.Drawing.Size(120, 21);
            this.comboBoxAssessmentType.TabIndex = 15;
            // 
            // labelDiscountRate
            // 
            this.labelDiscountRate.AutoSize = true;
            this.labelDiscountRate.Location = new System.Drawing.Point(10, 205);
            this.labelDiscountRate.Name = "labelDiscountRate";
            this.labelDiscountRate.Size = new System.Drawing.Size(105, 13);
            this.labelDiscountRate.TabIndex = 16;
            this.labelDiscountRate.Text = "Discount rate %";
            // 
            // textBoxDiscountRate
            // 
            this.textBoxDiscountRate.Location = new System.Drawing.Point(150, 202);
            this.textBoxDiscountRate.Name = "textBoxDiscountRate";
            this.textBoxDiscountRate.Size = new System.Drawing.Size(120, 20);
            this.textBoxDiscountRate.TabIndex = 17;
            // 
            // checkBoxAccruedInterest
            // 
            this.checkBoxAccruedInterest.Location = new System.Drawing.Point(10, 235);
            this.checkBoxAccruedInterest.Name = "checkBoxAccruedInterest";
            this.checkBoxAccruedInterest.Size = new System.Drawing.Size(200, 17);
            this.checkBoxAccruedInterest.TabIndex = 18;
            this.checkBoxAccruedInterest.Text = "Accrued interest";
            this.checkBoxAccruedInterest.UseVisualStyleBackColor = true;
            // 
            // buttonAER
            // 
            this.buttonAER.Location = new System.Drawing.Point(10, 270);
            this.buttonAER.Name = "buttonAER";
            this.buttonAER.Size = new System.Drawing.Size(200, 30);
            this.buttonAER.TabIndex = 19;
            this.buttonAER.Text = "Assess Investment";
            this.buttonAER.UseVisualStyleBackColor = true;
            this.buttonAER.Click += new System.EventHandler(this.buttonAER_Click);
            // 
            // panelCoupons
            // 
            this.panelCoupons.Controls.Add(this.labelBond);
            this.panelCoupons.Controls.Add(this.labelCoupon1);
            this.panelCoupons.Controls.Add(this.comboBoxCoupon1Day);
            this.panelCoupons.Controls.Add(this.comboBoxCoupon1Month);
            this.panelCoupons.Controls.Add(this.textBoxCoupon1Amount);
            this.panelCoupons.Controls.Add(this.labelCoupon2);
            this.panelCoupons.Controls.Add(this.comboBoxCoupon2Day);
            this.panelCoupons.Controls.Add(this.comboBoxCoupon2Month);
            this.panelCoupons.Controls.Add(this.textBoxCoupon2Amount);
            this.panelCoupons.Controls.Add(this.labelCoupon3);
            this.panelCoupons.Controls.Add(this.comboBoxCoupon3Day);
            this.panelCoupons.Controls.Add(this.comboBoxCoupon3Month);
            this.panelCoupons.Controls.Add(this.textBoxCoupon3Amount);
            this.panelCoupons.Controls.Add(this.labelCoupon4);
            this.panelCoupons.Controls.Add(this.comboBoxCoupon4Day);
            this.panelCoupons.Controls.Add(this.comboBoxCoupon4Month);
            this.panelCoupons.Controls.Add(this.textBoxCoupon4Amount);
            this.panelCoupons.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelCoupons.Location = new System.Drawing.Point(440, 10);
            this.panelCoupons.Name = "panelCoupons";
            this.panelCoupons.Size = new System.Drawing.Size(410, 170);
            this.panelCoupons.TabIndex = 1;
            // 
            // labelBond
            // 
            this.labelBond.AutoSize = true;
            this.labelBond.Location = new System.Drawing.Point(10, 10);
            this.labelBond.Name = "labelBond";
            this.labelBond.Size = new System.Drawing.Size(245, 13);
            this.labelBond.TabIndex = 0;
            this.labelBond.Text = "Bond coupons: day, month and amount";
            // 
            // labelCoupon1
            // 
            this.labelCoupon1.AutoSize = true;
            this.labelCoupon1.Location = new System.Drawing.Point(10, 41);
            this.labelCoupon1.Name = "labelCoupon1";
            this.labelCoupon1.Size = new System.Drawing.Size(56, 13);
            this.labelCoupon1.TabIndex = 1;
            this.labelCoupon1.Text = "Coupon 1";
            // 
            // comboBoxCoupon1Day
            // 
            this.comboBoxCoupon1Day.FormattingEnabled = true;
            this.comboBoxCoupon1Day.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12",
            "13",
            "14",
            "15",
            "16",
            "17",
            "18",
            "19",
            "20",
            "21",
            "22",
            "23",
            "24",
            "25",
            "26",
            "27",
            "28",
            "29",
            "30",
            "31"});
            this.comboBoxCoupon1Day.Location = new System.Drawing.Point(100, 38);
            this.comboBoxCoupon1Day.Name = "comboBoxCoupon1Day";
            this.comboBoxCoupon1Day.Size = new System.Drawing.Size(50, 21);
            this.comboBoxCoupon1Day.TabIndex = 2;
            // 
            // comboBoxCoupon1Month
            // 
            this.comboBoxCoupon1Month.FormattingEnabled = true;
            this.comboBoxCoupon1Month.Items.AddRange(new object[] {
            "January",
            "February",
            "March",
            "April",
            "May",
            "June",
            "July",
            "August",
            "September",
            "October",
            "November",
            "December"});
            this.comboBoxCoupon1Month.Location = new System.Drawing.Point(155, 38);
            this.comboBoxCoupon1Month.Name = "comboBoxCoupon1Month";
            this.comboBoxCoupon1Month.Size = new System.Drawing.Size(100, 21);
            this.comboBoxCoupon1Month.TabIndex = 3;
            // 
            // textBoxCoupon1Amount
            // 
            this.textBoxCoupon1Amount.Location = new System.Drawing.Point(260, 38);
            this.textBoxCoupon1Amount.Name = "textBoxCoupon1Amount";
            this.textBoxCoupon1Amount.Size = new System.Drawing.Size(100, 20);
            this.textBoxCoupon1Amount.TabIndex = 4;
            // 
            // labelCoupon2
            // 
            this.labelCoupon2.AutoSize = true;
            this.labelCoupon2.Location = new System.Drawing.Point(10, 73);
            this.labelCoupon2.Name = "labelCoupon2";
            this.labelCoupon2.Size = new System.Drawing.Size(56, 13);
            this.labelCoupon2.TabIndex = 5;
            this.labelCoupon2.Text = "Coupon 2";
            // 
            // comboBoxCoupon2Day
            // 
            this.comboBoxCoupon2Day.FormattingEnabled = true;
            this.comboBoxCoupon2Day.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12",
            "13",
            "14",
            "15",
            "16",
            "17",
            "18",
            "19",
            "20",
            "21",
            "22",
            "23",
            "24",
            "25",
            "26",
            "27",
            "28",
            "29",
            "30",
            "31"});
            this.comboBoxCoupon2Day.Location = new System.Drawing.Point(100, 70);
            this.comboBoxCoupon2Day.Name = "comboBoxCoupon2Day";
            this.comboBoxCoupon2Day.Size = new System.Drawing.Size(50, 21);
            this.comboBoxCoupon2Day.TabIndex = 6;
            // 
            // comboBoxCoupon2Month
            // 
            this.comboBoxCoupon2Month.FormattingEnabled = true;
            this.comboBoxCoupon2Month.Items.AddRange(new object[] {
            "January",
            "February",
            "March",
            "April",
            "May",
            "June",
            "July",
            "August",
            "September",
            "October",
            "November",
            "December"});
            this.comboBoxCoupon2Month.Location = new System.Drawing.Point(155, 70);
            this.comboBoxCoupon2Month.Name = "comboBoxCoupon2Month";
            this.comboBoxCoupon2Month.Size = new System.Drawing.Size(100, 21);
            this.comboBoxCoupon2Month.TabIndex = 7;
            // 
            // textBoxCoupon2Amount
            // 
            this.textBoxCoupon2Amount.Location = new System.Drawing.Point(260, 70);
            this.textBoxCoupon2Amount.Name = "textBoxCoupon2Amount";
            this.textBoxCoupon2Amount.Size = new System.Drawing.Size(100, 20);
            this.textBoxCoupon2Amount.TabIndex = 8;
            // 
            // labelCoupon3
            // 
            this.labelCoupon3.AutoSize = true;
            this.labelCoupon3.Location = new System.Drawing.Point(10, 105);
            this.labelCoupon3.Name = "labelCoupon3";
            this.labelCoupon3.Size = new System.Drawing.Size(56, 13);
            this.labelCoupon3.TabIndex = 9;
            this.labelCoupon3.Text = "Coupon 3";
            // 
            // comboBoxCoupon3Day
            // 
            this.comboBoxCoupon3Day.FormattingEnabled = true;
            this.comboBoxCoupon3Day.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12",
            "13",
            "14",
            "15",
            "16",
            "17",
            "18",
            "19",
            "20",
            "21",
            "22",
            "23",
            "24",
            "25",
            "26",
            "27",
            "28",
            "29",
            "30",
            "31"});
            this.comboBoxCoupon3Day.Location = new System.Drawing.Point(100, 102);
            this.comboBoxCoupon3Day.Name = "comboBoxCoupon3Day";
            this.comboBoxCoupon3Day.Size = new System.Drawing.Size(50, 21);
            this.comboBoxCoupon3Day.TabIndex = 10;
            // 
            // comboBoxCoupon3Month
            // 
            this.comboBoxCoupon3Month.FormattingEnabled = true;
            this.comboBoxCoupon3Month.Items.AddRange(new object[] {
            "January",
            "February",
            "March",
            "April",
            "May",
            "June",
            "July",
            "August",
            "September",
            "October",
            "November",
            "December"});
            this.comboBoxCoupon3Month.Location = new System.Drawing.Point(155, 102);
            this.comboBoxCoupon3Month.Name = "comboBoxCoupon3Month";
            this.comboBoxCoupon3Month.Size = new System.Drawing.Size(100, 21);
            this.comboBoxCoupon3Month.TabIndex = 11;
            // 
            // textBoxCoupon3Amount
            // 
            this.textBoxCoupon3Amount.Location = new System.Drawing.Point(260, 102);
            this.textBoxCoupon3Amount.Name = "textBoxCoupon3Amount";
            this.textBoxCoupon3Amount.Size = new System.Drawing.Size(100, 20);
            this.textBoxCoupon3Amount.TabIndex = 12;
            // 
            // labelCoupon4
            // 
            this.labelCoupon4.AutoSize = true;
            this.labelCoupon4.Location = new System.Drawing.Point(10, 137);
            this.labelCoupon4.Name = "labelCoupon4";
            this.labelCoupon4.Size = new System.Drawing.Size(56, 13);
            this.labelCoupon4.TabIndex = 13;
            this.labelCoupon4.Text = "Coupon 4";
            // 
            // comboBoxCoupon4Day
            // 
            this.comboBoxCoupon4Day.FormattingEnabled = true;
            this.comboBoxCoupon4Day.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12",
            "13",
            "14",
            "15",
            "16",
            "17",
            "18",
            "19",
            "20",
            "21",
            "22",
            "23",
            "24",
            "25",
            "26",
            "27",
            "28",
            "29",
            "30",
            "31"});
            this.comboBoxCoupon4Day.Location = new System.Drawing.Point(100, 134);
            this.comboBoxCoupon4Day.Name = "comboBoxCoupon4Day";
            this.comboBoxCoupon4Day.Size = new System.Drawing.Size(50, 21);
            this.comboBoxCoupon4Day.TabIndex = 14;
            // 
            // comboBoxCoupon4Month
            // 
            this.comboBoxCoupon4Month.FormattingEnabled = true;
            this.comboBoxCoupon4Month.Items.AddRange(new object[] {
            "January",
            "February",
            "March",
            "April",
            "May",
            "June",
            "July",
            "August",
            "September",
            "October",
            "November",
            "December"});
            this.comboBoxCoupon4Month.Location = new System.Drawing.Point(155, 134);
            this.comboBoxCoupon4Month.Name = "comboBoxCoupon4Month";
            this.comboBoxCoupon4Month.Size = new System.Drawing.Size(100, 21);
            this.comboBoxCoupon4Month.TabIndex = 15;
            // 
            // textBoxCoupon4Amount
            // 
            this.textBoxCoupon4Amount.Location = new System.Drawing.Point(260, 134);
            this.textBoxCoupon4Amount.Name = "textBoxCoupon4Amount";
            this.textBoxCoupon4Amount.Size = new System.Drawing.Size(100, 20);
            this.textBoxCoupon4Amount.TabIndex = 16;
            // 
            // labelEquity
            // 
            this.labelEquity.AutoSize = true;
            this.labelEquity.Location = new System.Drawing.Point(440, 192);
            this.labelEquity.Name = "labelEquity";
            this.labelEquity.Size = new System.Drawing.Size(112, 13);
            this.labelEquity.TabIndex = 2;
            this.labelEquity.Text = "Equity dividends";
            // 
            // dataGridViewEquities
            // 
            this.dataGridViewEquities.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewEquities.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                        this.ColumnDay,
            this.ColumnMonth,
            this.ColumnYear,
            this.ColumnAmount});
            this.dataGridViewEquities.Location = new System.Drawing.Point(440, 210);
            this.dataGridViewEquities.Name = "dataGridViewEquities";
            this.dataGridViewEquities.Size = new System.Drawing.Size(410, 230);
            this.dataGridViewEquities.TabIndex = 3;
            // 
            // panelContourPlot
            // 
            this.panelContourPlot.Controls.Add(this.labelMinEndAmount);
            this.panelContourPlot.Controls.Add(this.textBoxMinEndAmount);
            this.panelContourPlot.Controls.Add(this.labelmaxendamount);
            this.panelContourPlot.Controls.Add(this.textBoxMaxEndAmount);
            this.panelContourPlot.Controls.Add(this.labelNumberOfContours);
            this.panelContourPlot.Controls.Add(this.textBoxNumberOfContours);
            this.panelContourPlot.Controls.Add(this.buttonContourPlot);
            this.panelContourPlot.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelContourPlot.Location = new System.Drawing.Point(10, 350);
            this.panelContourPlot.Name = "panelContourPlot";
            this.panelContourPlot.Size = new System.Drawing.Size(420, 140);
            this.panelContourPlot.TabIndex = 4;
            // 
            // labelMinEndAmount
            // 
            this.labelMinEndAmount.AutoSize = true;
            this.labelMinEndAmount.Location = new System.Drawing.Point(10, 13);
            this.labelMinEndAmount.Name = "labelMinEndAmount";
            this.labelMinEndAmount.Size = new System.Drawing.Size(168, 13);
            this.labelMinEndAmount.TabIndex = 0;
            this.labelMinEndAmount.Text = "Minimum redemption price";
            // 
            // textBoxMinEndAmount
            // 
            this.textBoxMinEndAmount.Location = new System.Drawing.Point(200, 10);
            this.textBoxMinEndAmount.Name = "textBoxMinEndAmount";
            this.textBoxMinEndAmount.Size = new System.Drawing.Size(120, 20);
            this.textBoxMinEndAmount.TabIndex = 1;
            // 
            // labelmaxendamount
            // 
            this.labelmaxendamount.AutoSize = true;
            this.labelmaxendamount.Location = new System.Drawing.Point(10, 45);
            this.labelmaxendamount.Name = "labelmaxendamount";
            this.labelmaxendamount.Size = new System.Drawing.Size(168, 13);
            this.labelmaxendamount.TabIndex = 2;
            this.labelmaxendamount.Text = "Maximum redemption price";
            // 
            // textBoxMaxEndAmount
            // 
            this.textBoxMaxEndAmount.Location = new System.Drawing.Point(200, 42);
            this.textBoxMaxEndAmount.Name = "textBoxMaxEndAmount";
            this.textBoxMaxEndAmount.Size = new System.Drawing.Size(120, 20);
            this.textBoxMaxEndAmount.TabIndex = 3;
            // 
            // labelNumberOfContours
            // 
            this.labelNumberOfContours.AutoSize = true;
            this.labelNumberOfContours.Location = new System.Drawing.Point(10, 77);
            this.labelNumberOfContours.Name = "labelNumberOfContours";
            this.labelNumberOfContours.Size = new System.Drawing.Size(126, 13);
            this.labelNumberOfContours.TabIndex = 4;
            this.labelNumberOfContours.Text = "Number of contours";
            // 
            // textBoxNumberOfContours
            // 
            this.textBoxNumberOfContours.Location = new System.Drawing.Point(200, 74);
            this.textBoxNumberOfContours.Name = "textBoxNumberOfContours";
            this.textBoxNumberOfContours.Size = new System.Drawing.Size(120, 20);
            this.textBoxNumberOfContours.TabIndex = 5;
            // 
            // buttonContourPlot
            // 
            this.buttonContourPlot.Location = new System.Drawing.Point(10, 103);
            this.buttonContourPlot.Name = "buttonContourPlot";
            this.buttonContourPlot.Size = new System.Drawing.Size(200, 28);
            this.buttonContourPlot.TabIndex = 6;
            this.buttonContourPlot.Text = "Contour Plot";
            this.buttonContourPlot.UseVisualStyleBackColor = true;
            this.buttonContourPlot.Click += new System.EventHandler(this.buttonContourPlot_Click);
            // 
            // tabPageAnnuity
            // 
            this.tabPageAnnuity.Controls.Add(this.panelAnnuity);
            this.tabPageAnnuity.Controls.Add(this.panelAnnuity2);
            this.tabPageAnnuity.Location = new System.Drawing.Point(4, 22);
            this.tabPageAnnuity.Name = "tabPageAnnuity";
            this.tabPageAnnuity.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageAnnuity.Size = new System.Drawing.Size(856, 578);
            this.tabPageAnnuity.TabIndex = 5;
            this.tabPageAnnuity.Text = "Annuity";
            this.tabPageAnnuity.UseVisualStyleBackColor = true;
            // 
            // panelAnnuity
            // 
            this.panelAnnuity.Controls.Add(this.labelLevelQuote);
            this.panelAnnuity.Controls.Add(this.textBoxLevelQuote);
            this.panelAnnuity.Controls.Add(this.labelLevelQuotePercent);
            this.panelAnnuity.Controls.Add(this.labelEscalatorQuote);
            this.panelAnnuity.Controls.Add(this.textBoxEscalatorQuote);
            this.panelAnnuity.Controls.Add(this.labelEscalatorQuotePerCent);
            this.panelAnnuity.Controls.Add(this.labelEscalator);
            this.panelAnnuity.Controls.Add(this.textBoxEscalator);
            this.panelAnnuity.Controls.Add(this.labelEscalatorPercent);
            this.panelAnnuity.Controls.Add(this.comboBoxAnnuityType);
            this.panelAnnuity.Controls.Add(this.buttonYearsToRecoupCapital);
            this.panelAnnuity.Controls.Add(this.buttonTimeYearlyPayoutIsTheSame);
            this.panelAnnuity.Controls.Add(this.buttonTimeTotalPayoutIsTheSame);
            this.panelAnnuity.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelAnnuity.Location = new System.Drawing.Point(10, 10);
            this.panelAnnuity.Name = "panelAnnuity";
            this.panelAnnuity.Size = new System.Drawing.Size(500, 250);
            this.panelAnnuity.TabIndex = 0;
            // 
            // labelLevelQuote
            // 
            this.labelLevelQuote.AutoSize = true;
            this.labelLevelQuote.Location = new System.Drawing.Point(10, 13);
            this.labelLevelQuote.Name = "labelLevelQuote";
            this.labelLevelQuote.Size = new System.Drawing.Size(133, 13);
            this.labelLevelQuote.TabIndex = 0;
            this.labelLevelQuote.Text = "Level annuity quote";
            // 
            // textBoxLevelQuote
            // 
            this.textBoxLevelQuote.Location = new System.Drawing.Point(200, 10);
            this.textBoxLevelQuote.Name = "textBoxLevelQuote";
            this.textBoxLevelQuote.Size = new System.Drawing.Size(100, 20);
            this.textBoxLevelQuote.TabIndex = 1;
            // 
            // labelLevelQuotePercent
            // 
            this.labelLevelQuotePercent.AutoSize = true;
            this.labelLevelQuotePercent.Location = new System.Drawing.Point(305, 13);
            this.labelLevelQuotePercent.Name = "labelLevelQuotePercent";
            this.labelLevelQuotePercent.Size = new System.Drawing.Size(30, 13);
            this.labelLevelQuotePercent.TabIndex = 2;
            this.labelLevelQuotePercent.Text = "%";
            // 
            // labelEscalatorQuote
            // 
            this.labelEscalatorQuote.AutoSize = true;
            this.labelEscalatorQuote.Location = new System.Drawing.Point(10, 45);
            this.labelEscalatorQuote.Name = "labelEscalatorQuote";
            this.labelEscalatorQuote.Size = new System.Drawing.Size(161, 13);
            this.labelEscalatorQuote.TabIndex = 3;
            this.labelEscalatorQuote.Text = "Escalator annuity quote";
            // 
            // textBoxEscalatorQuote
            // 
            this.textBoxEscalatorQuote.Location = new System.Drawing.Point(200, 42);
            this.textBoxEscalatorQuote.Name = "textBoxEscalatorQuote";
            this.textBoxEscalatorQuote.Size = new System.Drawing.Size(100, 20);
            this.textBoxEscalatorQuote.TabIndex = 4;
            // 
            // labelEscalatorQuotePerCent
            // 
            this.labelEscalatorQuotePerCent.AutoSize = true;
            this.labelEscalatorQuotePerCent.Location = new System.Drawing.Point(305, 45);
            this.labelEscalatorQuotePerCent.Name = "labelEscalatorQuotePerCent";
            this.labelEscalatorQuotePerCent.Size = new System.Drawing.Size(30, 13);
            this.labelEscalatorQuotePerCent.TabIndex = 5;
            this.labelEscalatorQuotePerCent.Text = "%";
            // 
            // labelEscalator
            // 
            this.labelEscalator.AutoSize = true;
            this.labelEscalator.Location = new System.Drawing.Point(10, 77);
            this.labelEscalator.Name = "labelEscalator";
            this.labelEscalator.Size = new System.Drawing.Size(63, 13);
            this.labelEscalator.TabIndex = 6;
            this.labelEscalator.Text = "Escalator";
            // 
            // textBoxEscalator
            // 
            this.textBoxEscalator.Location = new System.Drawing.Point(200, 74);
            this.textBoxEscalator.Name = "textBoxEscalator";
            this.textBoxEscalator.Size = new System.Drawing.Size(100, 20);
            this.textBoxEscalator.TabIndex = 7;
            // 
            // labelEscalatorPercent
            // 
            this.labelEscalatorPercent.AutoSize = true;
            this.labelEscalatorPercent.Location = new System.Drawing.Point(305, 77);
            this.labelEscalatorPercent.Name = "labelEscalatorPercent";
            this.labelEscalatorPercent.Size = new System.Drawing.Size(30, 13);
            this.labelEscalatorPercent.TabIndex = 8;
            this.labelEscalatorPercent.Text = "%";
            // 
            // comboBoxAnnuityType
            // 
            this.comboBoxAnnuityType.FormattingEnabled = true;
            this.comboBoxAnnuityType.Items.AddRange(new object[] {
            "Level",
            "Escalator"});
            this.comboBoxAnnuityType.Location = new System.Drawing.Point(10, 108);
            this.comboBoxAnnuityType.Name = "comboBoxAnnuityType";
            this.comboBoxAnnuityType.Size = new System.Drawing.Size(150, 21);
            this.comboBoxAnnuityType.TabIndex = 9;
            // 
            // buttonYearsToRecoupCapital
            // 
            this.buttonYearsToRecoupCapital.Location = new System.Drawing.Point(10, 140);
            this.buttonYearsToRecoupCapital.Name = "buttonYearsToRecoupCapital";
            this.buttonYearsToRecoupCapital.Size = new System.Drawing.Size(320, 28);
            this.buttonYearsToRecoupCapital.TabIndex = 10;
            this.buttonYearsToRecoupCapital.Text = "Years to Recoup Capital";
            this.buttonYearsToRecoupCapital.UseVisualStyleBackColor = true;
            this.buttonYearsToRecoupCapital.Click += new System.EventHandler(this.buttonYearsToRecoupCapital_Click);
            // 
            // buttonTimeYearlyPayoutIsTheSame
            // 
            this.buttonTimeYearlyPayoutIsTheSame.Location = new System.Drawing.Point(10, 174);
            this.buttonTimeYearlyPayoutIsTheSame.Name = "buttonTimeYearlyPayoutIsTheSame";
            this.buttonTimeYearlyPayoutIsTheSame.Size = new System.Drawing.Size(320, 28);
            this.buttonTimeYearlyPayoutIsTheSame.TabIndex = 11;
            this.buttonTimeYearlyPayoutIsTheSame.Text = "Years until the Yearly Payouts are the Same";
            this.buttonTimeYearlyPayoutIsTheSame.UseVisualStyleBackColor = true;
            this.buttonTimeYearlyPayoutIsTheSame.Click += new System.EventHandler(this.buttonTimeYearlyPayoutIsTheSame_Click);
            // 
            // buttonTimeTotalPayoutIsTheSame
            // 
            this.buttonTimeTotalPayoutIsTheSame.Location = new System.Drawing.Point(10, 208);
            this.buttonTimeTotalPayoutIsTheSame.Name = "buttonTimeTotalPayoutIsTheSame";
            this.buttonTimeTotalPayoutIsTheSame.Size = new System.Drawing.Size(320, 28);
            this.buttonTimeTotalPayoutIsTheSame.TabIndex = 12;
            this.buttonTimeTotalPayoutIsTheSame.Text = "Years until the Total Payouts are the Same";
            this.buttonTimeTotalPayoutIsTheSame.UseVisualStyleBackColor = true;
            this.buttonTimeTotalPayoutIsTheSame.Click += new System.EventHandler(this.buttonTimeTotalPayoutIsTheSame_Click);
            // 
            // panelAnnuity2
            // 
            this.panelAnnuity2.Controls.Add(this.textBoxDurationOfAnnuity);
            this.panelAnnuity2.Controls.Add(this.buttonAmountPaidBack);
            this.panelAnnuity2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelAnnuity2.Location = new System.Drawing.Point(10, 270);
            this.panelAnnuity2.Name = "panelAnnuity2";
            this.panelAnnuity2.Size = new System.Drawing.Size(500, 50);
            this.panelAnnuity2.TabIndex = 1;
            // 
            // textBoxDurationOfAnnuity
            // 
            this.textBoxDurationOfAnnuity.Location = new System.Drawing.Point(10, 13);
            this.textBoxDurationOfAnnuity.Name = "textBoxDurationOfAnnuity";
            this.textBoxDurationOfAnnuity.Size = new System.Drawing.Size(100, 20);
            this.textBoxDurationOfAnnuity.TabIndex = 0;
            // 
            // buttonAmountPaidBack
            // 
            this.buttonAmountPaidBack.Location = new System.Drawing.Point(120, 10);
            this.buttonAmountPaidBack.Name = "buttonAmountPaidBack";
            this.buttonAmountPaidBack.Size = new System.Drawing.Size(320, 28);
            this.buttonAmountPaidBack.TabIndex = 1;
            this.buttonAmountPaidBack.Text = "Amount Paid Back over the Years of the Duration";
            this.buttonAmountPaidBack.UseVisualStyleBackColor = true;
            this.buttonAmountPaidBack.Click += new System.EventHandler(this.buttonAmountPaidBack_Click);
            // 
            // tabPageSave
            // 
            this.tabPageSave.Controls.Add(this.labelArchiveDirectory);
            this.tabPageSave.Controls.Add(this.textBoxArchiveDirectory);
            this.tabPageSave.Controls.Add(this.buttonBrowseForArchiveDirectory);
            this.tabPageSave.Controls.Add(this.buttonArchiveWork);
            this.tabPageSave.Location = new System.Drawing.Point(4, 22);
            this.tabPageSave.Name = "tabPageSave";
            this.tabPageSave.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSave.Size = new System.Drawing.Size(856, 578);
            this.tabPageSave.TabIndex = 6;
            this.tabPageSave.Text = "Save Work";
            this.tabPageSave.UseVisualStyleBackColor = true;
            // 
            // labelArchiveDirectory
            // 
            this.labelArchiveDirectory.AutoSize = true;
            this.labelArchiveDirectory.Location = new System.Drawing.Point(20, 23);
            this.labelArchiveDirectory.Name = "labelArchiveDirectory";
            this.labelArchiveDirectory.Size = new System.Drawing.Size(119, 13);
            this.labelArchiveDirectory.TabIndex = 0;
            this.labelArchiveDirectory.Text = "Archive Directory";
            // 
            // textBoxArchiveDirectory
            // 
            this.textBoxArchiveDirectory.Location = new System.Drawing.Point(180, 20);
            this.textBoxArchiveDirectory.Name = "textBoxArchiveDirectory";
            this.textBoxArchiveDirectory.Size = new System.Drawing.Size(450, 20);
            this.textBoxArchiveDirectory.TabIndex = 1;
            // 
            // buttonBrowseForArchiveDirectory
            // 
            this.buttonBrowseForArchiveDirectory.Location = new System.Drawing.Point(640, 18);
            this.buttonBrowseForArchiveDirectory.Name = "buttonBrowseForArchiveDirectory";
            this.buttonBrowseForArchiveDirectory.Size = new System.Drawing.Size(100, 26);
            this.buttonBrowseForArchiveDirectory.TabIndex = 2;
            this.buttonBrowseForArchiveDirectory.Text = "Browse...";
            this.buttonBrowseForArchiveDirectory.UseVisualStyleBackColor = true;
            this.buttonBrowseForArchiveDirectory.Click += new System.EventHandler(this.buttonBrowseForArchiveDirectory_Click);
            // 
            // buttonArchiveWork
            // 
            this.buttonArchiveWork.Location = new System.Drawing.Point(180, 60);
            this.buttonArchiveWork.Name = "buttonArchiveWork";
            this.buttonArchiveWork.Size = new System.Drawing.Size(150, 30);
            this.buttonArchiveWork.TabIndex = 3;
            this.buttonArchiveWork.Text = "Archive work";
            this.buttonArchiveWork.UseVisualStyleBackColor = true;
            this.buttonArchiveWork.Click += new System.EventHandler(this.buttonArchiveWork_Click);
            // 
            // tabPageRegister
            // 
            this.tabPageRegister.Controls.Add(this.panelRegistration);
            this.tabPageRegister.Location = new System.Drawing.Point(4, 22);
            this.tabPageRegister.Name = "tabPageRegister";
            this.tabPageRegister.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageRegister.Size = new System.Drawing.Size(856, 578);
            this.tabPageRegister.TabIndex = 7;
            this.tabPageRegister.Text = "Registration";
            this.tabPageRegister.UseVisualStyleBackColor = true;
            // 
            // panelRegistration
            // 
            this.panelRegistration.Controls.Add(this.labelRegistrationKey);
            this.panelRegistration.Controls.Add(this.labelRegistrationKeyValue);
            this.panelRegistration.Controls.Add(this.buttonCopyToClipBoard);
            this.panelRegistration.Controls.Add(this.labelUnlockCode);
            this.panelRegistration.Controls.Add(this.textBoxSuppliedCode);
            this.panelRegistration.Controls.Add(this.buttonRegister);
            this.panelRegistration.Controls.Add(this.buttonUnRegister);
            this.panelRegistration.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelRegistration.Location = new System.Drawing.Point(10, 10);
            this.panelRegistration.Name = "panelRegistration";
            this.panelRegistration.Size = new System.Drawing.Size(600, 220);
            this.panelRegistration.TabIndex = 0;
            // 
            // labelRegistrationKey
            // 
            this.labelRegistrationKey.AutoSize = true;
            this.labelRegistrationKey.Location = new System.Drawing.Point(10, 13);
            this.labelRegistrationKey.Name = "labelRegistrationKey";
            this.labelRegistrationKey.Size = new System.Drawing.Size(105, 13);
            this.labelRegistrationKey.TabIndex = 0;
            this.labelRegistrationKey.Text = "Key to register";
            // 
            // labelRegistrationKeyValue
            // 
            this.labelRegistrationKeyValue.AutoSize = true;
            this.labelRegistrationKeyValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelRegistrationKeyValue.Location = new System.Drawing.Point(10, 40);
            this.labelRegistrationKeyValue.Name = "labelRegistrationKeyValue";
            this.labelRegistrationKeyValue.Size = new System.Drawing.Size(0, 13);
            this.labelRegistrationKeyValue.TabIndex = 1;
            this.labelRegistrationKeyValue.Text = "";
            // 
            // buttonCopyToClipBoard
            // 
            this.buttonCopyToClipBoard.Location = new System.Drawing.Point(10, 70);
            this.buttonCopyToClipBoard.Name = "buttonCopyToClipBoard";
            this.buttonCopyToClipBoard.Size = new System.Drawing.Size(150, 28);
            this.buttonCopyToClipBoard.TabIndex = 2;
            this.buttonCopyToClipBoard.Text = "Copy To Clipboard";
            this.buttonCopyToClipBoard.UseVisualStyleBackColor = true;
            this.buttonCopyToClipBoard.Click += new System.EventHandler(this.buttonCopyToClipBoard_Click);
            // 
            // labelUnlockCode
            // 
            this.labelUnlockCode.AutoSize = true;
            this.labelUnlockCode.Location = new System.Drawing.Point(10, 113);
            this.labelUnlockCode.Name = "labelUnlockCode";
            this.labelUnlockCode.Size = new System.Drawing.Size(70, 13);
            this.labelUnlockCode.TabIndex = 3;
            this.labelUnlockCode.Text = "Unlock Key";
            // 
            // textBoxSuppliedCode
            // 
            this.textBoxSuppliedCode.Location = new System.Drawing.Point(10, 135);
            this.textBoxSuppliedCode.Name = "textBoxSuppliedCode";
            this.textBoxSuppliedCode.Size = new System.Drawing.Size(400, 20);
            this.textBoxSuppliedCode.TabIndex = 4;
            // 
            // buttonRegister
            // 
            this.buttonRegister.Location = new System.Drawing.Point(10, 170);
            this.buttonRegister.Name = "buttonRegister";
            this.buttonRegister.Size = new System.Drawing.Size(120, 28);
            this.buttonRegister.TabIndex = 5;
            this.buttonRegister.Text = "Register";
            this.buttonRegister.UseVisualStyleBackColor = true;
            this.buttonRegister.Click += new System.EventHandler(this.buttonRegister_Click);
            // 
            // buttonUnRegister
            // 
            this.buttonUnRegister.Location = new System.Drawing.Point(140, 170);
            this.buttonUnRegister.Name = "buttonUnRegister";
            this.buttonUnRegister.Size = new System.Drawing.Size(120, 28);
            this.buttonUnRegister.TabIndex = 6;
            this.buttonUnRegister.Text = "Unregister";
            this.buttonUnRegister.UseVisualStyleBackColor = true;
            this.buttonUnRegister.Click += new System.EventHandler(this.buttonUnRegister_Click);
            // 
            // tabPageLanguage
            // 
            this.tabPageLanguage.Controls.Add(this.dataGridViewWorkingLanguage);
            this.tabPageLanguage.Controls.Add(this.buttonLanguage);
            this.tabPageLanguage.Controls.Add(this.panelAmendLanguageList);
            this.tabPageLanguage.Location = new System.Drawing.Point(4, 22);
            this.tabPageLanguage.Name = "tabPageLanguage";
            this.tabPageLanguage.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageLanguage.Size = new System.Drawing.Size(856, 578);
            this.tabPageLanguage.TabIndex = 8;
            this.tabPageLanguage.Text = "Language";
            this.tabPageLanguage.UseVisualStyleBackColor = true;
            // 
            // dataGridViewWorkingLanguage
            // 
            this.dataGridViewWorkingLanguage.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewWorkingLanguage.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                        this.LanguagesLanguage,
            this.LanguagesCountry,
            this.LanguagesMSCultureCode,
            this.LanguagesGoogleLanguageCode,
            this.LanguagesSelected});
            this.dataGridViewWorkingLanguage.Location = new System.Drawing.Point(10, 10);
            this.dataGridViewWorkingLanguage.Name = "dataGridViewWorkingLanguage";
            this.dataGridViewWorkingLanguage.Size = new System.Drawing.Size(700, 300);
            this.dataGridViewWorkingLanguage.TabIndex = 0;
            // 
            // buttonLanguage
            // 
            this.buttonLanguage.Location = new System.Drawing.Point(720, 10);
            this.buttonLanguage.Name = "buttonLanguage";
            this.buttonLanguage.Size = new System.Drawing.Size(120, 30);
            this.buttonLanguage.TabIndex = 1;
            this.buttonLanguage.Text = "Select Language";
            this.buttonLanguage.UseVisualStyleBackColor = true;
            this.buttonLanguage.Click += new System.EventHandler(this.buttonLanguage_Click);
            // 
            // panelAmendLanguageList
            // 
            this.panelAmendLanguageList.Controls.Add(this.labelLanguageToAdd);
            this.panelAmendLanguageList.Controls.Add(this.textBoxLanguage);
            this.panelAmendLanguageList.Controls.Add(this.labelCountryToAdd);
            this.panelAmendLanguageList.Controls.Add(this.textBoxCountryToAdd);
            this.panelAmendLanguageList.Controls.Add(this.labelMSCultureCodeToAdd);
            this.panelAmendLanguageList.Controls.Add(this.textBoxMSCountryCodeToAdd);
            this.panelAmendLanguageList.Controls.Add(this.labelGoogleLanguageCode);
            this.panelAmendLanguageList.Controls.Add(this.textBoxGoogleLanguageCode);
            this.panelAmendLanguageList.Controls.Add(this.buttonAddLanguage);
            this.panelAmendLanguageList.Controls.Add(this.buttonRemoveLanguage);
            this.panelAmendLanguageList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelAmendLanguageList.Location = new System.Drawing.Point(10, 320);
            this.panelAmendLanguageList.Name = "panelAmendLanguageList";
            this.panelAmendLanguageList.Size = new System.Drawing.Size(700, 125);
            this.panelAmendLanguageList.TabIndex = 2;
            // 
            // labelLanguageToAdd
            // 
            this.labelLanguageToAdd.AutoSize = true;
            this.labelLanguageToAdd.Location = new System.Drawing.Point(10, 13);
            this.labelLanguageToAdd.Name = "labelLanguageToAdd";
            this.labelLanguageToAdd.Size = new System.Drawing.Size(56, 13);
            this.labelLanguageToAdd.TabIndex = 0;
            this.labelLanguageToAdd.Text = "Language";
            // 
            // textBoxLanguage
            // 
            this.textBoxLanguage.Location = new System.Drawing.Point(160, 10);
            this.textBoxLanguage.Name = "textBoxLanguage";
            this.textBoxLanguage.Size = new System.Drawing.Size(150, 20);
            this.textBoxLanguage.TabIndex = 1;
            // 
            // labelCountryToAdd
            // 
            this.labelCountryToAdd.AutoSize = true;
            this.labelCountryToAdd.Location = new System.Drawing.Point(10, 45);
            this.labelCountryToAdd.Name = "labelCountryToAdd";
            this.labelCountryToAdd.Size = new System.Drawing.Size(56, 13);
            this.labelCountryToAdd.TabIndex = 2;
            this.labelCountryToAdd.Text = "CountryL";
            // 
            // textBoxCountryToAdd
            // 
            this.textBoxCountryToAdd.Location = new System.Drawing.Point(160, 42);
            this.textBoxCountryToAdd.Name = "textBoxCountryToAdd";
            this.textBoxCountryToAdd.Size = new System.Drawing.Size(150, 20);
            this.textBoxCountryToAdd.TabIndex = 3;
            // 
            // labelMSCultureCodeToAdd
            // 
            this.labelMSCultureCodeToAdd.AutoSize = true;
            this.labelMSCultureCodeToAdd.Location = new System.Drawing.Point(330, 13);
            this.labelMSCultureCodeToAdd.Name = "labelMSCultureCodeToAdd";
            this.labelMSCultureCodeToAdd.Size = new System.Drawing.Size(84, 13);
            this.labelMSCultureCodeToAdd.TabIndex = 4;
            this.labelMSCultureCodeToAdd.Text = "Culture Code";
            // 
            // textBoxMSCountryCodeToAdd
            // 
            this.textBoxMSCountryCodeToAdd.Location = new System.Drawing.Point(480, 10);
            this.textBoxMSCountryCodeToAdd.Name = "textBoxMSCountryCodeToAdd";
            this.textBoxMSCountryCodeToAdd.Size = new System.Drawing.Size(150, 20);
            this.textBoxMSCountryCodeToAdd.TabIndex = 5;
            // 
            // labelGoogleLanguageCode
            // 
            this.labelGoogleLanguageCode.AutoSize = true;
            this.labelGoogleLanguageCode.Location = new System.Drawing.Point(330, 45);
            this.labelGoogleLanguageCode.Name = "labelGoogleLanguageCode";
            this.labelGoogleLanguageCode.Size = new System.Drawing.Size(91, 13);
            this.labelGoogleLanguageCode.TabIndex = 6;
            this.labelGoogleLanguageCode.Text = "Language Code";
            // 
            // textBoxGoogleLanguageCode
            // 
            this.textBoxGoogleLanguageCode.Location = new System.Drawing.Point(480, 42);
            this.textBoxGoogleLanguageCode.Name = "textBoxGoogleLanguageCode";
            this.textBoxGoogleLanguageCode.Size = new System.Drawing.Size(150, 20);
            this.textBoxGoogleLanguageCode.TabIndex = 7;
            // 
            // buttonAddLanguage
            // 
            this.buttonAddLanguage.Location = new System.Drawing.Point(10, 80);
            this.buttonAddLanguage.Name = "buttonAddLanguage";
            this.buttonAddLanguage.Size = new System.Drawing.Size(150, 28);
            this.buttonAddLanguage.TabIndex = 8;
            this.buttonAddLanguage.Text = "Add Language";
            this.buttonAddLanguage.UseVisualStyleBackColor = true;
            this.buttonAddLanguage.Click += new System.EventHandler(this.buttonAddLanguage_Click);
            // 
            // buttonRemoveLanguage
            // 
            this.buttonRemoveLanguage.Location = new System.Drawing.Point(170, 80);
            this.buttonRemoveLanguage.Name = "buttonRemoveLanguage";
            this.buttonRemoveLanguage.Size = new System.Drawing.Size(150, 28);
            this.buttonRemoveLanguage.TabIndex = 9;
            this.buttonRemoveLanguage.Text = "Remove Language";
            this.buttonRemoveLanguage.UseVisualStyleBackColor = true;
            this.buttonRemoveLanguage.Click += new System.EventHandler(this.buttonRemoveLanguage_Click);
            // 
            // Year
            // 
            this.Year.HeaderText = "Year";
            this.Year.Name = "Year";
            // 
            // Amount
            // 
            this.Amount.HeaderText = "Amount";
            this.Amount.Name = "Amount";
            // 
            // ColumnDay
            // 
            this.ColumnDay.HeaderText = "Day";
            this.ColumnDay.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12",
            "13",
            "14",
            "15",
            "16",
            "17",
            "18",
            "19",
            "20",
            "21",
            "22",
            "23",
            "24",
            "25",
            "26",
            "27",
            "28",
            "29",
            "30",
            "31"});
            this.ColumnDay.Name = "ColumnDay";
            // 
            // ColumnMonth
            // 
            this.ColumnMonth.HeaderText = "Month";
            this.ColumnMonth.Items.AddRange(new object[] {
            "January",
            "February",
            "March",
            "April",
            "May",
            "June",
            "July",
            "August",
            "September",
            "October",
            "November",
            "December"});
            this.ColumnMonth.Name = "ColumnMonth";
            // 
            // ColumnYear
            // 
            this.ColumnYear.HeaderText = "Year";
            this.ColumnYear.Name = "ColumnYear";
            // 
            // ColumnAmount
            // 
            this.ColumnAmount.HeaderText = "Amount";
            this.ColumnAmount.Name = "ColumnAmount";
            // 
            // LanguagesLanguage
            // 
            this.LanguagesLanguage.HeaderText = "Language";
            this.LanguagesLanguage.Name = "LanguagesLanguage";
            // 
            // LanguagesCountry
            // 
            this.LanguagesCountry.HeaderText = "Country";
            this.LanguagesCountry.Name = "LanguagesCountry";
            // 
            // LanguagesMSCultureCode
            // 
            this.LanguagesMSCultureCode.HeaderText = "MS Culture Code";
            this.LanguagesMSCultureCode.Name = "LanguagesMSCultureCode";
            // 
            // LanguagesGoogleLanguageCode
            // 
            this.LanguagesGoogleLanguageCode.HeaderText = "Google Language Code";
            this.LanguagesGoogleLanguageCode.Name = "LanguagesGoogleLanguageCode";
            // 
            // LanguagesSelected
            // 
            this.LanguagesSelected.HeaderText = "Selected";
            this.LanguagesSelected.Name = "LanguagesSelected";
            // 
            // Column1
            // 
            this.Column1.HeaderText = "Column1";
            this.Column1.Name = "Column1";
            // 
            // Column2
            // 
            this.Column2.HeaderText = "Column2";
            this.Column2.Name = "Column2";
            // 
            // Column3
            // 
            this.Column3.HeaderText = "Column3";
            this.Column3.Name = "Column3";
            // 
            // Column4
            // 
            this.Column4.HeaderText = "Column4";
            this.Column4.Name = "Column4";
            // 
            // FrontPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(880, 620);
            this.Controls.Add(this.tabControlAccountancySoftware);
            this.Name = "FrontPage";
            this.Text = "Accountancy Software";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrontPage_FormClosing);
            this.Load += new System.EventHandler(this.FrontPage_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewInvestments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEquities)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewWorkingLanguage)).EndInit();
            this.tabControlAccountancySoftware.ResumeLayout(false);
            this.tabPagePrincipalNeeded.ResumeLayout(false);
            this.tabPagePrincipalNeeded.PerformLayout();
            this.ContourPlotPrincipalRequired.ResumeLayout(false);
            this.ContourPlotPrincipalRequired.PerformLayout();
            this.tabPageAnnualIncome.ResumeLayout(false);
            this.tabPageAnnualIncome.PerformLayout();
            this.tabPageYearsUntilRunOut.ResumeLayout(false);
            this.tabPageYearsUntilRunOut.PerformLayout();
            this.tabPageInvestmentReturn.ResumeLayout(false);
            this.tabPageInvestmentReturn.PerformLayout();
            this.panelAER.ResumeLayout(false);
            this.panelAER.PerformLayout();
            this.panelFlexGridButtons.ResumeLayout(false);
            this.panelFlexGridButtons.PerformLayout();
            this.panelFinalPrincipal.ResumeLayout(false);
            this.panelFinalPrincipal.PerformLayout();
            this.panelFixedAmountSavingRegime.ResumeLayout(false);
            this.panelFixedAmountSavingRegime.PerformLayout();
            this.panelAERFixedAmount.ResumeLayout(false);
            this.panelAERFixedAmount.PerformLayout();
            this.panelYearlyAmount.ResumeLayout(false);
            this.panelYearlyAmount.PerformLayout();
            this.tabPageFineDetails.ResumeLayout(false);
            this.tabPageFineDetails.PerformLayout();
            this.panelFineDetails.ResumeLayout(false);
            this.panelFineDetails.PerformLayout();
            this.panelCoupons.ResumeLayout(false);
            this.panelCoupons.PerformLayout();
            this.panelContourPlot.ResumeLayout(false);
            this.panelContourPlot.PerformLayout();
            this.tabPageAnnuity.ResumeLayout(false);
            this.tabPageAnnuity.PerformLayout();
            this.panelAnnuity.ResumeLayout(false);
            this.panelAnnuity.PerformLayout();
            this.panelAnnuity2.ResumeLayout(false);
            this.panelAnnuity2.PerformLayout();
            this.tabPageSave.ResumeLayout(false);
            this.tabPageSave.PerformLayout();
            this.tabPageRegister.ResumeLayout(false);
            this.tabPageRegister.PerformLayout();
            this.panelRegistration.ResumeLayout(false);
            this.panelRegistration.PerformLayout();
            this.tabPageLanguage.ResumeLayout(false);
            this.tabPageLanguage.PerformLayout();
            this.panelAmendLanguageList.ResumeLayout(false);
            this.panelAmendLanguageList.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
