/*
 * Groups the output options into enums, each numbered from zero upward in declaration order, so a
 * stored integer maps straight back to a member.
 */
namespace CreateDicom
{
    public enum out保存形式
    {
        単体保存 = 0,
        一括保存 = 1
    }
    public enum out書式
    {
        csv = 0,
        tab = 1,
        excel = 2
    }

    public enum out書式_Excel単体保存
    {
        無 = 0,
        既存ファイルにシート追加 = 1,
        上書き新規 = 2    
    }
    public enum out書式_Excel一括保存
    {
        無 = 0,
        複数シート型 = 1,
        個別ファイル型 = 2
    }

    public enum out種類
    {
        通常 = 0,
        比較２ファイル = 1
    }

    public enum OutputBinCheckErrorEnum
    {
        NoVr=0,
        Transfersyntax_2error = 1,
        End = 2

    }
}
