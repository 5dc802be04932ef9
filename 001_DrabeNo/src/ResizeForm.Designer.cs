using System;

namespace DrabeNo
{
    public class ResizeForm : System.Windows.Forms.Form
    {
        private GraphForm m_graph_form;

        public ResizeForm(GraphForm formToResize)
        {
            InitializeComponent();
            m_graph_form = formToResize;
        }

        #region Designer generated
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox x_min_txt;
        private System.Windows.Forms.TextBox x_max_txt;
        private System.Windows.Forms.TextBox y_min_txt;
        private System.Windows.Forms.TextBox y_max_txt;
        private System.Windows.Forms.Button redraw_btn;

        public double XMin
        {
            get { return Convert.ToDouble(x_min_txt.Text, System.Globalization.CultureInfo.InvariantCulture); }
            set { x_min_txt.Text = value.ToString(System.Globalization.CultureInfo.InvariantCulture); }
        }
        public double XMax
        {
            get { return Convert.ToDouble(x_max_txt.Text, System.Globalization.CultureInfo.InvariantCulture); }
            set { x_max_txt.Text = value.ToString(System.Globalization.CultureInfo.InvariantCulture); }
        }
        public double YMin
        {
            get { return Convert.ToDouble(y_min_txt.Text, System.Globalization.CultureInfo.InvariantCulture); }
            set { y_min_txt.Text = value.ToString(System.Globalization.CultureInfo.InvariantCulture); }
        }
        public double YMax
        {
            get { return Convert.ToDouble(y_max_txt.Text, System.Globalization.CultureInfo.InvariantCulture); }
            set { y_max_txt.Text = value.ToString(System.Globalization.CultureInfo.InvariantCulture); }
        }

        private void redraw_btn_Click(object sender, EventArgs e)
        {
            // A box left empty or holding no number is reported rather than ending the program.
            try
            {
                if (m_graph_form.lineChart.Visible)
                {
                    m_graph_form.AddXLimits(XMin, XMax);
                    m_graph_form.AddYLimits(YMin, YMax);
                }
                else 
                {
                    if (m_graph_form.chart.ChartType == ChartTypeEnum.Histogram)
                    {
                        m_graph_form.chart.AddXAxisLimits(XMin-1, XMax-1);
                        m_graph_form.chart.AddYAxisLimits(YMin-1, YMax-1);
                    }
                    else
                    {
                        m_graph_form.chart.AddXAxisLimits(XMin, XMax);
                        m_graph_form.chart.AddYAxisLimits(YMin, YMax);
                    }
                    
                    m_graph_form.chart.Invalidate();
                    m_graph_form.chart.Update();
                }
            }
            catch (FormatException ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }
        

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.x_min_txt = new System.Windows.Forms.TextBox();
            this.x_max_txt = new System.Windows.Forms.TextBox();
            this.y_min_txt = new System.Windows.Forms.TextBox();
            this.y_max_txt = new System.Windows.Forms.TextBox();
            this.redraw_btn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "X axis:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 38);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(38, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Y axis:";
            // 
            // x_min_txt
            // 
            this.x_min_txt.Location = new System.Drawing.Point(77, 13);
            this.x_min_txt.Name = "x_min_txt";
            this.x_min_txt.Size = new System.Drawing.Size(48, 20);
            this.x_min_txt.TabIndex = 2;
            // 
            // x_max_txt
            // 
            this.x_max_txt.Location = new System.Drawing.Point(131, 13);
            this.x_max_txt.Name = "x_max_txt";
            this.x_max_txt.Size = new System.Drawing.Size(50, 20);
            this.x_max_txt.TabIndex = 3;
            // 
            // y_min_txt
            // 
            this.y_min_txt.Location = new System.Drawing.Point(77, 35);
            this.y_min_txt.Name = "y_min_txt";
            this.y_min_txt.Size = new System.Drawing.Size(48, 20);
            this.y_min_txt.TabIndex = 4;
            // 
            // y_max_txt
            // 
            this.y_max_txt.Location = new System.Drawing.Point(131, 35);
            this.y_max_txt.Name = "y_max_txt";
            this.y_max_txt.Size = new System.Drawing.Size(50, 20);
            this.y_max_txt.TabIndex = 5;
            // 
            // redraw_btn
            // 
            this.redraw_btn.Location = new System.Drawing.Point(20, 66);
            this.redraw_btn.Name = "redraw_btn";
            this.redraw_btn.Size = new System.Drawing.Size(57, 27);
            this.redraw_btn.TabIndex = 6;
            this.redraw_btn.Text = "Redraw";
            this.redraw_btn.UseVisualStyleBackColor = true;
            this.redraw_btn.Click += new System.EventHandler(this.redraw_btn_Click);
            // 
            // Resize_form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(250, 99);
            this.Controls.Add(this.redraw_btn);
            this.Controls.Add(this.y_max_txt);
            this.Controls.Add(this.y_min_txt);
            this.Controls.Add(this.x_max_txt);
            this.Controls.Add(this.x_min_txt);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "Resize_form";
            this.Text = "Resize dialog";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        #endregion
    }
}
