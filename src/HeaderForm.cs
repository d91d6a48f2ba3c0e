using System.Windows.Forms;
namespace CreateDicom
{
    // PLACEHOLDER (issue 3): replaced by the real form.
    public class HeaderForm : Form
    {
        public HeaderForm(ToDicom td) { }
    }
}
