/*
 * Names one bit of the RAS status words either as a word offset plus a bit or as one packed
 * address, and tests that bit in a block of words that has been read. The two constructors and the
 * Address property convert between the two forms, so address 23 is word 1, bit 7, and back again.
 */
namespace SxRas
{
    /// <summary>
    /// A bit in the RAS status words: word offset and bit, or packed as word * 16 + bit.
    /// </summary>
    public class RasAddr
    {
        private int m_iWordOffset;
        private int m_iBit;

        //===================================================================================
        // コンストラクタ
        //===================================================================================
        public RasAddr(int iWordOffset, int iBit)
        {
            m_iWordOffset = iWordOffset;
            m_iBit = iBit;
        }

        /// <summary>
        /// Integer division and remainder split the packed form: 35 gives word 2, bit 3, and
        /// Address then returns 2 * 16 + 3 = 35 again.
        /// </summary>
        public RasAddr(int iAddress)
            : this(iAddress / 16, iAddress % 16)
        {
        }

        //===================================================================================
        // プロパティ
        //===================================================================================
        public int WordOffset
        {
            get
            {
                return m_iWordOffset;
            }
        }

        public int Bit
        {
            get
            {
                return m_iBit;
            }
        }

        public int Address
        {
            get
            {
                return m_iWordOffset * 16 + m_iBit;
            }
        }

        //===================================================================================
        // このビットがデータ中でセットされているか (データ外は未セット)
        //===================================================================================
        public bool IsSetIn(ushort[] data)
        {
            // The length check comes first, so a word past the end of a short block reads as unset
            // instead of throwing. For word 1, bit 7 and data { 0x000C, 0x0087 }, 0x0087 & 0x80 is
            // nonzero, so the bit is set.
            return m_iWordOffset < data.Length && (data[m_iWordOffset] & (1 << m_iBit)) != 0;
        }
    }
}
