/*
 * Event handlers for the main form of a finance calculator. Each handler reads its inputs from
 * text boxes and combo boxes, turns them into numbers, and shows the result in a message box or a
 * contour graph. The contour handler sweeps two chosen parameters over a grid and calls
 * calculatePrincipalRequired at every point. The yearly-saving handler solves for a yearly deposit
 * by iteration. The annuity handlers use closed geometric-series formulas or a search to compare
 * level and escalating annuities. Each click handler catches any exception and shows its message,
 * so a blank field or a failed Convert call ends the calculation with a message box and no result.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using DrabeNo;

namespace AccountancySoftware
{
	public partial class FrontPage : Form
	{
		private void buttonContourInvestment_Income_Click(Object sender, EventArgs e)
		{
			try
			{
				int yearsUntilDeath = 0;
				int yearsUntilRetirement = 0;
				double initialIncome = 0;
				double initialPension = 0;
				double inflation = 0;
				double investRet = 0;

				// Each required field is checked in turn, and the first blank one throws a
				// localized message taken from rm. Text that is not blank but is not numeric makes
				// Convert throw a FormatException, which reaches the same catch.
				if (string.IsNullOrWhiteSpace(textBoxYearsUntillDeath.Text))
				{
					throw new Exception(rm.GetString("prinYearsUntilDeathMustBeGiven"));
				}
				else
				{
					yearsUntilDeath = Convert.ToInt32(textBoxYearsUntillDeath.Text.Trim());
				}
				if (string.IsNullOrWhiteSpace(textBoxInitialAnnualIncome.Text))
				{
					throw new Exception(rm.GetString("prinProvideInitialAnnualIncome"));
				}
				else
				{
					initialIncome = Convert.ToDouble(textBoxInitialAnnualIncome.Text.Trim());
				}
				if (string.IsNullOrWhiteSpace(textBoxRateOfInflation.Text))
				{
					throw new Exception(rm.GetString("prinProvideRateOfInflation"));
				}
				else
				{
					// Rates are typed as percentages, so 3 becomes 0.03.
					inflation = Convert.ToDouble(textBoxRateOfInflation.Text.Trim()) / 100.0;
				}
				if (string.IsNullOrWhiteSpace(textBoxInvestmentReturn.Text))
				{
					throw new Exception(rm.GetString("prinProvideInvestmentReturn"));
				}
				else
				{
					investRet = Convert.ToDouble(textBoxInvestmentReturn.Text.Trim()) / 100.0;
				}
				if (string.IsNullOrWhiteSpace(textBoxYearsUntillRetirement.Text))
				{
					throw new Exception(rm.GetString("prinProvideYearsUntilRetirement"));
				}
				else
				{
					yearsUntilRetirement = Convert.ToInt32(textBoxYearsUntillRetirement.Text.Trim());
				}
				if (string.IsNullOrWhiteSpace(textBoxInitialAnnualPensionIncome.Text))
				{
					throw new Exception(rm.GetString("prinProvideInitialannualPensionIncome"));
				}
				else
				{
					initialPension = Convert.ToDouble(textBoxInitialAnnualPensionIncome.Text.Trim());
				}
				// The four range boxes are only checked for blankness here. The chosen mode
				// decides how each one is parsed.
				if (string.IsNullOrWhiteSpace(textBoxFirstParameterRangeMin.Text) ||
				   string.IsNullOrWhiteSpace(textBoxFirstParameterRangeMax.Text) ||
				   string.IsNullOrWhiteSpace(textBoxSecondParameterRangeMin.Text) ||
				   string.IsNullOrWhiteSpace(textBoxSecondParameterRangeMax.Text))
				{
					throw new Exception("All four ranges must be supplied");
				}

				double firstMin = 0; double firstMax = 0; double secondMin = 0; int firstRangeSteps = 0; int secondRangeSteps = 0; double firstRangeStepSize = 0; double secondRangeStepSize = 0;

				// The mode is matched as exact trimmed text. If no branch matches, both step
				// counts stay 0, the loops below do not run, and an empty grid is plotted.
				if (comboBoxPrincipalRequiredParameters.Text.Trim() == "InvestmentReturnAnnualIncome")
				{
					firstMin = Convert.ToDouble(textBoxFirstParameterRangeMin.Text.Trim()) / 100;
					firstMax = Convert.ToDouble(textBoxFirstParameterRangeMax.Text.Trim()) / 100;
					secondMin = Convert.ToDouble(textBoxSecondParameterRangeMin.Text.Trim());
					double secondMax = Convert.ToDouble(textBoxSecondParameterRangeMax.Text.Trim());

					// This mode uses a fixed 50×50 grid. For a return range of 2 to 7 the step is
					// 0.05/50 = 0.001, so the axis runs from 0.020 to 0.069. The grid stops one
					// step short of the maximum because the index never reaches 50.
					firstRangeSteps = 50;
					secondRangeSteps = 50;

					firstRangeStepSize = (firstMax - firstMin) / firstRangeSteps;
					secondRangeStepSize = (secondMax - secondMin) / secondRangeSteps;
				}
				else if (comboBoxPrincipalRequiredParameters.Text.Trim() == "InvestmentReturnYearsUntilDeath")
				{
					firstMin = Convert.ToDouble(textBoxFirstParameterRangeMin.Text.Trim()) / 100;
					firstMax = Convert.ToDouble(textBoxFirstParameterRangeMax.Text.Trim()) / 100;
					secondMin = Convert.ToInt32(textBoxSecondParameterRangeMin.Text.Trim());
					int secondMax = Convert.ToInt32(textBoxSecondParameterRangeMax.Text.Trim());
					// The years axis has one point per whole year, and the other axis uses the
					// same count so the grid stays square. For years 20 to 30 there are 10 steps
					// covering years 20 to 29. If min equals max, the double division gives a
					// non-finite step, but the loops do not run.
					secondRangeSteps = secondMax - (int)secondMin;
					firstRangeSteps = secondRangeSteps;

					firstRangeStepSize = (firstMax - firstMin) / firstRangeSteps;
					secondRangeStepSize = 1;
				}
				else if (comboBoxPrincipalRequiredParameters.Text.Trim() == "AnnualIncomeYearsUntilDeath")
				{
					// Annual income is a plain amount, so unlike the return it is not divided by
					// 100.
					firstMin = Convert.ToDouble(textBoxFirstParameterRangeMin.Text.Trim());
					firstMax = Convert.ToDouble(textBoxFirstParameterRangeMax.Text.Trim());
					secondMin = Convert.ToInt32(textBoxSecondParameterRangeMin.Text.Trim());
					int secondMax = Convert.ToInt32(textBoxSecondParameterRangeMax.Text.Trim());
					secondRangeSteps = secondMax - (int)secondMin;
					firstRangeSteps = secondRangeSteps;

					firstRangeStepSize = (firstMax - firstMin) / firstRangeSteps;
					secondRangeStepSize = 1;
				}

				// V1 holds the first-axis value for each row and V2 the second-axis value for each
				// column, and they match M's dimensions.
				Matrix M = new Matrix(firstRangeSteps, secondRangeSteps);
				Vector V1 = new Vector(firstRangeSteps); Vector V2 = new Vector(secondRangeSteps);
				for (int i = 0; i < firstRangeSteps; i++)
				{
					double tempFirst = firstMin + i * firstRangeStepSize;
					V1[i] = tempFirst;
					for (int j = 0; j < secondRangeSteps; j++)
					{
						double tempSecond = secondMin + j * secondRangeStepSize;
						// V2 is rewritten on every outer pass with the same values, so it is
						// complete after the first row.
						V2[j] = tempSecond;
						if (comboBoxPrincipalRequiredParameters.Text.Trim() == "InvestmentReturnAnnualIncome")
						{
							// In this mode the first axis is the investment return and the second
							// the annual income.
							M[i, j] = calculatePrincipalRequired(yearsUntilDeath, yearsUntilRetirement, tempSecond, initialPension, inflation, tempFirst);
						}
						else if (comboBoxPrincipalRequiredParameters.Text.Trim() == "InvestmentReturnYearsUntilDeath")
						{
							// The years axis steps by 1 from an integer start, so the cast back to
							// int is exact.
							M[i, j] = calculatePrincipalRequired((int)tempSecond, yearsUntilRetirement, initialIncome, initialPension, inflation, tempFirst);
						}
						else if (comboBoxPrincipalRequiredParameters.Text.Trim() == "AnnualIncomeYearsUntilDeath")
						{
							// Here the return is held fixed at the value from the
							// investment-return box, while income and years vary.
							M[i, j] = calculatePrincipalRequired((int)tempSecond, yearsUntilRetirement, tempFirst, initialPension, inflation, investRet);
						}
					}
				}
				Graph surface = new Graph();
				surface.AddTitle("Principal required");
				// The graph draws from M, V1 and V2, so these must be filled before Plot is
				// called. A contour plot runs its x axis along the columns, so it is given M
				// transposed, with V1 across and V2 up.
				surface.Plot(M.Transpose(), V1, V2, 50);

				// The axis labels follow the same mode mapping as the grid: the first parameter is
				// x and the second is y.
				if (comboBoxPrincipalRequiredParameters.Text == "InvestmentReturnAnnualIncome")
				{
					surface.AddYLabel("Annual Income");
					surface.AddXLabel("Investment return");
				}
				else if (comboBoxPrincipalRequiredParameters.Text.Trim() == "InvestmentReturnYearsUntilDeath")
				{
					surface.AddXLabel("Investment return");
					surface.AddYLabel("Years until death");
				}
				else if (comboBoxPrincipalRequiredParameters.Text.Trim() == "AnnualIncomeYearsUntilDeath")
				{
					surface.AddXLabel("Annual Income");
					surface.AddYLabel("Years until death");
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		private void textBoxInvestmentReturn_TextChanged(object sender, EventArgs e)
		{
		}

		private void buttonYearlyInvestment_Click(Object sender, EventArgs e)
		{
			try
			{
				// The calculation only runs when productRegistered is exactly "yes". Otherwise a
				// localized registration message is shown.
				if (productRegistered == "yes")
				{
					if (string.IsNullOrWhiteSpace(textBoxRedemptionValue.Text))
					{
						throw new Exception(rm.GetString("invCurrentOrRedemptionValueMustBeProvided"));
					}
					else
					{
						double redemptionValue = Convert.ToDouble(textBoxRedemptionValue.Text.Trim());
						if (string.IsNullOrWhiteSpace(textBoxAER.Text))
						{
							throw new Exception("AER for the duration of the investment must be supplied.");
						}
						else
						{
							double interestRate = Convert.ToDouble(textBoxAER.Text.Trim()) / 100;
							if (string.IsNullOrWhiteSpace(textBoxTimePeriod.Text))
							{
								throw new Exception(rm.GetString("invTimePeriodMustBeProvided"));
							}
							else
							{
								int n = Convert.ToInt32(textBoxTimePeriod.Text.Trim());
								// The search starts from the redemption value spread evenly over n
								// years.
								double ksi_old = (redemptionValue / n);
								double a = 0; double b = 1; double ksi = 0;
								double smallValue = 1E-7;
								// The code looks for the yearly amount ksi whose deposits, each
								// compounded from its deposit year to the end, sum to the
								// redemption value. Deposit k grows for n+1-k years, so the first
								// deposit compounds for the full n years. a is the shortfall and b
								// is its derivative with respect to ksi, so ksi - a/b is a Newton
								// step. Because a is linear in ksi, one step lands on the answer.
								// For example, with value 1100, n = 1 and rate 10%: a = -1100 +
								// 1100·1.1 = 110, b = 1.1, so ksi = 1000. The next pass gives a =
								// 0 and the loop stops.
								do
								{
									ksi = ksi_old;
									a = -redemptionValue;
									b = 0;
									for (int k = 1; k <= n; k++)
									{
										a = a + ksi * Math.Pow(1 + interestRate, n + 1 - k);
										b = b + Math.Pow(1 + interestRate, n + 1 - k);
									}
									// A tiny nonzero derivative is pushed out to ±1E-7 so the
									// division stays bounded.
									if (Math.Abs(b) < smallValue)
									{
										b = Math.Sign(b) * smallValue;
									}
									ksi_old = -1.0 * a / b + ksi;
								}
								while (Math.Abs(ksi_old - ksi) >= 0.1);

								MessageBox.Show("Yearly amount to save is " + ksi_old.ToString());
							}
						}
					}
				}
				else
				{
					MessageBox.Show(rm.GetString("regNecessaryToRegisterProduct"));
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		private void buttonYearsToRecoupCapital_Click(Object sender, EventArgs e)
		{
			try
			{
				string annuityType = comboBoxAnnuityType.Text.Trim();
				if (string.IsNullOrWhiteSpace(annuityType))
				{
					MessageBox.Show("Valid annuity type must be provided.");
				}
				else
				{
					int annuityDuration;
					if (annuityType == "Level")
					{
						if (string.IsNullOrWhiteSpace(textBoxLevelQuote.Text.Trim()))
						{
							MessageBox.Show("The level annuity rate quote must be provided.");
						}
						else
						{
							double quote = Convert.ToDouble(textBoxLevelQuote.Text.Trim());
							// The level quote is the yearly payout as a percentage of principal,
							// so it takes 100/quote years to return the principal. For example, 5
							// gives 20, and the result is truncated to whole years.
							annuityDuration = (int)(100 / quote);
							MessageBox.Show("Level annuity pays out principal in " + annuityDuration.ToString() + " years");
						}
					}
					else if (annuityType == "Escalator")
					{
						string quoteText = textBoxEscalatorQuote.Text.Trim(); string escalateText = textBoxEscalator.Text.Trim();
						if (string.IsNullOrWhiteSpace(quoteText) || string.IsNullOrWhiteSpace(escalateText))
						{
							MessageBox.Show("The escalator annuity rate and the escalator must be provided.");
						}
						else
						{
							double quote = Convert.ToDouble(textBoxEscalatorQuote.Text.Trim()) / 100.0;
							double escalate = Convert.ToDouble(textBoxEscalator.Text.Trim()) / 100.0 + 1.0;
							// Payouts of quote·e^k for k = 0..n-1 sum to quote·(e^n−1)/(e−1).
							// Setting this equal to the principal (1) and solving gives n =
							// ln((e−1)/quote + 1) / ln e. For a quote of 4% and an escalator of
							// 3%: ln 1.75 / ln 1.03 ≈ 18.9, which truncates to 18.
							annuityDuration = (int)(Math.Log(((escalate - 1.0) / quote) + 1.0) / Math.Log(escalate));
							MessageBox.Show("Escalator pays out principal in " + annuityDuration.ToString() + " years");
						}
					}
					else
					{
						MessageBox.Show("Valid annuity type must be provided.");
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		private void buttonTimeYearlyPayoutIsTheSame_Click(Object sender, EventArgs e)
		{
			try
			{
				string escalateText = textBoxEscalator.Text.Trim(); string annuityLevelText = textBoxLevelQuote.Text.Trim(); string annuityEscalatorText = textBoxEscalatorQuote.Text.Trim();
				if (string.IsNullOrWhiteSpace(escalateText) || string.IsNullOrWhiteSpace(annuityLevelText) || string.IsNullOrWhiteSpace(annuityEscalatorText))
				{
					MessageBox.Show("Both the escalator rate and the two quotes must be provided.");
				}
				else
				{
					double annuityEscalator = Convert.ToDouble(annuityEscalatorText); double annuityLevel = Convert.ToDouble(annuityLevelText);
					double escalate = 1 + Convert.ToDouble(escalateText) / 100.0;
					// The escalating payout grows as quoteE·e^n and meets the level payout when
					// e^n = quoteL/quoteE. For level 6, escalator 4 and 3%: ln 1.5 / ln 1.03 ≈
					// 13.7, truncated to 13.
					int n = (int)(Math.Log(annuityLevel / annuityEscalator) / Math.Log(escalate));
					MessageBox.Show("The yearly payout of the two are the same after " + n.ToString() + " years");
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		private void buttonTimeTotalPayoutIsTheSame_Click(Object sender, EventArgs e)
		{
			try
			{
				string escalateText = textBoxEscalator.Text.Trim(); string annuityLevelText = textBoxLevelQuote.Text.Trim(); string annuityEscalatorText = textBoxEscalatorQuote.Text.Trim();
				if (string.IsNullOrWhiteSpace(escalateText) || string.IsNullOrWhiteSpace(annuityLevelText) || string.IsNullOrWhiteSpace(annuityEscalatorText))
				{
					MessageBox.Show("Both the escalator rate and the two quotes must be provided.");
				}
				else
				{
					double annuityEscalator = Convert.ToDouble(annuityEscalatorText); double annuityLevel = Convert.ToDouble(annuityLevelText);
					double escalate = 1 + Convert.ToDouble(escalateText) / 100.0;
					int n = 1;
					int N = 1;
					// If the escalating quote is already at least the level quote, its total leads
					// from the first year, so n = 2 makes N = 1.
					if (annuityEscalator >= annuityLevel)
					{
						n = 2;
					}
					else
					{
						double lHS = 0; double rHS = 0;
						// lHS is the level total after n years and rHS is the escalating
						// geometric-series total. n is bumped after each comparison, so on exit n
						// is one past the first year where the escalating total is larger. For
						// level 5, escalator 4.9 and 10%: at year 1, 5 ≥ 4.9, so the loop
						// continues; at year 2, 10 < 10.29, so the loop ends with n = 3 and N = 2.
						do
						{
							lHS = annuityLevel * n;
							rHS = annuityEscalator / (escalate - 1) * (Math.Pow(escalate, n) - 1);
							n = n + 1;
						}
						while (lHS >= rHS);
					}
					N = n - 1;
					MessageBox.Show("The total payout of the escalator is greater than the level after " + N.ToString() + " years");
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		private void buttonAmountPaidBack_Click(Object sender, EventArgs e)
		{
			try
			{
				string annuityType = comboBoxAnnuityType.Text.Trim(); string annuityDurationText = textBoxDurationOfAnnuity.Text.Trim();
				if (string.IsNullOrWhiteSpace(annuityType) || string.IsNullOrWhiteSpace(annuityDurationText))
				{
					MessageBox.Show("Valid annuity type and duration of annuity must be provided.");
				}
				else
				{
					double totalPayout = 0;
					int annuityDuration = 1;
					if (annuityType == "Level")
					{
						if (string.IsNullOrWhiteSpace(textBoxLevelQuote.Text.Trim()))
						{
							MessageBox.Show("The level annuity rate quote must be provided.");
						}
						else
						{
							double quote = Convert.ToDouble(textBoxLevelQuote.Text.Trim());
							annuityDuration = Convert.ToInt32(textBoxDurationOfAnnuity.Text.Trim());
							// A level annuity pays the same quote every year. For example, 5 × 20
							// years gives 100.
							totalPayout = quote * annuityDuration;
							MessageBox.Show("Level annuity pays out  " + totalPayout.ToString("F2") + " in " + annuityDuration.ToString() + " years");
						}
					}
					else if (annuityType == "Escalator")
					{
						string quoteText = textBoxEscalatorQuote.Text.Trim(); string escalateText = textBoxEscalator.Text.Trim();
						// The duration is parsed before the quote check, so a non-numeric duration
						// fails before the missing-quote message can appear.
						annuityDuration = Convert.ToInt32(textBoxDurationOfAnnuity.Text.Trim());
						if (string.IsNullOrWhiteSpace(quoteText) || string.IsNullOrWhiteSpace(escalateText))
						{
							MessageBox.Show("The escalator annuity rate and the escalator must be provided.");
						}
						else
						{
							double quote = Convert.ToDouble(textBoxEscalatorQuote.Text.Trim());
							double escalate = Convert.ToDouble(textBoxEscalator.Text.Trim()) / 100.0 + 1.0;
							annuityDuration = Convert.ToInt32(textBoxDurationOfAnnuity.Text.Trim());
							// This is the geometric sum of quote·e^k for k = 0..duration−1. For a
							// quote of 4, 3% and 20 years: 4·(1.03^20−1)/0.03 ≈ 107.48.
							totalPayout = quote * (Math.Pow(escalate, annuityDuration) - 1) / (escalate - 1);
							MessageBox.Show("Escalator pays out " + totalPayout.ToString("F2") + " in " + annuityDuration.ToString() + " years");
						}
					}
					else
					{
						MessageBox.Show("Valid annuity type must be provided.");
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		protected override void Dispose(bool disposing)
		{
			// The components container is released only on an explicit dispose, not from the
			// finalizer path, and the base Form then releases its own resources.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
