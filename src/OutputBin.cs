/*
 * Encodes the records in td.dcm as a DICOM byte stream in implicit little endian, explicit little
 * endian or explicit big endian, and writes it to a file. OutputBinaryfile first snapshots each
 * record's Data, Length and TagLength. SerchDicomData then sets the target syntax, rewrites the
 * transfer syntax UID, swaps numeric byte order and computes every TagLength. Only after that pass
 * are records written in list order, because group length, SQ and item records sum the TagLength
 * of the records that follow them. Group 0002 is always explicit little endian.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace CreateDicom
{

    /// <summary>
    /// Result entry of CheckAllVR. index is the position in td.dcm. errorflag 0 means the VR is
    /// null, empty or contains "or"; errorflag 1 means a 0002,0010 record with nonzero SqDepth.
    /// </summary>
    public class OutputBinCheckError
    {
        public int index;
        public int errorflag;
    }

    class OutputBin
    {
        /// <summary>
        /// ToDicomクラスを取得
        /// </summary>
        private ToDicom td;
        /// <summary>
        /// ヘッダーを出力するかどうか
        /// </summary>
        private bool header_flag = false;
        /// <summary>
        /// 変換する転送構文
        /// </summary>
        private int transfer_flag = 0;
        /// <summary>
        /// 元の転送構文
        /// </summary>
        private int transfer_source = 0;
        /// <summary>
        /// 変換後の転送構文
        /// </summary>
        private int transfer_dest = 0;
        /// <summary>
        /// バイナリファイルのエンディアンがに対応するかどうか
        /// </summary>
        private bool endianflag = true;
        /// <summary>
        /// 書き込みのデータをbyteで持っておく配列
        /// </summary>
        private List<byte[]> bd = new List<byte[]>();
        /// <summary>
        /// バイナリファイルの書き込み設定をしているかどうか
        /// </summary>
        private bool binary_7fe0flag = false;


        /// <summary>
        /// Keeps the ToDicom instance whose dcm list, transfer syntax lists, preamble and prefix
        /// every other method reads and changes.
        /// </summary>
        public OutputBin(ToDicom d)
        {
            td = d;
        }

        /// <summary>
        /// すべてのVRの有無とgroup 0002の位置をチェック
        /// </summary>
        /// <returns></returns>
        public List<OutputBinCheckError> CheckAllVR()
        {
            List<OutputBinCheckError> errors = new List<OutputBinCheckError>();
            // One record can produce two entries, so the same index may appear twice in the
            // result. An empty list means neither check found anything.
            for (int i = 0; i < td.dcm.Count; i++)
            {
                // Null is tested before Contains, so a record without a VR reports error 0 instead
                // of throwing.
                if (td.dcm[i].Vr == null || td.dcm[i].Vr == "" || td.dcm[i].Vr.Contains("or"))
                {
                    var error = new OutputBinCheckError();
                    error.index = i;
                    error.errorflag = 0;
                    errors.Add(error);
                }
                if (td.dcm[i].SqDepth != 0 && td.dcm[i].Group == 0x0002 && td.dcm[i].Element == 0x0010)
                {
                    var error = new OutputBinCheckError();
                    error.index = i;
                    error.errorflag = 1;
                    errors.Add(error);
                }
            }
            return errors;
        }

        /// <summary>
        /// テーブルデータから出力のために変更する
        /// </summary>
        public void SerchDicomData(int trans)
        {
            // Settransfer must run first, because it sets transfer_dest and the endianflag field
            // that every step of this loop reads.
            Settransfer(trans);
            for (int index = 0; index < td.dcm.Count; index++)
            {
                // Group 0002 is encoded as explicit little endian whatever the target. It is
                // therefore never swapped and is sized with the explicit layout; the local
                // endianflag shadows the field for this reason.
                int transsetting = td.dcm[index].Group == 2 ? (int)TransferType.ExLittle : transfer_dest;
                bool endianflag;
                if (td.dcm[index].Group == 2)
                {
                    endianflag = true;
                }
                else
                {
                    endianflag = this.endianflag;
                }

                //group == 2のトランスファのUIDの場合、出力したいTSにそろえる
                if (td.dcm[index].Group == 0x0002 && td.dcm[index].Element == 0x0010)
                {
                    SetTransferUID(index);
                }

                // Only numeric VRs are reversed, per element width: 2 bytes for SS/US/OW and for
                // each half (group, element) of AT, 4 for SL/UL/FL/OF, 8 for FD. This runs again
                // on every call, so a second call with the same flag swaps the bytes back.
                switch (td.dcm[index].Vr)
                {
                    // Strings, OB bytes, SQ headers, items and UN data keep their stored byte
                    // order.
                    case "AE":
                    case "AS":
                    case "CS":
                    case "DA":
                    case "DT":
                    case "DS":
                    case "IS":
                    case "TM":
                    case "UI":
                    case "LO":
                    case "LT":
                    case "PN":
                    case "SH":
                    case "ST":
                    case "UT":
                    case "OB":
                    case "SQ":
                    case "--":
                    case "UN":
                        break;
                    case "SS":
                    case "US":
                    case "OW":
                    case "AT":
                        if (!endianflag)
                        {
                            SettingBinaryNum(index, 2);
                        }
                        break;
                    case "SL":
                    case "UL":
                    case "FL":
                    case "OF":
                        if (!endianflag)
                        {
                            SettingBinaryNum(index, 4);
                        }
                        break;
                    case "FD":
                        if (!endianflag)
                        {
                            SettingBinaryNum(index, 8);
                        }
                        break;
                }

                // TagLength must be computed after SetTransferUID and the byte swap, because
                // parent records later sum it. Long-form VRs add 4 bytes in explicit syntaxes; for
                // example, OB of length 10 gives 8+4+10=22 explicit, or 18 implicit. SQ counts only
                // its header, 12 bytes explicit or 8 implicit, and "--" its 8-byte header.
                switch (td.dcm[index].Vr)
                {
                    case "OB":
                        td.dcm[index].TagLength = (int)(8 + (transsetting == (int)TransferType.ImLittle ? 0 : 4) + td.dcm[index].Length);
                        break;
                    case "OW":
                        td.dcm[index].TagLength = (int)(8 + (transsetting == (int)TransferType.ImLittle ? 0 : 4) + td.dcm[index].Length);
                        break;
                    case "OF":
                        td.dcm[index].TagLength = (int)(8 + (transsetting == (int)TransferType.ImLittle ? 0 : 4) + td.dcm[index].Length);
                        break;
                    case "SQ":
                        td.dcm[index].TagLength = 8 + (transsetting == (int)TransferType.ImLittle ? 0 : 4);
                        break;
                    case "UT":
                        td.dcm[index].TagLength = (int)(8 + (transsetting == (int)TransferType.ImLittle ? 0 : 4) + td.dcm[index].Length);
                        break;
                    case "--":
                        td.dcm[index].TagLength = 8;
                        break;
                    case "UN":
                        td.dcm[index].TagLength = (int)(8 + (transsetting == (int)TransferType.ImLittle ? 0 : 4) + td.dcm[index].Length);
                        break;
                    default:
                        // Short-form VRs use an 8-byte header in both the implicit and explicit
                        // layouts, so an LO of length 10 has TagLength 18.
                        td.dcm[index].TagLength = 8 + (int)td.dcm[index].Length;
                        break;
                }
            }
        }

        /// <summary>
        /// Reverses Data in place, one num-byte unit at a time, from offset 0 up to Length. A US
        /// stored as 01 02 becomes 02 01, and a UL stored as 01 02 03 04 becomes 04 03 02 01. Each
        /// unit reads bytes i to i+num-1, so Length is expected to be a multiple of num and Data to
        /// hold at least Length bytes.
        /// </summary>
        private void SettingBinaryNum(int index, int num)
        {
            for (int i = 0; i < td.dcm[index].Length; i += num)
            {
                byte[] temp = new byte[num];
                for (int j = 0; j < num; j++)
                {
                    temp[j] = td.dcm[index].Data[i + j];
                }
                for (int j = 0; j < num; j++)
                {
                    td.dcm[index].Data[i + j] = temp[num - j - 1];
                }
            }
        }

        /// <summary>
        /// Replaces the value of 0002,0010 with the UID string listed for transfer_dest, but only
        /// when a conversion was requested (transfer_flag not 0). With 0 the stored UID is kept.
        /// The position found in TransListNum selects the matching entry in TransList.
        /// </summary>
        private void SetTransferUID(int index)
        {
            if (transfer_flag != 0)
            {
                int l = 0;
                // If transfer_dest is not in TransListNum, l ends equal to the array length, and
                // the TransList access that follows throws.
                for (; l < td.TransListNum.Length; l++)
                {
                    if (td.TransListNum[l] == transfer_dest)
                    {
                        break;
                    }
                }
                int i;
                // Each character is narrowed to one byte, and the buffer is padded to even length
                // with a trailing 0. For example, a 19-character UID gives 20 bytes and Length 20.
                td.dcm[index].Data = new byte[(i = td.TransList[l].Length) + td.TransList[l].Length % 2];
                for (int j = 0; j < i; j++)
                {
                    td.dcm[index].Data[j] = (byte)td.TransList[l][j];
                }
                if (td.TransList[l].Length % 2 != 0)
                {
                    td.dcm[index].Data[i] = 0;
                }
                td.dcm[index].Length = (uint)(i + td.TransList[l].Length % 2);
            }
        }

        /// <summary>
        /// バイナリファイルに出力
        /// </summary>
        public bool OutputBinaryfile(string file,bool header, int transfer)
        {
            // The header argument replaces any value set through headerFlag. When it is false, the
            // preamble, the prefix and all group 0002 records are left out.
            header_flag = header;
            binary_7fe0flag = false;
            // SerchDicomData and the writers change td.dcm (byte order, transfer syntax UID,
            // TagLength, group lengths). The window's records are put back afterwards, even when
            // the write fails, so later writes, edits and text output see what the grid shows.
            var saved = new List<DicomData>();
            foreach (DicomData d in td.dcm)
                saved.Add(new DicomData { Data = d.Data == null ? null : (byte[])d.Data.Clone(), Length = d.Length, TagLength = d.TagLength });
            try
            {
                SerchDicomData(transfer);
                // FileMode.Create overwrites an existing file. If opening or writing throws, the
                // exception reaches the caller after the finally block has put the records back.
                using (var fs = new FileStream(file, FileMode.Create, FileAccess.Write))
                using (var bw = new BinaryWriter(fs))
                {
                    if (header_flag)
                    {
                        // Preamble and prefix are written only when both are set; otherwise the
                        // file starts directly with the first element.
                        if (td.Preamble != null && td.Prefix != null)
                        {
                            bw.Write(td.Preamble);
                            bw.Write(td.Prefix);
                        }
                    }
                    for (int i = 0; i < td.dcm.Count; i++)
                    {
                        // Without a header, group 0002 records are skipped here, although
                        // SerchDicomData has already processed them.
                        if (header_flag || td.dcm[i].Group != 2)
                        {
                            byte[] data = SettingBinary(i);
                            // SettingBinary returns null for a target syntax it does not handle,
                            // and such records are left out of the file.
                            if (data != null)
                            {
                                bw.Write(data);
                            }
                        }
                    }
                }
            }
            finally
            {
                for (int i = 0; i < saved.Count; i++)
                {
                    td.dcm[i].Data = saved[i].Data;
                    td.dcm[i].Length = saved[i].Length;
                    td.dcm[i].TagLength = saved[i].TagLength;
                }
            }
            // Returns true whenever the write finishes; failures surface only as exceptions.
            return true;
        }

        /// <summary>
        /// 各TSによって出力機能を使い分ける
        /// </summary>
        /// <param name="index"></param>
        private byte[] SettingBinary(int index)
        {
            // Picks the writer from the target syntax, with group 0002 forced to explicit little
            // endian. transfer_dest must already have been set by SerchDicomData.
            int transsetting = td.dcm[index].Group == 2 ? (int)TransferType.ExLittle : transfer_dest;
            switch (transsetting)
            {
                case (int)TransferType.ImLittle:
                    return WriteImLittle(index);
                case (int)TransferType.ExLittle:
                    return WriteExLittle(index);
                case (int)TransferType.ExBig:
                    return WriteExBig(index);
            }
            return null;
        }

        /// <summary>
        /// TS = 暗黙的リトルエンディアンの場合
        /// </summary>
        /// <param name="index"></param>
        private byte[] WriteImLittle(int index)
        {
            // Implicit layout: a 4-byte tag, a 4-byte little-endian length, then the value, with
            // no VR field. SQ and item records write only this 8-byte header, and their contents
            // are the records that follow.
            var data = new byte[8 + (td.dcm[index].Vr == "SQ" || td.dcm[index].Vr == "--" ? 0 : td.dcm[index].Length)];
            DicomData dd = td.dcm[index];
            data[0] = (byte)(dd.Group & 0x00ff);
            data[1] = (byte)((dd.Group & 0xff00) >> 8);
            data[2] = (byte)(dd.Element & 0x00ff);
            data[3] = (byte)((dd.Element & 0xff00) >> 8);

            uint datalength = 0;
            if (dd.struct_count == 0)
            {
                datalength = dd.Length;
            }
            else
            {
                // Sums the TagLength of the next struct_count records, which SerchDicomData
                // computed for the target layout. For example, children of 18 and 22 bytes give
                // 40.
                int num = 0;
                for (int i = 0; i < dd.struct_count; i++)
                {
                    num += td.dcm[index + i + 1].TagLength;
                }
                if (td.dcm[index].Vr != "SQ" && td.dcm[index].Vr != "--")
                {
                    // A record with struct_count whose VR is not SQ or "--" is treated as a group
                    // length. The sum goes into its first four Data bytes as a little-endian
                    // 32-bit value, and 4 is written as its length.
                    datalength = 4;
                    dd.Data[0] = (byte)(num & 0x000000ff);
                    dd.Data[1] = (byte)((num & 0x0000ff00) >> 8);
                    dd.Data[2] = (byte)((num & 0x00ff0000) >> 16);
                    dd.Data[3] = (byte)((num & 0xff000000) >> 24);
                }
                else
                {
                    // For SQ and items, the sum itself becomes the length in the header.
                    datalength = (uint)num;
                }
            }
            data[4] = (byte)(datalength & 0x000000ff);
            data[5] = (byte)((datalength & 0x0000ff00) >> 8);
            data[6] = (byte)((datalength & 0x00ff0000) >> 16);
            data[7] = (byte)((datalength & 0xff000000) >> 24);

            if (td.dcm[index].Vr != "SQ" && td.dcm[index].Vr != "--")
            {
                Buffer.BlockCopy(dd.Data, 0, data, 8, (int)datalength);
            }
            return data;
        }

        /// <summary>
        /// TS = 明示的リトルエンディアンの場合
        /// </summary>
        /// <param name="index"></param>
        private byte[] WriteExLittle(int index)
        {
            // Explicit little-endian layout. Short-form VRs use the tag, the two VR characters and
            // a 2-byte length (8 bytes). OB, OF, OW, SQ, UT and UN use the tag, the VR, two zero
            // bytes and a 4-byte length (12 bytes). Items ("--") use the tag and a 4-byte length
            // with no VR.
            DicomData dd = td.dcm[index];
            byte[] data;

            uint datalength = 0;
            if (dd.struct_count == 0)
            {
                datalength = dd.Length;
            }
            else
            {
                // Same length rule as WriteImLittle, with the group length stored little endian in
                // Data.
                int num = 0;
                for (int i = 0; i < dd.struct_count; i++)
                {
                    num += td.dcm[index + i + 1].TagLength;
                }
                if (td.dcm[index].Vr != "SQ" && td.dcm[index].Vr != "--")
                {
                    datalength = 4;
                    dd.Data[0] = (byte)(num & 0x000000ff);
                    dd.Data[1] = (byte)((num & 0x0000ff00) >> 8);
                    dd.Data[2] = (byte)((num & 0x00ff0000) >> 16);
                    dd.Data[3] = (byte)((num & 0xff000000) >> 24);
                }
                else
                {
                    datalength = (uint)num;
                }
            }

            switch (dd.Vr)
            {
                case "OB":
                case "OF":
                case "OW":
                case "SQ":
                case "UT":
                case "UN":
                    // SQ and undefined-length (0xffffffff) values get only the 12-byte header,
                    // because their contents follow as separate records. An OB of length 10 gives
                    // a 22-byte array.
                    if (td.dcm[index].Vr != "SQ" && td.dcm[index].Length != 0xffffffff)
                    {
                        data = new byte[12 + datalength];
                    }
                    else
                    {
                        data = new byte[12];
                    }
                    break;
                case "--":
                    // Set once undefined-length pixel data 7FE0,0010 has been written. From then
                    // on, "--" items carry their bytes as fragments; OutputBinaryfile clears it
                    // before each write.
                    if (binary_7fe0flag)
                    {
                        data = new byte[8 + datalength];
                    }
                    else
                    {
                        data = new byte[8];
                    }
                    break;
                default:
                    data = new byte[8 + datalength];
                    break;
            }
            data[0] = (byte)(dd.Group & 0x00ff);
            data[1] = (byte)((dd.Group & 0xff00) >> 8);
            data[2] = (byte)(dd.Element & 0x00ff);
            data[3] = (byte)((dd.Element & 0xff00) >> 8);
            switch (dd.Vr)
            {
                case "OB":
                case "OF":
                case "OW":
                case "SQ":
                case "UT":
                case "UN":
                    data[4] = (byte)(dd.Vr[0]);
                    data[5] = (byte)(dd.Vr[1]);
                    data[6] = 0;
                    data[7] = 0;
                    data[8] = (byte)(datalength & 0x000000ff);
                    data[9] = (byte)((datalength & 0x0000ff00) >> 8);
                    data[10] = (byte)((datalength & 0x00ff0000) >> 16);
                    data[11] = (byte)((datalength & 0xff000000) >> 24);
                    if (td.dcm[index].Vr != "SQ" && td.dcm[index].Vr != "--" && td.dcm[index].Length != 0xffffffff)
                    {
                        Buffer.BlockCopy(dd.Data, 0, data, 12, (int)datalength);
                    }
                    if (dd.Group == 0x7fe0 && dd.Element == 0x0010 && dd.Length == 0xffffffff)
                    {
                        binary_7fe0flag = true;
                    }
                    break;
                case "--":
                    // The item length is a full 32-bit value. Outside pixel data fragment mode,
                    // only this 8-byte header is written.
                    data[4] = (byte)(datalength & 0x000000ff);
                    data[5] = (byte)((datalength & 0x0000ff00) >> 8);
                    data[6] = (byte)((datalength & 0x00ff0000) >> 16);
                    data[7] = (byte)((datalength & 0xff000000) >> 24);
                    if (binary_7fe0flag)
                    {
                        Buffer.BlockCopy(dd.Data, 0, data, 8, (int)datalength);
                    }
                    break;
                case "AE":
                case "AS":
                case "AT":
                case "CS":
                case "DA":
                case "DS":
                case "DT":
                case "FL":
                case "FD":
                case "IS":
                case "LO":
                case "LT":
                case "PN":
                case "SH":
                case "SL":
                case "SS":
                case "ST":
                case "TM":
                case "UI":
                case "UL":
                case "US":
                default:
                    data[4] = (byte)(dd.Vr[0]);
                    data[5] = (byte)(dd.Vr[1]);
                    // Only the low 16 bits of datalength go into the header, while the copy below
                    // uses the full length.
                    data[6] = (byte)(datalength & 0x000000ff);
                    data[7] = (byte)((datalength & 0x0000ff00) >> 8);
                    Buffer.BlockCopy(dd.Data, 0, data, 8, (int)datalength);
                    break;
            }
            return data;
        }

        /// <summary>
        /// TS = 明示的ビッグエンディアンの場合
        /// 明示的ビッグエンディアン転送構文のタグ値はビッグエンディアンで送信しなければならない
        /// </summary>
        /// <param name="index"></param>
        private byte[] WriteExBig(int index)
        {
            // Same layout as WriteExLittle, but tag numbers and lengths are written most
            // significant byte first. Numeric values were already reversed by SerchDicomData, so
            // value bytes are copied as they are.
            DicomData dd = td.dcm[index];
            uint datalength = 0;
            if (dd.struct_count == 0)
            {
                datalength = dd.Length;
            }
            else
            {
                int num = 0;
                for (int i = 0; i < dd.struct_count; i++)
                {
                    num += td.dcm[index + i + 1].TagLength;
                }
                if (td.dcm[index].Vr != "SQ" && td.dcm[index].Vr != "--")
                {
                    // The group length is stored in Data big endian, so a sum of 40 becomes 00 00
                    // 00 28.
                    datalength = 4;
                    dd.Data[0] = (byte)((num & 0xff000000) >> 24);
                    dd.Data[1] = (byte)((num & 0x00ff0000) >> 16);
                    dd.Data[2] = (byte)((num & 0x0000ff00) >> 8);
                    dd.Data[3] = (byte)(num & 0x000000ff);
                }
                else
                {
                    datalength = (uint)num;
                }
            }
            byte[] data;
            switch (dd.Vr)
            {
                case "OB":
                case "OF":
                case "OW":
                case "SQ":
                case "UT":
                case "UN":
                    if (td.dcm[index].Vr != "SQ" && td.dcm[index].Length != 0xffffffff)
                    {
                        data = new byte[12 + datalength];
                    }
                    else
                    {
                        data = new byte[12];
                    }
                    break;
                case "--":
                    // Unlike WriteExLittle, items always get only the 8-byte header here, with no
                    // pixel data fragment mode.
                    data = new byte[8];
                    break;
                default:
                    data = new byte[8 + datalength];
                    break;
            }
            data[0] = (byte)((dd.Group & 0xff00) >> 8);
            data[1] = (byte)(dd.Group & 0x00ff);
            data[2] = (byte)((dd.Element & 0xff00) >> 8);
            data[3] = (byte)(dd.Element & 0x00ff);
            switch (dd.Vr)
            {
                case "OB":
                case "OF":
                case "OW":
                case "SQ":
                case "UT":
                case "UN":
                    data[4] = (byte)(dd.Vr[0]);
                    data[5] = (byte)(dd.Vr[1]);
                    data[6] = 0;
                    data[7] = 0;
                    data[8] = (byte)((datalength & 0xff000000) >> 24);
                    data[9] = (byte)((datalength & 0x00ff0000) >> 16);
                    data[10] = (byte)((datalength & 0x0000ff00) >> 8);
                    data[11] = (byte)(datalength & 0x000000ff);
                    if (td.dcm[index].Vr != "SQ" && td.dcm[index].Vr != "--" && td.dcm[index].Length != 0xffffffff)
                    {
                        Buffer.BlockCopy(dd.Data, 0, data, 12, (int)datalength);
                    }
                    break;
                case "--":
                    data[4] = (byte)((datalength & 0xff000000) >> 24);
                    data[5] = (byte)((datalength & 0x00ff0000) >> 16);
                    data[6] = (byte)((datalength & 0x0000ff00) >> 8);
                    data[7] = (byte)(datalength & 0x000000ff);
                    break;
                case "AE":
                case "AS":
                case "AT":
                case "CS":
                case "DA":
                case "DS":
                case "DT":
                case "FL":
                case "FD":
                case "IS":
                case "LO":
                case "LT":
                case "PN":
                case "SH":
                case "SL":
                case "SS":
                case "ST":
                case "TM":
                case "UI":
                case "UL":
                case "US":
                default:
                    data[4] = (byte)(dd.Vr[0]);
                    data[5] = (byte)(dd.Vr[1]);
                    // The 2-byte short-form length is written high byte first, and only its low 16
                    // bits are kept.
                    data[6] = (byte)((datalength & 0x0000ff00) >> 8);
                    data[7] = (byte)(datalength & 0x000000ff);
                    Buffer.BlockCopy(dd.Data, 0, data, 8, (int)datalength);
                    break;
            }
            return data;
        }

        /// <summary>
        /// 出力時のヘッダー情報の有無を設定
        /// </summary>
        public bool headerFlag
        {
            // Sets header_flag. OutputBinaryfile assigns its own header argument at the start, so
            // a value set here lasts only until the next write.
            set
            {
                header_flag = value;
            }
        }
        /// <summary>
        /// あるTSから変換するTSを決める
        /// </summary>
        /// <param name="value"></param>
        private void Settransfer(int value)
        {
            // transferFlag of ToDicom is the syntax the records are currently stored in.
            transfer_source = td.transferFlag;
            // A value of 0 keeps the source syntax. Source ExLittle with value 0 gives dest
            // ExLittle and no swap. Source ExLittle with value ExBig gives dest ExBig and
            // endianflag false.
            transfer_dest = value != 0 ? value : transfer_source;
            transfer_flag = value;
            // Reset on each call so that a previous conversion does not carry over. It becomes
            // false only when the write crosses between little and big endian, in either
            // direction.
            endianflag = true;
            switch (transfer_source)
            {
                case (int)TransferType.ImLittle:
                case (int)TransferType.ExLittle://リトルエンディアンからの場合
                    if (transfer_dest == (int)TransferType.ExBig)
                    {//明示的BEに行く場合
                        endianflag = false;
                    }
                    break;
                case (int)TransferType.ExBig://明示的BEからの場合
                    if (transfer_dest != (int)TransferType.ExBig)
                    {//明示的BEに行かない場合
                        endianflag = false;
                    }
                    break;
            }
        }
    }
}
