/*
 * Turns one element of dcm into text for display or output. ConvData picks a formatter by VR
 * through the RetString delegate. First it sets vr_flag to explicit little for group 2 and to
 * vr08_flag otherwise, because the numeric formatters swap bytes only when vr_flag is explicit
 * big. Numbers are decoded in fixed-size units joined by " , ". Text is copied byte by byte or
 * decoded with escape-sequence switching, and binary values appear as hex, ASCII or a length
 * placeholder, limited by obDisplength or by the Outputparameters given.
 */
using System;
using System.Text;

namespace CreateDicom
{
    public partial class ToDicom
    {
        /// <summary>
        /// Signature shared by all formatters: each takes a dcm index and reads everything else
        /// from fields.
        /// </summary>
        delegate string RetString(int index);

        /// <summary>
        /// 画面表示用の短い形式
        /// </summary>
        public string ConvData(int index)
        {
            return ConvData(index, null);
        }

        /// <summary>
        /// t_op is stored in op for RetOB2, RetUnkown2 and StopTagTest, and null selects the short
        /// forms RetOB and RetUnkown. Each call overwrites vr_flag, which the readers also use.
        /// </summary>
        public string ConvData(int index, Outputparameters t_op)
        {
            RetString rs = null;
            op = t_op;

            if (dcm[index].Group == 2)
            {
                vr_flag = (int)TransferType.ExLittle;
            }
            else
            {
                vr_flag = vr08_flag;
            }

            switch (dcm[index].Vr)
            {
                case "AE":
                case "AS":
                case "CS":
                case "DA":
                case "DS":
                case "DT":
                case "IS":
                case "TM":
                case "UI":
                    rs = new RetString(RetCS);
                    break;

                case "OB":
                case "OW":
                case "OB or OW":
                case "OW or OB":
                case "US or SS or OW":
                case "OF":
                    // Binary VRs of undefined length, such as encapsulated pixel data, have no
                    // value of their own and show as empty, like sequences.
                    if (dcm[index].Length == 0xffffffff)
                    {
                        rs = new RetString(RetSQ);
                    }
                    else if (op == null)
                    {
                        rs = new RetString(RetOB);
                    }
                    else
                    {
                        rs = new RetString(RetOB2);
                    }
                    break;

                case "LO":
                case "LT":
                case "PN":
                case "SH":
                case "ST":
                case "UT":
                    rs = new RetString(RetLO);
                    break;

                case "US":
                    rs = new RetString(RetUS);
                    break;

                case "SS":
                    rs = new RetString(RetSS);
                    break;

                // pixel_flag, taken from (0028,0103) during parsing, decides the sign of this
                // ambiguous VR for the whole file.
                case "US or SS":
                    if (pixel_flag != 0)
                    {
                        rs = new RetString(RetSS);
                    }
                    else
                    {
                        rs = new RetString(RetUS);
                    }
                    break;

                case "AT":
                    rs = new RetString(RetAT);
                    break;

                case "FL":
                    rs = new RetString(RetFL);
                    break;

                case "FD":
                    rs = new RetString(RetFD);
                    break;

                case "SL":
                    rs = new RetString(RetSL);
                    break;

                case "UL":
                    rs = new RetString(RetUL);
                    break;

                case "SQ":
                    rs = new RetString(RetSQ);
                    break;

                case "--":
                    // An item or delimiter read before pixel data, or one inside a sequence, has
                    // no value and shows empty. A top-level one read after pixel data is a
                    // fragment, and its bytes are shown.
                    if (tag7fe0_flag == 0 || dcm[index].SqDepth != 0)
                    {
                        rs = new RetString(RetSQ);
                    }
                    else if (op == null)
                    {
                        rs = new RetString(RetOB);
                    }
                    else
                    {
                        rs = new RetString(RetOB2);
                    }
                    break;

                // Any VR not listed, UN among them, shows as unknown, or as bytes through
                // RetUnkown2 when op allows it.
                default:
                    if (op != null)
                    {
                        rs = new RetString(RetUnkown2);
                    }
                    else
                    {
                        rs = new RetString(RetUnkown);
                    }
                    break;
            }

            return rs(index);
        }

