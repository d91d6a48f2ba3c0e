using System.Windows.Forms;
namespace CreateDicom
{
    // PLACEHOLDER (issue 4): replaced by the real form.
    public class TextOutGroup : Form
    {
        public TextOutGroup(string 標準辞書, string プライベート辞書, CDForm form) { }
    }
}
