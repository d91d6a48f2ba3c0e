using System.Windows.Forms;
namespace CreateDicom
{
    // PLACEHOLDER (issue 7): replaced by the real form.
    public class toolsform : Form
    {
        public tocreatedicomsettings tods;
        public int パネル位置;
        public toolsform(tocreatedicomsettings settings, int panel) { tods = settings; パネル位置 = panel; }
    }
}