        private string RetSQ(int index)
        {
            return "";
        }

        private string RetUnkown(int index)
        {
            return "(unknown data...)";
        }

        /// <summary>
        /// Builds each 4-byte unit into Union32's uint, reversing the unit first for explicit big.
        /// Because the float shares the same bits, it is shown exactly as stored. Example: bytes 00
        /// 00 80 3F give 0x3F800000, shown as 1.
        /// </summary>
        private string RetFL(int index)
        {
            byte[] temp = new byte[4];
            string ret = "";
            Union32 temp2;
            int i;
            for (i = 0; i < dcm[index].Length; i += 4)
            {
                if (i > 0)
                {
                    ret += " , ";
                }
                temp[0] = dcm[index].Data[i + 0];
                temp[1] = dcm[index].Data[i + 1];
                temp[2] = dcm[index].Data[i + 2];
                temp[3] = dcm[index].Data[i + 3];

                if (vr_flag == (int)TransferType.ExBig)//big endian
                {
                    byte buf = temp[0];

                    temp[0] = temp[3];
                    temp[3] = buf;

                    buf = temp[2];
                    temp[2] = temp[1];
                    temp[1] = buf;
                }

                // Assigning fl satisfies definite assignment before fl is read below; the writes
                // to uc then replace its bits.
                temp2.fl = 0f;
                temp2.uc = temp[0];
                temp2.uc += (uint)(temp[1] << 8);
                temp2.uc += (uint)(temp[2] << 16);
                temp2.uc += (uint)(temp[3] << 24);

                ret += temp2.fl.ToString("g");
            }

            return ret;
        }

        /// <summary>
        /// Works like RetFL with 8-byte units and Union64, and explicit big reverses all eight
        /// bytes. Example: 00 00 00 00 00 00 F0 3F gives 1.
        /// </summary>
        private string RetFD(int index)
        {
            byte[] temp = new byte[8];
            string ret = "";
            Union64 temp2;
            int i, j;
            byte buf;
            for (i = 0; i < dcm[index].Length; i += 8)
            {
                if (i > 0)
                {
                    ret += " , ";
                }
                for (j = 0; j < 8; j++)
                {
                    temp[j] = dcm[index].Data[i + j];
                }

                if (vr_flag == (int)TransferType.ExBig)//big endian
                {
                    buf = temp[0];
                    temp[0] = temp[7];
                    temp[7] = buf;

                    buf = temp[1];
                    temp[1] = temp[6];
                    temp[6] = buf;

                    buf = temp[2];
                    temp[2] = temp[5];
                    temp[5] = buf;

                    buf = temp[3];
                    temp[3] = temp[4];
                    temp[4] = buf;
                }

                temp2.fl = 0d;
                temp2.uc = temp[0];
                temp2.uc += (ulong)temp[1] << 8;
                temp2.uc += (ulong)temp[2] << 16;
                temp2.uc += (ulong)temp[3] << 24;
                temp2.uc += (ulong)temp[4] << 32;
                temp2.uc += (ulong)temp[5] << 40;
                temp2.uc += (ulong)temp[6] << 48;
                temp2.uc += (ulong)temp[7] << 56;

                ret += temp2.fl.ToString("g");
            }

            return ret;
        }

        /// <summary>
        /// The shifts are done in int, so a top byte of 0x80 or more makes the result negative.
        /// Example: FE FF FF FF gives -2.
        /// </summary>
        private string RetSL(int index)
        {
            byte[] temp = new byte[4];
            string ret = "";
            int i;
            for (i = 0; i < dcm[index].Length; i += 4)
            {
                if (i > 0)
                {
                    ret += " , ";
                }
                temp[0] = dcm[index].Data[i + 0];
                temp[1] = dcm[index].Data[i + 1];
                temp[2] = dcm[index].Data[i + 2];
                temp[3] = dcm[index].Data[i + 3];

                if (vr_flag == (int)TransferType.ExBig)//big endian
                {
                    byte buf = temp[0];
                    temp[0] = temp[3];
                    temp[3] = buf;

                    buf = temp[2];
                    temp[2] = temp[1];
                    temp[1] = buf;
                }
                int temp2 = temp[0];

                temp2 += temp[1] << 8;
                temp2 += temp[2] << 16;
                temp2 += temp[3] << 24;

                ret += temp2.ToString();
            }

            return ret;
        }

