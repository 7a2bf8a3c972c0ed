/*
 * Draws a dial for the shared rotary table controller. It shows a ring of 360 ticks, a pointer at
 * the current whole-degree angle, the angle in large text at the centre and the table type above
 * it. The constructor creates both labels and subscribes to the controller's angle and table-type
 * events, which only trigger label updates and repaints. Each paint redraws the ticks and then
 * rewrites the angle label, so any Refresh updates both. Resizing recomputes the centre and radius
 * used by the drawing.
 */
using System;

using System.Windows.Forms;
using System.Drawing;
using TalroLin.RotaryTable.RotaryTables;

namespace TalroLin.RotaryTable.Graphics
{
    public class RotaryTableGraphic : UserControl
    {
        private Label labelActualAngle;
        private Label labelRotaryTableType;
        private System.ComponentModel.IContainer components;

        public RotaryTableGraphic()
        {
            labelActualAngle = new Label();
            labelActualAngle.AutoSize = true;
            labelActualAngle.Font = new Font("Microsoft Sans Serif", 35);
            Controls.Add(labelActualAngle);
            UpdateLabelActualAngle();
            // The angle handler only calls Refresh; the label text itself is rewritten in the
            // Paint handler.
            RotaryTableController.Instance.ActualAngleChanged += new EventHandler(Instance_ActualAngleChanged);




            labelRotaryTableType = new Label();
            labelRotaryTableType.AutoSize = true;
            labelRotaryTableType.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Bold);
            labelRotaryTableType.ForeColor = Color.DimGray;
            Controls.Add(labelRotaryTableType);
            UpdateLabelRotaryTableType();
            RotaryTableController.Instance.RotaryTableChanged += new EventHandler(Instance_RotaryTableChanged);

            // Built after the labels: Mono's auto-scaling resizes the control here, and the resize
            // handler updates the type label.
            InitializeComponent();
            Refresh();
        }





        void Instance_RotaryTableChanged(object sender, EventArgs e)
        {
            UpdateLabelRotaryTableType();
            Refresh();
        }

        void Instance_ActualAngleChanged(object sender, EventArgs e)
        {
            Refresh();
        }

        /// <summary>
        /// Wired to Resize. The geometry is recomputed before the repaint so the ticks use the new
        /// centre and radius.
        /// </summary>
        private void RotaryTableGraphic_SizeChanged(object sender, EventArgs e)
        {
            UpdateSize();
            UpdateLabelRotaryTableType();
            Refresh();
        }

        private void RotaryTableGraphic_Paint(object sender, PaintEventArgs e)
        {
            // Paint both redraws the ticks and refreshes the angle label, which keeps the text in
            // step with the dial after every Refresh.
            RePaint(sender, e);
            UpdateLabelActualAngle();
        }




        //support methodes

        private void UpdateInfo()
        {
            UpdateLabelRotaryTableType();
            UpdateLabelActualAngle();
        }




        #region Label
        private void UpdateLabelActualAngle()
        {
            // Rounded to two decimals, so 12.3456 shows as 12.35°.
            labelActualAngle.Text = Math.Round(RotaryTableController.Instance.CurrentAngle, 2) + "°";
            // Centred on the client area, then shifted 15 pixels to the right, since the
            // expression equals W/2 - w/2 + 15.
            labelActualAngle.Location = new Point(ClientSize.Width / 2 - (labelActualAngle.Width / 2 - 15), ClientSize.Height / 2 - labelActualAngle.Height / 2);
            labelActualAngle.Refresh();
        }

        private void UpdateLabelRotaryTableType()
        {
            labelRotaryTableType.Text = RotaryTableController.Instance.SelectedRotaryTableType.ToString();
            // Centred horizontally at one third of the client height, above the angle label.
            labelRotaryTableType.Location = new Point(ClientSize.Width / 2 - labelRotaryTableType.Width / 2, ClientSize.Height / 3);
            labelRotaryTableType.Refresh();
        }
        #endregion




