namespace TalroLin.RotaryTable.RotaryTables.USB
{
    partial class FormIO
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormIO));
            this.buttonClose = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBoxInput8 = new System.Windows.Forms.CheckBox();
            this.checkBoxInput7 = new System.Windows.Forms.CheckBox();
            this.checkBoxInput6 = new System.Windows.Forms.CheckBox();
            this.checkBoxInput5 = new System.Windows.Forms.CheckBox();
            this.checkBoxInput4 = new System.Windows.Forms.CheckBox();
            this.checkBoxInput3 = new System.Windows.Forms.CheckBox();
            this.checkBoxInput2 = new System.Windows.Forms.CheckBox();
            this.checkBoxInput1 = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.checkBoxOutput8 = new System.Windows.Forms.CheckBox();
            this.checkBoxOutput7 = new System.Windows.Forms.CheckBox();
            this.checkBoxOutput6 = new System.Windows.Forms.CheckBox();
            this.checkBoxOutput5 = new System.Windows.Forms.CheckBox();
            this.checkBoxOutput4 = new System.Windows.Forms.CheckBox();
            this.checkBoxOutput3 = new System.Windows.Forms.CheckBox();
            this.checkBoxOutput2 = new System.Windows.Forms.CheckBox();
            this.checkBoxOutput1 = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.tableLayoutPanel1.SetColumnSpan(this.buttonClose, 2);
            this.buttonClose.Location = new System.Drawing.Point(87, 216);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 52;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.checkBoxInput8);
            this.groupBox1.Controls.Add(this.checkBoxInput7);
            this.groupBox1.Controls.Add(this.checkBoxInput6);
            this.groupBox1.Controls.Add(this.checkBoxInput5);
            this.groupBox1.Controls.Add(this.checkBoxInput4);
            this.groupBox1.Controls.Add(this.checkBoxInput3);
            this.groupBox1.Controls.Add(this.checkBoxInput2);
            this.groupBox1.Controls.Add(this.checkBoxInput1);
            this.groupBox1.Location = new System.Drawing.Point(10, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(111, 207);
            this.groupBox1.TabIndex = 53;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Inputs";
            // 
            // checkBoxInput8
            // 
            this.checkBoxInput8.AutoSize = true;
            this.checkBoxInput8.Enabled = false;
            this.checkBoxInput8.Location = new System.Drawing.Point(10, 180);
            this.checkBoxInput8.Name = "checkBoxInput8";
            this.checkBoxInput8.Size = new System.Drawing.Size(59, 17);
            this.checkBoxInput8.TabIndex = 61;
            this.checkBoxInput8.TabStop = false;
            this.checkBoxInput8.Text = "Input 8";
            this.checkBoxInput8.UseVisualStyleBackColor = true;
            // 
            // checkBoxInput7
            // 
            this.checkBoxInput7.AutoSize = true;
            this.checkBoxInput7.Enabled = false;
            this.checkBoxInput7.Location = new System.Drawing.Point(10, 157);
            this.checkBoxInput7.Name = "checkBoxInput7";
            this.checkBoxInput7.Size = new System.Drawing.Size(59, 17);
            this.checkBoxInput7.TabIndex = 60;
            this.checkBoxInput7.TabStop = false;
            this.checkBoxInput7.Text = "Input 7";
            this.checkBoxInput7.UseVisualStyleBackColor = true;
            // 
            // checkBoxInput6
            // 
            this.checkBoxInput6.AutoSize = true;
            this.checkBoxInput6.Enabled = false;
            this.checkBoxInput6.Location = new System.Drawing.Point(10, 134);
            this.checkBoxInput6.Name = "checkBoxInput6";
            this.checkBoxInput6.Size = new System.Drawing.Size(59, 17);
            this.checkBoxInput6.TabIndex = 59;
            this.checkBoxInput6.TabStop = false;
            this.checkBoxInput6.Text = "Input 6";
            this.checkBoxInput6.UseVisualStyleBackColor = true;
            // 
            // checkBoxInput5
            // 
            this.checkBoxInput5.AutoSize = true;
            this.checkBoxInput5.Enabled = false;
            this.checkBoxInput5.Location = new System.Drawing.Point(10, 111);
            this.checkBoxInput5.Name = "checkBoxInput5";
            this.checkBoxInput5.Size = new System.Drawing.Size(59, 17);
            this.checkBoxInput5.TabIndex = 58;
            this.checkBoxInput5.TabStop = false;
            this.checkBoxInput5.Text = "Input 5";
            this.checkBoxInput5.UseVisualStyleBackColor = true;
            // 
            // checkBoxInput4
            // 
            this.checkBoxInput4.AutoSize = true;
            this.checkBoxInput4.Enabled = false;
            this.checkBoxInput4.Location = new System.Drawing.Point(10, 88);
            this.checkBoxInput4.Name = "checkBoxInput4";
            this.checkBoxInput4.Size = new System.Drawing.Size(59, 17);
            this.checkBoxInput4.TabIndex = 57;
            this.checkBoxInput4.TabStop = false;
            this.checkBoxInput4.Text = "Input 4";
            this.checkBoxInput4.UseVisualStyleBackColor = true;
            // 
            // checkBoxInput3
            // 
            this.checkBoxInput3.AutoSize = true;
            this.checkBoxInput3.Enabled = false;
            this.checkBoxInput3.Location = new System.Drawing.Point(10, 65);
            this.checkBoxInput3.Name = "checkBoxInput3";
            this.checkBoxInput3.Size = new System.Drawing.Size(59, 17);
            this.checkBoxInput3.TabIndex = 56;
            this.checkBoxInput3.TabStop = false;
            this.checkBoxInput3.Text = "Input 3";
            this.checkBoxInput3.UseVisualStyleBackColor = true;
            // 
            // checkBoxInput2
            // 
            this.checkBoxInput2.AutoSize = true;
            this.checkBoxInput2.Enabled = false;
            this.checkBoxInput2.Location = new System.Drawing.Point(10, 42);
            this.checkBoxInput2.Name = "checkBoxInput2";
            this.checkBoxInput2.Size = new System.Drawing.Size(96, 17);
            this.checkBoxInput2.TabIndex = 55;
            this.checkBoxInput2.TabStop = false;
            this.checkBoxInput2.Text = "Input 2 (enc B)";
            this.checkBoxInput2.UseVisualStyleBackColor = true;
            // 
            // checkBoxInput1
            // 
            this.checkBoxInput1.AutoSize = true;
            this.checkBoxInput1.Enabled = false;
            this.checkBoxInput1.Location = new System.Drawing.Point(10, 19);
            this.checkBoxInput1.Name = "checkBoxInput1";
            this.checkBoxInput1.Size = new System.Drawing.Size(96, 17);
            this.checkBoxInput1.TabIndex = 54;
            this.checkBoxInput1.TabStop = false;
            this.checkBoxInput1.Text = "Input 1 (enc A)";
            this.checkBoxInput1.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.checkBoxOutput8);
            this.groupBox2.Controls.Add(this.checkBoxOutput7);
            this.groupBox2.Controls.Add(this.checkBoxOutput6);
            this.groupBox2.Controls.Add(this.checkBoxOutput5);
            this.groupBox2.Controls.Add(this.checkBoxOutput4);
            this.groupBox2.Controls.Add(this.checkBoxOutput3);
            this.groupBox2.Controls.Add(this.checkBoxOutput2);
            this.groupBox2.Controls.Add(this.checkBoxOutput1);
            this.groupBox2.Location = new System.Drawing.Point(127, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(111, 207);
            this.groupBox2.TabIndex = 62;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Outputs";
            // 
            // checkBoxOutput8
            // 
            this.checkBoxOutput8.AutoSize = true;
            this.checkBoxOutput8.Location = new System.Drawing.Point(10, 180);
            this.checkBoxOutput8.Name = "checkBoxOutput8";
            this.checkBoxOutput8.Size = new System.Drawing.Size(67, 17);
            this.checkBoxOutput8.TabIndex = 61;
            this.checkBoxOutput8.Text = "Output 8";
            this.checkBoxOutput8.UseVisualStyleBackColor = true;
            this.checkBoxOutput8.CheckedChanged += new System.EventHandler(this.checkBoxOutput8_CheckedChanged);
            // 
            // checkBoxOutput7
            // 
            this.checkBoxOutput7.AutoSize = true;
            this.checkBoxOutput7.Location = new System.Drawing.Point(10, 157);
            this.checkBoxOutput7.Name = "checkBoxOutput7";
            this.checkBoxOutput7.Size = new System.Drawing.Size(67, 17);
            this.checkBoxOutput7.TabIndex = 60;
            this.checkBoxOutput7.Text = "Output 7";
            this.checkBoxOutput7.UseVisualStyleBackColor = true;
            this.checkBoxOutput7.CheckedChanged += new System.EventHandler(this.checkBoxOutput7_CheckedChanged);
            // 
            // checkBoxOutput6
            // 
            this.checkBoxOutput6.AutoSize = true;
            this.checkBoxOutput6.Location = new System.Drawing.Point(10, 134);
            this.checkBoxOutput6.Name = "checkBoxOutput6";
            this.checkBoxOutput6.Size = new System.Drawing.Size(67, 17);
            this.checkBoxOutput6.TabIndex = 59;
            this.checkBoxOutput6.Text = "Output 6";
            this.checkBoxOutput6.UseVisualStyleBackColor = true;
            this.checkBoxOutput6.CheckedChanged += new System.EventHandler(this.checkBoxOutput6_CheckedChanged);
            // 
            // checkBoxOutput5
            // 
            this.checkBoxOutput5.AutoSize = true;
            this.checkBoxOutput5.Location = new System.Drawing.Point(10, 111);
            this.checkBoxOutput5.Name = "checkBoxOutput5";
            this.checkBoxOutput5.Size = new System.Drawing.Size(67, 17);
            this.checkBoxOutput5.TabIndex = 58;
            this.checkBoxOutput5.Text = "Output 5";
            this.checkBoxOutput5.UseVisualStyleBackColor = true;
            this.checkBoxOutput5.CheckedChanged += new System.EventHandler(this.checkBoxOutput5_CheckedChanged);
            // 
            // checkBoxOutput4
            // 
            this.checkBoxOutput4.AutoSize = true;
            this.checkBoxOutput4.Location = new System.Drawing.Point(10, 88);
            this.checkBoxOutput4.Name = "checkBoxOutput4";
            this.checkBoxOutput4.Size = new System.Drawing.Size(67, 17);
            this.checkBoxOutput4.TabIndex = 57;
            this.checkBoxOutput4.Text = "Output 4";
            this.checkBoxOutput4.UseVisualStyleBackColor = true;
            this.checkBoxOutput4.CheckedChanged += new System.EventHandler(this.checkBoxOutput4_CheckedChanged);
            // 
            // checkBoxOutput3
            // 
            this.checkBoxOutput3.AutoSize = true;
            this.checkBoxOutput3.Location = new System.Drawing.Point(10, 65);
            this.checkBoxOutput3.Name = "checkBoxOutput3";
            this.checkBoxOutput3.Size = new System.Drawing.Size(67, 17);
            this.checkBoxOutput3.TabIndex = 56;
            this.checkBoxOutput3.Text = "Output 3";
            this.checkBoxOutput3.UseVisualStyleBackColor = true;
            this.checkBoxOutput3.CheckedChanged += new System.EventHandler(this.checkBoxOutput3_CheckedChanged);
            // 
            // checkBoxOutput2
            // 
            this.checkBoxOutput2.AutoSize = true;
            this.checkBoxOutput2.Location = new System.Drawing.Point(10, 42);
            this.checkBoxOutput2.Name = "checkBoxOutput2";
            this.checkBoxOutput2.Size = new System.Drawing.Size(67, 17);
            this.checkBoxOutput2.TabIndex = 55;
            this.checkBoxOutput2.Text = "Output 2";
            this.checkBoxOutput2.UseVisualStyleBackColor = true;
            this.checkBoxOutput2.CheckedChanged += new System.EventHandler(this.checkBoxOutput2_CheckedChanged);
            // 
            // checkBoxOutput1
            // 
            this.checkBoxOutput1.AutoSize = true;
            this.checkBoxOutput1.Location = new System.Drawing.Point(10, 19);
            this.checkBoxOutput1.Name = "checkBoxOutput1";
            this.checkBoxOutput1.Size = new System.Drawing.Size(67, 17);
            this.checkBoxOutput1.TabIndex = 54;
            this.checkBoxOutput1.Text = "Output 1";
            this.checkBoxOutput1.UseVisualStyleBackColor = true;
            this.checkBoxOutput1.CheckedChanged += new System.EventHandler(this.checkBoxOutput1_CheckedChanged);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.buttonClose, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.groupBox2, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(249, 245);
            this.tableLayoutPanel1.TabIndex = 63;
            // 
            // FormIO
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(249, 245);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormIO";
            this.Text = "USB Rotary Table IO";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox checkBoxInput8;
        private System.Windows.Forms.CheckBox checkBoxInput7;
        private System.Windows.Forms.CheckBox checkBoxInput6;
        private System.Windows.Forms.CheckBox checkBoxInput5;
        private System.Windows.Forms.CheckBox checkBoxInput4;
        private System.Windows.Forms.CheckBox checkBoxInput3;
        private System.Windows.Forms.CheckBox checkBoxInput2;
        private System.Windows.Forms.CheckBox checkBoxInput1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox checkBoxOutput8;
        private System.Windows.Forms.CheckBox checkBoxOutput7;
        private System.Windows.Forms.CheckBox checkBoxOutput6;
        private System.Windows.Forms.CheckBox checkBoxOutput5;
        private System.Windows.Forms.CheckBox checkBoxOutput4;
        private System.Windows.Forms.CheckBox checkBoxOutput3;
        private System.Windows.Forms.CheckBox checkBoxOutput2;
        private System.Windows.Forms.CheckBox checkBoxOutput1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    }
}
