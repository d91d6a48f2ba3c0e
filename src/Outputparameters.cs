/*
 * Compares two parsed DICOM datasets element by element and records their differences; it also
 * defines a class of output settings. CompareDicom first checks the 128-byte preamble and the
 * 4-byte prefix. It then walks both element lists with one index per list, asks CompTag for a
 * verdict on the current pair, and advances one or both indexes according to that verdict. CompTag
 * orders elements by their enclosing sequence tags and then by their own tag. It then compares raw
 * bytes, value representations and, for some string types, text with padding removed. Each verdict
 * goes into Status and the matching element snapshot goes into Comp, so the two lists stay the
 * same length and stay aligned by index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace CreateDicom
{
    /// <summary>
    /// A settings holder with public fields that start at the defaults shown; Tags stays null until
    /// a caller assigns a list.
    /// </summary>
    public class Outputparameters
    {
        public bool TextOut = false;
        public bool Ascii = true;
        public bool LengthCheck = true;
        public UInt32 Length = 1024;
        public bool StopTags = true;
        public bool Tag7fe00010 = true;
        public bool Tagfffee000 = true;
        public bool Tag60xx3000 = true;
        public bool Tag00283006 = true;
        public  List<string> Tags=null;
        public bool otherfile=false;
        public bool un=false;
    }
    /// <summary>
    /// Status and Comp are created only by CompareDicom. ge and ge0 are per-run stacks of the
    /// sequence tags that enclose the element currently being compared in td and in td0.
    /// </summary>
    class CompareDD
    {
        /// <summary>
        /// Equals Status.Count, because every Status.Add is paired with one AddTagData call.
        /// </summary>
        public int Count
        {
            get
            {
                return Comp.Count;
            }
        }
        /// <summary>
        /// True only when both the preamble check and the prefix check returned Same (0). Any other
        /// code, including one side lacking a preamble or prefix, makes it false.
        /// </summary>
        public bool CompHeader
        {
            get
            {
                if (preambleflag == 0 && prefixflag == 0)
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Values below 16 mean the pair matched; SameIMI is returned only when string values are
        /// equal after padding is trimmed but their raw text differs. Values of 16 and above are
        /// differences. end means both lists are exhausted.
        /// </summary>
        public  enum CompFlag 
        {
            Same=0,
            SameIMI=1,
            Diff=16,
            Diff_TD_ONLY=17,
            Diff_TD0_ONLY=18,
            Diff_VR=19,
            Diff_Length=20,
            end=21,
        }

        public List<int> Status;
        public List<CompToDicom> Comp;
        int preambleflag;
        int prefixflag;
        /// <summary>
        /// One sequence tag held on the ge or ge0 stack.
        /// </summary>
        class grel
        {
            public UInt16 group;
            public UInt16 element;
            public UInt32 Tag
            {
                get
                {
                    // Packs group into the high 16 bits; for example, group 0x0008 and element
                    // 0x1115 give 0x00081115. The setter splits the value back the same way.
                    return ((UInt32)group << 16) + element;
                }
                set
                {
                    group = (UInt16)(value >> 16 & 0xffff);
                    element = (UInt16)(value & 0xffff);
                }
            }
        }
        List<grel> ge;
        List<grel> ge0;
        public  class CompToDicom
        {
            public ushort group;
            public ushort element;
            public uint length;
            public int sqdepth;
            public string vr;
            public string vm;
            public string exp;
            public string data;
            /// <summary>
            /// Set to 0 when the element matched and was copied from td, 1 when copied from td, and
            /// 2 when copied from td0.
            /// </summary>
            public int flag;
        }
        public void CompareDicom(ToDicom td,ToDicom td0)
        {
            // These results feed only CompHeader; they do not stop the element walk.
            preambleflag = CompPreamble(td, td0);
            prefixflag=CompPrefix(td,td0);

            Status = new List<int>();
            Comp = new List<CompToDicom>();

            // The sequence stacks start empty for each run because CompTag_sub builds them up
            // while walking.
            ge = new List<grel>();
            ge0 = new List<grel>();
            int index = 0;
            int index0 = 0;
            // Runs until both lists are consumed. A one-sided verdict advances only that side, so
            // the other list's current element is compared again in the next round.
            while ((index < td.dcm.Count) || (index0 < td0.dcm.Count))
            {
                if (index < td.dcm.Count)
                {
                    // Group 0002 elements are always treated as explicit VR; all other groups use
                    // the file's Vr08Flag. The flag is set before CompTag because CompBinary
                    // compares td.VrFlag with td0.VrFlag.
                    if (td.dcm[index].Group == 0x0002)
                    {
                        td.VrFlag = (int)VrFlag.Explicit;
                    }
                    else
                    {
                        td.VrFlag = td.Vr08Flag;
                    }
                }
                if (index0 < td0.dcm.Count)
                {
                    if (td0.dcm[index0].Group == 0x0002)
                    {
                        td0.VrFlag = (int)VrFlag.Explicit;
                    }
                    else
                    {
                        td0.VrFlag = td0.Vr08Flag;
                    }
                }

                int compflag = CompTag(td, index, td0, index0);

                switch (compflag)
                {
                    // Only td's copy is recorded, with flag 0, since both values match.
                    case (int)CompFlag.Same:
                        {
                            Status.Add(compflag);
                            AddTagData(td, index, 0);
                            index++;
                            index0++;
                        }
                        break;
                    case (int)CompFlag.Diff:
                    case (int)CompFlag.Diff_VR:
                    case (int)CompFlag.Diff_Length:
                    // Both sides are recorded as consecutive entries with the same status: td
                    // first (flag 1), then td0 (flag 2). SameIMI also lands here, so a
                    // padding-only difference still shows both values.
                    case (int)CompFlag.SameIMI:
                        {
                            Status.Add(compflag);
                            AddTagData(td, index, 1);
                            Status.Add(compflag);
                            AddTagData(td0, index0, 2);
                            index++;
                            index0++;
                        }
                        break;
                    // td's element sorts before td0's current element, so it is recorded alone and
                    // td0 waits.
                    case (int)CompFlag.Diff_TD_ONLY:
                        {
                            Status.Add(compflag);
                            AddTagData(td, index, 1);

                            index++;
                        }
                        break;
                    case (int)CompFlag.Diff_TD0_ONLY:
                        {
                            Status.Add(compflag);
                            AddTagData(td0, index0, 2);

                            index0++;
                        }
                        break;
                    default:
                        break;
                }
            }


        }
        /// <summary>
        /// Copies element index of td into Comp. The data text comes from td.ConvData, which runs
        /// while td.VrFlag still holds the value chosen for this round.
        /// </summary>
        private void AddTagData(ToDicom td, int index, int flag)
        {
            CompToDicom ctd = new CompToDicom();
            ctd.group = td.dcm[index].Group;
            ctd.element = td.dcm[index].Element;
            ctd.length = td.dcm[index].Length;
            ctd.vr = td.dcm[index].Vr;
            ctd.vm = td.dcm[index].Vm;
            ctd.exp = td.dcm[index].ExpJp;
            ctd.sqdepth = td.dcm[index].SqDepth;
            ctd.data=td.ConvData(index, null);
            ctd.flag = flag;
            Comp.Add(ctd);
        }
        /// <summary>
        /// 値が一致しているとき==0
        /// </summary>
        private int CompTag(ToDicom td, int index, ToDicom td0, int index0)
        {
            // An index past the end of its list yields null, which the checks below turn into a
            // one-sided or end verdict.
            DicomData tdd = (index<td.dcm.Count) ? tdd = td.dcm[index] : null;
            DicomData td0d = (index0 < td0.dcm.Count ) ? td0d = td0.dcm[index0] : null;
            //2個とも終わっていることを確認する
            if (tdd == null && td0d == null)
            {
                return (int)CompFlag.end;
            }
            if (tdd == null)
            {
                return (int)CompFlag.Diff_TD0_ONLY;
            }
            if (td0d == null)
            {
                return (int)CompFlag.Diff_TD_ONLY;
            }
            int ret;
            //タグだけで判定
            if ((ret = CompTag_sub(tdd, td0d)) != (int)CompFlag.Same)
            {
                return ret;
            }
            //値が同じかBinaryで判定
            if ((ret = CompBinary(tdd, td.VrFlag, td0d, td0.VrFlag)) == (int)CompFlag.Same)
            {
                if ((tdd.Vr == "SQ") || (tdd.Tag == 0xfffee000))
                {
                    return CompLength(tdd, td0d);
                }
                return CompVR(tdd,td0d);
            }
            // When the bytes differ, a VR mismatch is reported ahead of a value difference.
            if ((ret = CompVR(tdd, td0d)) != (int)CompFlag.Same)
            {
                return ret;
            }
            // For these VRs, values that differ only in padding may still count as equal; every
            // other VR with differing bytes is Diff.
            switch (tdd.Vr)
            {
                case ("AE"):
                case ("CS"):
                case ("IS"):
                case ("LO"):
                case ("LT"):
                case ("UT"):
                case ("TM"):
                case ("DT"):
                case ("DA"):
                case ("UI"):
                    return CompString(tdd, td0d);
                default:
                    return (int)CompFlag.Diff;
            }
        }
        /// <summary>
        /// SQ階層とタグが等しければ0
        /// 小さければDiff_TD_ONLY
        /// 大きければDiff_TD0_ONLY
        /// </summary>
        int CompTag_sub(DicomData tdd,DicomData td0d)
        {
            int ret = (int)CompFlag.end;
            //SQ階層から戻ってきた分の調整
            if (ge.Count > tdd.SqDepth)
            {
                ge.RemoveRange(tdd.SqDepth, ge.Count - tdd.SqDepth);
            }
            if (ge0.Count > td0d.SqDepth)
            {
                ge0.RemoveRange(td0d.SqDepth, ge0.Count - td0d.SqDepth);
            }
            int roop;
            // The shared nesting levels are those of the shorter stack.
            int maxlen = ge.Count > ge0.Count ? ge0.Count : ge.Count;
            for (roop = 0; roop < maxlen; roop++)
            {
                if (ge[roop].Tag != ge0[roop].Tag)
                {
                    break;
                }
            }
            // All shared enclosing tags match.
            if (roop == maxlen)
            {
                if (ge.Count == ge0.Count)
                {
                    // Same depth, so the element tags decide. For example, 0x00100010 against
                    // 0x00100020 gives Diff_TD_ONLY.
                    if (tdd.Tag == td0d.Tag)
                    {
                        ret = 0;
                    }
                    else if (tdd.Tag < td0d.Tag)
                    {
                        ret = (int)CompFlag.Diff_TD_ONLY;
                    }
                    else
                    {
                        ret = (int)CompFlag.Diff_TD0_ONLY;
                    }
                }
                else if (ge.Count > ge0.Count)
                {
                    //同じタグだけど階層が下げる時
                    ret = (int)CompFlag.Diff_TD_ONLY;
                }
                else
                {
                    //同じタグだけど階層が下げる時
                    ret = (int)CompFlag.Diff_TD0_ONLY;
                }
            }
            else if (ge[roop].Tag < ge0[roop].Tag)
            {
                ret = (int)CompFlag.Diff_TD_ONLY;
            }
            else
            {
                ret = (int)CompFlag.Diff_TD0_ONLY;
            }
            //SQに入るとき

            if (tdd.Vr == "SQ")
            {
                if (ge.Count == 0)
                {
                    ge.Add(grel_add(tdd));
                }
                else
                {
                    //同じsqタグに二つ以上あったら　泣
                    if (ge[ge.Count - 1].Tag != tdd.Tag)
                    {
                        ge.Add(grel_add(tdd));
                    }
                }
            }
            if (td0d.Vr == "SQ")
            {
                if (ge0.Count == 0)
                {
                    ge0.Add(grel_add(td0d));
                }
                else
                {
                    //同じタグが二つ以上あったら　泣
                    if (ge0[ge0.Count - 1].Tag != td0d.Tag)
                    {
                        ge0.Add(grel_add(td0d));
                    }
                }
            }
            return ret;
        }
        private grel grel_add(DicomData dd)
        {
            grel ret = new grel();
            ret.Tag = dd.Tag;
            return ret;
        }

        /// <summary>
        /// Used for SQ elements and items whose bytes already match, so only the declared length
        /// can still differ.
        /// </summary>
        int CompLength(DicomData tdd,DicomData td0d)
        {
            if (tdd.Length != td0d.Length)
            {
                return (int)CompFlag.Diff_Length;
            }
            return (int)CompFlag.Same;
        }

        /// <summary>
        /// VR strings can hold alternatives separated by " or ", which are split and matched with
        /// the "or" tokens skipped. For example, "US or SS" against "SS" is Same because they share
        /// SS. Two null VRs are Same; one null VR is Diff_VR.
        /// </summary>
        private int CompVR(DicomData tdd, DicomData td0d)
        {
            string[] arg_vr = (tdd.Vr==null) ? null : tdd.Vr.Split(' ');
            string[] arg0_vr = (td0d.Vr==null) ? null : td0d.Vr.Split(' ');
            if (arg_vr == null && arg0_vr == null)
            {
                return (int)CompFlag.Same;
            }
            if (arg_vr == null || arg0_vr == null)
            {
                return (int)CompFlag.Diff_VR;
            }
            for (int roop = 0; roop < arg_vr.Length; roop++)
            {
                if (arg_vr[roop] == "or")
                {
                    continue;
                }
                for (int roop2 = 0; roop2 < arg0_vr.Length; roop2++)
                {
                    if (arg0_vr[roop2] == "or")
                    {
                        continue;
                    }
                    if (arg_vr[roop] == arg0_vr[roop2])
                    {
                        return (int)CompFlag.Same;
                    }
                }
            }
            return (int)CompFlag.Diff_VR;
        }

        /// <summary>
        /// Builds text from the first Length bytes of each value, trims padding according to
        /// tdd.Vr, and compares the trimmed text. For example, CS "ABC " against "ABC" trims to
        /// equal text while the raw text differs, giving SameIMI.
        /// </summary>
        private int CompString(DicomData tdd,DicomData td0d)
        {
            char[] arg_tdd_dcm_data = new char[tdd.Length];
            char[] arg0_tdd_dcm_data = new char[td0d.Length];
            int roop;
            for (roop = 0; roop < arg_tdd_dcm_data.Length; roop++)
            {
                arg_tdd_dcm_data[roop] = (char)tdd.Data[roop];
            }
            for (roop = 0; roop < arg0_tdd_dcm_data.Length; roop++)
            {
                arg0_tdd_dcm_data[roop] = (char)td0d.Data[roop];
            }
            string arg_ts = new string(arg_tdd_dcm_data);
            string arg0_ts = new string(arg0_tdd_dcm_data);
            string arg_buf = "";
            string arg0_buf = "";
            switch (tdd.Vr)
            {
                case ("AE"):
                case ("CS"):
                case ("IS"):
                case ("LO"):
                    // These VRs ignore spaces at both ends.
                    arg_buf = arg_ts.Trim(' ');
                    arg0_buf = arg0_ts.Trim(' ');
                    break;
                case ("LT"):
                case ("UT"):
                case ("TM"):
                case ("DT"):
                case ("DA"):
                    // These VRs ignore trailing spaces only.
                    arg_buf = arg_ts.TrimEnd(' ');
                    arg0_buf = arg0_ts.TrimEnd(' ');
                    break;
                case ("UI"):
                    // UI values ignore trailing NUL bytes only.
                    arg_buf = arg_ts.TrimEnd(new char[]{(char)0x00});
                    arg0_buf = arg0_ts.TrimEnd(new char[]{(char)0x00});
                    break;
            }
            if (arg_buf == arg0_buf)
            {
                if (arg_ts == arg0_ts)
                {
                    return (int)CompFlag.Same;
                }
                // For UI, equal text that differs only in trailing NULs is reported as a length
                // difference.
                if (tdd.Vr == "UI")
                {
                    return (int)CompFlag.Diff_Length;
                }
                return (int)CompFlag.SameIMI;
            }
            return (int)CompFlag.Diff;
        }

         /// <summary>
         /// Null and length checks come first; arrays of different length are Diff without looking
         /// at their contents.
         /// </summary>
         private int CompBinary(DicomData tdd, int vrflag, DicomData td0d, int vr0flag)
        {
            if (tdd.Data == null && td0d.Data == null)
            {
                return (int)CompFlag.Same;
            }
            if (tdd.Data == null)
            {
                return (int)CompFlag.Diff;
            }
            if (td0d.Data == null)
            {
                return (int)CompFlag.Diff;
            }
            if (tdd.Data.Length != td0d.Data.Length)
            {
                return (int)CompFlag.Diff;
            }
            string vr = tdd.Vr;
            // Both sides share an encoding, or the element is in group 0002, which this walk
            // always treats as explicit. Either way the bytes can be compared directly, and "--"
            // forces the byte-by-byte default branch.
            if (vrflag == vr0flag)
            {
                vr = "--";
            }
            else
            {
                if (tdd.Group == 0x0002)
                {
                    vr = "--";
                }
            }

            // When the encodings differ, numeric VRs are compared value by value at their width
            // (2, 4 or 8 bytes) so that byte order does not matter.
            switch (vr)
            {
                case ("AT"):
                case ("SS"):
                case ("US"):
                case ("US or SS or OW"):
                case ("US or SS"):
                case ("OW"):
                    return CompBinaryNum(tdd, vrflag, td0d, vr0flag, 2);

                case ("FL"):
                case ("OF"):
                case ("SL"):
                case ("UL"):
                    return CompBinaryNum(tdd, vrflag, td0d, vr0flag, 4);
                case ("FD"):
                    return CompBinaryNum(tdd, vrflag, td0d, vr0flag, 8);
                case ("UN"):
                case ("OB"):
                case ("SQ"):
                default:

                    for (int roop = 0; roop < tdd.Data.Length; roop++)
                    {
                        if (tdd.Data[roop] != td0d.Data[roop])
                        {
                            return (int)CompFlag.Diff;
                        }
                    }
                    return (int)CompFlag.Same;
            }
        }
        /// <summary>
        /// Steps through the value in num-byte units. Big-endian units are reversed into
        /// little-endian order before comparing. For example, US 0x0102 is stored as 02 01 in
        /// little-endian and 01 02 in big-endian; reversing the big-endian unit gives 02 01, so the
        /// two match.
        /// </summary>
        private int CompBinaryNum(DicomData dd, int vr, DicomData dd0, int vr0, int num)
        {
            byte[] mi = new byte[num];
            byte[] mi0 = new byte[num];
            for (int roop = 0; roop < dd.Length; roop += num)
            {
                switch (vr)
                {
                    case ((int)VrFlag.Impricit):
                    case ((int)VrFlag.Explicit):
                        for (int roop2 = 0; roop2 < num; roop2++)
                        {
                            mi[roop2] = dd.Data[roop + roop2];
                        }
                        break;
                    case ((int)VrFlag.Bigendian):
                        for (int roop2 = 0; roop2 < num; roop2++)
                        {
                            mi[roop2] = dd.Data[roop + num - roop2 - 1];
                        }

                        break;
                }
                switch (vr0)
                {
                    case ((int)VrFlag.Impricit):
                    case ((int)VrFlag.Explicit):
                        for (int roop2 = 0; roop2 < num; roop2++)
                        {
                            mi0[roop2] = dd0.Data[roop + roop2];
                        }
                        break;
                    case ((int)VrFlag.Bigendian):
                        for (int roop2 = 0; roop2 < num; roop2++)
                        {
                            mi0[roop2] = dd0.Data[roop + num - roop2 - 1];
                        }
                        break;
                }
                for (int roop2 = 0; roop2 < num; roop2++)
                {
                    if (mi[roop2] != mi0[roop2])
                    {
                        return (int)CompFlag.Diff;
                    }
                }
            }
            return (int)CompFlag.Same;
        }

        /// <summary>
        /// A missing preamble on only one side yields that side's ONLY code; otherwise all 128
        /// bytes must match.
        /// </summary>
        private int CompPreamble(ToDicom td, ToDicom td0)
        {
            if (td.Preamble == null && td0.Preamble == null)
            {
                return (int)CompFlag.Same;
            }
            if (td.Preamble == null)
            {
                return (int)CompFlag.Diff_TD0_ONLY;
            }
            if (td0.Preamble == null)
            {
                return (int)CompFlag.Diff_TD_ONLY;
            }
            for(int roop=0;roop<128;roop++)
            {
                if (td.Preamble[roop] != td0.Preamble[roop])
                {
                    return (int)CompFlag.Diff;
                }
            }
             return (int)CompFlag.Same;
       }
        /// <summary>
        /// Follows the same rules as CompPreamble, applied to the 4 prefix bytes.
        /// </summary>
        private int CompPrefix(ToDicom td, ToDicom td0)
        {
            if (td.Prefix == null && td0.Prefix == null)
            {
                return (int)CompFlag.Same;
            }
            if (td.Prefix == null)
            {
                return (int)CompFlag.Diff_TD0_ONLY;
            }
            if (td0.Prefix == null)
            {
                    return (int)CompFlag.Diff_TD_ONLY;
            }
            for (int roop = 0; roop < 4; roop++)
            {
                if (td.Prefix[roop] != td0.Prefix[roop])
                {
                    return (int)CompFlag.Diff;
                }
            }
            return (int)CompFlag.Same;
        }
   }
}