        private void UpdateSize()
        {
            // The radius comes from the full Height, not ClientSize. With a height of 300 it is
            // about 214, so the tick ring's outer edge, fRadius/1.5, sits about 143 pixels from
            // the centre.
            fRadius = Height / 1.4f;
            fCenterX = ClientSize.Width / 2;
            fCenterY = ClientSize.Height / 2;
        }

        private float fTicksThickness = 2;
        private Color circleColor = Color.Black;
        private Color ticksColor = Color.Black;

        private void RePaint(object sender, PaintEventArgs e)
        {
            // The cast truncates toward zero, so 37.9 becomes 37 and -0.7 becomes 0.
            int angle = (int)RotaryTableController.Instance.CurrentAngle;
            if (angle < 0)
            {
                // Negative angles are lifted into the positive range. For -30, -30/360 is 0 by
                // integer division, giving -30 + 360 = 330. For -400, the quotient is -1, giving
                // -400 + 720 = 320.
                angle = angle - (angle / 360 - 1) * 360;
            }


            // One tick per degree. Adding sin to x and subtracting cos from y puts 0 degrees at
            // the top and runs clockwise. One pen serves every line of a paint.
            Pen pen = new Pen(ticksColor, fTicksThickness);
            for (int i = 0; i < 360; i++)
            {


                // Every fifth tick, chosen by matching the angle's remainder, is drawn longer,
                // reaching inward to fRadius/1.65. For angle 37 the long ticks fall at 2, 7, 12
                // and so on, so the pattern shifts as the table turns.
                if (i % 5 == angle % 5)
                {
                    e.Graphics.DrawLine(
                                                        pen,

                                                     fCenterX + (float)(fRadius / 1.5f * Math.Sin(i * PI / 180f)),
                                                     fCenterY - (float)(fRadius / 1.5f * Math.Cos(i * PI / 180f)),
                                                     fCenterX + (float)(fRadius / 1.65f * Math.Sin(i * PI / 180f)),
                                                     fCenterY - (float)(fRadius / 1.65f * Math.Cos(i * PI / 180f))
                                                        );
                }
                else
                {
                    e.Graphics.DrawLine(
                                                        pen,

                                                     fCenterX + (float)(fRadius / 1.5f * Math.Sin(i * PI / 180f)),
                                                     fCenterY - (float)(fRadius / 1.5f * Math.Cos(i * PI / 180f)),
                                                     fCenterX + (float)(fRadius / 1.55f * Math.Sin(i * PI / 180f)),
                                                     fCenterY - (float)(fRadius / 1.55f * Math.Cos(i * PI / 180f))
                                                        );
                }

                // After the normalization above, angle % 360 lies in 0 to 359, so exactly one
                // degree gets the pointer. For example, 725 yields 5. The pointer reaches inward
                // to fRadius/2.
                if (i == (angle % 360))
                {
                    e.Graphics.DrawLine(
                                                         pen,

                                                     fCenterX + (float)(fRadius / 1.5f * Math.Sin(i * PI / 180f)),
                                                     fCenterY - (float)(fRadius / 1.5f * Math.Cos(i * PI / 180f)),
                                                     fCenterX + (float)(fRadius / 2f * Math.Sin(i * PI / 180f)),
                                                     fCenterY - (float)(fRadius / 2f * Math.Cos(i * PI / 180f))
                                                        );
                }

            }
            pen.Dispose();


        }
        #region Helper Variablen

        /// <summary>
        /// Float copy of Math.PI used in the degree-to-radian conversions.
        /// </summary>
        private const float PI = (float)Math.PI;

        /// <summary>
        /// Assigned only in UpdateSize, so these hold their default of zero until the first resize.
        /// </summary>
        private float fRadius;
        private float fCenterX;
        private float fCenterY;
        #endregion

        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit Dispose, not from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // RotaryTableGraphic
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "RotaryTableGraphic";
            this.Size = new System.Drawing.Size(300, 300);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.RotaryTableGraphic_Paint);
            this.Resize += new System.EventHandler(this.RotaryTableGraphic_SizeChanged);
            this.ResumeLayout(false);

        }
    }
}
