/*
 * Plain mutable holder for two 16-bit group and element numbers and three 32-bit integers.
 */
using System;

namespace CreateDicom
{
    class StructLength
    {
        public UInt16 group;
        public UInt16 element;
        public Int32 sqdepth;
        public Int32 index;
        public Int32 count;
    }
}