        /// <summary>
        /// The same assembly into a uint, so the result is never negative. Example: 10 00 00 00
        /// gives 16.
        /// </summary>
        private string RetUL(int index)
        {
            byte[] temp = new byte[4];
            string ret = "";
            uint temp2;
            int i;
            for (i = 0; i < dcm[index].Length; i += 4)
            {
                if (i > 0)
                {
                    ret += " , ";
                }
                temp[0] = dcm[index].Data[i + 0];
                temp[1] = dcm[index].Data[i + 1];
                temp[2] = dcm[index].Data[i + 2];
                temp[3] = dcm[index].Data[i + 3];

                if (vr_flag == (int)TransferType.ExBig)//big endian
                {
                    byte buf = temp[0];
                    temp[0] = temp[3];
                    temp[3] = buf;

                    buf = temp[2];
                    temp[2] = temp[1];
                    temp[1] = buf;
                }
                temp2 = temp[0];
                temp2 += (uint)(temp[1] << 8);
                temp2 += (uint)(temp[2] << 16);
                temp2 += (uint)(temp[3] << 24);

                ret += temp2.ToString();
            }

            return ret;
        }

        /// <summary>
        /// Each 4-byte unit is a two-byte group and a two-byte element. For explicit big each half
        /// is swapped separately, not the whole unit. Example: bytes 28 00 10 00 show as
        /// (0028,0010).
        /// </summary>
        private string RetAT(int index)
        {
            byte[] temp = new byte[4];
            string ret = "";
            uint temp2;
            int i;
            for (i = 0; i < dcm[index].Length; i += 4)
            {
                if (i > 0)
                {
                    ret += " , ";
                }
                temp[0] = dcm[index].Data[i + 0];
                temp[1] = dcm[index].Data[i + 1];
                temp[2] = dcm[index].Data[i + 2];
                temp[3] = dcm[index].Data[i + 3];

                if (vr_flag == (int)TransferType.ExBig)//big endian
                {
                    byte buf = temp[0];
                    temp[0] = temp[1];
                    temp[1] = buf;

                    buf = temp[2];
                    temp[2] = temp[3];
                    temp[3] = buf;
                }
                temp2 = temp[0];
                temp2 += (uint)(temp[1] << 8);
                ret += "(" + temp2.ToString("X4") + ",";

                temp2 = temp[2];
                temp2 += (uint)(temp[3] << 8);
                ret += temp2.ToString("X4") + ")";
            }

            return ret;
        }

        /// <summary>
        /// G00280106 also calls this while parsing, when vr_flag holds the reader's syntax.
        /// Example: bytes 00 01 give 256 little endian and 1 explicit big.
        /// </summary>
        private string RetUS(int index)
        {
            byte[] temp = new byte[2];
            string ret = "";
            ushort temp2;
            int i;

            for (i = 0; i < dcm[index].Length; i += 2)
            {
                if (i > 0)
                {
                    ret += " , ";
                }
                temp[0] = dcm[index].Data[i + 0];
                temp[1] = dcm[index].Data[i + 1];

                if (vr_flag == (int)TransferType.ExBig)//big endian
                {
                    byte buf = temp[0];
                    temp[0] = temp[1];
                    temp[1] = buf;
                }
                temp2 = temp[0];
                temp2 += (ushort)(temp[1] << 8);

                ret += temp2.ToString();
            }

            return ret;
        }

