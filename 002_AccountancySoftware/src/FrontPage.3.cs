/*
 * Computes return assessments for a bond or an equity holding entered on the form, and draws a
 * sensitivity contour plot. buttonAER_Click reads the start and end dates and values through
 * establishInvestmentStartandEnd. It gathers coupons through readBondInformation, or dated
 * dividends through readEquityInformation, into parallel string lists, then branches on the
 * assessment type to DFM, AER, SIR or DCF. The coupon helpers split the span into a partial start
 * year, whole middle years and a partial end year, and count one yearly payment in each. Several
 * helpers reread the investment and end controls themselves, so those fields must hold parsable
 * values whenever they are called.
 */
using System;
using System.Windows.Forms;
using DrabeNo;
using System.Collections.Generic;

namespace AccountancySoftware
{
    public partial class FrontPage : Form
    {
        /// <summary>
        /// Counts how often one yearly coupon, paid on a given month and day, falls between the
        /// start date and the end date, both ends included, and puts the total paid in
        /// couponAmount. The start year counts only when the payment is on or after the start date,
        /// the end year only when it is on or before the end date, and each year strictly between
        /// counts once. Example: start 15 Mar 2010, end 1 Jun 2013, coupon 5 on 1 Jul: 2010, 2011
        /// and 2012 count but 2013 does not, so it returns 3 and couponAmount is 15.
        /// </summary>
        private int calculateCouponAmount(  string amount, string day, string month, int startYear, int startMonth, int startDay, int endYear, int endMonth, int endDay, ref double couponAmount)
        {
            // Function which calculates the amount of a coupon between dates.
            int noCoupons = 0;
            // An empty amount means the coupon slot is unused: nothing is parsed, couponAmount is
            // zeroed and 0 is returned.
            if (!string.IsNullOrEmpty(amount))
            {
                int monthNumber = convertMonthStringToNumber(month);
                int dayOfWeekNumber = convertDayOfWeekStringToNumber(day);
                double couponNumber = Convert.ToDouble(amount);
                // Zeroing here drops whatever the caller's ref variable held, so a result never
                // builds on a previous call.
                couponAmount = 0.0;
                // Years more than one apart have whole years between them; years exactly one apart
                // fall to the two-year branch below, which has no middle years.
                if (endYear - startYear > 1)
                {
                    // Compares the month first and then the day, so a payment on 20 Mar counts for
                    // a start of 15 Mar but one on 10 Mar does not.
                    if (monthNumber > startMonth || (monthNumber == startMonth && dayOfWeekNumber >= startDay))
                    {
                        // count this year
                        couponAmount += couponNumber;
                        noCoupons++;
                    }
                    // Each whole middle year holds exactly one payment whatever its date, so these
                    // are added by multiplication rather than looped over; for 2010 to 2013 that
                    // is 2 payments.
                    couponAmount += couponNumber * (endYear - startYear - 1);
                    noCoupons += endYear - startYear - 1;
                    // The end year counts only when the payment date is on or before the end day,
                    // which makes the end date inclusive.
                    if (monthNumber < endMonth || (monthNumber == endMonth && dayOfWeekNumber <= endDay))
                    {
                        //count this year
                        couponAmount += couponNumber;
                        noCoupons++;
                    }
                }
                else
                {
                    // Within one year a payment must meet both bounds at once, since either bound
                    // alone would let in payments outside the span.
                    if (endYear == startYear)
                    {
                        if ((monthNumber > startMonth || (monthNumber == startMonth && dayOfWeekNumber >= startDay)) && 
                            (monthNumber < endMonth || (monthNumber == endMonth && dayOfWeekNumber <= endDay)))
                        {
                            // count this year
                            couponAmount += couponNumber;
                            noCoupons++;
                        }
                    }
                    else
                    {
                        // Adjacent years: the start-year and end-year checks are independent, so
                        // up to two payments are counted.
                        if (monthNumber > startMonth || (monthNumber == startMonth && dayOfWeekNumber >= startDay))
                        {
                            // count this year
                            couponAmount += couponNumber;
                            noCoupons++;
                        }
                        if (monthNumber < endMonth || (monthNumber == endMonth && dayOfWeekNumber <= endDay))
                        {
                            //count this year
                            couponAmount += couponNumber;
                            noCoupons++;
                        }
                    }
                }
            }
            else
            {
                couponAmount = 0.0;
            }
            // The count is returned while the money total goes back through the ref argument.
            return noCoupons;
        }

        /// <summary>
        /// Discounts each payment of one yearly coupon that falls between the form's start and end
        /// dates, sums the results into couponDCF and returns how many were counted. The start and
        /// end come from the form controls, not from parameters, and the year split matches
        /// calculateCouponAmount. Each counted payment is multiplied by 1 / (1 + discountRate / t),
        /// where t is its days after the start divided by 365. Example: a coupon of 10, a rate of
        /// 0.05 and a payment 730 days in give t = 2.0, a factor of 1 / 1.025 and about 9.756.
        /// </summary>
        private int calculateCouponDCF(string amount, string day, string month, double discountRate, ref double couponDCF)
        {
            int year = Convert.ToInt32(this.textBoxInvestmentYear.Text.Trim());
            int startMonth = convertMonthStringToNumber(this.comboBoxInvestmentMonth.Text.Trim());
            int startDay = Convert.ToInt32(this.comboBoxInvestmentDay.Text.Trim());
            // DateTime throws ArgumentOutOfRangeException for a day that the month lacks, such as
            // 31 in April; these parses are not guarded in this method.
            DateTime start = new DateTime(year, startMonth, startDay);
            int noCoupons = 0;
            int endyear = Convert.ToInt32(this.textBoxEndYear.Text.Trim());
            int endmonth = convertMonthStringToNumber(this.comboBoxEndMonth.Text.Trim());
            int endday = Convert.ToInt32(this.comboBoxEndDay.Text.Trim());
            if (!string.IsNullOrEmpty(amount))
            {
                int monthNumber = convertMonthStringToNumber(month);
                // This number is passed to DateTime below as the day of the month.
                int dayOfWeekNumber = convertDayOfWeekStringToNumber(day);
                double couponNumber = Convert.ToDouble(amount);
                couponDCF = 0.0;
                if (endyear - year > 1)
                {                   
                    if (monthNumber > startMonth || (monthNumber == startMonth && dayOfWeekNumber >= startDay))
                    {
                        // count this year
                        DateTime coupon = new DateTime(year, monthNumber, dayOfWeekNumber);
                        TimeSpan difference = coupon - start;
                        // Days over 365 gives years with no leap-year adjustment. A payment on the
                        // start date gives 0 here, so for a positive rate the division yields
                        // infinity and the payment adds 0.
                        double yearNumber = (difference.Days) / 365.0;
                        couponDCF += couponNumber * (1.0 / (1.0 + (discountRate / yearNumber)));
                        noCoupons++;
                    }
                    // Unlike calculateCouponAmount, the middle years are looped over, because each
                    // one sits at a different distance from the start and so gets its own factor.
                    for (int i = year + 1; i < endyear; i++)
                    {
                        DateTime coupon = new DateTime(i, monthNumber, dayOfWeekNumber);
                        TimeSpan difference = coupon - start;
                        double yearNumber = (difference.Days) / 365.0;
                        couponDCF += couponNumber * (1.0 / (1.0 + (discountRate / yearNumber)));
                        noCoupons++;
                    }
                    // An end-year payment counts only on or before the end date.
                    if (monthNumber < endmonth || (monthNumber == endmonth && dayOfWeekNumber <= endday))
                    {
                        //count this year
                        DateTime coupon = new DateTime(endyear, monthNumber, dayOfWeekNumber);
                        TimeSpan difference = coupon - start;
                        double yearNumber = (difference.Days) / 365.0;
                        couponDCF += couponNumber * (1.0 / (1.0 + (discountRate / yearNumber)));
                        noCoupons++;
                    }
                }
                else
                {
                    // In a one-year span both bounds must hold for the single candidate payment.
                    if (endyear == year)
                    {
                        if ((monthNumber > startMonth || (monthNumber == startMonth && dayOfWeekNumber >= startDay)) && 
                            (monthNumber < endmonth || (monthNumber == endmonth && dayOfWeekNumber <= endday)))
                        {
                            // count this year
                            DateTime coupon = new DateTime(year, monthNumber, dayOfWeekNumber);
                            TimeSpan difference = coupon - start;
                            double yearNumber = (difference.Days) / 365.0;
                            couponDCF += couponNumber * (1.0 / (1.0 + (discountRate / yearNumber)));
                            noCoupons++;
                        }
                    }
                    else
                    {
                        if (monthNumber > startMonth || (monthNumber == startMonth && dayOfWeekNumber >= startDay))
                        {
                            // count this year
                            DateTime coupon = new DateTime(year, monthNumber, dayOfWeekNumber);
                            TimeSpan difference = coupon - start;
                            double yearNumber = (difference.Days) / 365.0;
                            couponDCF += couponNumber * (1.0 / (1.0 + (discountRate / yearNumber)));
                            noCoupons++;
                        }
                        if (monthNumber < endmonth || (monthNumber == endmonth && dayOfWeekNumber <= endday))
                        {
                            //count this year
                            DateTime coupon = new DateTime(endyear, monthNumber, dayOfWeekNumber);
                            TimeSpan difference = coupon - start;
                            double yearNumber = (difference.Days) / 365.0;
                            couponDCF += couponNumber * (1.0 / (1.0 + (discountRate / yearNumber)));
                            noCoupons++;
                        }
                    }
                }
            }
            else
            {
                couponDCF = 0.0;
            }

            return noCoupons;
        }

