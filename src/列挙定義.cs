/*
 * Declares the numeric codes the program compares against; most values are fixed literals, while
 * Compare_status takes its values from CompareDD.CompFlag.
 */
namespace CreateDicom
{
    //解析模型
    public enum AnalizeType
    {
        ReadNone = 0,
        ReadHeader = 0x0001,
        ReadError = 0xffff
    };

    //キャラクターセット
    enum DefChar
    {
        /// <summary>
        /// Each nonzero member is a distinct bit, so sets can be combined with OR; for example,
        /// CharAscii | CharKana gives 0x0003.
        /// </summary>
        CharNone = 0x0000,
        CharAscii = 0x0001,
        CharKana = 0x0002,
        CharRatin1 = 0x0004,
        CharUnicode = 0x0008,
        CharJis = 0x0010
    }

    //転送構文
    public enum TransferType
    {
        /// <summary>
        /// Def and Unknown share the value 0, so a comparison against either one also matches the
        /// other. ImLittle, ExLittle and ExBig are numerically equal to VrFlag's Impricit, Explicit
        /// and Bigendian, while Auto sits apart at 0x0100.
        /// </summary>
        Def = 0,
        ImLittle = 1,
        ExLittle = 2,
        ExBig = 3,
        Auto = 0x0100,
        Unknown = 0
    }

    //制御文字
    enum SpChar
    {
        /// <summary>
        /// 0x1b is the ASCII escape character.
        /// </summary>
        esc = 0x1b    // ESC [
    }

    //エラー
    enum ErrorN : uint
    {
        None = 0x00000000,
        none_even = 0x00000001,
        allspace = 0x00000002,
        ContLF = 0x00000003,
        ContFF = 0x00000004,
        ContCR = 0x00000005,
        ContESC = 0x00000006,
        ContDEL = 0x00000007,
        ContBSH = 0x00000008,
        control = 0x00000009,
        Max16 = 0x0000000A,
        Fix2 = 0x0000000B,
        Fix4 = 0x0000000C,
        Fix8 = 0x0000000D,
        Fix10 = 0x0000000E,
        Max18 = 0x0000000F,
        Max12 = 0x00000010,
        Max64 = 0x00000011,
        Max1024 = 0x00000012,
        Max10240 = 0x00000013,
        VM_Error = 0x00000014,
        PN_cg3 = 0x00000015,
        PN_ce5 = 0x00000016,
        PN_first_noesc = 0x00000017,
        AS_Format = 0x00000018,
        CS_Format = 0x00000019,
        DA_Format_Date = 0x0000001a,
        DA_Format_QY = 0x0000001b,
        DA_Format_QY_Space = 0x0000001c,
        DS_Format = 0x0000001d,
        DT_Format = 0x0000001e,
        IS_Format = 0x0000001f,
        DT_Format_offset = 0x00000020,
        IS_Format_Range = 0x00000021,
        TM_Format = 0x00000022,

        UI_Format_0 = 0x00000023,
        UI_Format = 0x00000024,
        LO_noUse = 0x00000025,

        NotEsc=0x00000026,

        Unknown = 0x0000ffff,
        Fix8or10 = 0x00010000,
        DA_Format_QY_OK = 0x00010001,
        DT_Format_QY_OK = 0x00010002,
        end = 0xffffffff
    };

    //比較結果（CompareDD.CompFlagの値）
    public enum Compare_status
    {
        /// <summary>
        /// Each member is cast from the matching CompFlag value, so changing CompFlag changes these
        /// numbers too.
        /// </summary>
        ok = (int)CompareDD.CompFlag.Same,
        same = (int)CompareDD.CompFlag.SameIMI,
        ne = (int)CompareDD.CompFlag.Diff,
        No1 = (int)CompareDD.CompFlag.Diff_TD_ONLY,
        No2 = (int)CompareDD.CompFlag.Diff_TD0_ONLY,
        VRne = (int)CompareDD.CompFlag.Diff_VR,
        Long = (int)CompareDD.CompFlag.Diff_Length
    }

    //ToDicomのvr_flag
    public enum VrFlag
    {
        Impricit = 1,
        Explicit = 2,
        Bigendian = 3
    }
}
