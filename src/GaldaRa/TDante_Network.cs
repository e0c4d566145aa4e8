/*
 * Twenty UInt32 fields in declaration order, 80 bytes in all, so the marshaller maps them one to
 * one onto the native structure. Reordering, adding or retyping a field shifts every later value.
 * The master and slave groups hold the same six fields in the same order.
 */
using System;
using System.Runtime.InteropServices;

namespace GaldaRa
{
    // network settings of a Dante device, as GaldaRa32.dll passes them
    [StructLayout(LayoutKind.Sequential)]
    public struct TDante_Network
    {
        public UInt32 masterStatic;
        public UInt32 masterIP;
        public UInt32 masterMask;
        public UInt32 masterGate;
        public UInt32 masterDNS;
        public UInt32 masterSpeed;
        public UInt32 slaveStatic;
        public UInt32 slaveIP;
        public UInt32 slaveMask;
        public UInt32 slaveGate;
        public UInt32 slaveDNS;
        public UInt32 slaveSpeed;
        public UInt32 redundant;
        public UInt32 encoding;
        public UInt32 enclst0;
        public UInt32 enclst1;
        public UInt32 enclst2;
        public UInt32 enclst3;
        public UInt32 enclst4;
        public UInt32 samplerate;
    }
}
