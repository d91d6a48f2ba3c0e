/*
 * Holds ToDicom's shared state and its entry points. OpenDicomFile resets the state with Clear and
 * reads the whole file into raw. CheckFileType tells whether a preamble and prefix are present;
 * Analize and st_start then run and raw is dropped, so dcm and the flags hold all that is kept.
 * Parsing looks every tag up in the dictionaries, so LoadMainDicFile and LoadSubDicFile are needed
 * first. ddvtagToBinarydata goes the other way, turning edited text into value bytes for an
 * element's VR and the file's byte order.
 */
using System;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using System.Text;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Linq;

namespace CreateDicom
{
    public partial class ToDicom
    {
        /// <summary>
        /// Prefixes of XPath queries. A tag key follows as eight hex digits with possible "x"
        /// wildcards, and a UID key as the UID text.
        /// </summary>
        const string tagroot = "/DicomDictionary/DicomTag/Tag", uidroot = "/DicomDictionary/DicomUid/Uid";

        /// <summary>
        /// raw holds the whole file only during OpenDicomFile. preamble and prefix are filled only
        /// when a header is read.
        /// </summary>
        private byte[] raw, preamble, prefix;

        /// <summary>
        /// Places a uint and a float over the same four bytes, converting between a float and its
        /// bit pattern in both directions.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        private struct Union32
        {
            [FieldOffset(0)]
            public uint uc;
            [FieldOffset(0)]
            public float fl;
        }

        /// <summary>
        /// The same overlay for a ulong and a double over eight bytes.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        private struct Union64
        {
            [FieldOffset(0)]
            public ulong uc;
            [FieldOffset(0)]
            public double fl;
        }

        /// <summary>
        /// vr_flag picks the reader and byte order: 0 none, 1 implicit little, 2 explicit little, 3
        /// explicit big. vr08_flag keeps the syntax of the groups other than 2: the one the transfer
        /// syntax gives, or the one chosen for a file without a header. defvr_flag 256 means detect
        /// automatically.
        /// </summary>
        private int vr08_flag, vr_flag, defvr_flag, defchar_flag, spchar_flag,pixel_flag;
        private int pointer;    //現在の読み込み位置のインデックス
        //デフォルトのインプリクシットVRなら０
        //1.2.840.10008.1.2なら１
        //1.2.840.10008.1.2.1なら２
        //1.2.840.10008.1.2.2なら３
        public List<DicomData> dcm;

        /// <summary>
        /// Raw transfer syntax UID text from (0002,0010), NUL padding included. It holds "xxx" from
        /// the constructor until a header is read.
        /// </summary>
        private String TransSyntaxString;

        /// <summary>
        /// defor_flag is checked before AutoVR_selected runs. defor_flag_keikoku decides whether
        /// SelectedVR shows a message for tags it cannot resolve.
        /// </summary>
        private bool defor_flag, defor_flag_keikoku;

        public List<string> es, ws; //エラーとワーニング

        /// <summary>
        /// Set on every ConvData call and read by RetOB2, RetUnkown2 and StopTagTest.
        /// </summary>
        private Outputparameters op;
        /// <summary>
        /// Set by sq_start when an element opens a sequence and cleared by the next sq_check, which
        /// uses it to spare the length just pushed.
        /// </summary>
        private bool sqflag = false;
        /// <summary>
        /// Set to 1 by ReadExLittle once group 7FE0 appears. From then on item headers are read
        /// with their value bytes, and ConvData shows top-level "--" elements as bytes.
        /// </summary>
        private int tag7fe0_flag;
        /// <summary>
        /// Both dictionaries start empty, so before loading every lookup finds no node and
        /// SetParams leaves elements unchanged.
        /// </summary>
        public ToDicom()
        {
            raw = null;
            maindic = new XmlDocument();
            subdic = new XmlDocument();
            dcm = new List<DicomData>();
            preamble = null;
            prefix = null;
            //initial value
            vr_flag = (int)TransferType.ExLittle;
            defvr_flag = (int)TransferType.Auto;
            vr08_flag = (int)TransferType.ImLittle;
            defchar_flag = (int)DefChar.CharAscii;
            spchar_flag = 0;
            pointer = 0;
            pixel_flag = 0;
            Sqlength.Clear();
            TransSyntaxString = "xxx";

            defor_flag = false;
            defor_flag_keikoku = false;

            es = null;
            ws = null;
        }

