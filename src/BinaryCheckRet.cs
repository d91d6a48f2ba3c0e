using System.Collections.Generic;
using System.Windows.Forms;
namespace CreateDicom
{
    // PLACEHOLDER (issue 5): replaced by the real form.
    public class BinaryCheckRet : Form
    {
        public BinaryCheckRet(ToDicom td, List<OutputBinCheckError> errors) { }
    }
}
