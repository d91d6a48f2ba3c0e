using System.Windows.Forms;
namespace CreateDicom
{
    // PLACEHOLDER (issue 3): replaced by the real form.
    public class CompareHeader : Form
    {
        public CompareHeader(ToDicom td, ToDicom td0, string file1, string file2, bool compHeader, tocreatedicomsettings settings) { }
    }
}
