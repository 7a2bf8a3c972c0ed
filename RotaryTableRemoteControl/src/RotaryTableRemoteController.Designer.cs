namespace RotaryTableRemoteControl
{
    partial class RotaryTableRemoteController
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RotaryTableRemoteController));
            this.timerCheckPositioningFinished = new System.Windows.Forms.Timer(this.components);
            this.labelCommandLineParameters = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // timerCheckPositioningFinished
            // 
            this.timerCheckPositioningFinished.Tick += new System.EventHandler(this.timerCheckPositioningFinished_Tick);
            // 
            // labelCommandLineParameters
            // 
            this.labelCommandLineParameters.AutoSize = true;
            this.labelCommandLineParameters.Location = new System.Drawing.Point(13, 13);
            this.labelCommandLineParameters.Name = "labelCommandLineParameters";
            this.labelCommandLineParameters.Size = new System.Drawing.Size(271, 13);
            this.labelCommandLineParameters.TabIndex = 0;
            this.labelCommandLineParameters.Text = "Remote control started with command line parameter XX";
            // 
            // RotaryTableRemoteController
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(304, 37);
            this.Controls.Add(this.labelCommandLineParameters);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "RotaryTableRemoteController";
            this.Text = "RotaryTableRemoteController";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Timer timerCheckPositioningFinished;
        private System.Windows.Forms.Label labelCommandLineParameters;
    }
}
