/*
 * Holds one set of supply oscillator settings as plain fields with get and set accessors and no
 * logic. Nothing checks that SelectedSupplyClock lies between MinSupplyClock and MaxSupplyClock,
 * or that SelectedMultipleRate appears in MultipleRateArrary, so whoever fills the object must
 * keep those rules.
 */
namespace Soldevan.StickWriter.Setup
{
    internal class SupplyOscllatorParameter
    {
        private FlowType flowType;
        private uint selectedSupplyClock;
        private uint maxSupplyClock;
        private uint minSupplyClock;
        private uint defaultSupplyClock;
        private byte[] multipleRateArray;
        private byte selectedMultipleRate;
        /// <summary>
        /// Reachable only through the private OnTarget property, so code outside this class can
        /// neither read nor set it.
        /// </summary>
        private byte onTarget;
        /// <summary>
        /// Explicit zero, which is also the default for a byte field; clkx1 below is initialised
        /// the same way.
        /// </summary>
        private byte clockMode = 0;
        private byte customFlag;
        private uint clkx1 = 0;                // clkx1

        public FlowType FlowType
        {
            get { return flowType; }
            set { flowType = value; }
        }

        public uint SelectedSupplyClock
        {
            get { return selectedSupplyClock; }
            set { selectedSupplyClock = value; }
        }

        public uint MaxSupplyClock
        {
            get { return maxSupplyClock; }
            set { maxSupplyClock = value; }
        }

        public uint MinSupplyClock
        {
            get { return minSupplyClock; }
            set { minSupplyClock = value; }
        }

        public uint DefaultSupplyClock
        {
            get { return defaultSupplyClock; }
            set { defaultSupplyClock = value; }
        }

        /// <summary>
        /// Stores and returns the caller's array reference without copying, so later edits to that
        /// array show through here.
        /// </summary>
        public byte[] MultipleRateArrary
        {
            get { return multipleRateArray; }
            set { multipleRateArray = value; }
        }

        public byte SelectedMultipleRate
        {
            get { return selectedMultipleRate; }
            set { selectedMultipleRate = value; }
        }

        /// <summary>
        /// OnTargetflag
        /// </summary>
        private byte OnTarget
        {
            get { return onTarget; }
            set { onTarget = value; }
        }

        /// <summary>
        /// ClockMode
        /// </summary>
        public byte ClockMode
        {
            get { return clockMode; }
            set { clockMode = value; }
        }

        /// <summary>
        /// Custom flag
        /// </summary>
        public byte CustomFlag
        {
            get { return customFlag; }
            set { customFlag = value; }
        }

        /// <summary>
        /// CLKx1
        /// </summary>
        public uint CLKx1
        {
            get { return clkx1; }
            set { clkx1 = value; }
        }
    }
}
