using System;
using System.Windows.Forms;

namespace Sage.SF.Payment.UI.PaymentInProviders.AsiaPay
{
    /// <summary>
    /// Merchant credentials dialog. Connect returns OK with the four values (Connect is enabled once a
    /// currency is entered); Disconnect returns Yes. The caller hides the parts of the mode it does not show.
    /// </summary>
    public partial class AsiaPaySetupForm : Form
    {
        public AsiaPaySetupForm()
        {
            InitializeComponent();
        }

        public string MerchantId => MerchantIdTextBox.Text.Trim();

        public string MerchantAppId => MerchantAppIdTextBox.Text.Trim();

        public string Password => PasswordTextBox.Text;

        public string Currency => CurrencyTextBox.Text.Trim();

        private void CurrencyTextBox_TextChanged(object sender, EventArgs e)
        {
            ConnectButton.Enabled = Currency.Length > 0;
        }
    }
}
