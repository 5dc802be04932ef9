/*
 * Edits a matrix of doubles or of Complex values in a grid with a line chart beside it, on a
 * private working copy. Each constructor copies the input into a working array and a clone, sizes
 * and fills the grid with formatChange raised, plots the data and then lowers formatChange so that
 * user edits are parsed. Each accepted edit updates the working array and redraws the chart; a
 * rejected one is rolled back with a message. Redraw re-rounds the grid text to the chosen decimal
 * places, and Cancel restores the clone before closing.
 */
using System;
using System.Windows.Forms;
using System.Globalization;


namespace DrabeNo
{
    /// <summary>
    /// Edits a private copy of a Matrix or ComplexMatrix, one grid column per matrix column. Each
    /// accepted cell edit is written straight into DB or complexDB, and the caller reads the
    /// results back through Database_value or Complex_database_value after the form closes.
    /// Cancel first copies the clone arrays back, so the accessors then return the values the form
    /// opened with.
    /// </summary>
    public class MatrixEditor : Form
    {
        // *************************************************************************
        // This class has two constructors:
        //
        // (a) for opening a Matrix object; and
        //
        // (b) for opening a ComplexMatrix object.
        //
        // The Matrix object constructor opens a grid of doubles, while the
        // ComplexMatrix object grid contains complex numbers.
        //
        // *************************************************************************

        private double[,] DB, dataClone;
        /// <summary>
        /// Only allocated by the ComplexMatrix constructor; in real mode they stay null and every
        /// access is guarded by complexData.
        /// </summary>
        private Complex[,] complexDB, complexDataClone;
        /// <summary>
        /// Form width and height at construction or at the last handled resize, the base that
        /// MatrixEditor_Resize measures its growth ratios against.
        /// </summary>
        private int CW, CH;
        /// <summary>
        /// While formatChange is true, grid writes made by this code are not parsed back into the
        /// arrays.
        /// </summary>
        private bool complexData, formatChange = true;

        //*************************************************************************
        // Constructor for opening a Matrix object
        //*************************************************************************
        public MatrixEditor(Matrix data)
        {
            InitializeComponent();
            // Hooked before the grid is filled, so the fill writes reach the handler and are
            // skipped only because formatChange is already true.
            dataGridView1.CellValueChanged += new DataGridViewCellEventHandler(dataGridView1_CellValueChanged);

            this.Resize += new EventHandler(MatrixEditor_Resize);
            // Taken before any resize event so the first resize has a base size.
            CW = this.Width;
            CH = this.Height;

            formatChange = true;

            // complexData keeps its default false here, so Fill_grid and Plot_rows read DB.
            complexSelectionPanel.Visible = false;

            DB = new double[data.Nrows, data.Ncols];
            // The clone is never edited; Cancel copies it back into DB.
            dataClone = new double[data.Nrows, data.Ncols];
            for (int row = 0; row < data.Nrows; row++)
            {
                for (int col = 0; col < data.Ncols; col++)
                {
                    DB[row, col] = data[row, col];
                    dataClone[row, col] = data[row, col];
                }
            }

            // RowCount and ColumnCount set here are what Fill_grid, Plot_rows and Cancel later
            // loop over, so they must match the array sizes.
            Setup_grid(data.Nrows, data.Ncols);

            Plot_rows();

            dataGridView1.PerformLayout();
            // From here on, any cell change is parsed back into the array.
            formatChange = false;
        }

        //*************************************************************************
        // Constructor for opening a ComplexMatrix object
        //*************************************************************************
        public MatrixEditor(ComplexMatrix data)
        {
            InitializeComponent();
            // Subscribed before the grid is filled, like the real constructor.
            dataGridView1.CellValueChanged += new DataGridViewCellEventHandler(dataGridView1_CellValueChanged);
            // The Real, Imaginary and Magnitude replot handlers exist only for complex data.
            complexSelectImaginary.CheckedChanged += new EventHandler(complexSelect_CheckedChanged);
            complexSelectReal.CheckedChanged += new EventHandler(complexSelect_CheckedChanged);
            complexSelectMagnitude.CheckedChanged += new EventHandler(complexSelect_CheckedChanged);

            this.Resize += new EventHandler(MatrixEditor_Resize);
            CW = this.Width;
            CH = this.Height;

            formatChange = true;

            // The designer hides this panel, so it is shown only for complex data.
            complexSelectionPanel.Visible = true;

            // The entries are copied, so edits never reach the caller's Complex objects before
            // the caller reads them back.
            complexDB = new Complex[data.Nrows, data.Ncols];
            complexDataClone = new Complex[data.Nrows, data.Ncols];
            for (int row = 0; row < data.Nrows; row++)
            {
                for (int col = 0; col < data.Ncols; col++)
                {
                    complexDB[row, col] = new Complex(data[row, col]);
                    complexDataClone[row, col] = new Complex(data[row, col]);
                }
            }

            // Must be set before the grid is filled, since Display_value branches on it.
            complexData = true;

            Setup_grid(data.Nrows, data.Ncols);

            Plot_rows();

            dataGridView1.PerformLayout();
            // Lowered only after the fill, so the text written by Fill_grid is not parsed back.
            formatChange = false;
        }

