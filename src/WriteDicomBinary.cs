using System.Windows.Forms;
namespace CreateDicom
{
    // PLACEHOLDER (issue 5): replaced by the real form.
    public struct StatusStruct
    {
        public bool HeaderWrite;
        public int transferflag;
    }
    public class WriteDicomBinary : Form
    {
        public StatusStruct Status;
        public WriteDicomBinary(StatusStruct status, bool hasHeader, bool convertible) { Status = status; }
    }
}
