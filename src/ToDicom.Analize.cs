/*
 * Parses the file bytes held in raw into the element list dcm, moving the shared cursor pointer
 * forward. For a file with a preamble, Analize reads the 128-byte preamble and 4-byte prefix, then
 * the group 0002 header in explicit little endian, whose transfer syntax UID sets vr08_flag. For a
 * file without one, the syntax comes from defvr_flag or from AutoCheck. Analize then hands the
 * rest of raw to the reader for that syntax. Each reader decodes tag, VR and length, fills the VR
 * and descriptions from the XML dictionaries through SetParams, copies the value, and tracks open
 * sequences in Sqlength through sq_start and sq_check. After parsing, st_start counts how many
 * later elements fall within each group-length element, defined-length sequence and defined-length
 * item.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.IO;
using MessageBox = System.Windows.Forms.MessageBox;


namespace CreateDicom
{
    public  partial class ToDicom
    {
        /// <summary>
        /// Stack used only inside st_start. Each entry holds the dcm index of the element that
        /// opened a scope, that element's group and depth, and how many elements have been seen
        /// since.
        /// </summary>
        private List<StructLength> sL = new List<StructLength>();

        /// <summary>
        /// Copies the fixed 128-byte preamble and the 4-byte prefix that follows it. It relies on
        /// pointer being 0 after Clear and on raw holding more than 132 bytes, which CheckFileType
        /// has checked before it returns ReadHeader.
        /// </summary>
        public void ReadOfflineHeader()
        {
            preamble = new Byte[128];
            prefix = new Byte[4];

            Buffer.BlockCopy(raw, 0, preamble, 0, 128);
            Buffer.BlockCopy(raw, 128, prefix, 0, 4);

            // pointer is left at 132. ReadExLittle02 starts there and records this offset as
            // head_pointer.
            pointer += 132;
        }
        /// <summary>
        /// type is the AnalizeType value returned by CheckFileType. After the header path, vr_flag
        /// is set from vr08_flag so that the switch below picks the reader matching the data set's
        /// transfer syntax for the rest of raw.
        /// </summary>
        public void Analize(int type)
        {
            if (type == (int)AnalizeType.ReadHeader)
            {
                ReadOfflineHeader();

                ReadExLittle02();

                // SetCharset02 forces vr_flag to explicit little for every group 2 element, so
                // vr_flag must be replaced by the data set's syntax before the switch.
                vr_flag = vr08_flag;

            }
            else
            {
                // Without a header the syntax is either forced through DefVR or guessed from the
                // first six bytes. AutoCheck returns 0 when neither byte order gives a dictionary
                // tag.
                if (defvr_flag == (int)TransferType.Auto)
                {
                    vr_flag = AutoCheck();
                }
                else
                {
                    vr_flag = defvr_flag;
                }
                // With no group 0002 the chosen syntax is also the data set's.
                vr08_flag = vr_flag;
            }

            switch (vr_flag)
            {
                // 0 means no usable syntax: an unknown transfer syntax UID or a failed AutoCheck.
                // Nothing more is parsed, so dcm holds only the group 0002 elements, or nothing at
                // all.
                case 0:
                    break;
                case (int)TransferType.ImLittle:
                    ReadImLittle();

                    break;
                case (int)TransferType.ExLittle:
                    ReadExLittle();

                    break;
                case (int)TransferType.ExBig:
                    ReadExBig();
                    break;
            }
            return;
        }

        /// <summary>
        /// Remaining byte counts of the sequences open at the current read position, outermost
        /// first. 0xffffffff marks an undefined-length sequence that only a sequence delimiter
        /// closes. Count is the nesting depth that sq_start stores in each element's SqDepth.
        /// </summary>
        List<long> Sqlength = new List<long>();
        /// <summary>
        /// Forced syntax for files without a header. The Auto value makes Analize call AutoCheck
        /// instead.
        /// </summary>
        public int DefVR
        {
            get
            {
                return defvr_flag;
            }
            set
            {
                defvr_flag = value;
            }
        }



        /// <summary>
        /// SqDepth is taken before the push, so an SQ element sits at its parent's depth and its
        /// contents sit one level deeper. sqflag tells the sq_check that follows to leave the
        /// length just pushed alone, because the sequence's own header bytes are not part of its
        /// content.
        /// </summary>
        private void sq_start(DicomData temp)
        {
            temp.SqDepth = Sqlength.Count;
            if (temp.Vr == "SQ")
            {
                Sqlength.Add(temp.Length);
                sqflag = true;
            }
        }

        /// <summary>
        /// Subtracts this element's byte size from every open defined-length sequence except one
        /// opened by this element. It then closes, from the innermost outward, sequences that ran
        /// to zero and the innermost undefined-length sequence when a sequence delimiter
        /// (FFFE,E0DD) is seen.
        /// </summary>
        private void sq_check(DicomData temp)
        {
            // Example: a sequence of length 30 is pushed. An 8-byte item header leaves 22, and a
            // 22-byte element then brings the count to 0. The loop below removes the entry, so the
            // next element gets a depth one lower.
            int i = 0;

            while (i < Sqlength.Count - (sqflag ? 1 : 0))
            {
                // Undefined-length entries are never decremented; they wait for their delimiter.
                if (Sqlength[i] != 0xffffffff)
                {
                    Sqlength[i] -= temp.TagLength;
                }
                i++;
            }
            sqflag = false;


            // Lets one delimiter close at most one undefined-length sequence, and only when every
            // entry inside it has closed first, because the loop stops at the first entry that can
            // stay open.
            bool fffefile = true;
            for (int j = (Sqlength.Count - 1); j >= 0; j--)
            {
                if (fffefile && (Sqlength[j] == 0xffffffff && temp.Group == 0xfffe && temp.Element == 0xe0dd))
                {
                    Sqlength.RemoveAt(j);
                    fffefile = false;

                }
                else if (Sqlength[j] <= 0)
                {
                    // Defined-length sequences that are used up, or have run past zero, are closed
                    // here. This lets several nested sequences end on the same element.
                    Sqlength.RemoveAt(j);
                }
                else
                {
                    break;
                }
            }
        }

        /// <summary>
        /// The casts to long stop a length near 0xffffffff from wrapping around. When this check
        /// fails, the readers return at once and keep the elements already added to dcm. In
        /// ReadImLittle the early return also skips AutoVR_selected.
        /// </summary>
        private bool FitsInRaw(uint length)
        {
            return (long)length <= (long)raw.Length - pointer;
        }

        /// <summary>
        /// Implicit VR little endian reader. Every element is a group, an element and a four-byte
        /// length, and its VR comes only from the dictionary. Any exception, such as an index past
        /// the end of raw in a truncated element header, ends parsing silently and keeps the
        /// elements read so far.
        /// </summary>
        private void ReadImLittle()
        {
            try
            {
                while (raw.Length > pointer)
                {
                    // Start offset of this element. TagLength below is then the element's full
                    // size, header plus value, which sq_check subtracts from each open sequence.
                    int sta = pointer;

                    DicomData temp = new DicomData();

                    // Low byte first. Example: bytes 08 00 16 00 give group 0x0008 and element
                    // 0x0016.
                    temp.Group = raw[pointer++];
                    temp.Group += (ushort)(raw[pointer++] << 8);
                    temp.Element = raw[pointer++];
                    temp.Element += (ushort)(raw[pointer++] << 8);

                    temp.Length = raw[pointer++];
                    temp.Length += (uint)(raw[pointer++] << 8);
                    temp.Length += (uint)(raw[pointer++] << 16);
                    temp.Length += (uint)(raw[pointer++] << 24);

                    // Must come before the value read, because the dictionary VR set here decides
                    // whether the element is a sequence.
                    SetParams(temp);

                    // Item headers (FFFE,E000) are always left without a value here, so each
                    // item's contents are parsed as elements of their own.
                    if (temp.Vr != "SQ" && (temp.Length != 0xffffffff) && !(temp.Group == 0xfffe && temp.Element == 0xe000))
                    {
                        if (!FitsInRaw(temp.Length))
                        {
                            return;
                        }
                        temp.Data = new byte[temp.Length];
                        Buffer.BlockCopy(raw, pointer, temp.Data, 0, (int)temp.Length);
                        pointer += (int)temp.Length;
                    }

                    // Updates the character set and pixel representation flags before later
                    // elements are read.
                    SetCharset(temp);
                    
                    sq_start(temp);

                    // TagLength must be set between sq_start and sq_check, because sq_check
                    // subtracts it from the open sequences.
                    temp.TagLength = pointer - sta;

                    sq_check(temp);

                    dcm.Add(temp);
                }
                // Once the whole buffer has been read, elements whose dictionary VR offers
                // alternatives are resolved. defor_flag_keikoku is cleared, so SelectedVR shows no
                // message for tags it cannot resolve.
                defor_flag = true;
                defor_flag_keikoku = false;

                if(defor_flag)
                {
                    AutoVR_selected();
                }

            }
            catch
            {
            }
        }


        /// <summary>
        /// Runs three passes over dcm, each using the stack sL, and stores in the struct_count of
        /// each opening element how many elements follow within its scope. Pass one opens a scope
        /// at each element 0000, pass two at each defined-length SQ, and pass three at each
        /// defined-length item. Counts include elements nested deeper inside the scope. Scopes
        /// still open at the end of dcm keep the count they reached.
        /// </summary>
        private void st_start()
        {
            sL.Clear();
            for (int i = 0; i < dcm.Count; i++)
            {
                //key down event
                for (int j = sL.Count - 1; j >= 0; j--)
                {
                    // Example: (0008,0000) followed by three group 0008 elements and then
                    // (0010,0010) at the same depth gets struct_count 3.
                    if ((sL[j].sqdepth == dcm[i].SqDepth) && (sL[j].group != dcm[i].Group))
                    {
                        dcm[sL[j].index].struct_count = sL[j].count;
                        sL.RemoveAt(j);
                    }
                    else if (sL[j].sqdepth > dcm[i].SqDepth)
                    {
                        // A shallower element means the enclosing sequence has ended, so every
                        // deeper scope closes, whatever its group.
                        dcm[sL[j].index].struct_count = sL[j].count;
                        sL.RemoveAt(j);
                    }
                    else
                    {
                        // Elements deeper than the scope, nested in a sequence within it, are
                        // counted as well.
                        sL[j].count++;
                    }
                }


                // The opening element is pushed only after the scan above, so it never counts
                // itself.
                if (dcm[i].Element == 0x0000)
                {
                    var temp = new StructLength
                    {
                        index = i,
                        group = dcm[i].Group,
                        element = dcm[i].Element,
                        sqdepth = dcm[i].SqDepth,
                        count = 0
                    };
                    sL.Add(temp);

                }
            }
            // Scopes that reach the end of dcm are written with the count they reached.
            for (int i = 0; i < sL.Count; i++)
            {
                dcm[sL[i].index].struct_count = sL[i].count;
            }
            sL.Clear();
            for (int i = 0; i < dcm.Count; i++)
            {
                //key down event
                for (int j = sL.Count - 1; j >= 0; j--)
                {
                    // The contents of a sequence sit one level deeper, so the next element at the
                    // sequence's own depth ends it.
                    if (sL[j].sqdepth == dcm[i].SqDepth)
                    {
                        dcm[sL[j].index].struct_count = sL[j].count;
                        sL.RemoveAt(j);
                    }
                    else if (sL[j].sqdepth > dcm[i].SqDepth)
                    {
                        dcm[sL[j].index].struct_count = sL[j].count;
                        sL.RemoveAt(j);
                    }
                    else
                    {
                        sL[j].count++;
                    }
                }


                // Undefined-length sequences open no scope and get no struct_count from this pass.
                if (dcm[i].Vr == "SQ" && dcm[i].Length != 0xffffffff)
                {
                    var temp = new StructLength
                    {
                        index = i,
                        group = dcm[i].Group,
                        element = dcm[i].Element,
                        sqdepth = dcm[i].SqDepth,
                        count = 0
                    };
                    sL.Add(temp);

                }
            }
            for (int i = 0; i < sL.Count; i++)
            {
                dcm[sL[i].index].struct_count = sL[i].count;
            }
            sL.Clear();
            // True from undefined-length pixel data (7FE0,0010) up to its sequence delimiter.
            // Fragment items inside it open no scopes, and the pixel data element and its
            // delimiter are left out of the counting.
            bool itemStrack = false;
            for (int i = 0; i < dcm.Count; i++)
            {
                if (dcm[i].Group == 0x7fe0 && dcm[i].Element == 0x0010 && dcm[i].Length == 0xffffffff)
                {
                    itemStrack = true;
                }
                else if(itemStrack && dcm[i].Group==0xfffe && dcm[i].Element==0xe0dd)
                {
                    itemStrack = false;
                }
                else
                {
                    //key down event
                    for (int j = sL.Count - 1; j >= 0; j--)
                    {
                        // Item headers do not change the depth, so an item's contents share its
                        // depth. Only the next item or the sequence delimiter at that depth ends
                        // the item.
                        if ((sL[j].sqdepth == dcm[i].SqDepth) && (dcm[i].Group == 0xfffe) && (dcm[i].Element == 0xe000 || dcm[i].Element == 0xe0dd))
                        {
                            dcm[sL[j].index].struct_count = sL[j].count;
                            sL.RemoveAt(j);
                        }
                        else if (sL[j].sqdepth > dcm[i].SqDepth)
                        {
                            dcm[sL[j].index].struct_count = sL[j].count;
                            sL.RemoveAt(j);
                        }
                        else
                        {
                            sL[j].count++;
                        }
                    }


                    // Only defined-length items outside encapsulated pixel data open a scope.
                    if (!itemStrack && dcm[i].Group == 0xfffe && dcm[i].Element == 0xe000 && dcm[i].Length!=0xffffffff)
                    {
                        var temp = new StructLength
                        {
                            index = i,
                            group = dcm[i].Group,
                            element = dcm[i].Element,
                            sqdepth = dcm[i].SqDepth,
                            count = 0
                        };
                        sL.Add(temp);

                    }
                }
            }
            for (int i = 0; i < sL.Count; i++)
            {
                dcm[sL[i].index].struct_count = sL[i].count;
            }
        }

        /// <summary>
        /// Finds elements whose dictionary VR lists alternatives, recognised by the text "or" in it
        /// (for example "US or SS"). SelectedVR then tries to replace each with a single VR.
        /// </summary>
        private void AutoVR_selected()
        {
            string sp = "or";
            for (int i = 0; i < dcm.Count; i++)
            {
                if (dcm[i].Vr != null)
                {
                    if (dcm[i].Vr.IndexOf(sp) >= 0)
                    {
                        SelectedVR(i);
                    }
                }
            }
        }

        /// <summary>
        /// The key is the group and element as lowercase four-digit hex, for example "0028,1201",
        /// to match the case labels. Even groups 6000-60FF with element 3000, and even groups
        /// 7F00-7FFF with element 0010, become OW by range before the switch. Listed tags become
        /// OW, and the pixel value tags take US or SS from G00280106. Any other tag keeps its VR
        /// and, when defor_flag_keikoku is set, shows a message.
        /// </summary>
        private void SelectedVR(int index)
        {
            string xpath;
            xpath = dcm[index].Group.ToString("x4") + "," + dcm[index].Element.ToString("x4");

            if (
                (dcm[index].Group >= 0x6000) && (dcm[index].Group <= 0x60ff)
                &&
                (dcm[index].Group % 2 == 0) && (dcm[index].Element == 0x3000)
                )
            {
                dcm[index].Vr = "OW";
            }

            if (
                (dcm[index].Group >= 0x7f00) && (dcm[index].Group <= 0x7fff)
                &&
                (dcm[index].Group % 2 == 0) && (dcm[index].Element == 0x0010)
                )
            {
                dcm[index].Vr = "OW";
            }

            

            switch (xpath)
            {
                case "0028,1201"://redpalette.length
                case "0028,1202"://greenpalette.length
                case "0028,1203"://bluepalette.length
                case "0028,1204"://alphapalette.length
                case "0028,1221"://segmentedredlut
                case "0028,1222"://segmentedgreenlut
                case "0028,1223"://segmentedbluelut
                case "0028,1408"://partialViewcode.length
                case "5400,0110"://channelleast
                case "5400,0112"://channelmax
                case "5400,100a"://channelvalue
                case "5400,1010"://waveform sample
                case "7fe0,0010":
                    dcm[index].Vr = "OW";
                    break;

                case "0060,3004"://histogrambin
                case "0060,3006"://histgramcount
                case "0028,0120"://pixelpadding value
                case "0028,0121"://pixelpadding range limit
                case "0028,0106"://smallest pixel value（S)
                case "0028,0107":// largest pixel value（S)
                case "0028,0108"://smallest image pixel value（U/S)
                case "0028,0109"://largest image pixel value（U/S)

                    // These take their sign from (0028,0103) through G00280106.
                    dcm[index].Vr = G00280106(dcm[index].Vr);

                    break;


                // Listed together with the default: their VR stays as it is.
                case "0028,3002":// redpalette content descriptor（SS ）
                case "0028,1101":// redpalette content descriptor（US ）

                case "0028,1102":// greenpalette content descriptor（SS ）
                case "0028,1103":// greenpalette content descriptor（US ）

                case "0028,3006":// lutdata（OW sq）
                case "0040,9211":
                case "0040,9216":
                default:
                    if (defor_flag_keikoku)
                    {
                        MessageBox.Show("タグ：" + xpath + " のVR自動判別は未対応です。");
                    }
                    break;
            }
        }

        /// <summary>
        /// Finds (0028,0103) in dcm and decodes it with RetUS. A value of 0 gives "US" and any
        /// other value gives "SS". If the element is absent, it shows a message naming the element
        /// and returns the VR unchanged.
        /// </summary>
        private string G00280106(string vr)
        {
            ushort group = 0x0028;
            ushort element = 0x0103;

            int res =  SerchTag(group, element);

            if(res==-1)
            {
                MessageBox.Show("タグ：0028,0106 or 0107 のVR自動判別はできません。\n"+group.ToString("x4")+","+element.ToString("x4")+" がありません。");
                return vr;
            }
            else
            {
                uint buf = uint.Parse(RetUS(res));
                if (buf == 0x0000) return "US";
                return "SS";
            }
        }

        /// <summary>
        /// Linear search that returns the first dcm index with that group and element, or -1. A
        /// later duplicate, such as the same tag inside a sequence item, is never returned.
        /// </summary>
        private int SerchTag(ushort g,ushort e)
        {
            for (int i = 0; i < dcm.Count; i++)
            {
                if ((dcm[i].Group == g) && (dcm[i].Element == e))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Explicit VR little endian reader. The two VR bytes from the file replace the dictionary
        /// VR, except for tags the dictionary marks "--"; these have no VR field and a four-byte
        /// length. OB, OW, OF, SQ, UT and UN carry two reserved bytes and then a four-byte length.
        /// Every other VR has a two-byte length.
        /// </summary>
        private void ReadExLittle()
        {
            try
            {

                while (raw.Length > pointer)
                {
                    int sta = pointer;

                    DicomData temp = new DicomData();

                    temp.Group = raw[pointer++];
                    temp.Group += (ushort)(raw[pointer++] << 8);
                    temp.Element = raw[pointer++];
                    temp.Element += (ushort)(raw[pointer++] << 8);

                    SetParams(temp);

                    // Once group 7FE0 has been seen, the flag stays set for the rest of the file.
                    // Later item headers are then read together with their value bytes, as
                    // fragments.
                    if (temp.Group == 0x7fe0)
                    {
                        tag7fe0_flag = 1;
                    }

                    if (temp.Vr != "--")
                    {
                        // Each byte becomes one char, so the VR is the two letters exactly as
                        // stored.
                        char[] temp2 = new char[] { (char)raw[pointer], (char)raw[pointer + 1] };
                        temp.Vr = new String(temp2);
                        pointer += 2;
                    }


                    switch (temp.Vr)
                    {
                        case "--":
                            temp.Length = raw[pointer++];
                            temp.Length += (uint)(raw[pointer++] << 8);
                            temp.Length += (uint)(raw[pointer++] << 16);
                            temp.Length += (uint)(raw[pointer++] << 24);
                            break;
                        case "OB":
                        case "OW":
                        case "OF":
                        case "SQ":
                        case "UT":
                        case "UN":
                            temp.Reserve1 = raw[pointer++];
                            temp.Reserve2 = raw[pointer++];
                            temp.Length = raw[pointer++];
                            temp.Length += (uint)(raw[pointer++] << 8);
                            temp.Length += (uint)(raw[pointer++] << 16);
                            temp.Length += (uint)(raw[pointer++] << 24);
                            break;
                        default:
                            temp.Length = raw[pointer++];
                            temp.Length += (uint)(raw[pointer++] << 8);
                            break;
                    }

                    if (temp.Vr != "SQ" && (temp.Length != 0xffffffff))
                    {

                        // Before pixel data, an item header's length is the size of the item's
                        // contents, which are parsed as elements rather than copied.
                        if (tag7fe0_flag == 0 && temp.Group == 0xfffe && temp.Element == 0xe000)
                        {
                            temp.Data = null;
                        }
                        else
                        {
                            if (!FitsInRaw(temp.Length))
                            {
                                return;
                            }
                            temp.Data = new byte[temp.Length];
                            Buffer.BlockCopy(raw, pointer, temp.Data, 0, (int)temp.Length);
                            pointer += (int)temp.Length;
                        }
                    }


                    SetCharset(temp);
  
                    sq_start(temp);

                    temp.TagLength = pointer - sta;

                    sq_check(temp);

                    dcm.Add(temp);

                }
            }
            catch
            {
            }
        }


        /// <summary>
        /// Explicit VR big endian reader, with the same layout as ReadExLittle but high byte first
        /// in tag and length. Unlike ReadExLittle, it never sets tag7fe0_flag and always leaves
        /// item headers without a value.
        /// </summary>
        private void ReadExBig()
        {
            try
            {
                while (raw.Length > pointer)
                {
                    int sta = pointer;
                    DicomData temp = new DicomData();

                    // Example: bytes 00 08 00 16 give group 0x0008 and element 0x0016.
                    temp.Group = (ushort)(raw[pointer++] << 8);
                    temp.Group += (ushort)raw[pointer++];
                    temp.Element = (ushort)(raw[pointer++] << 8);
                    temp.Element += (ushort)raw[pointer++];

                    SetParams(temp);

                    if (temp.Vr != "--")
                    {
                        char[] temp2 = new char[] { (char)raw[pointer], (char)raw[pointer + 1] };
                        temp.Vr = new String(temp2);
                        pointer += 2;
                    }

                    switch (temp.Vr)
                    {
                        case "--":
                            // Example: length bytes 00 00 01 02 give 0x102, that is 258.
                            temp.Length = (uint)raw[pointer++] << 24;
                            temp.Length += (uint)raw[pointer++] << 16;
                            temp.Length += (uint)raw[pointer++] << 8;
                            temp.Length += (uint)raw[pointer++];
                            break;
                        case "OB":
                        case "OW":
                        case "OF":
                        case "SQ":
                        case "UT":
                        case "UN":
                            temp.Reserve1 = raw[pointer++];
                            temp.Reserve2 = raw[pointer++];
                            temp.Length = (uint)raw[pointer++] << 24;
                            temp.Length += (uint)raw[pointer++] << 16;
                            temp.Length += (uint)raw[pointer++] << 8;
                            temp.Length += raw[pointer++];
                            break;
                        default:
                            temp.Length = (uint)raw[pointer++] << 8;
                            temp.Length += raw[pointer++];
                            break;
                    }

                    if (temp.Vr == "SQ" || (temp.Length == 0xffffffff) ||
                        temp.Group == 0xfffe && temp.Element == 0xe000)
                    {
                        temp.Data = null;
                    }
                    else
                    {
                        if (!FitsInRaw(temp.Length))
                        {
                            return;
                        }
                        temp.Data = new byte[temp.Length];
                        Buffer.BlockCopy(raw, pointer, temp.Data, 0, (int)temp.Length);
                        pointer += (int)temp.Length;
                    }

                    SetCharset(temp);
                    sq_start(temp);
                    temp.TagLength = pointer - sta;
                    sq_check(temp);
                    dcm.Add(temp);

                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reads group 0002 in explicit little endian until the bytes read since head_pointer reach
        /// the group length plus 12. The 12 is the size of the group-length element itself (4-byte
        /// tag, 2-byte VR, 2-byte length, 4-byte value), which that length does not cover. Example:
        /// a group length of 200 stops the loop once 212 bytes are read. If no group length is
        /// found, tsl stays 0 and the loop ends once 12 bytes have been read.
        /// </summary>
        private void ReadExLittle02()
        {
            int tsl = 0;
            int head_pointer = pointer;

            //Set VR flag and TransferSyntax Uid

            do
            {
                int sta = pointer;
                DicomData temp = new DicomData();

                temp.Group = raw[pointer++];
                temp.Group += (ushort)(raw[pointer++] << 8);
                temp.Element = raw[pointer++];
                temp.Element += (ushort)(raw[pointer++] << 8);

                SetParams(temp);

                if (temp.Vr != "--")
                {
                    char[] temp2 = new char[] { (char)raw[pointer], (char)raw[pointer + 1] };
                    temp.Vr = new String(temp2);
                    pointer += 2;
                }


                switch (temp.Vr)
                {
                    case "--":
                        temp.Length = raw[pointer++];
                        temp.Length += (uint)(raw[pointer++] << 8);
                        temp.Length += (uint)(raw[pointer++] << 16);
                        temp.Length += (uint)(raw[pointer++] << 24);
                        break;
                    case "OB":
                    case "OW":
                    case "OF":
                    case "SQ":
                    case "UT":
                    case "UN":
                        temp.Reserve1 = raw[pointer++];
                        temp.Reserve2 = raw[pointer++];
                        temp.Length = raw[pointer++];
                        temp.Length += (uint)(raw[pointer++] << 8);
                        temp.Length += (uint)(raw[pointer++] << 16);
                        temp.Length += (uint)(raw[pointer++] << 24);
                        break;
                    default:
                        temp.Length = raw[pointer++];
                        temp.Length += (uint)(raw[pointer++] << 8);
                        break;
                }

                if (temp.Vr == "SQ" || (temp.Length == 0xffffffff) ||
                    temp.Group == 0xfffe && temp.Element == 0xe000)
                {
                    temp.Data = null;
                }
                else
                {
                    if (!FitsInRaw(temp.Length))
                    {
                        return;
                    }
                    temp.Data = new byte[temp.Length];
                    Buffer.BlockCopy(raw, pointer, temp.Data, 0, (int)temp.Length);
                    pointer += (int)temp.Length;
                }

                // Only (0002,0000) returns a length. Every other element returns -1 and leaves tsl
                // unchanged.
                int _ret = SetCharset02(temp);

                if (_ret != -1)
                {
                    tsl = _ret;
                }
                sq_start(temp);
                temp.TagLength = pointer - sta;
                sq_check(temp);
                dcm.Add(temp);

            } while (tsl > ((pointer - head_pointer)-12));

        }

        /// <summary>
        /// For group 2, vr_flag is forced to explicit little. (0002,0010) sets vr08_flag from its
        /// transfer syntax UID and keeps the raw text, and (0002,0000) yields its four-byte group
        /// length. Any other group restores vr_flag from vr08_flag.
        /// </summary>
        private int SetCharset02(DicomData temp)
        {
            int _TransferSyntaxLength = -1;

            if (temp.Group == 2) //group2は必ずエクスプリシットリトル
            {
                vr_flag = (int)TransferType.ExLittle;

                if (temp.Element == 16)
                {
                    String tempsp = Conv_tempData(temp.Data);
                    vr08_flag = Set_vr_flag(tempsp);
                    TransSyntaxString = tempsp;
                }
                else if (temp.Element == 0)
                {
                    // Little endian. Example: bytes C8 00 00 00 give 200.
                    _TransferSyntaxLength = temp.Data[0];
                    _TransferSyntaxLength += (temp.Data[1] << 8);
                    _TransferSyntaxLength += (temp.Data[2] << 16);
                    _TransferSyntaxLength += (temp.Data[3] << 24);
                }
            }
            else
            {
                vr_flag = vr08_flag;
            }
            return _TransferSyntaxLength;
        }

        /// <summary>
        /// (0008,0005) sets defchar_flag from its first value and spchar_flag from all its values.
        /// Set_spchar_flag starts from defchar_flag, so the two calls must stay in this order.
        /// (0028,0103) sets pixel_flag when its first two value bytes are not both zero; ConvData
        /// reads this flag for "US or SS" elements. Within one file pixel_flag is only ever set,
        /// never cleared.
        /// </summary>
        private void SetCharset(DicomData temp)
        {
            if (temp.Group == 8 && temp.Element == 5)
            {
                String tempsp = Conv_tempData(temp.Data);
                defchar_flag = Set_defchar_flag(tempsp);
                spchar_flag = Set_spchar_flag(tempsp);
            }

            if (temp.Group == 0x28 && temp.Element == 0x103)
            {
                if ((temp.Data[0] != 0) || (temp.Data[1] != 0))
                {
                    pixel_flag = 1;
                }
            }
        }

        /// <summary>
        /// Maps each byte to the char with the same code, one char per byte, with no decoding.
        /// Trailing padding stays in the string.
        /// </summary>
        private String Conv_tempData(byte[] b)
        {
            char[] buf = new char[b.Length];
            for (int i = 0; i < b.Length; i++)
            {
                buf[i] = (char)b[i];
            }
            return new string(buf, 0, b.Length);
        }

        /// <summary>
        /// Takes the first backslash-separated value, removes trailing spaces, and compares it with
        /// both name lists. It returns the SpCharListNum entry at the first match, or CharAscii
        /// when nothing matches.
        /// </summary>
        private int Set_defchar_flag(string d)
        {
            string[] val = splitspcharset(d);
            val[0] = val[0].TrimEnd(' ');

            // The loop stops at the first position whose SpCharListNum equals CharJis, so that
            // entry and the entries after it are never returned.
            for (int i = 0; SpCharListNum[i] != (int)DefChar.CharJis; i++)
            {
                if (val[0] == SpCharDefList[i])
                    return SpCharListNum[i];
                else if (val[0] == SpCharMultiList[i])
                {
                    return SpCharListNum[i];
                }
            }
            return (int)DefChar.CharAscii;
        }

        /// <summary>
        /// Starts from defchar_flag and ORs in the SpCharListNum bit of every later value that
        /// matches a SpCharMultiList name. The result is a bit set. Example: starting from d, a
        /// second value "ISO 2022 IR 87" adds bit 16, giving d | 16.
        /// </summary>
        private int Set_spchar_flag(string d)
        {
            int spattr = defchar_flag;
            string[] val = splitspcharset(d);
            for (int i = 1; i < val.Length; i++)
            {
                for (int j = 0; j < SpCharMultiList.Length; j++)
                {
                    if (val[i].TrimEnd(' ') == SpCharMultiList[j])
                    {
                        spattr |= SpCharListNum[j];
                    }
                }
            }

            return spattr;
        }

        /// <summary>
        /// Multiple values of one element are separated by backslashes.
        /// </summary>
        private string[] splitspcharset(string charset)
        {
            return charset.Split('\\');
        }





        /// <summary>
        /// Trailing NUL padding is removed before the UID is compared with TransList. An exact
        /// match returns the TransListNum entry at the same position.
        /// </summary>
        private int Set_vr_flag(string d)
        {
            for (int i = 0; i < TransList.Length; i++)
            {
                if (d.TrimEnd('\0') == TransList[i])
                {
                    return TransListNum[i];
                }
            }

            // A UID that is not in TransList but appears in the main dictionary's UID list is read
            // as explicit little endian. Anything else gives 0, and Analize then parses nothing
            // after the header.
            if (CheckTransSyntax(d.TrimEnd('\0')))
            {
                return (int)TransferType.ExLittle;//VR_FLAG
            }
            return 0;
        }

        #region "Dictionary"


        /// <summary>
        /// Looks for a node whose path is uidroot followed directly by the UID text.
        /// </summary>
        private bool CheckTransSyntax(string d)
        {
            XmlNode xmlnode = null;

            if (maindic == null)
            {
                return false;
            }

            string xpath = uidroot + d;
            xmlnode = maindic.SelectSingleNode(xpath);

            if (xmlnode != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Copies the VR, VM, ExpJPN and ExpENG attributes of the tag's dictionary node into d,
        /// leaving any field whose attribute is absent unchanged. It returns the node, or null when
        /// neither dictionary has the tag; AutoCheck relies on this null to test whether bytes form
        /// a known tag.
        /// </summary>
        public XmlNode SetParams(DicomData d)
        {
            XmlNode retnode = FindTag(d.Group, d.Element);
            XmlNode attr_node = null;

            if (retnode != null)
            {
                var attr = retnode.Attributes["VR"];
                attr_node = attr;
                if (attr != null)
                {
                    d.Vr = attr_node.Value;
                }

                attr = retnode.Attributes["VM"];
                attr_node = attr;
                if (attr != null)
                {
                    d.Vm = attr_node.Value;
                }

                attr = retnode.Attributes["ExpJPN"];
                attr_node = attr;
                if (attr != null)
                {
                    d.ExpJp = attr_node.Value;
                }

                attr = retnode.Attributes["ExpENG"];
                attr_node = attr;
                if (attr != null)
                {
                    d.ExpEn = attr_node.Value;
                }

                return retnode;
            }

            // Reached only when the main dictionary has no node for the tag.
            retnode = FindTag_Sub(d.Group, d.Element);

            attr_node = null;

            if (retnode != null)
            {
                var attr = retnode.Attributes["VR"];
                attr_node = attr;
                if (attr != null)
                {
                    d.Vr = attr_node.Value;
                }

                attr = retnode.Attributes["VM"];
                attr_node = attr;
                if (attr != null)
                {
                    d.Vm = attr_node.Value;
                }

                attr = retnode.Attributes["ExpJPN"];
                attr_node = attr;
                if (attr != null)
                {
                    d.ExpJp = attr_node.Value;
                }

                attr = retnode.Attributes["ExpENG"];
                attr_node = attr;
                if (attr != null)
                {
                    d.ExpEn = attr_node.Value;
                }
                return retnode;
            }
            return retnode;
        }

        /// <summary>
        /// Tries keys that grow wider one step at a time and returns the first node found, or null.
        /// Example for (6002,3000): Tag60023000, Tag600230xx, Tag60xx3000, Tag6002xxxx,
        /// Tag6002xxx0, Tag600230x0.
        /// </summary>
        private XmlNode FindTag(ushort g, ushort e)
        {
            string tag1;
            XmlNode tag2 = null;

            // Odd groups with a non-zero element are never looked up in the main dictionary;
            // SetParams then tries FindTag_Sub for them.
            if (((g % 2) != 0) && (e != 0))
            {
                return null;
            }

            if (maindic == null)
            {

                return null;
            }

            // Element 0000 of every group uses one shared group-length entry.
            if (e == 0)
            {
                tag1 = "/DicomDictionary/DicomTag/Tagxxxx0000";
            }
            else
            {
                tag1 = tagroot + g.ToString("X4") + e.ToString("X4");
            }
            tag2 = maindic.SelectSingleNode(tag1);

            if (tag2 != null)
            {
                return tag2;
            }

            tag1 = tagroot + g.ToString("X4") + ((e & 0xff00) >> 8).ToString("X2") + "xx";
            tag2 = maindic.SelectSingleNode(tag1);
            if (tag2 != null)
            {
                return tag2;
            }

            tag1 = tagroot + ((g & 0xff00) >> 8).ToString("X2") + "xx" + e.ToString("X4");
            tag2 = maindic.SelectSingleNode(tag1);
            if (tag2 != null)
            {
                return tag2;
            }

            tag1 = tagroot + g.ToString("X4") + "xxxx";
            tag2 = maindic.SelectSingleNode(tag1);

            if (tag2 != null)
            {
                return tag2;
            }

            tag1 = tagroot + g.ToString("X4") + "xxx" + (e & 0x000f).ToString("X1");
            tag2 = maindic.SelectSingleNode(tag1);
            if (tag2 != null)
            {
                return tag2;
            }

            tag1 = tagroot + g.ToString("X4") + ((e & 0xff00) >> 8).ToString("X2") + "x" + (e & 0x000f).ToString("X1");
            tag2 = maindic.SelectSingleNode(tag1);

            if (tag2 != null)
            {
                return tag2;
            }

            return tag2;
        }

        /// <summary>
        /// The same kind of search in the sub dictionary, with three keys. Odd groups are not
        /// filtered here, so tags that FindTag skips can be found.
        /// </summary>
        private XmlNode FindTag_Sub(ushort g, ushort e)
        {
            string tag1;
            XmlNode tag2 = null;

            if (subdic == null)
            {

                return null;
            }

            // Any element whose high byte is zero (0000-00FF) tries the shared Tagxxxx00xx entry
            // first.
            if ((e & 0xff00) == 0)
            {
                tag1 = "/DicomDictionary/DicomTag/Tagxxxx00xx";
            }
            else
            {
                tag1 = tagroot + g.ToString("X4") + e.ToString("X4");
            }
            tag2 = subdic.SelectSingleNode(tag1);

            if (tag2 != null)
            {
                return tag2;
            }

            tag1 = tagroot + g.ToString("X4") + ((e & 0xff00) >> 8).ToString("X2") + "xx";
            tag2 = subdic.SelectSingleNode(tag1);
            if (tag2 != null)
            {
                return tag2;
            }

            tag1 = tagroot + ((g & 0xff00) >> 8).ToString("X2") + "xx" + e.ToString("X4");
            tag2 = subdic.SelectSingleNode(tag1);
            if (tag2 != null)
            {
                return tag2;
            }

            return tag2;
        }

        #endregion

        #region "Auto Check File transfer syntax"


        /// <summary>
        /// Guesses the syntax of a file without a header from its first element. If the first four
        /// bytes, read little endian, form a dictionary tag, bytes 4 and 5 decide between explicit
        /// and implicit little endian. Otherwise the tag is read big endian and accepted only when
        /// a VR follows, since there is no implicit big result. Example: 08 00 05 00 43 53 gives
        /// ExLittle when the dictionary has (0008,0005).
        /// </summary>
        private int AutoCheck()
        {
            if (raw.Length < 6) return 0;

            DicomData temp = new DicomData();

            temp.Group = raw[0];
            temp.Group += (ushort)(raw[1] << 8);
            temp.Element = raw[2];
            temp.Element += (ushort)(raw[3] << 8);

            // Only the null test matters here. The fields SetParams fills in temp are discarded.
            if (SetParams(temp) != null)
            {
                if (AutoCheckVR(raw[4], raw[5]))
                {
                    return (int)TransferType.ExLittle;
                }
                return (int)TransferType.ImLittle;
            }

            // The same four bytes read high byte first: group from bytes 0-1, element from bytes
            // 2-3.
            temp.Group = raw[1];
            temp.Group += (ushort)(raw[0] << 8);

            temp.Element = raw[3];
            temp.Element += (ushort)(raw[2] << 8);

            if (SetParams(temp) != null)
            {
                if (AutoCheckVR(raw[4], raw[5]))
                {
                    return (int)TransferType.ExBig;
                }
            }
            return 0;
        }


        /// <summary>
        /// Both bytes must be above 0x20, which rules out the zero or small bytes that start many
        /// implicit-VR length fields.
        /// </summary>
        private bool AutoCheckVR(byte t1, byte t2)
        {
            if ((t1 > 0x20) && (t2 > 0x20))
            {
                return true;
            }
            return false;
        }
        #endregion

        /// <summary>
        /// Resets parse state before another file is loaded. Dictionaries, defvr_flag and
        /// TransSyntaxString are kept.
        /// </summary>
        public void Clear()
        {
            //Flameデータ全情報最初から
            raw = null;
            dcm.Clear();
            preamble = null;
            prefix = null;
            //initial value
            vr_flag = (int)TransferType.ExLittle;
            // Same starting values as the constructor, so each file is parsed from the same state.
            vr08_flag = (int)TransferType.ImLittle;
            defchar_flag = (int)DefChar.CharAscii;
            spchar_flag = 0;
            pointer = 0;
            // pixel_flag and tag7fe0_flag are only ever set during a parse, so without this reset
            // one file's values would carry over to the next.
            pixel_flag = 0;
            tag7fe0_flag = 0;
            // Must be empty so that depths in the new file start at 0.
            Sqlength.Clear();
        }
    }
}