        //*************************************************************************
        // Function to size the grid and write the values into it
        //*************************************************************************
        private void Setup_grid(int Ny, int Nx)
        {
            dataGridView1.RowCount = Ny;
            dataGridView1.ColumnCount = Nx;

            dataGridView1.TopLeftHeaderCell.Value = "Row";
            // Widens the row headers to fit the largest row number.
            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;

            for (int j = 0; j < Nx; j++)
            {
                dataGridView1.Columns[j].Name = "Column " + (j + 1).ToString();
                // Sorting is turned off because sorting the grid would move cells away from the
                // array indexes that the edit handler writes to.
                dataGridView1.Columns[j].SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            for (int i = 0; i < Ny; i++)
            {
                dataGridView1.Rows[i].HeaderCell.Value = (i + 1).ToString();
            }

            // Called here while formatChange is still true in both constructors.
            Fill_grid();

            dataGridView1.Visible = true;
            // Stops the blank new row, which would have no matching array row.
            dataGridView1.AllowUserToAddRows = false;
        }

        //*************************************************************************
        // Function to write every value into the grid at the chosen decimal places
        //*************************************************************************
        private void Fill_grid()
        {
            for (int i = 0; i < dataGridView1.RowCount; i++)
            {
                for (int j = 0; j < dataGridView1.ColumnCount; j++)
                {
                    // The grid shows the rounded value while the arrays keep full precision until
                    // the user edits that cell.
                    if (complexData)
                        dataGridView1.Rows[i].Cells[j].Value = Construct_complex_number_to_display(complexDB[i, j]);
                    else
                        dataGridView1.Rows[i].Cells[j].Value = Truncate_decimal_places(DB[i, j]);
                }
            }
        }

        // Event handler to replot the curves when Real, Imaginary or Magnitude is selected.
        private void complexSelect_CheckedChanged(object sender, EventArgs e)
        {
            // Switching options raises CheckedChanged on both the old and the new button, so the
            // chart is rebuilt twice; the second build sees the final selection.
            Plot_rows();
        }

        //*************************************************************************
        // Event handler to resize controls.
        //*************************************************************************
        private void MatrixEditor_Resize(object sender, EventArgs e)
        {
            // A minimized window is left as it is, so that its layout comes back on restore.
            if (WindowState == FormWindowState.Minimized) return;

            // Ratios are relative to the previous size, as in VectorEditor.
            double widthRatio = (double)(this.Width - CW) / (double)CW;
            // Example: a height going from 500 to 600 gives 0.2, so a control 100 high grows to
            // 120 and one at Top 80 moves to 96.
            double heightRatio = (double)(this.Height - CH) / (double)CH;

            foreach (Control con in this.Controls)
            {
                // The (int) cast truncates, so small controls can stop growing when width times
                // ratio is under one pixel.
                con.Width += (int)(con.Width * widthRatio);
                con.Height += (int)(con.Height * heightRatio);
                con.Left += (int)(con.Left * widthRatio);
                con.Top += (int)(con.Top * heightRatio);
            }

            //Scale the chart, which sits inside splitContainer1
            chart1.Width += (int)(chart1.Width * widthRatio);
            chart1.Height += (int)(chart1.Height * heightRatio);
            chart1.Left += (int)(chart1.Left * widthRatio);
            chart1.Top += (int)(chart1.Top * heightRatio);

            // Storing the new size makes the next resize scale from here, not from the original
            // size.
            CW = this.Width;
            CH = this.Height;

            dataGridView1.ScrollBars = ScrollBars.Both;
            dataGridView1.PerformLayout();
        }

        //*************************************************************************
        // Function to plot the data: one series per matrix column
        //*************************************************************************
        private void Plot_rows()
        {
            chart1.Series.Clear();
            chart1.Legends.Clear();
            // Clearing series and calling ResetAutoValues lets the axes rescale to the new data
            // instead of keeping the old range.
            chart1.ResetAutoValues();

            // Dimensions come from the grid, which Setup_grid sized to the arrays.
            int Ny = dataGridView1.RowCount;
            int Nx = dataGridView1.ColumnCount;

            for (int i = 0; i < Nx; i++)
            {
                System.Windows.Forms.DataVisualization.Charting.Series columnToPlot
                    = new System.Windows.Forms.DataVisualization.Charting.Series();

                // Points.Add with a single value gives each point its row position along the x
                // axis.
                for (int j = 0; j < Ny; j++)
                {
                    // In complex mode the plotted value depends on the radio button read by
                    // Get_complex_element_to_plot.
                    if (complexData)
                        columnToPlot.Points.Add(Get_complex_element_to_plot(complexDB[j, i]));
                    else
                        columnToPlot.Points.Add(DB[j, i]);
                }

                columnToPlot.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
                columnToPlot.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Circle;

                chart1.Series.Add(columnToPlot);
            }
        }

        // *************************************************************************
        // Function to return the complex data to be plotted.
        // *************************************************************************
        private double Get_complex_element_to_plot(Complex c)
        {
            // Magnitude is the fallback and the designer default, so it is plotted when neither
            // Real nor Imaginary is checked.
            if (complexSelectReal.Checked == true)
                return (c.Real);
            else if (complexSelectImaginary.Checked == true)
                return (c.Imaginary);
            else
                return (c.Magnitude);
        }

        //*************************************************************************
        // Function to catch the user making a change to the data
        // *************************************************************************
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            double oldValue = 0;
            // These start at zero and are overwritten with the cell's current value before any
            // parse, so the catch block restores what was there.
            Complex complexOldValue = new Complex(0.0, 0.0);

            if (!formatChange)
            {
                // Header cells report row or column -1.
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                {
                    try
                    {
                        if (complexData)
                        {
                            // The current value is put into complexOldValue before the parse, so a
                            // failed parse can still restore it.
                            complexOldValue.Assign(complexDB[e.RowIndex, e.ColumnIndex]);
                            complexDB[e.RowIndex, e.ColumnIndex].Assign(convert_complex_datagridview_element_to_database(e.RowIndex, e.ColumnIndex));
                        }
                        else
                        {
                            oldValue = DB[e.RowIndex, e.ColumnIndex];
                            DB[e.RowIndex, e.ColumnIndex] = Convert.ToDouble(dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
                        }
                        // Only reached when parsing succeeded, so the chart never shows a rejected
                        // entry.
                        Plot_rows();
                    }
                    catch (Exception ex)
                    {
                        // Restores the previous value to both the array and the cell.
                        if (complexData)
                        {
                            // Writing the cell below raises CellValueChanged again while
                            // formatChange is false, so the handler runs once more on the restored
                            // text.
                            complexDB[e.RowIndex, e.ColumnIndex] = complexOldValue;
                            dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = Construct_complex_number_to_display(complexOldValue);
                        }
                        else
                        {
                            DB[e.RowIndex, e.ColumnIndex] = oldValue;
                            dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = oldValue;
                        }

                        // The message shown is the text of the exception from parsing or indexing.
                        MessageBox.Show(ex.Message);
                    }
                }
            }
        }

        // Convert a complex number from the data grid view element to the complex number in the database
        private Complex convert_complex_datagridview_element_to_database(int row, int col)
        {
            // Expects "(real,imag)", parsed as in VectorEditor.
            string strDataGridViewElement = dataGridView1.Rows[row].Cells[col].Value.ToString();
            char[] delim = { '(', ')' };
            // Example: "(1.5,-2)" trims to "1.5,-2" and splits into "1.5" and "-2"; input "3"
            // gives one part, so indexing sDouble[1] throws and the caller rolls back.
            string[] sDouble = strDataGridViewElement.Trim(delim).Split(',');
            double real = Convert.ToDouble(sDouble[0], CultureInfo.InvariantCulture);
            double imag = Convert.ToDouble(sDouble[1], CultureInfo.InvariantCulture);
            return (new Complex(real, imag));
        }

        // *************************************************************************
        // Construct a complex number for display in the data grid view
        // *************************************************************************
        private string Construct_complex_number_to_display(Complex c)
        {
            // Invariant formatting keeps a dot decimal point and no thousands separator, so the
            // comma stays the only separator and the text parses back through
            // convert_complex_datagridview_element_to_database.
            return ("(" + Truncate_decimal_places(c.Real).ToString(CultureInfo.InvariantCulture) + "," + Truncate_decimal_places(c.Imaginary).ToString(CultureInfo.InvariantCulture) + ")");
        }

        //*************************************************************************
        // Function to truncate a double to the specified decimal places
        //*************************************************************************
        private double Truncate_decimal_places(double d)
        {
            // Rounds with the "N" format at the places in the text box, as in VectorEditor.
            int dp = Convert.ToInt32(txtDecimalPlaces.Text.ToString());
            // A new culture object with user overrides off, so its NumberFormat can be changed
            // without touching any shared culture.
            NumberFormatInfo provider = new CultureInfo("en-US", false).NumberFormat;
            // NumberDecimalDigits accepts only 0 to 99 and throws outside that range; a
            // non-integer text box throws earlier in Convert.ToInt32.
            provider.NumberDecimalDigits = dp;
            return (Convert.ToDouble(d.ToString("N", provider), provider));
        }

        //*************************************************************************
        // Function to return a matrix value for real data
        //*************************************************************************
        public double Database_value(int row, int col) { return (DB[row, col]); }

        //*************************************************************************
        // Function to return a matrix value for complex data
        //*************************************************************************
        public Complex Complex_database_value(int row, int col) { return (complexDB[row, col]); }

        //*************************************************************************
        // Event handler for Update
        //*************************************************************************
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            // No copying is needed, because accepted edits are already in the arrays the accessors
            // read.
            this.Close();
        }

