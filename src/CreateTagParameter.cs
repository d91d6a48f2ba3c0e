/*
 * Carries the selected row's tag, sq, vr and data strings, plus td, into CreateTag.
 */
namespace CreateDicom
{
    /// <summary>
    /// タグ編集ダイアログ(CreateTag)に渡す選択行の情報
    /// </summary>
    public class CreateTagParameter
    {
        public ToDicom td;
        public string sq;
        public string tag;
        public string vr;
        public string data;
    }
}
