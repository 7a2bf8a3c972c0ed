/*
 * Abstract base for the devices, holding a command byte and optional input and output buffers,
 * each placed at a start address. The constructor rejects command 0x10 and any start address below
 * 1 for a buffer that has a nonzero length, because byte 0 is reserved. A buffer of length 0 is
 * never allocated and stays null. Subclasses implement the two hooks and work on the buffers
 * through Inputbuffer and Outputbuffer.
 */
using System;

namespace TalroLin.USB_Framework
{

    public abstract class UsbDeveice
    {
        private byte m_Command;
        private byte[] inputBuffer;
        private byte[] outputBuffer;

        internal abstract void BeforeOutputbufferUpdated(object sender, EventArgs e);
        /// <summary>
        /// The devices here read the new input bytes in AfterInputBufferUpdated, and all of them
        /// leave BeforeOutputbufferUpdated empty.
        /// </summary>
        internal abstract void AfterInputBufferUpdated(object sender, EventArgs e);

        public UsbDeveice(byte command, int inputStartAddress, int inputLength, int outputStartAddress, int outputLength)
        {
            if (command == 0x10) { throw new ApplicationException("Command cannot be equal to 0x10 as this is used for debug purposes only"); }
            m_Command = command;

            // An address of 0 passes only when the length is 0, as DigitalOutputByte does by
            // passing 0, 0 for its input.
            if (inputStartAddress < 1 && inputLength > 0) { throw (new System.ArgumentOutOfRangeException("InputStartAddres", "Must be greater then 0, as byte 0 is used as command byte")); }

            InputStartAddress = inputStartAddress;
            if (inputLength > 0)
            {
                inputBuffer = new byte[inputLength];
            }

            if (outputStartAddress < 1 && outputLength > 0) { throw (new System.ArgumentOutOfRangeException("OutputStartAddres", "Must be greater then 0, as byte 0 is used as command return")); }

            OutputStartAddress = outputStartAddress;
            if (outputLength > 0)
            {
                outputBuffer = new byte[outputLength];
            }

        }
        public byte Command
        {
            get { return m_Command; }
            // This repeats the constructor's check on 0x10 for subclasses that change the command
            // later.
            protected set { if (value == 0x10) { throw new ApplicationException("Command cannot be equal to 0x10 as this is used for debug purposes only"); } m_Command = value; }
        }
        internal int InputStartAddress { get; private set; }
        protected internal byte[] Inputbuffer
        {
            get { return inputBuffer;}
            private set {inputBuffer = value;}
        }
        internal int OutputStartAddress { get; private set; }
        protected internal byte[] Outputbuffer
        {
            get { return outputBuffer;}
            private set {outputBuffer = value;}
        }

    }

}
