/*
 * Form whose constructor only builds the designer-defined status layout.
 */
using System.Windows.Forms;

namespace WELTERIA.ClientTray
{
    public partial class MainForm : Form
    {
        public MainForm()
        {
            InitializeComponent();
        }
    }
}