        /// <summary>
        /// Sets the character set that RetLO starts from. OpenDicomFile calls Clear, which resets
        /// it to CharAscii, and SetCharset replaces it when a file has (0008,0005), so a value set
        /// before opening does not survive.
        /// </summary>
        public int DefCharFlag
        {
            set
            {
                defchar_flag = value;
            }
        }

        /// <summary>
        /// The data set's syntax: the value Set_vr_flag gave from the header, or the value DefVR or
        /// AutoCheck gave for a file without one.
        /// </summary>
        public int transferFlag
        {
            get
            {
                return vr08_flag;
            }
        }


        public bool Def_or_flag_Keikoku
        {
            get
            {
                return defor_flag_keikoku;
            }
            set
            {
                defor_flag_keikoku = value;
            }
        }

        public bool Def_or_flag
        {
            get
            {
                return defor_flag;
            }
            set
            {
                defor_flag = value;
            }

        }

        public string VrUidString
        {
            get
            {
                return TransSyntaxString;
            }
        }

        /// <summary>
        /// Looks the stored UID up in the main dictionary, with NUL padding trimmed. It returns the
        /// Japanese description, else the English one, else the fixed fallback text.
        /// </summary>
        public string VrString
        {
            get
            {
                XmlNode node = null, attr_node = null;
  
                if (maindic == null)
                {
                    return "不明";
                }

                string xpath = uidroot + TransSyntaxString.TrimEnd('\0');

                node = maindic.SelectSingleNode(xpath);

                if (node == null)
                {
                    return "不明";
                }
                string retstrjpn = "", retstreng = "";
                var attr = node.Attributes["ExpJPN"];
                attr_node = attr;

                if (attr != null)
                {
                    retstrjpn = attr_node.Value;
                }

                attr = node.Attributes["ExpENG"];
                attr_node = attr;
                if (attr != null)
                {
                    retstreng = attr_node.Value;
                }

                if (retstrjpn == "" && retstreng == "")
                {
                    return "不明";
                }

                return retstrjpn != "" ? retstrjpn : retstreng;


            }
        }


        /// <summary>
        /// Analize, SetCharset02 and ConvData all overwrite vr_flag, so a value set here lasts only
        /// until the next of those calls.
        /// </summary>
        public int VrFlag
        {
            get
            {
                return vr_flag;
            }
            set
            {
                vr_flag = value;
            }
            
        }


        public int Vr08Flag
        {
            get
            {
                return vr08_flag;
            }
            set
            {
                vr08_flag = value;
            }
        }

        public DicomData this[int index]
        {
            get
            {
                return dcm[index];
            }
            set
            {
                dcm[index] = value;
            }
        }

        public byte[] Preamble
        {
            get
            {
                return preamble;
            }
        }

        public byte[] Prefix
        {
            get
            {
                return prefix;
            }
        }

