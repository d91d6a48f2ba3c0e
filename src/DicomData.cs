/*
 * Holds one row of a DICOM element table: group and element numbers, VR, VM, type, Japanese and
 * English names, value bytes and their length. It also carries fields that the binary writer fills
 * or reads. OutputBin reads Group, Element, Vr, Length and Data, and stores each element's encoded
 * size in TagLength. It uses struct_count and SqDepth to compute and check nested lengths.
 */
using System;
using System.Collections.Generic;

namespace CreateDicom
{
    public class DicomData
    {
        ushort group=0;		                     // < group No.
        ushort element=0;	                     // < element
        string vr = null;			                 // < VR
        string vm = null;                            // < VM
        string type = null;                          // < Type
        string expjp = null;                         // < 項目名(日)
        string expen = null;                         // < 項目名(英)
        byte[] reserve = new byte[2];            // < 予約(VR=OBの場合2bytes)
        uint length = 0;			                 // < 長さ
        int taglength = 0;                           // < elementのbyteのサイズ
        byte[] data=null;                            // < データ
        /// <summary>
        /// Nesting level of the record. OutputBin.CheckAllVR reports the transfer syntax UID
        /// element (0002,0010) as an error when this is not zero.
        /// </summary>
        int sqdepth=0;
        /// <summary>
        /// Number of records right after this one whose TagLength values the writers add up. For SQ
        /// and "--" records the sum becomes the written length. For other VRs the sum is written
        /// into the first four bytes of Data, and 4 is written as the length.
        /// </summary>
        public int struct_count=0;
        public List<string> es=null;
        public List<string> ws=null;
        public bool editflag = false;

        public DicomData()
        {
            group = 0;
            element = 0;
            vr = null;
            vm = null;
            type = null;
            expjp = null;
            expen = null;
            reserve = new byte[2];
            length = 0;
            taglength=0;
            data = null;
            sqdepth = 0;
            es = null;
            ws = null;
            struct_count = 0;
            editflag = false;
        }

        /// <summary>
        /// Combines group and element into one 32-bit value with the group in the high half. For
        /// example, group 0x0008 and element 0x0016 give 0x00080016.
        /// </summary>
        public uint Tag
        {
            get
            {
                return group * 65536u + element;
            }
        }

        public ushort Group
        {
            get { return group; }
            set { group = value; }
        }

        public ushort Element
        {
            get { return element; }
            set { element = value; }
        }

        public string Vr
        {
            get { return vr; }
            set { vr = value; }
        }

        public string Vm
        {
            get { return vm; }
            set { vm = value; }
        }

        public string Type
        {
            get { return type; }
            set { type = value; }
        }
        public string ExpJp
        {
            get { return expjp; }
            set { expjp = value; }
        }

        public string ExpEn
        {
            get { return expen; }
            set
            {
                expen = value;
            }
        }

        public byte Reserve1
        {
            get { return reserve[0]; }
            set { reserve[0] = value; }
        }

        public byte Reserve2
        {
            get { return reserve[1]; }
            set { reserve[1] = value; }
        }

        public uint Length
        {
            get { return length; }
            set { length = value; }
        }

        public int TagLength
        {
            get { return taglength; }
            set { taglength = value; }
        }

        public byte[] Data
        {
            get { return data; }
            set { data = value; }
        }
        public int SqDepth
        {
            get { return sqdepth; }
            set { sqdepth = value; }
        }
    }
}