        /// <summary>
        /// Sums a growth figure into couponAER for every payment of one yearly coupon in the form's
        /// start-to-end span, and returns how many payments were counted. For a payment c arriving
        /// t years after the start on an investment V, the figure is 100 V ((V + c) / V)^(1/t) −
        /// 100 V, written with logarithms. Example: V = 100, c = 5 and t = 2 give 1.05^0.5 ≈ 1.0247
        /// and a figure of about 246.9. The figure is weighted by V, and buttonAER_Click divides
        /// the sum by a total of initial values to turn it back into a percentage.
        /// </summary>
        private int calculateCouponDFM(string amount, string day, string month, ref double couponAER)
        {
            // The investment amount is both the weight of the figure and the base of the growth
            // ratio.
            double initialValue = Convert.ToDouble(this.textBoxInvestmentAmount.Text.Trim());
            int year = Convert.ToInt32(this.textBoxInvestmentYear.Text.Trim());
            int startMonth = convertMonthStringToNumber(this.comboBoxInvestmentMonth.Text.Trim());
            int startDay = Convert.ToInt32(this.comboBoxInvestmentDay.Text.Trim());
            DateTime start = new DateTime(year, startMonth, startDay);
            int noCoupons = 0;
            int endyear = Convert.ToInt32(this.textBoxEndYear.Text.Trim());
            int endmonth = convertMonthStringToNumber(this.comboBoxEndMonth.Text.Trim());
            int endday = Convert.ToInt32(this.comboBoxEndDay.Text.Trim());
            DateTime end = new DateTime(endyear, endmonth, endday);
            if (!string.IsNullOrEmpty(amount))
            {
                int monthNumber = convertMonthStringToNumber(month);
                int dayOfWeekNumber = convertDayOfWeekStringToNumber(day);
                couponAER = 0.0;
                double couponNumber = Convert.ToDouble(amount);
                if (endyear - year > 1)
                {
                    if (monthNumber > startMonth || (monthNumber == startMonth && dayOfWeekNumber >= startDay))
                    {
                        // count this year
                        DateTime coupon = new DateTime(year, monthNumber, dayOfWeekNumber);
                        TimeSpan difference = coupon - start;
                        double yearNumber = (difference.Days) / 365.0;
                        // exp((ln(c + V) − ln V) / t) is ((V + c) / V) raised to 1/t, the yearly
                        // growth factor that turns V into V + c over t years; subtracting 1 and
                        // scaling by 100 V gives the weighted percentage.
                        double tmpAER = initialValue * 100 * (Math.Exp((Math.Log(couponNumber + initialValue) - Math.Log(initialValue)) / yearNumber) - 1.0);
                        couponAER += tmpAER;
                        noCoupons++;
                    }
                    // Middle years are dated one by one because t differs for each.
                    for (int i = year + 1; i < endyear; i++)
                    {
                        DateTime coupon = new DateTime(i, monthNumber, dayOfWeekNumber);
                        TimeSpan difference = coupon - start;
                        double yearNumber = (difference.Days) / 365.0;
                        double tmpAER = initialValue * 100 * (Math.Exp((Math.Log(couponNumber + initialValue) - Math.Log(initialValue)) / yearNumber) - 1.0);
                        couponAER += tmpAER;
                        noCoupons++;
                    }
                    if (monthNumber < endmonth || (monthNumber == endmonth && dayOfWeekNumber <= endday))
                    {
                        //count this year
                        DateTime coupon = new DateTime(endyear, monthNumber, dayOfWeekNumber);
                        TimeSpan difference = coupon - start;
                        double yearNumber = (difference.Days) / 365.0;
                        double tmpAER = initialValue * 100 * (Math.Exp((Math.Log(couponNumber + initialValue) - Math.Log(initialValue)) / yearNumber) - 1.0);
                        couponAER += tmpAER;
                        noCoupons++;
                    }
                }
                else
                {
                    if (endyear == year)
                    {
                        if ((monthNumber > startMonth || (monthNumber == startMonth && dayOfWeekNumber >= startDay)) && 
                            (monthNumber < endmonth || (monthNumber == endmonth && dayOfWeekNumber <= endday)))
                        {
                            // count this year
                            DateTime coupon = new DateTime(year, monthNumber, dayOfWeekNumber);
                            TimeSpan difference = coupon - start;
                            double yearNumber = (difference.Days) / 365.0;
                            double tmpAER = initialValue * 100 * (Math.Exp((Math.Log(couponNumber + initialValue) - Math.Log(initialValue)) / yearNumber) - 1.0);
                            couponAER += tmpAER;
                            noCoupons++;
                        }
                    }
                    else
                    {
                        if (monthNumber > startMonth || (monthNumber == startMonth && dayOfWeekNumber >= startDay))
                        {
                            // count this year
                            DateTime coupon = new DateTime(year, monthNumber, dayOfWeekNumber);
                            TimeSpan difference = coupon - start;
                            double yearNumber = (difference.Days) / 365.0;
                            double tmpAER = initialValue * 100 * (Math.Exp((Math.Log(couponNumber + initialValue) - Math.Log(initialValue)) / yearNumber) - 1.0);
                            couponAER += tmpAER;
                            noCoupons++;
                        }
                        if (monthNumber < endmonth || (monthNumber == endmonth && dayOfWeekNumber <= endday))
                        {
                            //count this year
                            DateTime coupon = new DateTime(endyear, monthNumber, dayOfWeekNumber);
                            TimeSpan difference = coupon - start;
                            double yearNumber = (difference.Days) / 365.0;
                            double tmpAER = initialValue * 100 * (Math.Exp((Math.Log(couponNumber + initialValue) - Math.Log(initialValue)) / yearNumber) - 1.0);
                            couponAER += tmpAER;
                            noCoupons++;
                        }
                    }
                }
            }
            else
            {
                couponAER = 0.0;
            }
            // The count lets the caller add one initial value per payment to the divisor of its
            // weighted average.
            return noCoupons;
        }