        //*************************************************************************
        // Event handler for Cancel
        //*************************************************************************
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The loop bounds are the grid counts, which equal the array sizes set in Setup_grid.
            for (int i = 0; i < dataGridView1.RowCount; i++)
            {
                for (int j = 0; j < dataGridView1.ColumnCount; j++)
                {
                    // Complex entries are restored by putting the clone's objects back into
                    // complexDB.
                    if (complexData)
                        complexDB[i, j] = complexDataClone[i, j];
                    else
                        DB[i, j] = dataClone[i, j];
                }
            }
            this.Close();
        }

        //*************************************************************************
        // Event handler for Redraw
        //*************************************************************************
        private void btnRedraw_Click(object sender, EventArgs e)
        {
            // Raised so that the rewritten cell text is not parsed back as a user edit.
            formatChange = true;
            try
            {
                // A bad decimal-places entry throws on the first cell, so the grid text stays as
                // it was and only the message appears.
                Fill_grid();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            // Lowered even after an exception, so later user edits are still parsed.
            formatChange = false;

            // The chart is rebuilt from the arrays, which Fill_grid does not change.
            Plot_rows();
        }

        // *************************************************************************
        // Functions as generated by the IDE.
        // *************************************************************************
        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // components is never assigned in InitializeComponent, so this branch does nothing
                // unless other code sets it.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private SplitContainer splitContainer1;
        private DataGridView dataGridView1;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart1;
        private Button btnUpdate;
        private Button btnRedraw;
        private Button btnCancel;
        /// <summary>
        /// Holds the decimal places used by Truncate_decimal_places; the designer sets it to "9".
        /// </summary>
        private TextBox txtDecimalPlaces;
        private Label lbl_decimal_places;
        private Panel complexSelectionPanel;
        private RadioButton complexSelectMagnitude;
        private RadioButton complexSelectImaginary;
        /// <summary>
        /// The three radio buttons share complexSelectionPanel, so checking one unchecks the
        /// others.
        /// </summary>
        private RadioButton complexSelectReal;

        /// <summary>
        /// Lays out the grid in the left pane of splitContainer1 and the chart in the right pane,
        /// with Magnitude checked and the complex panel hidden until the complex constructor shows
        /// it.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.btnRedraw = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.txtDecimalPlaces = new System.Windows.Forms.TextBox();
            this.lbl_decimal_places = new System.Windows.Forms.Label();
            this.complexSelectionPanel = new System.Windows.Forms.Panel();
            this.complexSelectReal = new System.Windows.Forms.RadioButton();
            this.complexSelectImaginary = new System.Windows.Forms.RadioButton();
            this.complexSelectMagnitude = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.complexSelectionPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Location = new System.Drawing.Point(-2, 80);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.dataGridView1);
            this.splitContainer1.Panel2.Controls.Add(this.chart1);
            this.splitContainer1.Size = new System.Drawing.Size(729, 445);
            this.splitContainer1.SplitterDistance = 360;
            this.splitContainer1.TabIndex = 0;
            // 
            // chart1
            // 
            chartArea1.Name = "ChartArea1";
            this.chart1.ChartAreas.Add(chartArea1);
            this.chart1.Location = new System.Drawing.Point(3, 0);
            this.chart1.Name = "chart1";
            this.chart1.Size = new System.Drawing.Size(362, 445);
            this.chart1.TabIndex = 0;
            this.chart1.Text = "chart1";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(0, 3);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(357, 442);
            this.dataGridView1.TabIndex = 0;
            // 
            // btnUpdate
            // 
            this.btnUpdate.Location = new System.Drawing.Point(642, 51);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(75, 23);
            this.btnUpdate.TabIndex = 1;
            this.btnUpdate.Text = "Update";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // btnRedraw
            // 
            this.btnRedraw.Location = new System.Drawing.Point(550, 51);
            this.btnRedraw.Name = "btnRedraw";
            this.btnRedraw.Size = new System.Drawing.Size(75, 23);
            this.btnRedraw.TabIndex = 2;
            this.btnRedraw.Text = "Redraw";
            this.btnRedraw.UseVisualStyleBackColor = true;
            this.btnRedraw.Click += new System.EventHandler(this.btnRedraw_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(642, 12);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // txtDecimalPlaces
            // 
            this.txtDecimalPlaces.Location = new System.Drawing.Point(553, 11);
            this.txtDecimalPlaces.Name = "txtDecimalPlaces";
            this.txtDecimalPlaces.Size = new System.Drawing.Size(43, 20);
            this.txtDecimalPlaces.TabIndex = 4;
            this.txtDecimalPlaces.Text = "9";
            // 
            // lbl_decimal_places
            // 
            this.lbl_decimal_places.AutoSize = true;
            this.lbl_decimal_places.Location = new System.Drawing.Point(463, 12);
            this.lbl_decimal_places.Name = "lbl_decimal_places";
            this.lbl_decimal_places.Size = new System.Drawing.Size(82, 13);
            this.lbl_decimal_places.TabIndex = 5;
            this.lbl_decimal_places.Text = "Decimal places:";
            // 
            // complexSelectionPanel
            // 
            this.complexSelectionPanel.Controls.Add(this.complexSelectMagnitude);
            this.complexSelectionPanel.Controls.Add(this.complexSelectImaginary);
            this.complexSelectionPanel.Controls.Add(this.complexSelectReal);
            this.complexSelectionPanel.Location = new System.Drawing.Point(-2, 1);
            this.complexSelectionPanel.Name = "complexSelectionPanel";
            this.complexSelectionPanel.Size = new System.Drawing.Size(190, 76);
            this.complexSelectionPanel.TabIndex = 6;
            this.complexSelectionPanel.Visible = false;
            // 
            // complexSelectReal
            // 
            this.complexSelectReal.AutoSize = true;
            this.complexSelectReal.Location = new System.Drawing.Point(3, 7);
            this.complexSelectReal.Name = "complexSelectReal";
            this.complexSelectReal.Size = new System.Drawing.Size(47, 17);
            this.complexSelectReal.TabIndex = 0;
            this.complexSelectReal.Text = "Real";
            this.complexSelectReal.UseVisualStyleBackColor = true;
            // 
            // complexSelectImaginary
            // 
            this.complexSelectImaginary.AutoSize = true;
            this.complexSelectImaginary.Location = new System.Drawing.Point(4, 31);
            this.complexSelectImaginary.Name = "complexSelectImaginary";
            this.complexSelectImaginary.Size = new System.Drawing.Size(70, 17);
            this.complexSelectImaginary.TabIndex = 1;
            this.complexSelectImaginary.Text = "Imaginary";
            this.complexSelectImaginary.UseVisualStyleBackColor = true;
            // 
            // complexSelectMagnitude
            // 
            this.complexSelectMagnitude.AutoSize = true;
            this.complexSelectMagnitude.Checked = true;
            this.complexSelectMagnitude.Location = new System.Drawing.Point(4, 55);
            this.complexSelectMagnitude.Name = "complexSelectMagnitude";
            this.complexSelectMagnitude.Size = new System.Drawing.Size(75, 17);
            this.complexSelectMagnitude.TabIndex = 2;
            this.complexSelectMagnitude.TabStop = true;
            this.complexSelectMagnitude.Text = "Magnitude";
            this.complexSelectMagnitude.UseVisualStyleBackColor = true;
            // 
            // MatrixEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(729, 527);
            this.Controls.Add(this.complexSelectionPanel);
            this.Controls.Add(this.lbl_decimal_places);
            this.Controls.Add(this.txtDecimalPlaces);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnRedraw);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.splitContainer1);
            this.Name = "MatrixEditor";
            this.Text = "MatrixEditor";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.complexSelectionPanel.ResumeLayout(false);
            this.complexSelectionPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
