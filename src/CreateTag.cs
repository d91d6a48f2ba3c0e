using System.Windows.Forms;
namespace CreateDicom
{
    // PLACEHOLDER (issue 6): replaced by the real form.
    public class CreateTag : Form
    {
        public RadioButton InputradioButton = new RadioButton();
        public TextBox DatatextBox = new TextBox();
        public RadioButton JISradioButton = new RadioButton();
        public TextBox FiletextBox = new TextBox();
        public ComboBox VRcomboBox = new ComboBox();
        public CreateTag(CreateTagParameter ctp) { }
    }
}