        /// <summary>
        /// Does in one pass what calculateCouponAmount, calculateCouponDCF and calculateCouponDFM
        /// do separately, writing the paid total, the discounted total and the growth figure into
        /// slot iCoupon of the three arrays. Start and end again come from the form controls. The
        /// arrays must already be longer than iCoupon; only that slot is written, and the array
        /// references stay as passed.
        /// </summary>
        private int calculateCouponAmountandTime(string amount, string day, string month, int iCoupon, double discountRate, ref double[] couponAER, ref double[] couponAmount, ref double[] couponDCF)
        {
            int noCoupons = 0;
            double initialValue = Convert.ToDouble(this.textBoxInvestmentAmount.Text.Trim());
            int startYear = Convert.ToInt32(this.textBoxInvestmentYear.Text.Trim());
            int startMonth = convertMonthStringToNumber(this.comboBoxInvestmentMonth.Text.Trim());
            int startDay = Convert.ToInt32(this.comboBoxInvestmentDay.Text.Trim());
            DateTime start = new DateTime(startYear, startMonth, startDay);
            int endYear = Convert.ToInt32(this.textBoxEndYear.Text.Trim());
            int endMonth = convertMonthStringToNumber(this.comboBoxEndMonth.Text.Trim());
            int endDay = Convert.ToInt32(this.comboBoxEndDay.Text.Trim());
            DateTime end = new DateTime(endYear, endMonth, endDay);
            int numberDays = (end - start).Days;
            if (!string.IsNullOrEmpty(amount))
            {
                int monthNumber = convertMonthStringToNumber(month);
                int dayOfWeekNumber = convertDayOfWeekStringToNumber(day);
                couponAER[iCoupon] = 0.0;
                double couponNumber = Convert.ToDouble(amount);
                couponAmount[iCoupon] = 0.0;
                // The discounted slot starts at the undiscounted coupon value rather than at zero,
                // so after the year checks it holds one plain coupon plus the discounted payments.
                couponDCF[iCoupon] = couponNumber;
                if (endYear - startYear > 1)
                {
                    if (monthNumber > startMonth || (monthNumber == startMonth && dayOfWeekNumber >= startDay))
                    {
                        // count this year
                        DateTime coupon = new DateTime(startYear, monthNumber, dayOfWeekNumber);
                        couponAmount[iCoupon] += couponNumber;
                        TimeSpan difference = coupon - start;
                        double yearNumber = (difference.Days) / 365.0;
                        couponDCF[iCoupon] += couponNumber * (1.0 / (1.0 + (discountRate / yearNumber)));
                        // span is computed exactly as yearNumber is, so the growth figure and the
                        // discount factor use the same year fraction.
                        double span = (difference.Days) / 365.0;
                        double tmpAER = initialValue * 100 * (Math.Exp((Math.Log(couponNumber + initialValue) - Math.Log(initialValue)) / span) - 1.0);
                        couponAER[iCoupon] += tmpAER;
                        noCoupons++;
                    }
                    // The paid total for the middle years is added in one step before the loop,
                    // while the discounted and growth figures, which depend on each date, are
                    // added inside it.
                    couponAmount[iCoupon] += couponNumber * (endYear - startYear - 1);
                    for (int i = startYear + 1; i < endYear; i++)
                    {
                        DateTime coupon = new DateTime(i, monthNumber, dayOfWeekNumber);
                        TimeSpan difference = coupon - start;
                        double yearNumber = (difference.Days) / 365.0;
                        couponDCF[iCoupon] += couponNumber * (1.0 / (1.0 + (discountRate / yearNumber)));
                        double span = (difference.Days) / 365.0;
                        double tmpAER = initialValue * 100 * (Math.Exp((Math.Log(couponNumber + initialValue) - Math.Log(initialValue)) / span) - 1.0);
                        couponAER[iCoupon] += tmpAER;
                        noCoupons++;
                    }
                    if (monthNumber < endMonth || (monthNumber == endMonth && dayOfWeekNumber <= endDay))
                    {
                        //count this year
                        DateTime coupon = new DateTime(endYear, monthNumber, dayOfWeekNumber);
                        couponAmount[iCoupon] += couponNumber;
                        TimeSpan difference = coupon - start;
                        double yearNumber = (difference.Days) / 365.0;
                        couponDCF[iCoupon] += couponNumber * (1.0 / (1.0 + (discountRate / yearNumber)));
                        double span = (difference.Days) / 365.0;
                        double tmpAER = initialValue * 100 * (Math.Exp((Math.Log(couponNumber + initialValue) - Math.Log(initialValue)) / span) - 1.0);
                        couponAER[iCoupon] += tmpAER;
                        noCoupons++;
                    }
                }
                else
                {
                    if (endYear == startYear)
                    {
                        if ((monthNumber > startMonth || (monthNumber == startMonth && dayOfWeekNumber >= startDay)) && 
                            (monthNumber < endMonth || (monthNumber == endMonth && dayOfWeekNumber <= endDay)))
                        {
                            // count this year
                            DateTime coupon = new DateTime(startYear, monthNumber, dayOfWeekNumber);
                            couponAmount[iCoupon] += couponNumber;
                            TimeSpan difference = coupon - start;
                            double yearNumber = (difference.Days) / 365.0;
                            couponDCF[iCoupon] += couponNumber * (1.0 / (1.0 + (discountRate / yearNumber)));
                            double span = (difference.Days) / 365.0;
                            double tmpAER = initialValue * 100 * (Math.Exp((Math.Log(couponNumber + initialValue) - Math.Log(initialValue)) / span) - 1.0);
                            couponAER[iCoupon] += tmpAER;
                            noCoupons++;
                        }
                    }
                    else
                    {
                        if (monthNumber > startMonth || (monthNumber == startMonth && dayOfWeekNumber >= startDay))
                        {
                            // count this year
                            DateTime coupon = new DateTime(startYear, monthNumber, dayOfWeekNumber);
                            couponAmount[iCoupon] += couponNumber;
                            TimeSpan difference = coupon - start;
                            double yearNumber = (difference.Days) / 365.0;
                            couponDCF[iCoupon] += couponNumber * (1.0 / (1.0 + (discountRate / yearNumber)));
                            double span = (difference.Days) / 365.0;
                            double tmpAER = initialValue * 100 * (Math.Exp((Math.Log(couponNumber + initialValue) - Math.Log(initialValue)) / span) - 1.0);
                            couponAER[iCoupon] += tmpAER;
                            noCoupons++;
                        }
                        if (monthNumber < endMonth || (monthNumber == endMonth && dayOfWeekNumber <= endDay))
                        {
                            //count this year
                            DateTime coupon = new DateTime(endYear, monthNumber, dayOfWeekNumber);
                            couponAmount[iCoupon] += couponNumber;
                            TimeSpan difference = coupon - start;
                            double yearNumber = (difference.Days) / 365.0;
                            couponDCF[iCoupon] += couponNumber * (1.0 / (1.0 + (discountRate / yearNumber)));
                            double span = (difference.Days) / 365.0;
                            double tmpAER = initialValue * 100 * (Math.Exp((Math.Log(couponNumber + initialValue) - Math.Log(initialValue)) / span) - 1.0);
                            couponAER[iCoupon] += tmpAER;
                            noCoupons++;
                        }
                    }
                }
            }
            else
            {
                // With an empty amount all three slots are zero and the count is 0.
                couponAmount[iCoupon] = 0.0;
                couponDCF[iCoupon] = 0.0;
                couponAER[iCoupon] = 0.0;
            }

            return noCoupons;
        }