        /// <summary>
        /// Load errors are shown in a message box and not rethrown. The caller learns of a failed
        /// load only through lookups that find nothing.
        /// </summary>
        public void LoadMainDicFile(string filename)
        {
            try
            {
                maindic.Load(filename);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        public void LoadSubDicFile(string filename)
        {
            try
            {
                subdic.Load(filename);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Returns the AnalizeType from CheckFileType, or 0xffff when the file could not be read.
        /// In that case raw is null and nothing is parsed.
        /// </summary>
        public int OpenDicomFile(string filename)
        {
            

            Clear();

            FileStream fs = null;
            BinaryReader br = null;

            int type = 0xffff;

            try
            {
                
                fs = new FileStream(filename, FileMode.Open, FileAccess.Read);

                int filelength = (int)fs.Length;
                raw = new byte[filelength];

                br = new BinaryReader(fs);

                raw = br.ReadBytes(filelength);
                type = CheckFileType();

            }
            catch (Exception e)
            {
                MessageBox.Show("エラー0001：" + e.Message + "\n" + e.Source);
                raw = null;
            }
            finally
            {
                if (br != null)
                {
                    br.Close();
                }
                if (fs != null)
                {
                    fs.Close();
                }
            }
            

            if (raw != null)
            {
                // Only reached when the file was read. st_start needs the finished dcm, so it runs
                // after Analize.
                Analize(type);
                st_start();
            }

            // Each element's value was copied into its own Data array, so raw is not needed after
            // parsing.
            raw = null;

            return type;
        }

        /// <summary>
        /// A file longer than 132 bytes whose bytes 128-131 hold the expected prefix gets
        /// ReadHeader. Anything else, shorter files included, gets ReadNone and is parsed from byte
        /// 0.
        /// </summary>
        private int CheckFileType()
        {
            int offset = 128;
            if (raw.Length > offset + 4)
            {
                if (raw[offset] == 0x44 && raw[offset + 1] == 0x49 && raw[offset + 2] == 0x43 && raw[offset + 3] == 0x4d)
                {
                    return (int)AnalizeType.ReadHeader;
                }
            }
            return (int)AnalizeType.ReadNone;
        }

        /// <summary>
        /// Reads a whole file into one array, sized from the length FileInfo reports.
        /// </summary>
        public byte[] ddvtagToFiledata(string filename)
        {
            FileInfo finfo = new FileInfo(filename);
            using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read))
            {
                using (BinaryReader br = new BinaryReader(fs))
                {
                    return br.ReadBytes((int)finfo.Length);
                }
            }
        }

        /// <summary>
        /// Encodes edited text for dcm[index] according to its VR, and flag is passed on to the
        /// text encoder. OF shares the FL encoder. SQ, unlisted VRs and the "or" alternatives give
        /// null.
        /// </summary>
        public byte[] ddvtagToBinarydata(int index, string data, int flag)
        {
            byte[] bin = null;

            switch (dcm[index].Vr)
            {

                case "AE"://Application Entity
                case "AS"://Age String
                case "CS"://Code String
                case "DA"://Date String
                case "DS"://Decimal String
                case "DT"://Date Time
                case "IS"://Integer String
                case "TM"://Time String
                case "UI"://Unique Identifier
                case "LO"://Long String
                case "LT"://Long Text
                case "PN"://Person Name
                case "SH"://Short String
                case "ST"://Short Text
                case "UT"://Unlimited Text
                    bin = RetBinASCII_UNICODE(index, data, flag);
                    break;
                case "US"://Unsigned Short(2byte)
                    bin = RetBinUS(index, data);
                    break;

                case "SS"://Signed Short(2byte)
                    bin = RetBinSS(index, data);
                    break;

                case "SL"://Signed Long(4byte)
                    bin = RetBinSL(index, data);
                    break;

                case "UL"://Unsigned Long(4byte)
                    bin = RetBinUL(index, data);
                    break;

                case "OF"://Other Float
                case "FL"://Single Float(4byte)
                    bin = RetBinFL(index, data);
                    break;

                case "FD"://Double Float(8byte)
                    bin = RetBinFD(index, data);
                    break;


                case "AT"://Attribute Tag
                    bin = RetBinAT(index, data);
                    break;

                case "OB"://Other Byte
                    bin = RetBinOB(index, data);
                    break;

                case "OW"://Other Word
                    bin = RetBinOW(index, data);
                    break;

                default:
                    bin = null;
                    break;
            }
            return bin;
        }

        /// <summary>
        /// 可視文字のみ（AE, AS, CS, DA, DS, IS, TM, UIでバイナリ情報なし）だと扱いが面倒のでとりあえず汎用コードにしている。
        /// 例外処理はないので入力チェック用プログラムの入力内容と整合性をとること。
        /// </summary>
        /// <param name="index"></param>
        /// <param name="data"></param>
        /// <param name="flag"></param>
        /// <returns></returns>
        private byte[] RetBinASCII_UNICODE(int index, string data, int flag)
        {
            byte[] bin = null;
            List<byte> l = new List<byte>();

            // flag 1 writes the text as UTF-8. flag 0 converts it through code page 932 and then
            // to escape-sequence form. Any other flag yields an empty array.
            if (flag == 1)
            {
                //UNICODE文字列取得
                byte[] unicodestring = UTF8Encoding.UTF8.GetBytes(data);
                for (int i = 0; i < unicodestring.Length; i++)
                {
                    l.Add(unicodestring[i]);
                }
            }
            else if (flag == 0)
            {
                //SHIFT_JISからJISに
                bin = Encoding.GetEncoding(932).GetBytes(data);
                // nowcode holds the current code set and starts at 1, so text that begins with
                // single-byte characters gets no leading escape. Each change writes ESC and two
                // bytes, the same escapes RetLO recognises.
                int nowcode = 1;
                int nextcode = 1;
                for (int i = 0; i < bin.Length; )
                {
                    // Shift_JIS bytes outside ASCII (control codes such as tab, CR and LF included)
                    // and half-width katakana are taken as the lead byte of a two-byte character.
                    if (bin[i] < 0x80)
                    {
                        nextcode = 1;
                    }
                    else if (bin[i] >= 0xa1 && bin[i] <= 0xdf)
                    {
                        nextcode = 2;
                    }
                    else
                    {
                        nextcode = 16;
                    }

                    if (nowcode != nextcode)
                    {
                        l.Add((byte)SpChar.esc);
                        switch (nextcode)
                        {
                            case 1:
                                l.Add(0x28);
                                l.Add(0x42);
                                break;
                            case 2:
                                l.Add(0x29);
                                l.Add(0x49);
                                break;
                            case 16:
                                l.Add(0x24);
                                l.Add(0x42);
                                break;
                        }
                        nowcode = nextcode;
                    }

                    switch (nowcode)
                    {
                        case 1:
                        case 2:
                            l.Add(bin[i]);
                            i++;
                            break;
                        case 16:
                            // A double-byte character is converted by sjis2jis and written as two
                            // bytes, and i moves past both.
                            byte[] buf = { bin[i], bin[i + 1] };
                            byte[] jis = sjis2jis(buf);
                            l.AddRange(jis);
                            i = i + 2;
                            break;
                    }
                }
                // When the text ends in another code set, a closing escape returns to code 1.
                if (nowcode != 1)
                {
                    l.Add((byte)SpChar.esc);
                    l.Add(0x28);
                    l.Add(0x42);
                }
            }

            //全部の文字列を読み終わったら奇数個の場合は末尾にスペースを追加し、偶数にして。
            if (l.Count % 2 != 0)
            {
                l.Add(0x20); //spaece code
            }
            bin = l.ToArray();
            return bin;
        }

        /// <summary>
        /// Converts a Shift_JIS double-byte pair to its JIS pair with byte arithmetic that wraps
        /// around. Example: 88 9F. The lead 0x88 is at most 0x9F, so 0x88-0x71=0x17, doubled 0x2E,
        /// plus 1 gives 0x2F. The trail 0x9F is at least 0x7F, so it drops to 0x9E. That is at
        /// least 0x9E, so the trail becomes 0x21 and the lead 0x30, giving 30 21.
        /// </summary>
        private byte[] sjis2jis(byte[] sjis)
        {
            byte[] jis = new byte[2];

            jis[0] = sjis[0];
            jis[1] = sjis[1];

            if (jis[0] <= 0x9f)
            {
                jis[0] -= 0x71;
            }
            else
            {
                jis[0] -= 0xb1;
            }
            jis[0] *= 2;
            jis[0]++;
            if (jis[1] >= 0x7f)
                jis[1]--;

            if (jis[1] >= 0x9e)
            {
                jis[1] -= (0x9e - 0x21);
                jis[0]++;
            }
            else
            {
                jis[1] -= 0x1f;
            }

            return jis;
        }

        //unsigned long(4Byte)
        private byte[] RetBinUL(int index, string data)
        {
            // lit means big-endian output: group 2 always stays little endian and other groups
            // follow vr08_flag. Text is split on commas, so RetUL's " , " output parses back after
            // Trim, and an entry that fails to parse becomes 0. Example: "16 , 256" gives 10 00 00
            // 00 00 01 00 00.
            bool lit = ((dcm[index].Group != 2) && (vr08_flag == (int)TransferType.ExBig));
            string[] tempArray = data.Split(new char[] { ',' });
            byte[] ret = new byte[(tempArray.Length * 4)];
            for (int i = 0; i < tempArray.Length; i++)
            {
                uint tempuint;
                UInt32.TryParse(tempArray[i].Trim(), out tempuint);
                if (!lit)
                {
                    ret[i * 4 + 0] = (byte)((tempuint & 0x000000ff) >> 0);
                    ret[i * 4 + 1] = (byte)((tempuint & 0x0000ff00) >> 8);
                    ret[i * 4 + 2] = (byte)((tempuint & 0x00ff0000) >> 16);
                    ret[i * 4 + 3] = (byte)((tempuint & 0xff000000) >> 24);
                }
                else
                {
                    ret[i * 4 + 0] = (byte)((tempuint & 0xff000000) >> 24);
                    ret[i * 4 + 1] = (byte)((tempuint & 0x00ff0000) >> 16);
                    ret[i * 4 + 2] = (byte)((tempuint & 0x0000ff00) >> 8);
                    ret[i * 4 + 3] = (byte)((tempuint & 0x000000ff) >> 0);
                }
            }
            return ret;
        }

        //signed long(4Byte)
        private byte[] RetBinSL(int index, string data)
        {
            // Masking an int with 0xff000000 promotes it to long, so a negative value still yields
            // its top byte. Example: -2 gives FE FF FF FF.
            bool lit = (dcm[index].Group != 2) && (vr08_flag == (int)TransferType.ExBig);
            string[] tempArray = data.Split(new char[] { ',' });
            byte[] ret = new byte[(tempArray.Length * 4)];
            for (int i = 0; i < tempArray.Length; i++)
            {
                int tempint;
                Int32.TryParse(tempArray[i].Trim(), out tempint);
                if (!lit)
                {
                    ret[i * 4 + 0] = (byte)((tempint & 0x000000ff) >> 0);
                    ret[i * 4 + 1] = (byte)((tempint & 0x0000ff00) >> 8);
                    ret[i * 4 + 2] = (byte)((tempint & 0x00ff0000) >> 16);
                    ret[i * 4 + 3] = (byte)((tempint & 0xff000000) >> 24);
                }
                else
                {
                    ret[i * 4 + 0] = (byte)((tempint & 0xff000000) >> 24);
                    ret[i * 4 + 1] = (byte)((tempint & 0x00ff0000) >> 16);
                    ret[i * 4 + 2] = (byte)((tempint & 0x0000ff00) >> 8);
                    ret[i * 4 + 3] = (byte)((tempint & 0x000000ff) >> 0);
                }
            }
            return ret;
        }

        //unsigned short(2Byte)
        private byte[] RetBinUS(int index, string data)
        {
            // Example: "256" gives 00 01 little endian and 01 00 big endian.
            bool lit = ((dcm[index].Group != 2) && (vr08_flag == (int)TransferType.ExBig));
            string[] tempArray = data.Split(new char[] { ',' });
            byte[] ret = new byte[tempArray.Length * 2];

            for (int i = 0; i < tempArray.Length; i++)
            {
                ushort tempvalue;
                UInt16.TryParse(tempArray[i].Trim(), out tempvalue);
                if (!lit)
                {
                    ret[i * 2 + 0] = (byte)((tempvalue & 0x00ff) >> 0);
                    ret[i * 2 + 1] = (byte)((tempvalue & 0xff00) >> 8);
                }
                else
                {
                    ret[i * 2 + 0] = (byte)((tempvalue & 0xff00) >> 8);
                    ret[i * 2 + 1] = (byte)((tempvalue & 0x00ff) >> 0);
                }
            }
            return ret;
        }

        //signed shrot(2Byte)
        private byte[] RetBinSS(int index, string data)
        {
            // The short is widened to int for the mask, keeping its two's-complement bytes.
            // Example: -1 gives FF FF.
            bool lit = ((dcm[index].Group != 2) && (vr08_flag == (int)TransferType.ExBig));
            string[] tempArray = data.Split(new char[] { ',' });
            byte[] ret = new byte[tempArray.Length * 2];

            for (int i = 0; i < tempArray.Length; i++)
            {
                short tempvalue;
                Int16.TryParse(tempArray[i].Trim(), out tempvalue);
                if (!lit)
                {
                    ret[i * 2 + 0] = (byte)((tempvalue & 0x00ff) >> 0);
                    ret[i * 2 + 1] = (byte)((tempvalue & 0xff00) >> 8);
                }
                else
                {
                    ret[i * 2 + 0] = (byte)((tempvalue & 0xff00) >> 8);
                    ret[i * 2 + 1] = (byte)((tempvalue & 0x00ff) >> 0);
                }
            }
            return ret;
        }

        //single float(4Byte)
        private byte[] RetBinFL(int index, string data)
        {
            // Parses into Union32's float and writes the bytes of the uint that overlaps it, the
            // reverse of RetFL. Example: "1" gives 00 00 80 3F little endian.
            bool lit = ((dcm[index].Group != 2) && (vr08_flag == (int)TransferType.ExBig));
            string[] tempArray = data.Split(new char[] { ',' });
            byte[] ret = new byte[4 * tempArray.Length];

            int i;
            Union32 temp = new Union32();

            for (i = 0; i < tempArray.Length; i++)
            {
                temp.uc = 0;
                float.TryParse(tempArray[i].Trim(), out temp.fl);

                if (!lit)
                {
                    ret[i * 4 + 0] = (byte)((temp.uc & 0x000000ff) >> 0);
                    ret[i * 4 + 1] = (byte)((temp.uc & 0x0000ff00) >> 8);
                    ret[i * 4 + 2] = (byte)((temp.uc & 0x00ff0000) >> 16);
                    ret[i * 4 + 3] = (byte)((temp.uc & 0xff000000) >> 24);
                }
                else
                {
                    ret[i * 4 + 0] = (byte)((temp.uc & 0xff000000) >> 24);
                    ret[i * 4 + 1] = (byte)((temp.uc & 0x00ff0000) >> 16);
                    ret[i * 4 + 2] = (byte)((temp.uc & 0x0000ff00) >> 8);
                    ret[i * 4 + 3] = (byte)((temp.uc & 0x000000ff) >> 0);
                }
            }
            return ret;
        }

        //double float(8Byte)
        private byte[] RetBinFD(int index, string data)
        {
            // The same as RetBinFL, through Union64 and eight bytes.
            bool lit = ((dcm[index].Group != 2) && (vr08_flag == (int)TransferType.ExBig));
            string[] tempArray = data.Split(new char[] { ',' });
            byte[] ret = new byte[8 * tempArray.Length];

            int i;
            Union64 temp = new Union64();
            for (i = 0; i < tempArray.Length; i++)
            {
                temp.uc = 0x0;

                double.TryParse(tempArray[i].Trim(), out temp.fl);

                if (!lit)
                {
                    ret[i * 8 + 0] = (byte)((temp.uc & 0x00000000000000ff) >> 0);
                    ret[i * 8 + 1] = (byte)((temp.uc & 0x000000000000ff00) >> 8);
                    ret[i * 8 + 2] = (byte)((temp.uc & 0x0000000000ff0000) >> 16);
                    ret[i * 8 + 3] = (byte)((temp.uc & 0x00000000ff000000) >> 24);

                    ret[i * 8 + 4] = (byte)((temp.uc & 0x000000ff00000000) >> 32);
                    ret[i * 8 + 5] = (byte)((temp.uc & 0x0000ff0000000000) >> 40);
                    ret[i * 8 + 6] = (byte)((temp.uc & 0x00ff000000000000) >> 48);
                    ret[i * 8 + 7] = (byte)((temp.uc & 0xff00000000000000) >> 56);
                }
                else
                {
                    ret[i * 8 + 0] = (byte)((temp.uc & 0xff00000000000000) >> 56);
                    ret[i * 8 + 1] = (byte)((temp.uc & 0x00ff000000000000) >> 48);
                    ret[i * 8 + 2] = (byte)((temp.uc & 0x0000ff0000000000) >> 40);
                    ret[i * 8 + 3] = (byte)((temp.uc & 0x000000ff00000000) >> 32);

                    ret[i * 8 + 4] = (byte)((temp.uc & 0x00000000ff000000) >> 24);
                    ret[i * 8 + 5] = (byte)((temp.uc & 0x0000000000ff0000) >> 16);
                    ret[i * 8 + 6] = (byte)((temp.uc & 0x000000000000ff00) >> 8);
                    ret[i * 8 + 7] = (byte)((temp.uc & 0x00000000000000ff) >> 0);
                }
            }
            return ret;
        }

        //attribute tag(Group,Element)
        private byte[] RetBinAT(int index, string data)
        {
            // Every run of four hex digits is a number, and the numbers pair up as group then
            // element. So "(0028,0010)", as RetAT shows it, parses back, and "00280010" does too.
            // With an odd count the last number is dropped.
            bool lit = ((dcm[index].Group != 2) && (vr08_flag == (int)TransferType.ExBig));
            Regex reg = new Regex(@"[0-9a-fA-F]{4}");

            MatchCollection mc = reg.Matches(data);

            byte[] ret = new byte[4 * (mc.Count / 2)];

            for (int i = 0; i < (mc.Count / 2); i++)
            {
                ushort group = UInt16.Parse(mc[i * 2].Value.Trim(), System.Globalization.NumberStyles.AllowHexSpecifier);
                ushort element = UInt16.Parse(mc[i * 2 + 1].Value.Trim(), System.Globalization.NumberStyles.AllowHexSpecifier);
                if (!lit)
                {
                    ret[i * 4 + 0] = (byte)((group & 0x00ff) >> 0);
                    ret[i * 4 + 1] = (byte)((group & 0xff00) >> 8);
                    ret[i * 4 + 2] = (byte)((element & 0x00ff) >> 0);
                    ret[i * 4 + 3] = (byte)((element & 0xff00) >> 8);
                }
                else
                {
                    ret[i * 4 + 0] = (byte)((group & 0xff00) >> 8);
                    ret[i * 4 + 1] = (byte)((group & 0x00ff) >> 0);
                    ret[i * 4 + 2] = (byte)((element & 0xff00) >> 8);
                    ret[i * 4 + 3] = (byte)((element & 0x00ff) >> 0);
                }
            }
            return ret;
        }

        //other byte
        private byte[] RetBinOB(int index, string data)
        {
            // Each comma-separated entry is read as hex, the form RetOB shows, and an entry that
            // fails to parse becomes 0. Byte order does not apply.
            string[] tempArray = data.Split(new char[] { ',' });
            byte[] ret = new byte[tempArray.Length];
            for (int i = 0; i < tempArray.Length; i++)
            {
                byte tempvalue;
                Byte.TryParse(tempArray[i].Trim(), System.Globalization.NumberStyles.AllowHexSpecifier, null, out tempvalue);
                ret[i] = tempvalue;
            }

            return ret;
        }

        //other word
        private byte[] RetBinOW(int index, string data)
        {
            // Entries are hex words. Example: "1A2B" gives 2B 1A little endian or 1A 2B big
            // endian.
            bool lit = ((dcm[index].Group != 2) && (vr08_flag == (int)TransferType.ExBig));
            string[] tempArray = data.Split(new char[] { ',' });
            byte[] ret = new byte[tempArray.Length * 2];
            for (int i = 0; i < tempArray.Length; i++)
            {
                UInt16 tempvalue;
                UInt16.TryParse(tempArray[i].Trim(), System.Globalization.NumberStyles.AllowHexSpecifier, null, out tempvalue);
                if (!lit)
                {
                    ret[i * 2 + 0] = (byte)((tempvalue & 0x00ff) >> 0);
                    ret[i * 2 + 1] = (byte)((tempvalue & 0xff00) >> 8);
                }
                else
                {
                    ret[i * 2 + 0] = (byte)((tempvalue & 0xff00) >> 8);
                    ret[i * 2 + 1] = (byte)((tempvalue & 0x00ff) >> 0);
                }
            }

            return ret;
        }
    }
}
