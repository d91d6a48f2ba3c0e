using System.Windows.Forms;
namespace CreateDicom
{
    // PLACEHOLDER (issue 6): replaced by the real form.
    public class ErrorDialog : Form
    {
        public void DrawError(DicomData dd) { }
    }
}