        /// <summary>
        /// Collects dividends from dataGridViewEquities, whose columns 0 to 3 hold day, month, year
        /// and value, into four parallel lists. A row is taken only when all four cells are
        /// present, the value is not blank and its date lies between start and end, both inclusive.
        /// Any other row is skipped and makes the result false, but the scan goes on, so the lists
        /// hold every valid row found. Entries are appended, so items already in the lists stay
        /// ahead of the new ones.
        /// </summary>
        private bool readEquityInformation(  DateTime start, DateTime end, ref List<string> couponValue, ref List<string> couponDay, ref List<string> couponMonth,
        ref List<string> couponYear)
        {
            // Read the equity information from the system.
            bool allRead = true;
            // The row count from getNumberOfNonEmptyRows bounds the scan, so rows past it are
            // never looked at.
            int numberRows = getNumberOfNonEmptyRows( this.dataGridViewEquities);
            for (int i = 0; i < numberRows; i++)
            {
                // Every cell is checked for null before any ToString call, and the && stops at the
                // first null one.
                if (this.dataGridViewEquities.Rows[i].Cells[0].Value != null &&
                    this.dataGridViewEquities.Rows[i].Cells[1].Value != null &&
                    this.dataGridViewEquities.Rows[i].Cells[2].Value != null &&
                    this.dataGridViewEquities.Rows[i].Cells[3].Value != null &&
                    !string.IsNullOrWhiteSpace(this.dataGridViewEquities.Rows[i].Cells[3].Value.ToString()))
                {
                    string day = this.dataGridViewEquities.Rows[i].Cells[0].Value.ToString().Trim();
                    string month = this.dataGridViewEquities.Rows[i].Cells[1].Value.ToString().Trim();
                    string year = this.dataGridViewEquities.Rows[i].Cells[2].Value.ToString().Trim();
                    string tmpV = "";
                    if (!string.IsNullOrWhiteSpace(this.dataGridViewEquities.Rows[i].Cells[3].Value.ToString()))
                    {
                        tmpV = this.dataGridViewEquities.Rows[i].Cells[3].Value.ToString().Trim();
                    }
                    // Day and year go through Convert.ToInt32, which throws on bad text and is not
                    // caught here. The date is built only for the range test; the lists keep the
                    // trimmed strings.
                    DateTime dividendDate = new DateTime( Convert.ToInt32(year), convertMonthStringToNumber(month), Convert.ToInt32(day) );
                    if (dividendDate >= start && dividendDate <= end)
                    {
                        // All four lists grow together, so index i refers to the same dividend in
                        // each.
                        couponDay.Add( day );
                        couponMonth.Add( month );
                        couponYear.Add( year );
                        couponValue.Add( tmpV );
                    }
                    else
                    {
                        allRead = false;
                    }
                }
                else
                {
                    allRead = false;
                }
            }
                
            return allRead;
        }