        /// <summary>
        /// The high byte is shifted as an int and cast to short, so it wraps. Example: FF FF gives
        /// 255 + (-256) = -1.
        /// </summary>
        private string RetSS(int index)
        {
            byte[] temp = new byte[2];
            string ret = "";
            short temp2;
            int i;

            for (i = 0; i < dcm[index].Length; i += 2)
            {
                if (i > 0)
                {
                    ret += " , ";
                }
                temp[0] = dcm[index].Data[i + 0];
                temp[1] = dcm[index].Data[i + 1];

                if (vr_flag == (int)TransferType.ExBig)//big endian
                {
                    byte buf = temp[0];
                    temp[0] = temp[1];
                    temp[1] = buf;
                }
                temp2 = temp[0];
                temp2 += (short)(temp[1] << 8);

                ret += temp2.ToString();
            }

            return ret;
        }

        /// <summary>
        /// Each byte becomes the char with the same code, with no character set applied, so padding
        /// stays in the text.
        /// </summary>
        private string RetCS(int index)
        {
            char[] temp = new char[dcm[index].Data.Length];

            for (int i = 0; i < dcm[index].Data.Length; i++)
            {
                temp[i] = (char)dcm[index].Data[i];
            }

            return new string(temp, 0, dcm[index].Data.Length);
        }

        /// <summary>
        /// Splits the value into runs between ESC bytes and decodes each run with the encoding
        /// chosen by the last recognised escape, starting from defchar_flag. A three-byte escape is
        /// skipped even when it is not recognised; then the current encoding stays. An ESC with
        /// fewer than three bytes after it is decoded as part of the run.
        /// </summary>
        private string RetLO(int index)
        {
            sbyte[] temp = new sbyte[dcm[index].Data.Length];

            Buffer.BlockCopy(dcm[index].Data, 0, temp, 0, dcm[index].Data.Length);

            Encoding enc = null;

            string output = "";
            int startindex = 0, lastindex = 0;
            int spflag = defchar_flag;

            for (int i = 0; i < dcm[index].Data.Length; i++)
            {
                if (dcm[index].Data[i] == (byte)SpChar.esc)
                {
                    if ((dcm[index].Data.Length - i) >= 3)
                    {
                        if (dcm[index].Data[i + 1] == 0x28 && dcm[index].Data[i + 2] == 0x42)
                        {
                            spflag = (int)DefChar.CharAscii;
                        }
                        else if (dcm[index].Data[i + 1] == 0x24 && dcm[index].Data[i + 2] == 0x42)
                        {
                            spflag = (int)DefChar.CharJis;
                        }
                        else if (dcm[index].Data[i + 1] == 0x29 && dcm[index].Data[i + 2] == 0x49)
                        {
                            spflag = (int)DefChar.CharKana;
                        }
                        else if (dcm[index].Data[i + 1] == 0x2d && dcm[index].Data[i + 2] == 0x41)//ISO 8859-1
                        {
                            spflag = (int)DefChar.CharRatin1;
                        }
                        i += 3;
                    }
                }
                // A value that ends in an escape sequence leaves nothing more to decode.
                if (i >= dcm[index].Data.Length) break;
                startindex = i;
                i++;

                // The run extends to just before the next ESC or to the end of the value.
                for (; i < dcm[index].Data.Length; i++)
                {
                    if (dcm[index].Data[i] == (byte)SpChar.esc)
                    {
                        break;
                    }
                }
                lastindex = (i - 1);

                switch (spflag)
                {
                    case (int)DefChar.CharAscii://JIS X 0201-1976 Code for Information Interchange
                        enc = Encoding.GetEncoding(20127);

                        break;
                    case (int)DefChar.CharKana://JIS X 0201-1976 Code for Information Interchange including hankaku kana(有効にして置くと１バイト類は自動で振り分けてくれそう)
                        enc = Encoding.GetEncoding(50222);

                        break;
                    case (int)DefChar.CharRatin1://ISO 8859-1とする。
                        enc = Encoding.GetEncoding("iso-8859-1");

                        break;

                    case (int)DefChar.CharUnicode://Unicode UTF-8
                        enc = Encoding.UTF8;

                        break;

                    case (int)DefChar.CharJis://JIS X 0208-1990　漢字
                        // The run is moved back to include its escape sequence, which this
                        // stateful encoding needs in order to read the double-byte text.
                        startindex -= 3;
                        enc = Encoding.GetEncoding(50220);

                        break;

                    default:
                        enc = Encoding.GetEncoding(20127);
                        break;
                }
                byte[] slice = new byte[(lastindex - startindex) + 1];

                Buffer.BlockCopy(dcm[index].Data, startindex, slice, 0, (lastindex - startindex) + 1);

                // Steps back so that the outer loop's i++ lands on the ESC that ended the run, or
                // ends the loop at the end of the value.
                i--;
                output += enc.GetString(slice);
            }
            
            return output;
        }

