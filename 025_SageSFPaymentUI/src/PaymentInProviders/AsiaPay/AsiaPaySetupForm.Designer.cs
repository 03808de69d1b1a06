namespace Sage.SF.Payment.UI.PaymentInProviders.AsiaPay
{
    partial class AsiaPaySetupForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.TableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.TableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.Label1 = new System.Windows.Forms.Label();
            this.MerchantIdTextBox = new System.Windows.Forms.TextBox();
            this.Label2 = new System.Windows.Forms.Label();
            this.MerchantAppIdTextBox = new System.Windows.Forms.TextBox();
            this.Label3 = new System.Windows.Forms.Label();
            this.PasswordTextBox = new System.Windows.Forms.TextBox();
            this.Label4 = new System.Windows.Forms.Label();
            this.CurrencyTextBox = new System.Windows.Forms.TextBox();
            this.CredentialNotice = new System.Windows.Forms.Label();
            this.TableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.ConnectButton = new System.Windows.Forms.Button();
            this.CancelConnectButton = new System.Windows.Forms.Button();
            this.FlowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.DisconnectButton = new System.Windows.Forms.Button();
            this.CloseButton = new System.Windows.Forms.Button();
            this.TableLayoutPanel1.SuspendLayout();
            this.TableLayoutPanel2.SuspendLayout();
            this.TableLayoutPanel3.SuspendLayout();
            this.FlowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // TableLayoutPanel1
            // 
            this.TableLayoutPanel1.AutoSize = true;
            this.TableLayoutPanel1.ColumnCount = 1;
            this.TableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.TableLayoutPanel1.Controls.Add(this.TableLayoutPanel2, 0, 0);
            this.TableLayoutPanel1.Controls.Add(this.CredentialNotice, 0, 1);
            this.TableLayoutPanel1.Controls.Add(this.TableLayoutPanel3, 0, 2);
            this.TableLayoutPanel1.Controls.Add(this.FlowLayoutPanel1, 0, 3);
            this.TableLayoutPanel1.Location = new System.Drawing.Point(12, 12);
            this.TableLayoutPanel1.Name = "TableLayoutPanel1";
            this.TableLayoutPanel1.RowCount = 4;
            this.TableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TableLayoutPanel1.TabIndex = 0;
            // 
            // TableLayoutPanel2
            // 
            this.TableLayoutPanel2.AutoSize = true;
            this.TableLayoutPanel2.ColumnCount = 2;
            this.TableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.TableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.TableLayoutPanel2.Controls.Add(this.Label1, 0, 0);
            this.TableLayoutPanel2.Controls.Add(this.MerchantIdTextBox, 1, 0);
            this.TableLayoutPanel2.Controls.Add(this.Label2, 0, 1);
            this.TableLayoutPanel2.Controls.Add(this.MerchantAppIdTextBox, 1, 1);
            this.TableLayoutPanel2.Controls.Add(this.Label3, 0, 2);
            this.TableLayoutPanel2.Controls.Add(this.PasswordTextBox, 1, 2);
            this.TableLayoutPanel2.Controls.Add(this.Label4, 0, 3);
            this.TableLayoutPanel2.Controls.Add(this.CurrencyTextBox, 1, 3);
            this.TableLayoutPanel2.Name = "TableLayoutPanel2";
            this.TableLayoutPanel2.RowCount = 4;
            this.TableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TableLayoutPanel2.TabIndex = 0;
            // 
            // Label1
            // 
            this.Label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.Label1.AutoSize = true;
            this.Label1.Name = "Label1";
            this.Label1.TabIndex = 0;
            this.Label1.Text = "Merchant ID";
            // 
            // MerchantIdTextBox
            // 
            this.MerchantIdTextBox.Name = "MerchantIdTextBox";
            this.MerchantIdTextBox.Size = new System.Drawing.Size(220, 20);
            this.MerchantIdTextBox.TabIndex = 1;
            // 
            // Label2
            // 
            this.Label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.Label2.AutoSize = true;
            this.Label2.Name = "Label2";
            this.Label2.TabIndex = 2;
            this.Label2.Text = "Merchant API ID";
            // 
            // MerchantAppIdTextBox
            // 
            this.MerchantAppIdTextBox.Name = "MerchantAppIdTextBox";
            this.MerchantAppIdTextBox.Size = new System.Drawing.Size(220, 20);
            this.MerchantAppIdTextBox.TabIndex = 3;
            // 
            // Label3
            // 
            this.Label3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.Label3.AutoSize = true;
            this.Label3.Name = "Label3";
            this.Label3.TabIndex = 4;
            this.Label3.Text = "Password";
            // 
            // PasswordTextBox
            // 
            this.PasswordTextBox.Name = "PasswordTextBox";
            this.PasswordTextBox.Size = new System.Drawing.Size(220, 20);
            this.PasswordTextBox.TabIndex = 5;
            this.PasswordTextBox.UseSystemPasswordChar = true;
            // 
            // Label4
            // 
            this.Label4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.Label4.AutoSize = true;
            this.Label4.Name = "Label4";
            this.Label4.TabIndex = 6;
            this.Label4.Text = "Currency";
            // 
            // CurrencyTextBox
            // 
            this.CurrencyTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.CurrencyTextBox.MaxLength = 3;
            this.CurrencyTextBox.Name = "CurrencyTextBox";
            this.CurrencyTextBox.Size = new System.Drawing.Size(60, 20);
            this.CurrencyTextBox.TabIndex = 7;
            this.CurrencyTextBox.TextChanged += new System.EventHandler(this.CurrencyTextBox_TextChanged);
            // 
            // CredentialNotice
            // 
            this.CredentialNotice.AutoSize = true;
            this.CredentialNotice.MaximumSize = new System.Drawing.Size(330, 0);
            this.CredentialNotice.Name = "CredentialNotice";
            this.CredentialNotice.TabIndex = 1;
            this.CredentialNotice.Text = "The merchant API ID and password are kept encrypted in this company\'s settings.";
            // 
            // TableLayoutPanel3
            // 
            this.TableLayoutPanel3.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.TableLayoutPanel3.AutoSize = true;
            this.TableLayoutPanel3.ColumnCount = 2;
            this.TableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.TableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.TableLayoutPanel3.Controls.Add(this.ConnectButton, 0, 0);
            this.TableLayoutPanel3.Controls.Add(this.CancelConnectButton, 1, 0);
            this.TableLayoutPanel3.Name = "TableLayoutPanel3";
            this.TableLayoutPanel3.RowCount = 1;
            this.TableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TableLayoutPanel3.TabIndex = 2;
            // 
            // ConnectButton
            // 
            this.ConnectButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ConnectButton.Enabled = false;
            this.ConnectButton.Name = "ConnectButton";
            this.ConnectButton.Size = new System.Drawing.Size(75, 23);
            this.ConnectButton.TabIndex = 0;
            this.ConnectButton.Text = "Connect";
            // 
            // CancelConnectButton
            // 
            this.CancelConnectButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelConnectButton.Name = "CancelConnectButton";
            this.CancelConnectButton.Size = new System.Drawing.Size(75, 23);
            this.CancelConnectButton.TabIndex = 1;
            this.CancelConnectButton.Text = "Cancel";
            // 
            // FlowLayoutPanel1
            // 
            this.FlowLayoutPanel1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.FlowLayoutPanel1.AutoSize = true;
            this.FlowLayoutPanel1.Controls.Add(this.DisconnectButton);
            this.FlowLayoutPanel1.Controls.Add(this.CloseButton);
            this.FlowLayoutPanel1.Name = "FlowLayoutPanel1";
            this.FlowLayoutPanel1.TabIndex = 3;
            // 
            // DisconnectButton
            // 
            this.DisconnectButton.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.DisconnectButton.Name = "DisconnectButton";
            this.DisconnectButton.Size = new System.Drawing.Size(75, 23);
            this.DisconnectButton.TabIndex = 0;
            this.DisconnectButton.Text = "Disconnect";
            // 
            // CloseButton
            // 
            this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(75, 23);
            this.CloseButton.TabIndex = 1;
            this.CloseButton.Text = "Close";
            // 
            // AsiaPaySetupForm
            // 
            this.AcceptButton = this.ConnectButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.CancelConnectButton;
            this.Controls.Add(this.TableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AsiaPaySetupForm";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 12, 12);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "AsiaPay account";
            this.TableLayoutPanel1.ResumeLayout(false);
            this.TableLayoutPanel1.PerformLayout();
            this.TableLayoutPanel2.ResumeLayout(false);
            this.TableLayoutPanel2.PerformLayout();
            this.TableLayoutPanel3.ResumeLayout(false);
            this.FlowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel TableLayoutPanel1;
        internal System.Windows.Forms.TableLayoutPanel TableLayoutPanel2;
        private System.Windows.Forms.Label Label1;
        private System.Windows.Forms.TextBox MerchantIdTextBox;
        private System.Windows.Forms.Label Label2;
        private System.Windows.Forms.TextBox MerchantAppIdTextBox;
        private System.Windows.Forms.Label Label3;
        private System.Windows.Forms.TextBox PasswordTextBox;
        private System.Windows.Forms.Label Label4;
        private System.Windows.Forms.TextBox CurrencyTextBox;
        internal System.Windows.Forms.Label CredentialNotice;
        internal System.Windows.Forms.TableLayoutPanel TableLayoutPanel3;
        private System.Windows.Forms.Button ConnectButton;
        private System.Windows.Forms.Button CancelConnectButton;
        internal System.Windows.Forms.FlowLayoutPanel FlowLayoutPanel1;
        private System.Windows.Forms.Button DisconnectButton;
        private System.Windows.Forms.Button CloseButton;
    }
}