        /// <summary>
        /// Works out the share of a coupon earned by a given date: the days since the last payment,
        /// over the days between the last and the next payment, times the value of the next
        /// payment. Every coupon is dated in the year before, the year of and the year after the
        /// start, so a payment both before and after the start exists for any day of the year.
        /// Example: coupons of 5 on 1 Jan and 1 Jul and a start of 1 Apr 2012 give a last payment
        /// 91 days back and a next one 91 days ahead, so 91 / 182 × 5 = 2.5.
        /// </summary>
        private double calculateAccruedInterest(List<string> couponValue, List<string> couponDay, List<string> couponMonth, int startYear, int startMonth, int startDay)
        {
            // work out the accrued interest amount for this calculation.
            DateTime start = new DateTime(startYear, startMonth, startDay);
            // minUp holds the smallest positive gap in days and minDown the negative gap closest
            // to zero; 1000 and -1000 lie beyond any gap that the three-year window can produce.
            int minUp = 1000;
            int minDown = -1000;
            // minCoupon records the coupon behind minUp, so the value used is that of the next
            // payment after the date.
            int minCoupon = 0;
            for (int i = 0; i < couponValue.Count; i++)
            {
                for (int j = startYear - 1; j <= startYear + 1; j++)
                {
                    // The month and day strings are parsed again for each year tried; a 29
                    // February coupon throws in a year that is not a leap year.
                    DateTime dayNew = new DateTime(j, convertMonthStringToNumber(couponMonth[i]), Convert.ToInt32(couponDay[i]));
                    TimeSpan span = dayNew - start;
                    int tmp = span.Days;
                    // Strict comparisons leave a payment on the date itself out of both bounds,
                    // and among equal gaps the first one found is kept.
                    if (tmp < minUp && tmp > 0)
                    {
                        minUp = tmp;
                        minCoupon = i;
                    }
                    if (tmp < 0 && tmp > minDown)
                    {
                        minDown = tmp;
                    }
                }
            }
            // Made positive so that the ratio below is the days elapsed over the days in the whole
            // period.
            minDown = -1 * minDown;
            // couponValue[minCoupon] throws on an empty list, which is why the callers check the
            // count before calling.
            double accrued = (double)( (double)minDown / (double)( minDown + minUp ) ) * Convert.ToDouble(couponValue[minCoupon]);


            return accrued;
        }
        /// <summary>
        /// Reads up to four coupon slots from the form in the order 1 to 4. A slot is used only
        /// when its amount text is not empty, so index i in the lists is the i-th filled slot. The
        /// amount is always added for a used slot, but its day or month only when present. A
        /// missing day or month makes the result false and leaves the lists of unequal length,
        /// which is why buttonAER_Click goes no further unless this returns true. No year list is
        /// filled, because a bond coupon repeats every year.
        /// </summary>
        private bool readBondInformation( ref List<string> couponValue, ref List<string> couponDay, ref List<string> couponMonth)
        {
            // Read the information on the bond from the object system.
            bool allRead = true;
            if (!string.IsNullOrEmpty(this.textBoxCoupon1Amount.Text.Trim()))
            {
                
                if ( !string.IsNullOrEmpty(this.comboBoxCoupon1Day.Text.Trim()))
                {
                    couponDay.Add( this.comboBoxCoupon1Day.Text.Trim() );
                }
                else
                {
                    allRead = false;
                }
                if (!string.IsNullOrEmpty(this.comboBoxCoupon1Month.Text.Trim()))
                {
                    couponMonth.Add( this.comboBoxCoupon1Month.Text.Trim() );
                }
                else
                {
                    allRead = false;
                }
                couponValue.Add( this.textBoxCoupon1Amount.Text.Trim() );
            }

            if (!string.IsNullOrEmpty(this.textBoxCoupon2Amount.Text.Trim()))
            {
                if (!string.IsNullOrEmpty(this.comboBoxCoupon2Day.Text.Trim()))
                {
                    couponDay.Add( this.comboBoxCoupon2Day.Text.Trim() );
                }
                else
                {
                    allRead = false;
                }
                if (!string.IsNullOrEmpty(this.comboBoxCoupon2Month.Text.Trim()))
                {
                    couponMonth.Add( this.comboBoxCoupon2Month.Text.Trim() );
                }
                else
                {
                    allRead = false;
                }
                couponValue.Add( this.textBoxCoupon2Amount.Text.Trim() );
            }

            if (!string.IsNullOrEmpty(this.textBoxCoupon3Amount.Text.Trim()))
            {
                if (!string.IsNullOrEmpty(this.comboBoxCoupon3Day.Text.Trim()))
                {
                    couponDay.Add( this.comboBoxCoupon3Day.Text.Trim() );
                }
                else
                {
                    allRead = false;
                }
                if (!string.IsNullOrEmpty(this.comboBoxCoupon3Month.Text.Trim()))
                {
                    couponMonth.Add( this.comboBoxCoupon3Month.Text.Trim() );
                }
                else
                {
                    allRead = false;
                }
                couponValue.Add( this.textBoxCoupon3Amount.Text.Trim() );
            }

            if (!string.IsNullOrEmpty(this.textBoxCoupon4Amount.Text.Trim()))
            {
                if (!string.IsNullOrEmpty(this.comboBoxCoupon4Day.Text.Trim()))
                {
                    couponDay.Add( this.comboBoxCoupon4Day.Text.Trim() );
                }
                else
                {
                    allRead = false;
                }
                if (!string.IsNullOrEmpty(this.comboBoxCoupon4Month.Text.Trim()))
                {
                    couponMonth.Add( this.comboBoxCoupon4Month.Text.Trim() );
                }
                else
                {
                    allRead = false;
                }
                couponValue.Add( this.textBoxCoupon4Amount.Text.Trim() );
            }

            return allRead;
        }

        /// <summary>
        /// Reads the start and end dates and values from the form, writing each pair only when all
        /// four of its fields hold text, and returns false when either set is incomplete. Both sets
        /// are tried even when the first fails, and an incomplete set leaves its ref arguments as
        /// the caller passed them. The checks look at untrimmed text; parsing happens after Trim
        /// and is not caught here, so bad numbers or impossible dates throw to the caller.
        /// </summary>
        private bool establishInvestmentStartandEnd(ref DateTime start, ref DateTime end, ref double initialValue, ref double finalValue)
        {
            // Read the starting and ending values of the investment and work out dates.
            bool readAll = true;
            if (!string.IsNullOrEmpty(this.textBoxInvestmentYear.Text) &&
                !string.IsNullOrEmpty(this.comboBoxInvestmentMonth.Text) &&
                !string.IsNullOrEmpty(this.comboBoxInvestmentDay.Text) &&
                !string.IsNullOrEmpty(this.textBoxInvestmentAmount.Text))
            {
                int year = Convert.ToInt32(this.textBoxInvestmentYear.Text.Trim());
                int month = convertMonthStringToNumber(this.comboBoxInvestmentMonth.Text.Trim());
                int day = Convert.ToInt32(this.comboBoxInvestmentDay.Text.Trim());
                initialValue = Convert.ToDouble(this.textBoxInvestmentAmount.Text.Trim());
                start = new DateTime(year, month, day);
            }
            else
            {
                readAll = false;
            }
            if (!string.IsNullOrEmpty(this.textBoxEndYear.Text) &&
                !string.IsNullOrEmpty(this.comboBoxEndMonth.Text) &&
                !string.IsNullOrEmpty(this.comboBoxEndDay.Text) &&
                !string.IsNullOrEmpty(this.textBoxEndAmount.Text))
            {
                int year = Convert.ToInt32(this.textBoxEndYear.Text.Trim());
                int month = convertMonthStringToNumber(this.comboBoxEndMonth.Text.Trim());
                int day = Convert.ToInt32(this.comboBoxEndDay.Text.Trim());
                finalValue = Convert.ToDouble(this.textBoxEndAmount.Text.Trim());
                end = new DateTime(year, month, day);
            }
            else
            {
                readAll = false;
            }

          return readAll;
        }

