using System.Windows.Forms;
namespace CreateDicom
{
    // PLACEHOLDER (issue 7): replaced by the real form.
    public class versionform : Form
    {
    }
}
