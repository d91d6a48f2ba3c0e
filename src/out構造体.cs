/*
 * Defines obj位置, a set of twelve integer position constants, and outファイル名, a value type holding
 * the strings フォルダ名, ファイル名 and 拡張子.
 */
using System;

namespace CreateDicom
{
    /// <summary>
    /// The constants run 0 through 11 without gaps or repeats, so a new position would take 12.
    /// </summary>
    public struct obj位置
    {
        public const int データ位置 = 0;
        public const int ファイル1位置 = 1;
        public const int ファイル2位置 = 2;
        public const int 変換ファイルリスト位置 = 3;
        public const int Inファイル名位置 = 4;
        public const int Outファイル名位置 = 5;
        public const int Outputparameters位置 = 6;
        public const int Out書式位置 = 7;
        public const int Out種類位置 = 8;
        public const int Out保存形式位置 = 9;
        public const int 書式_Excel単体保存位置 = 10;
        public const int 書式_Excel一括保存位置 = 11;
    }

    public struct outファイル名
    {
        public String フォルダ名;
        public String ファイル名;
        public String 拡張子;
    }
}
