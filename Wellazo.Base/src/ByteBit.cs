using System;

namespace Wellazo
{
    /// <summary>
    /// The byte bit.
    /// </summary>
    [Flags]
    public enum ByteBit
    {
        /// <summary>
        /// The bit 0.
        /// </summary>
        Bit0 = 0x01,

        /// <summary>
        /// The bit 1.
        /// </summary>
        Bit1 = 0x02,

        /// <summary>
        /// The bit 2.
        /// </summary>
        Bit2 = 0x04,

        /// <summary>
        /// The bit 3.
        /// </summary>
        Bit3 = 0x08,

        /// <summary>
        /// The bit 4.
        /// </summary>
        Bit4 = 0x10,

        /// <summary>
        /// The bit 5.
        /// </summary>
        Bit5 = 0x20,

        /// <summary>
        /// The bit 6.
        /// </summary>
        Bit6 = 0x40,

        /// <summary>
        /// The bit 7.
        /// </summary>
        Bit7 = 0x80,
    }
}
