/*
 * Presents one input byte of a USB device as eight bit properties and a byte property, and raises
 * change events for them. The base class gets a one-byte input buffer at inputStartAddress and no
 * output buffer. Each time AfterInputBufferUpdated runs, it compares the freshly read byte with a
 * private saved copy. It raises an event for each differing bit, then ByteChanged, and then saves
 * the new byte for the next comparison.
 */
using System;
using System.Collections;

namespace TalroLin.USB_Framework.Devices
{
    public class DigitalInputByte : UsbDeveice
    {
        /// <summary>
        /// Holds the byte from the previous update as a one-element array, so it can be wrapped in
        /// a BitArray the same way as Inputbuffer.
        /// </summary>
        private byte[] previousInputState;

        public DigitalInputByte(byte command, int inputStartAddress) : base(command, inputStartAddress, 1, 0,0)
        {
            // Starts at zero, so the first update raises events for every bit already set; for
            // example, a first reading of 0x03 raises Bit0Changed, Bit1Changed and ByteChanged.
            previousInputState = new byte[1];
        }

        public bool Bit0
        {
            // Each getter builds a new BitArray from the buffer, where index 0 is the least
            // significant bit; for example, 0x05 makes Bit0 and Bit2 true.
            get { return new BitArray(Inputbuffer)[0]; }
        }
        public bool Bit1
        {
            get { return new BitArray(Inputbuffer)[1]; }
        }
        public bool Bit2
        {
            get { return new BitArray(Inputbuffer)[2]; }
        }
        public bool Bit3
        {
            get { return new BitArray(Inputbuffer)[3]; }
        }
        public bool Bit4
        {
            get { return new BitArray(Inputbuffer)[4]; }
        }
        public bool Bit5
        {
            get { return new BitArray(Inputbuffer)[5]; }
        }
        public bool Bit6
        {
            get { return new BitArray(Inputbuffer)[6]; }
        }
        public bool Bit7
        {
            get { return new BitArray(Inputbuffer)[7]; }
        }
        public byte Byte
        {
            get { return Inputbuffer[0]; }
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
        /// There is nothing to prepare because this device has no output buffer.
        /// </summary>
        internal override void BeforeOutputbufferUpdated(object sender, EventArgs e){}

        internal override void AfterInputBufferUpdated(object sender, EventArgs e)
        {
            BitArray previous = new BitArray(previousInputState);
            BitArray actual  = new BitArray(Inputbuffer);

            if (previous[0]!= actual[0] && Bit0Changed != null) { Bit0Changed(this, new EventArgs()); }
            if (previous[1] != actual[1] && Bit1Changed != null) { Bit1Changed(this, new EventArgs()); }
            if (previous[2] != actual[2] && Bit2Changed != null) { Bit2Changed(this, new EventArgs()); }
            if (previous[3] != actual[3] && Bit3Changed != null) { Bit3Changed(this, new EventArgs()); }
            if (previous[4] != actual[4] && Bit4Changed != null) { Bit4Changed(this, new EventArgs()); }
            if (previous[5] != actual[5] && Bit5Changed != null) { Bit5Changed(this, new EventArgs()); }
            if (previous[6] != actual[6] && Bit6Changed != null) { Bit6Changed(this, new EventArgs()); }
            if (previous[7] != actual[7] && Bit7Changed != null) { Bit7Changed(this, new EventArgs()); }

            // ByteChanged comes after all bit events and fires whenever any bit differed.
            if (previousInputState[0] != Inputbuffer[0] && ByteChanged != null) ByteChanged(this, new EventArgs());


            // This must stay last: saving the byte earlier would make every comparison above see
            // no change.
            previousInputState[0] = Inputbuffer[0];
        }
    }
}
