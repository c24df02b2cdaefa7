using System.Windows.Forms;

namespace Qualara
{
    /// <summary>
    /// Shown by AppUpgrader while it downloads a new setup.
    /// </summary>
    public partial class frmWaitDownload : Form
    {
        public frmWaitDownload()
        {
            InitializeComponent();
        }
    }
}