        /// <summary>
        /// Runs the assessment chosen in comboBoxAssessmentType on the form's start and end values
        /// and its coupons or dividends, and shows the result in a message box. Coupon and dividend
        /// income is added into finalValue, so each branch rates the end value together with the
        /// income received. An assessment type that matches none of the four names shows nothing.
        /// </summary>
        private void buttonAER_Click(object sender, EventArgs e)
        {
            // Calculate bond assessments on the basis of the types of assessment.
            DateTime start = new DateTime();
            DateTime end = new DateTime();
            double initialValue = 0.0;
            double finalValue = 0.0;
            if (establishInvestmentStartandEnd( ref start, ref end, ref initialValue, ref finalValue))
            {
                bool readingBond = true;
                // Any selection other than exactly "Equity", including an empty one, is handled as
                // a bond.
                if (!string.IsNullOrEmpty(this.comboBoxSecuritySelection.Text.Trim()))
                {
                    if (this.comboBoxSecuritySelection.Text.Trim() == "Equity")
                    {
                        readingBond = false;
                    }
                }
                List<string> couponValue = new List<string>();
                List<string> couponDay = new List<string>();
                List<string> couponMonth = new List<string>();
                List<string> couponYear = new List<string>();
                // allRead stays true on the equity path: failed rows only raise a message, and the
                // calculation goes on with the rows that were read.
                bool allRead = true;
                if (readingBond)
                {
                    allRead = readBondInformation(  ref couponValue, ref couponDay, ref couponMonth);
                }
                else
                {
                    if ( !readEquityInformation( start, end, ref couponValue, ref couponDay, ref couponMonth, ref couponYear))
                    {
                        MessageBox.Show("There was an issue with the dividend information - EITHER a field was missing OR a dividend was outside the range of the Equity." +
                            "The program will continue ommitting the missing information.");
                    }
                }
                // For bonds a false result means an amount was given without its day or month, so
                // the lists cannot be paired by index.
                if (allRead)
                {
                    TimeSpan span = end - start;
                    int numberDays = span.Days;
                    double spanInYears = 0.0;
                    if (this.comboBoxAssessmentType.Text == "DFM")
                    {
                        spanInYears = numberDays / 365.0;
                        double assessment = 0.0;
                        // Growth and loss are handled apart, so the logarithm always takes a ratio
                        // of at least one and the loss rate is the negated mirror. Example: 100
                        // growing to 121 over 2 years gives 1.21^0.5 = 1.1, so 100 × 100 × 0.1 =
                        // 1000, which becomes 10% after the division below.
                        if (finalValue >= initialValue)
                        {
                            assessment = (100.0 * initialValue) * (Math.Exp((Math.Log(finalValue) - Math.Log(initialValue)) / spanInYears) - 1.0);
                        }
                        else
                        {
                            assessment = (-100.0 * initialValue) * (Math.Exp((Math.Log(initialValue) - Math.Log(finalValue)) / spanInYears) - 1.0);
                        }
                        // totalInitial is the divisor of a weighted average: the base value counts
                        // once, and each coupon payment or dividend adds one more initial value.
                        double totalInitial = initialValue;
                        for (int i = 0; i < couponDay.Count; i++)
                        {
                            double localAssessment = 0.0;
                            if (readingBond)
                            {
                                int noCoupons = calculateCouponDFM(couponValue[i], couponDay[i], couponMonth[i], ref localAssessment);
                                assessment += localAssessment;
                                // One initial value is added per payment counted, matching the
                                // per-payment figures that calculateCouponDFM sums.
                                totalInitial += initialValue * noCoupons;
                            }
                            else
                            {
                                // Equity dividends carry their own year, so each one is dated
                                // directly and rated like a single bond payment.
                                TimeSpan tmpSpan = new DateTime(Convert.ToInt32(couponYear[i]), convertMonthStringToNumber(couponMonth[i]), Convert.ToInt32(couponDay[i])) - start;
                                double spanTmp = tmpSpan.Days / 365.0;
                                localAssessment = initialValue * 100.0 * (Math.Exp((Math.Log(Convert.ToDouble(couponValue[i]) + initialValue) - 
                                    Math.Log(initialValue)) / spanTmp ) - 1.0) ;
                                assessment += localAssessment;
                                totalInitial += initialValue;
                            }
                        }
                        // Dividing by totalInitial cancels the initial-value weighting. A base
                        // term of 1000 plus one coupon figure of 246.9 gives totalInitial 200 and
                        // a result of 6.2345.
                        assessment = assessment / totalInitial;
                        // Truncates toward zero to two decimals rather than rounding: 6.2345
                        // becomes 6.23 and -3.456 becomes -3.45.
                        assessment = (int)(100.0 * assessment) / 100.0;
                        MessageBox.Show("Assessment (Discounted forward model) " + assessment.ToString() + "%");
                    }
                    else if (this.comboBoxAssessmentType.Text == "AER")
                    {
                        for (int i = 0; i < couponDay.Count; i++)
                        {
                            double tmp = 0.0;
                            if (readingBond)
                            {
                                // For bonds, every payment of each coupon between start and end is
                                // summed as money received.
                                int numberCoupons = calculateCouponAmount(couponValue[i], couponDay[i], couponMonth[i], start.Year, start.Month, start.Day,
                                    end.Year, end.Month, end.Day, ref tmp);
                            }
                            else
                            {
                                // A dividend was already range-checked in readEquityInformation,
                                // so it counts once at face value.
                                tmp = Convert.ToDouble(couponValue[i]);
                            }
                            finalValue += tmp;
                        }
                        spanInYears = numberDays / 365.0;
                        // The rate is taken on the end value plus all income, without regard to
                        // when each payment arrived.
                        double assessment = calculateAER(initialValue, finalValue, spanInYears);
                        MessageBox.Show("Assessment (Annual equivalent rate) " + assessment.ToString() + "%");
                    }
                    else if (this.comboBoxAssessmentType.Text == "SIR")
                    {
                        for (int i = 0; i < couponValue.Count; i++)
                        {
                            double amountCoupon = 0.0;
                            if (readingBond)
                            {
                                int numberCoupons = calculateCouponAmount(couponValue[i], couponDay[i], couponMonth[i], start.Year, start.Month, start.Day,
                                    end.Year, end.Month, end.Day, ref amountCoupon);
                            }
                            else
                            {
                                amountCoupon = Convert.ToDouble(couponValue[i]);
                            }
                            finalValue += amountCoupon;
                        }
                        double accrued = 0.0;
                        // With no coupons or dividends in range no interest accrues.
                        if (this.checkBoxAccruedInterest.Checked && couponValue.Count > 0)
                        {
                            // Accrued interest at the start date is taken off and accrued interest
                            // at the end date is added, so the income reflects only what was
                            // earned within the span.
                            accrued = calculateAccruedInterest(couponValue, couponDay, couponMonth, start.Year, start.Month, start.Day);
                            finalValue -= accrued;
                            accrued = calculateAccruedInterest(couponValue, couponDay, couponMonth, end.Year, end.Month, end.Day);
                            finalValue += accrued;
                        }

                        spanInYears = numberDays / 365.0;
                        // Simple interest is the gain over the initial value per year. Example:
                        // 100 rising to 120 with income over 2 years gives 100 × 20 / (100 × 2) =
                        // 10%.
                        double assessment = (100.0 * (finalValue - initialValue)) / (initialValue * spanInYears);
                        assessment = (int)(100.0 * assessment) / 100.0;
                        MessageBox.Show("Assessment (Simple interest rate) " + assessment.ToString() + "%");
                    }
                    else if (this.comboBoxAssessmentType.Text == "DCF")
                    {
                        if (!string.IsNullOrEmpty(this.textBoxDiscountRate.Text.Trim()))
                        {
                            // The rate is entered in per cent, so 5 becomes 0.05.
                            double dr = Convert.ToDouble(this.textBoxDiscountRate.Text.Trim()) / 100.0;
                            spanInYears = numberDays / 365.0;
                            for (int i = 0; i < couponDay.Count; i++)
                            {
                                double amountTmp = 0.0;
                                if (readingBond)
                                {
                                    int numberCoupons = calculateCouponDCF(couponValue[i], couponDay[i], couponMonth[i], dr, ref amountTmp);
                                }
                                else
                                {
                                    TimeSpan tmpSpan = new DateTime(Convert.ToInt32(couponYear[i]), convertMonthStringToNumber(couponMonth[i]), Convert.ToInt32(couponDay[i])) - start;
                                    double spanTmp = tmpSpan.Days / 365.0;
                                    // Uses the same discount factor as calculateCouponDCF, with t
                                    // measured from the start to the dividend date.
                                    amountTmp += Convert.ToDouble(couponValue[i]) * (1.0 / (1.0 + (dr / spanTmp)));
                                }
                                finalValue += amountTmp;
                            }
                            // The discounted income then goes into the simple-interest formula
                            // that the SIR branch uses.
                            double assessment = (100.0 * (finalValue - initialValue)) / (initialValue * spanInYears);
                            assessment = (int)(100.0 * assessment) / 100.0;
                            MessageBox.Show("Assessment (Discounted cash flow rate) " + assessment.ToString() + "%");
                        }
                        else
                        {
                            MessageBox.Show("A value for the discount rate must be provided.");
                        }
                    }
                }
                else
                {
                    MessageBox.Show("A field for a bond coupon was not provided and the calculation can not be performed.");
                }

            }
            else
            {
                MessageBox.Show("A field for the start and end times or amounts was not provided and the calculation can not be done.");
            }
        }

