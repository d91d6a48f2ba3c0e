using System.Windows.Forms;
namespace CreateDicom
{
    // PLACEHOLDER (issue 7): replaced by the real form.
    public class DicEdit : Form
    {
        public string DicFilename;
        public void group_init(bool 標準) { }
        public void element_init() { }
    }
}
