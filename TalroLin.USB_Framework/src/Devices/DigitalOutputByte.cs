/*
 * Holds one output byte that can be written bit by bit or as a whole, and raises an event on each
 * write. The base class gets a one-byte output buffer at outputStartAddress and no input buffer. A
 * private BitArray mirrors the byte. Each bit setter changes one bit there and then copies all
 * eight bits back into Outputbuffer[0]. The Byte setter goes the other way and rebuilds the
 * BitArray from the buffer. The two buffer hooks are empty because the setters already keep the
 * buffer current.
 */
using System;
using System.Collections;

namespace TalroLin.USB_Framework.Devices
{
    public class DigitalOutputByte : UsbDeveice
    {
        /// <summary>
        /// Eight bits mirroring Outputbuffer[0]; the bit setters write the whole byte from this, so
        /// it must stay in step with the buffer.
        /// </summary>
        BitArray bitState;

        public DigitalOutputByte(byte command, int outputStartAddress) : base(command, 0, 0, outputStartAddress,1)
        {
            // All false, matching the zeroed one-byte buffer the base class allocates.
            bitState = new BitArray(8, false);
        }

        public bool Bit0
        {
            get { return bitState[0]; }
            // CopyTo rewrites the whole byte from all eight bits; with only Bit0 and Bit3 set, the
            // byte becomes 0x09. The event fires on every assignment, even when the value is
            // unchanged.
            set { bitState[0] = value; bitState.CopyTo(Outputbuffer, 0); if (Bit0Changed != null) Bit0Changed(this, new EventArgs()); }
        }
        public bool Bit1
        {
            get { return bitState[1]; }
            set { bitState[1] = value; bitState.CopyTo(Outputbuffer, 0); if (Bit1Changed != null) Bit1Changed(this, new EventArgs()); }
        }
        public bool Bit2
        {
            get { return bitState[2]; }
            set { bitState[2] = value; bitState.CopyTo(Outputbuffer, 0); if (Bit2Changed != null) Bit2Changed(this, new EventArgs()); }
        }
        public bool Bit3
        {
            get { return bitState[3]; }
            set { bitState[3] = value; bitState.CopyTo(Outputbuffer, 0); if (Bit3Changed != null) Bit3Changed(this, new EventArgs()); }
        }
        public bool Bit4
        {
            get { return bitState[4]; }
            set { bitState[4] = value; bitState.CopyTo(Outputbuffer, 0); if (Bit4Changed != null) Bit4Changed(this, new EventArgs()); }
        }
        public bool Bit5
        {
            get { return bitState[5]; }
            set { bitState[5] = value; bitState.CopyTo(Outputbuffer, 0); if (Bit5Changed != null) Bit5Changed(this, new EventArgs()); }
        }
        public bool Bit6
        {
            get { return bitState[6]; }
            set { bitState[6] = value; bitState.CopyTo(Outputbuffer, 0); if (Bit6Changed != null) Bit6Changed(this, new EventArgs()); }
        }
        public bool Bit7
        {
            get { return bitState[7]; }
            set { bitState[7] = value; bitState.CopyTo(Outputbuffer, 0); if (Bit7Changed != null) Bit7Changed(this, new EventArgs()); }
        }
        public byte Byte
        {
            // Reads the buffer directly, which holds the same value as bitState.
            get { return Outputbuffer[0]; }
            // The bit state takes the new byte too, so a later bit write keeps it.
            set { Outputbuffer[0] = value; bitState = new BitArray(Outputbuffer); if (ByteChanged != null) ByteChanged(this, new EventArgs()); }
        }
        public event EventHandler Bit0Changed;
        public event EventHandler Bit1Changed;
        public event EventHandler Bit2Changed;
        public event EventHandler Bit3Changed;
        public event EventHandler Bit4Changed;
        public event EventHandler Bit5Changed;
        public event EventHandler Bit6Changed;
        public event EventHandler Bit7Changed;
        public event EventHandler ByteChanged;


        /// <summary>
        /// The setters have already written the buffer, so no work is needed here.
        /// </summary>
        internal override void BeforeOutputbufferUpdated(object sender, EventArgs e)
        { }

        /// <summary>
        /// This device has no input buffer to read.
        /// </summary>
        internal override void AfterInputBufferUpdated(object sender, EventArgs e)
        { }
    }
}