        /// <summary>
        /// The yearly rate, in per cent and cut down to two decimals, that grows initialValue into
        /// finalValue over spanInYears; a fall gives a negative rate.
        /// </summary>
        private double calculateAER(double initialValue, double finalValue, double spanInYears)
        {
            double assessment = 0.0;
            // Equal values fall to the second branch, where the log difference is 0 and so is the
            // result. Example: 100 to 121 over 2 years gives 100 × (1.21^0.5 − 1) = 10; unlike the
            // DFM branch, this is not weighted by the initial value.
            if (finalValue > initialValue)
            {
                assessment = (100.0) * (Math.Exp((Math.Log(finalValue) - Math.Log(initialValue)) / spanInYears) - 1.0);
            }
            else
            {
                assessment = (-100.0) * (Math.Exp((Math.Log(initialValue) - Math.Log(finalValue)) / spanInYears) - 1.0);
            }
            // Truncated toward zero to two decimals, like the other assessments.
            assessment = (int)(100.0 * assessment) / 100.0;
            return assessment;
        }

        /// <summary>
        /// Counts first-of-month dates from startMonth of startYear to endMonth of endYear,
        /// returning the total and handing back the counts that fall in the start and end years. A
        /// start month before December counts from its own first through December, whatever
        /// startDay is; a December start counts its first only when startDay is 1. The end year
        /// counts January through endMonth. Example: start 15 Mar 2010 and end 20 May 2012 give 10
        /// start-year months, 12 middle months and 5 end-year months, 27 in all.
        /// </summary>
        private int numberOfFirstsInTheMonth(int startYear, int startMonth, int startDay, int endYear, int endMonth, ref int noMonthsStartYear, ref int noMonthsEndYear)
        {
            // Calculate the number of specific days which fall inbetween the start and end dates.
            if (startMonth == 12)
            {
                if (startDay == 1)
                {
                    noMonthsStartYear = 1;
                }
                else
                {
                    noMonthsStartYear = 0;
                }
            }
            else
            {
                noMonthsStartYear = 12 - startMonth + 1;
            }
            noMonthsEndYear = endMonth;
            int noMonthsBetweenTheTwo = 0;
            if (endYear - startYear > 1)
            {
                noMonthsEndYear = endMonth;
                // Each whole middle year adds 12 firsts.
                noMonthsBetweenTheTwo = 12 * (endYear - startYear - 1) + noMonthsStartYear + noMonthsEndYear;

            }
            else
            {
                if (endYear == startYear)
                {
                    // In a single year the months run from startMonth to endMonth, all of them
                    // counted in the start year.
                    noMonthsStartYear = endMonth - startMonth + 1;
                    noMonthsEndYear = 0;
                    noMonthsBetweenTheTwo = noMonthsStartYear;
                }
                else
                {
                    // Adjacent years have no middle months, so the two partial counts make up the
                    // total.
                    noMonthsBetweenTheTwo = noMonthsStartYear + noMonthsEndYear;
                }
            }
            return noMonthsBetweenTheTwo;
        }

