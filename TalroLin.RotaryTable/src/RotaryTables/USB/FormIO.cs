/*
 * Mirrors eight input bits into read-only checkboxes and lets the user set eight output bits.
 * Input values reach the window through data bindings made in the constructor. Output values leave
 * it only through the CheckedChanged handlers, each writing one bit. Apart from the two references
 * it is given, the form keeps no state of its own.
 */
using System;
using System.Windows.Forms;
using TalroLin.USB_Framework.Devices;

namespace TalroLin.RotaryTable.RotaryTables.USB
{
    public partial class FormIO : Form
    {
        /// <summary>
        /// Poolinformation für Eingänge
        /// </summary>
        private DigitalInputByte myInputs;

        /// <summary>
        /// Poolinformation für Ausgänge
        /// </summary>
        private DigitalOutputByte myOutputs;

        public FormIO(DigitalInputByte inputs, DigitalOutputByte outputs)
        {
            // InitializeComponent must run first, since the checkboxes bound below are created
            // there.
            InitializeComponent();

            myInputs = inputs;
            myOutputs = outputs;

            // Input n is bound to property Bit(n-1), so Input 1 (enc A) maps to Bit0. The property
            // is found by name when the binding is made, so renaming a Bit property fails at
            // runtime, not at compile time.
            checkBoxInput1.DataBindings.Add("Checked", myInputs, "Bit0");
            checkBoxInput2.DataBindings.Add("Checked", myInputs, "Bit1");
            checkBoxInput3.DataBindings.Add("Checked", myInputs, "Bit2");
            checkBoxInput4.DataBindings.Add("Checked", myInputs, "Bit3");
            checkBoxInput5.DataBindings.Add("Checked", myInputs, "Bit4");
            checkBoxInput6.DataBindings.Add("Checked", myInputs, "Bit5");
            checkBoxInput7.DataBindings.Add("Checked", myInputs, "Bit6");
            checkBoxInput8.DataBindings.Add("Checked", myInputs, "Bit7");
        }

        /// <summary>
        /// CheckedChanged fires only on a change, so a bit is written only when its box is toggled.
        /// The eight handlers differ only in index: Output n sets Bit(n-1).
        /// </summary>
        private void checkBoxOutput1_CheckedChanged(object sender, EventArgs e)
        {
            myOutputs.Bit0 = checkBoxOutput1.Checked;
        }

        private void checkBoxOutput2_CheckedChanged(object sender, EventArgs e)
        {
            myOutputs.Bit1 = checkBoxOutput2.Checked;
        }

        private void checkBoxOutput3_CheckedChanged(object sender, EventArgs e)
        {
            myOutputs.Bit2 = checkBoxOutput3.Checked;
        }

        private void checkBoxOutput4_CheckedChanged(object sender, EventArgs e)
        {
            myOutputs.Bit3 = checkBoxOutput4.Checked;
        }

        private void checkBoxOutput5_CheckedChanged(object sender, EventArgs e)
        {
            myOutputs.Bit4 = checkBoxOutput5.Checked;
        }

        private void checkBoxOutput6_CheckedChanged(object sender, EventArgs e)
        {
            myOutputs.Bit5 = checkBoxOutput6.Checked;
        }

        private void checkBoxOutput7_CheckedChanged(object sender, EventArgs e)
        {
            myOutputs.Bit6 = checkBoxOutput7.Checked;
        }

        private void checkBoxOutput8_CheckedChanged(object sender, EventArgs e)
        {
            myOutputs.Bit7 = checkBoxOutput8.Checked;
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
