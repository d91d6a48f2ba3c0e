using System.Windows.Forms;
namespace CreateDicom
{
    // PLACEHOLDER (issue 6): replaced by the real form.
    public class DataDitail : Form
    {
        public void ShowDitail(DicomData dd) { }
    }
}