        /// <summary>
        /// Builds a grid of simple-interest rates over redemption dates and redemption prices and
        /// draws it as a contour plot. The dates are the firsts of months found by
        /// numberOfFirstsInTheMonth, and the prices are evenly spaced from the minimum end amount.
        /// For each pair, the bond's coupons are added to the price and the SIR formula from
        /// buttonAER_Click is applied. Any exception from parsing, dates or plotting is shown as a
        /// message and ends the handler.
        /// </summary>
        private void buttonContourPlot_Click(object sender, EventArgs e)
        {
            // Calculate a graph of simple sensitivity analysis.
            try
            {
                int startYear = Convert.ToInt32(this.textBoxInvestmentYear.Text.Trim());
                int startMonth = convertMonthStringToNumber(this.comboBoxInvestmentMonth.Text.Trim());
                int startDay = Convert.ToInt32(this.comboBoxInvestmentDay.Text.Trim());
                double initialValue = Convert.ToDouble(this.textBoxInvestmentAmount.Text.Trim());
                DateTime start = new DateTime(startYear, startMonth, startDay);
                int endYear = Convert.ToInt32(this.textBoxEndYear.Text.Trim());
                int endMonth = convertMonthStringToNumber(this.comboBoxEndMonth.Text.Trim());
                int endDay = Convert.ToInt32(this.comboBoxEndDay.Text.Trim());
                double finalValue = Convert.ToDouble(this.textBoxEndAmount.Text.Trim());
                DateTime end = new DateTime(endYear, endMonth, endDay);
                TimeSpan span = end - start;
                int numberOfDaysInBetween = span.Days;
                List<string> couponValue = new List<string>();
                List<string> couponDay = new List<string>();
                List<string> couponMonth = new List<string>();
                // Unlike readBondInformation, day and month are added without checks, so the three
                // lists stay the same length even when a day or month is blank.
                if (!string.IsNullOrEmpty(this.textBoxCoupon1Amount.Text.Trim()))
                {
                    couponDay.Add( this.comboBoxCoupon1Day.Text.Trim() );
                    couponMonth.Add( this.comboBoxCoupon1Month.Text.Trim() );
                    couponValue.Add( this.textBoxCoupon1Amount.Text.Trim() );
                }
                if (!string.IsNullOrEmpty(this.textBoxCoupon2Amount.Text.Trim()))
                {
                    couponDay.Add( this.comboBoxCoupon2Day.Text.Trim() );
                    couponMonth.Add( this.comboBoxCoupon2Month.Text.Trim() );
                    couponValue.Add( this.textBoxCoupon2Amount.Text.Trim() );
                }
                if (!string.IsNullOrEmpty(this.textBoxCoupon3Amount.Text.Trim()))
                {
                    couponDay.Add( this.comboBoxCoupon3Day.Text.Trim() );
                    couponMonth.Add( this.comboBoxCoupon3Month.Text.Trim() );
                    couponValue.Add( this.textBoxCoupon3Amount.Text.Trim() );
                }
                if (!string.IsNullOrEmpty(this.textBoxCoupon4Amount.Text.Trim()))
                {
                    couponDay.Add( this.comboBoxCoupon4Day.Text.Trim() );
                    couponMonth.Add( this.comboBoxCoupon4Month.Text.Trim() );
                    couponValue.Add( this.textBoxCoupon4Amount.Text.Trim() );
                }

                // getting ready the parameters for the contour plot
                double initialValueBond = Convert.ToDouble(this.textBoxInvestmentAmount.Text.Trim());
                double finalValueBond = Convert.ToDouble(this.textBoxEndAmount.Text.Trim());
                
                string tmpNoCont = this.textBoxNumberOfContours.Text.Trim();
                // 40 contours are used unless the form gives a number.
                int numberOfContours = 40;
                if (!string.IsNullOrEmpty( tmpNoCont ))
                {
                    numberOfContours = Convert.ToInt32(this.textBoxNumberOfContours.Text.Trim());
                }
                
                double finalYears = 0.0;
                int noMonthsStartYear = 0;
                int noMonthsEndYear = 0;
                int noMonthsBetweenTheTwo = numberOfFirstsInTheMonth( startYear, startMonth, startDay, endYear, endMonth, ref noMonthsStartYear, ref noMonthsEndYear);
                // Taking away the start-year and end-year months leaves the months of the whole
                // middle years, which is always a multiple of 12 here.
                int noMonthsBetweenTheTwoExcessFirst =  noMonthsBetweenTheTwo - noMonthsStartYear - noMonthsEndYear;
                int noYearsInTheMiddle = noMonthsBetweenTheTwoExcessFirst / 12;
                // One slot per first-of-month date, laid out as the start-year months, then the
                // middle years, then the end-year months.
                DateTime[] redempDates = new DateTime[noMonthsBetweenTheTwo];
                for (int i = 0; i < noMonthsStartYear; i++)
                {
                    // Start-year firsts run from startMonth onward, so startMonth 3 gives 1 Mar to
                    // 1 Dec; for a single-year span they stop at endMonth.
                    redempDates[i] = new DateTime(startYear, startMonth + i, 1);
                }
                for (int i = 0; i < noYearsInTheMiddle; i++)
                {
                    for (int j = 0; j < 12; j++)
                    {
                        // Middle year i fills 12 slots after the start-year block with 1 Jan to 1
                        // Dec of startYear + i + 1.
                        redempDates[noMonthsStartYear + (12 * i) + j] = new DateTime(startYear + i + 1, j + 1, 1);
                    }
                }
                for (int i = 0; i < noMonthsEndYear; i++)
                {
                    // End-year firsts, from 1 Jan to the first of endMonth, fill the tail of the
                    // array.
                    redempDates[noMonthsStartYear + noMonthsBetweenTheTwoExcessFirst + i] = new DateTime(endYear, i + 1, 1);
                }
                
                double minYear = 0.0;
                // With minYear 0, the step unitYear below works out to yearsUntilDeathInitialValue
                // itself, so years[i] is i times that value.
                double maxYear = yearsUntilDeathInitialValue * redempDates.Length;
                double minRedempPrice = Convert.ToDouble(this.textBoxMinEndAmount.Text.Trim());
                double maxRedempPrice = Convert.ToDouble(this.textBoxMaxEndAmount.Text.Trim());
                
                double unitYear = (maxYear - minYear) / (double)redempDates.Length;
                // The price step divides the range into as many parts as there are dates, and j
                // stops one short, so the top price is never reached: 90 to 110 with 4 dates gives
                // 90, 95, 100 and 105.
                double unitPrice = (maxRedempPrice - minRedempPrice) / (double)redempDates.Length;
                // Square grid: row i is a redemption date and column j a redemption price.
                Matrix aer = new Matrix(redempDates.Length, redempDates.Length); 
                Vector years = new Vector(redempDates.Length);
                Vector redemps = new Vector(redempDates.Length);
                // Row 0 is skipped because a redemption on redempDates[0] would leave a span of
                // zero years and a division by zero; that row and years[0] are not written here.
                for (int i = 1; i < redempDates.Length; i++)
                {
                    double yearTemp = minYear + i * unitYear;
                    years[i] = yearTemp;
                    for (int j = 0; j < redempDates.Length; j++)
                    {
                        double redempPrice = minRedempPrice + j * unitPrice;
                        redemps[j] = redempPrice;
                        // Each cell starts again from its grid price before coupons are added, so
                        // no cell carries income over from another.
                        finalValueBond = redempPrice; // changes the final value of the bond
                        for (int k = 0; k < couponValue.Count; k++)
                        {
                            double amountNumber = 0.0;
                            // Coupons are counted from the first grid date to this row's date, not
                            // from the form's start date.
                            int numberCoupons = calculateCouponAmount(couponValue[k], couponDay[k], couponMonth[k], redempDates[0].Year, redempDates[0].Month, redempDates[0].Day,
                                redempDates[i].Year, redempDates[i].Month, redempDates[i].Day, ref amountNumber);
                            finalValueBond += amountNumber;
                        }
                        // recalculate the SIR assessment with the new values...
                        double accrued = 0.0;
                        // With no coupons or dividends in range no interest accrues.
                        if (this.checkBoxAccruedInterest.Checked && couponValue.Count > 0)
                        {
                            // Applies the same accrued-interest adjustment as the SIR branch of
                            // buttonAER_Click, at the first grid date and at this row's date.
                            accrued = calculateAccruedInterest(couponValue, couponDay, couponMonth, redempDates[0].Year, redempDates[0].Month, redempDates[0].Day);
                            finalValueBond -= accrued;
                            accrued = calculateAccruedInterest(couponValue, couponDay, couponMonth, redempDates[i].Year, redempDates[i].Month, redempDates[i].Day);
                            finalValueBond += accrued;
                        }

                        span = redempDates[i] - redempDates[0];
                        finalYears = span.Days / 365.0;
                        // The rate uses the form's investment amount as the base and the span
                        // between grid dates in 365-day years.
                        double assessmentAtI = (100.0 * (finalValueBond - initialValue)) / (initialValue * finalYears);
                        assessmentAtI = (int)(100.0 * assessmentAtI) / 100.0;
                        aer[i, j] = assessmentAtI;
                    }
                }
                Vector interimVector = new Vector(10);
                double minLevel = 0.0;
                double maxLevel = 12.0;
                for (int i = 0; i < 10; i++)
                {
                    interimVector[i] = (minLevel) + ((i + 1) * ((maxLevel - minLevel) / 21.0));
                }
                
                Graph graph = new Graph();
                // The matrix is transposed, so its rows run over prices and its columns over
                // dates, before it goes to Graph.Plot with the two axis vectors.
                graph.Plot(aer.Transpose(), years, redemps, numberOfContours);
                graph.AddTitle("Simple Interest Rate Contours - %");
                graph.AddXLabel("Number of days from start");
                graph.AddYLabel("Redemption Price.");
            }
            catch (Exception ex)
            {
                // Only the exception message is shown, and any cells computed before the failure
                // are discarded.
                MessageBox.Show(ex.Message);
            }
        }
    }
}