        /// <summary>
        /// Values of at most obDisplength bytes are listed in hex, and longer ones only give their
        /// length. Example: 01 02 0A shows as "01 , 02 , 0A".
        /// </summary>
        private string RetOB(int index)
        {
            if (dcm[index].Length <= obDisplength)
            {
                string ret = "";
                for (int i = 0; i < dcm[index].Length; i++)
                {
                    if (i > 0)
                    {
                        ret += " , ";
                    }
                    ret += dcm[index].Data[i].ToString("X02");
                }
                return ret;
            }
            else
            {
                return "(" + dcm[index].Length.ToString() + "bytes data...)";
            }
        }

        /// <summary>
        /// With options, either a length placeholder or the whole value is returned. Otherwise
        /// every byte is written, as hex followed by a space or, with Ascii, as a character.
        /// </summary>
        private string RetOB2(int index)
        {
            //データ出力しない設定なら
            if (op.TextOut == false)
            {
                //何も出さない
                return "(" + dcm[index].Length.ToString() + "bytes data.....)";
            }

            //データ出力するとき制限付きかどうか
            if ((op.LengthCheck && (op.Length < dcm[index].Length)) || (op.StopTags && StopTagTest(index)))
            {
                //制限超えているタグだと何も出さない
                return "(" + dcm[index].Length.ToString() + "bytes data.....)";
            }

            //フレーム読み少ると、文字出力かどうか、16進かascii文字列か制限チェック（StringBuilderに放り込む）
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < dcm[index].Length; i++)
            {
                if (op.Ascii == false)
                {
                    sb.Append(dcm[index].Data[i].ToString("X02") + " ");
                }
                else
                {
                    byte buf = dcm[index].Data[i];
                    // Masking with 0x7f tests the low seven bits. Control codes, 0x7F, 0x80-0x9F
                    // and 0xFF become ".", while 0xA0-0xFE pass and show as the char with that
                    // code.
                    sb.Append((((buf & 0x7f) >= 0x20) && ((buf & 0x7f) != 0x7f)) ? ((char)buf).ToString() : ".");
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// op.un lets a value of unknown VR be shown as bytes, under the same limits as RetOB2.
        /// </summary>
        private string RetUnkown2(int index)
        {
            string ret = "(unknown data.....)";
            if (op.un == false)
            {
                return ret;
            }

            return RetOB2(index);
        }

        /// <summary>
        /// Compares fixed tags with the element's Tag value. The 60xx check accepts any group
        /// 6000-60FF, odd or even. Entries in op.Tags are compared as eight-digit uppercase hex
        /// text, so a Tag of 0x7FE00010 must be listed as "7FE00010".
        /// </summary>
        private bool StopTagTest(int index)
        {
            if (op.Tag7fe00010)
            {
                if (dcm[index].Tag == 0x7fe00010)
                {
                    return true;
                }
            }
            if (op.Tagfffee000)
            {
                if (dcm[index].Tag == 0xfffee000)
                {
                    return true;
                }
            }
            if (op.Tag00283006)
            {
                if (dcm[index].Tag == 0x00283006)
                {
                    return true;
                }
            }
            if (op.Tag60xx3000)
            {
                if ((dcm[index].Element == 0x3000) && (dcm[index].Group >= 0x6000 && dcm[index].Group <= 0x60ff))
                {
                    return true;
                }
            }
            if (op.Tags != null)
            {
                if (op.Tags.Count != 0)
                {
                    string buf = dcm[index].Tag.ToString("X08");
                    for (int i = 0; i < op.Tags.Count; i++)
                    {
                        if (op.Tags[i] == buf)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }


    }
}
