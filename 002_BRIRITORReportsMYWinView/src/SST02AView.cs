/*
 * Binds an SST02A model to the form laid out by the designer half, lets the user edit it, and
 * writes a final or draft PDF through an injected generator. OnLoad copies the model into the
 * controls. The amount properties round each value, store it in the model and redisplay it, and
 * the Leave handlers feed typed text into those properties. UpdateInfo copies the remaining text,
 * combo and checkbox values back just before generation. The form writes straight into the model
 * instance it was given, so the caller sees every change.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using BRIRITOR.Reports.MY.Global;
using BRIRITOR.Reports.MY.Models;
using BRIRITOR.Reports.MY.ReportGenerator;
using BRIRITOR.Reports.MY.Utils;
using BRIRITOR.Reports.MY.WinView.Utils;

namespace BRIRITOR.Reports.MY.WinView
{
    public partial class SST02AView : Form
    {
        /// <summary>
        /// Injected generator that produces both the final and the draft PDF from _model.
        /// </summary>
        private readonly IPDFGenerator<SST02A> _pdfGenerator;
        /// <summary>
        /// Model passed in by the constructor and mutated in place; the properties below and
        /// UpdateInfo are the only writers in this class.
        /// </summary>
        private SST02A _model;

        public decimal TotalValueOfPayable
        {
            get { return _model.TotalValueOfPayable; }
            // Setting this does not recompute TotalTaxPayable; only the PenaltyAmount setter does,
            // so assign this value before the penalty when both change.
            set
            {
                _model.TotalValueOfPayable = MathUtils.RoundingDefault(value);
                uxTextboxTotalValueOfPayable.Text = StringUtils.ToAmountWithSeparatorStr(_model.TotalValueOfPayable);
            }
        }

        public decimal PenaltyAmount
        {
            get { return _model.PenaltyAmount; }
            // Recomputes the grand total from the stored payable value and the rounded penalty.
            // For example, a payable of 1200.00 and a penalty of 50 give a TotalTaxPayable of
            // 1250.00.
            set
            {
                _model.PenaltyAmount = MathUtils.RoundingDefault(value);
                TotalTaxPayable = _model.TotalValueOfPayable + _model.PenaltyAmount;
                uxTextboxPenaltyAmount.Text = StringUtils.ToAmountWithSeparatorStr(_model.PenaltyAmount);
            }
        }

        public decimal TotalTaxPayable
        {
            get { return _model.TotalTaxPayable; }
            set
            {
                _model.TotalTaxPayable = MathUtils.RoundingDefault(value);
                uxTextboxTotalTaxPayable.Text = StringUtils.ToAmountWithSeparatorStr(_model.TotalTaxPayable);
            }
        }

        public decimal PenaltyRate
        {
            get { return _model.PenaltyRate; }
            // The rate is only stored and redisplayed, without a separator; it takes no part in
            // TotalTaxPayable.
            set
            {
                _model.PenaltyRate = MathUtils.RoundingDefault(value);
                uxTextboxPenaltyRate.Text = StringUtils.ToAmountStr(_model.PenaltyRate);
            }
        }
        /// <summary>
        /// Writes the model only. The picker's ValueChanged handler routes user changes here.
        /// </summary>
        public DateTime DeclarationDate
        {
            get { return _model.DeclarationDate; }
            set { _model.DeclarationDate = value; }
        }

        /// <summary>
        /// OnLoad fills this from the combo box text, and UpdateInfo overwrites it again before
        /// generation.
        /// </summary>
        public String StateDescription
        {
            get { return _model.StateDesc; }
            set { _model.StateDesc = value; }
        }
        public SST02AView(SST02A model, IPDFGenerator<SST02A> pdfGenerator)
        {
            _model = model;
            _pdfGenerator = pdfGenerator;

            InitializeComponent();

            // The height is a share of the primary screen height, using integer arithmetic with
            // the multiply first. For a percentage of 80 on a 1080-pixel screen this gives 1080 *
            // 80 / 100 = 864; dividing first would truncate to 0.
            Size = new Size(Size.Width, Screen.PrimaryScreen.Bounds.Height * FormSize.FormSizePercentage / 100);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The combo box items are bound so that SelectedValue matches a state's Code and the
            // visible text is its Name.
            uxComboBoxState.ValueMember = "Code";
            uxComboBoxState.DisplayMember = "Name";
            uxComboBoxState.DataSource = State.List;

            // This assignment raises TextChanged, which locks the identity card box when the text
            // is non-blank. The next field does the same in reverse, so a model holding both
            // numbers leaves both boxes read-only.
            uxTextboxBusinessRegNo.Text = _model.BusinessRegistrationNo;
            uxTextboxBusinessInfoRegistrationNumSST02A.Text = _model.BusinessRegistrationSST02ANo;
            uxTextboxBusinessInfoBusinessName.Text = _model.BusinessName;
            uxTextboxIdentityCard.Text = _model.BusinessOwnerIdentityNo;
            uxTextboxAddress.Text = _model.Address;
            uxTextboxLine2.Text = _model.Line2;
            uxTextboxZip.Text = _model.Zip;
            uxTextboxCity.Text = _model.City;
            uxTextboxPhoneNumber.Text = _model.PhoneNumber;
            uxTextboxFax.Text = _model.FaxNumber;
            uxTextboxEmail.Text = _model.Email;
            // A null state code falls back to the fixed code "PJY" so the combo box always shows a
            // selection.
            uxComboBoxState.SelectedValue = _model.State == null ? "PJY" : _model.State;
            uxTextboxImportedServicesValueOfTaxable.Text = StringUtils.ToAmountWithSeparatorStr(_model.ImportedServicesValueOfTaxable);
            uxTextboxImportedServicesValuePayable.Text = StringUtils.ToAmountWithSeparatorStr(_model.ImportedServicesValuePayable);
            uxTextboxTotalValueOfPayable.Text = StringUtils.ToAmountWithSeparatorStr(_model.TotalValueOfPayable);
            uxTextboxTotalTaxPayable.Text = StringUtils.ToAmountWithSeparatorStr(_model.TotalTaxPayable);
            uxTextboxDateStart.Text = _model.PeriodStartDate.ToString("dd/MM/yyyy");
            uxTextboxDateEnd.Text = _model.PeriodEndDate.ToString("dd/MM/yyyy");

            // DateTimePicker throws when Value falls outside MinDate..MaxDate, for example with a
            // default DateTime. In that case the picker keeps its own initial value and the model
            // keeps its date until the user picks one.
            bool dateInRange = (_model.DeclarationDate >= uxDateTimePickerDeclarant.MinDate) && (_model.DeclarationDate <= uxDateTimePickerDeclarant.MaxDate);
            if(dateInRange) uxDateTimePickerDeclarant.Value = _model.DeclarationDate;

            // This runs after SelectedValue is set, so it captures the display name of the chosen
            // state rather than the first list item.
            StateDescription = uxComboBoxState.Text;
            SetColor();
            // Read-only colours are applied once, after the text assignments above have set the
            // ReadOnly flags. The mutual-lock handlers later change ReadOnly without recolouring.
            TextBoxColor();
        }


        /// <summary>
        /// Applies the palette from ColorSetting, given as HTML colour strings, to the buttons, the
        /// panels and the numbered badges.
        /// </summary>
        private void SetColor()
        {
            uxButtonGenPDF.BackColor = ColorTranslator.FromHtml(ColorSetting.BackColorGen);
            // FlatStyle.Flat is set because FlatAppearance border settings have effect only on
            // flat buttons.
            uxButtonGenPDF.FlatStyle = FlatStyle.Flat;
            uxButtonGenPDF.FlatAppearance.BorderColor = ColorTranslator.FromHtml(ColorSetting.BorderColorGen);
            uxButtonGenPDF.FlatAppearance.BorderSize = ColorSetting.BorderSizeGen;
            uxButtonGenPDF.ForeColor = ColorTranslator.FromHtml(ColorSetting.ForeColorGen);


            // The Cancel button deliberately shares the draft button's palette.
            uxButtonCancel.BackColor = ColorTranslator.FromHtml(ColorSetting.BackColorDraft);
            uxButtonCancel.FlatStyle = FlatStyle.Flat;
            uxButtonCancel.FlatAppearance.BorderColor = ColorTranslator.FromHtml(ColorSetting.BorderColorDraft);
            uxButtonCancel.FlatAppearance.BorderSize = ColorSetting.BorderSizeDraft;
            uxButtonCancel.ForeColor = ColorTranslator.FromHtml(ColorSetting.ForeColorDraft);

            uxButtonGenPDFDraft.BackColor = ColorTranslator.FromHtml(ColorSetting.BackColorDraft);
            uxButtonGenPDFDraft.FlatStyle = FlatStyle.Flat;
            uxButtonGenPDFDraft.FlatAppearance.BorderColor = ColorTranslator.FromHtml(ColorSetting.BorderColorDraft);
            uxButtonGenPDFDraft.FlatAppearance.BorderSize = ColorSetting.BorderSizeDraft;
            uxButtonGenPDFDraft.ForeColor = ColorTranslator.FromHtml(ColorSetting.ForeColorDraft);

            uxPanelMain.BackColor = ColorTranslator.FromHtml(ColorSetting.MainPanelColor);
            uxPanelGroupPartA.BackColor = ColorTranslator.FromHtml(ColorSetting.SubPanelColor);
            uxPanelGroupPartB.BackColor = ColorTranslator.FromHtml(ColorSetting.SubPanelColor);
            uxPanelGroupPartC.BackColor = ColorTranslator.FromHtml(ColorSetting.SubPanelColor);


            // This replaces the designer's DimGray-on-White badge colours with the read-only text
            // colours.
            uxLabelSST02A.BackColor = ColorTranslator.FromHtml(ColorSetting.TxtReadOnlyBackColor);
            uxLabel1.BackColor = ColorTranslator.FromHtml(ColorSetting.TxtReadOnlyBackColor);
            uxLabel2.BackColor = ColorTranslator.FromHtml(ColorSetting.TxtReadOnlyBackColor);
            uxLabel3.BackColor = ColorTranslator.FromHtml(ColorSetting.TxtReadOnlyBackColor);
            uxLabel4.BackColor = ColorTranslator.FromHtml(ColorSetting.TxtReadOnlyBackColor);
            uxLabel5.BackColor = ColorTranslator.FromHtml(ColorSetting.TxtReadOnlyBackColor);
            uxLabel6.BackColor = ColorTranslator.FromHtml(ColorSetting.TxtReadOnlyBackColor);
            uxLabel7.BackColor = ColorTranslator.FromHtml(ColorSetting.TxtReadOnlyBackColor);
            uxLabel8.BackColor = ColorTranslator.FromHtml(ColorSetting.TxtReadOnlyBackColor);
            uxLabel9.BackColor = ColorTranslator.FromHtml(ColorSetting.TxtReadOnlyBackColor);
            uxLabel10.BackColor = ColorTranslator.FromHtml(ColorSetting.TxtReadOnlyBackColor);
            uxLabel10a.BackColor = ColorTranslator.FromHtml(ColorSetting.TxtReadOnlyBackColor);
            uxLabel10b.BackColor = ColorTranslator.FromHtml(ColorSetting.TxtReadOnlyBackColor);
            uxLabel11.BackColor = ColorTranslator.FromHtml(ColorSetting.TxtReadOnlyBackColor);
            uxLabel12.BackColor = ColorTranslator.FromHtml(ColorSetting.TxtReadOnlyBackColor);
            uxLabel13.BackColor = ColorTranslator.FromHtml(ColorSetting.TxtReadOnlyBackColor);
            uxLabel14.BackColor = ColorTranslator.FromHtml(ColorSetting.TxtReadOnlyBackColor);
            uxLabel15.BackColor = ColorTranslator.FromHtml(ColorSetting.TxtReadOnlyBackColor);
            uxLabel16.BackColor = ColorTranslator.FromHtml(ColorSetting.TxtReadOnlyBackColor);
            uxLabel17.BackColor = ColorTranslator.FromHtml(ColorSetting.TxtReadOnlyBackColor);
            uxLabel18.BackColor = ColorTranslator.FromHtml(ColorSetting.TxtReadOnlyBackColor);

            uxLabelSST02A.ForeColor = ColorTranslator.FromHtml(ColorSetting.TxtReadOnlyForeColor);
            uxLabel1.ForeColor = ColorTranslator.FromHtml(ColorSetting.TxtReadOnlyForeColor);
            uxLabel2.ForeColor = ColorTranslator.FromHtml(ColorSetting.TxtReadOnlyForeColor);
            uxLabel3.ForeColor = ColorTranslator.FromHtml(ColorSetting.TxtReadOnlyForeColor);
            uxLabel4.ForeColor = ColorTranslator.FromHtml(ColorSetting.TxtReadOnlyForeColor);
            uxLabel5.ForeColor = ColorTranslator.FromHtml(ColorSetting.TxtReadOnlyForeColor);
            uxLabel6.ForeColor = ColorTranslator.FromHtml(ColorSetting.TxtReadOnlyForeColor);
            uxLabel7.ForeColor = ColorTranslator.FromHtml(ColorSetting.TxtReadOnlyForeColor);
            uxLabel8.ForeColor = ColorTranslator.FromHtml(ColorSetting.TxtReadOnlyForeColor);
            uxLabel9.ForeColor = ColorTranslator.FromHtml(ColorSetting.TxtReadOnlyForeColor);
            uxLabel10.ForeColor = ColorTranslator.FromHtml(ColorSetting.TxtReadOnlyForeColor);
            uxLabel10a.ForeColor = ColorTranslator.FromHtml(ColorSetting.TxtReadOnlyForeColor);
            uxLabel10b.ForeColor = ColorTranslator.FromHtml(ColorSetting.TxtReadOnlyForeColor);
            uxLabel11.ForeColor = ColorTranslator.FromHtml(ColorSetting.TxtReadOnlyForeColor);
            uxLabel12.ForeColor = ColorTranslator.FromHtml(ColorSetting.TxtReadOnlyForeColor);
            uxLabel13.ForeColor = ColorTranslator.FromHtml(ColorSetting.TxtReadOnlyForeColor);
            uxLabel14.ForeColor = ColorTranslator.FromHtml(ColorSetting.TxtReadOnlyForeColor);
            uxLabel15.ForeColor = ColorTranslator.FromHtml(ColorSetting.TxtReadOnlyForeColor);
            uxLabel16.ForeColor = ColorTranslator.FromHtml(ColorSetting.TxtReadOnlyForeColor);
            uxLabel17.ForeColor = ColorTranslator.FromHtml(ColorSetting.TxtReadOnlyForeColor);
            uxLabel18.ForeColor = ColorTranslator.FromHtml(ColorSetting.TxtReadOnlyForeColor);

        }

        /// <summary>
        /// Gives every text box returned by FormUtils.GetControls that is read-only at this moment
        /// the read-only colour pair; editable boxes keep their existing colours.
        /// </summary>
        private void TextBoxColor()
        {
            foreach (TextBox thisControl in FormUtils.GetControls<TextBox>(this))
            {
                if (thisControl.ReadOnly == true)
                {
                    thisControl.BackColor = ColorTranslator.FromHtml(ColorSetting.TxtReadOnlyBackColor);
                    thisControl.ForeColor = ColorTranslator.FromHtml(ColorSetting.TxtReadOnlyForeColor);
                }
            }
        }

        /// <summary>
        /// This and the next handler make the registration number and the identity card number
        /// mutually exclusive. A non-blank entry, after trimming, locks the other box, and clearing
        /// it unlocks the other box again.
        /// </summary>
        private void uxTextboxBusinessRegNo_TextChanged(object sender, EventArgs e)
        {
            if (uxTextboxBusinessRegNo.Text.Trim() != string.Empty) uxTextboxIdentityCard.ReadOnly = true;
            else uxTextboxIdentityCard.ReadOnly = false;
        }

        private void uxTextboxIdentityCard_TextChanged(object sender, EventArgs e)
        {
            if (uxTextboxIdentityCard.Text.Trim() != string.Empty) uxTextboxBusinessRegNo.ReadOnly = true;
            else uxTextboxBusinessRegNo.ReadOnly = false;
        }

        /// <summary>
        /// async void is used because it is an event handler; the try also catches exceptions
        /// raised by the awaited generation and shows them in a message box.
        /// </summary>
        private async void uxButtonGenPDF_Click(object sender, EventArgs e)
        {
            try
            {
                // All four Part C fields must contain non-whitespace text before anything is
                // written.
                if (string.IsNullOrWhiteSpace(uxTextboxNameDeclarant.Text) ||
                    string.IsNullOrWhiteSpace(uxTextboxTitleDeclarant.Text) ||
                    string.IsNullOrWhiteSpace(uxTextboxTelDeclarant.Text) ||
                    string.IsNullOrWhiteSpace(uxTextboxIcDeclarant.Text))
                {
                    MessageBox.Show("Please fill \"Part C: Declarations\"");
                }
                else
                {
                    // This copies the form into the model before the save dialog opens, so the
                    // model is updated even if the user then cancels the dialog.
                    UpdateInfo();

                    // The suggested file name is "SST-02A_" followed by the current date formatted
                    // as yyyyMMdd.
                    sfdPDF.FileName = string.Format("SST-02A_{0}.pdf", DateTime.Now.ToString("yyyyMMdd"));
                    if (sfdPDF.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        await _pdfGenerator.GeneratePDF(_model, sfdPDF.FileName, true);

                        // The file is opened through explorer.exe only if it exists after
                        // generation.
                        if (System.IO.File.Exists(sfdPDF.FileName))
                        {
                            Process.Start("explorer.exe", sfdPDF.FileName);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Generate PDF", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// This mirrors the final-PDF handler but uses the draft dialog, a "_Draft" file name and
        /// GeneratePDFDraft.
        /// </summary>
        private async void uxButtonGenPDFDraft_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(uxTextboxNameDeclarant.Text) ||
                    string.IsNullOrWhiteSpace(uxTextboxTitleDeclarant.Text) ||
                    string.IsNullOrWhiteSpace(uxTextboxTelDeclarant.Text) ||
                    string.IsNullOrWhiteSpace(uxTextboxIcDeclarant.Text))
                {
                    MessageBox.Show("Please fill \"Part C: Declarations\"");
                }
                else
                {
                    UpdateInfo();

                    sfdDraftPDF.FileName = string.Format("SST-02A_Draft_{0}.pdf", DateTime.Now.ToString("yyyyMMdd"));
                    if (sfdDraftPDF.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        await _pdfGenerator.GeneratePDFDraft(_model, sfdDraftPDF.FileName, true);

                        if (System.IO.File.Exists(sfdDraftPDF.FileName))
                        {
                            Process.Start("explorer.exe", sfdDraftPDF.FileName);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Generate as Draft", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void uxButtonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Checking Others unlocks its text box and resets its colours to Color.Empty, the control
        /// defaults. Unchecking locks it again and clears the text, so UpdateInfo stores an empty
        /// Others.
        /// </summary>
        private void uxCheckboxOthers_CheckedChanged(object sender, EventArgs e)
        {
            if (uxCheckboxOthers.Checked)
            {
                uxTextboxOthers.ReadOnly = false;
                uxTextboxOthers.BackColor = Color.Empty;
                uxTextboxOthers.ForeColor = Color.Empty;
            }
            else
            {
                uxTextboxOthers.ReadOnly = true;
                uxTextboxOthers.BackColor = ColorTranslator.FromHtml(ColorSetting.TxtReadOnlyBackColor);
                uxTextboxOthers.ForeColor = ColorTranslator.FromHtml(ColorSetting.TxtReadOnlyForeColor);
                uxTextboxOthers.Text = string.Empty;
            }
        }

        /// <summary>
        /// Parses on leaving the box, and a blank or unparsable entry becomes zero. Either way the
        /// PenaltyAmount setter rounds the value, recomputes TotalTaxPayable and rewrites the box
        /// in formatted form. The default number style accepts the current culture's group
        /// separators, so text redisplayed with separators still parses on the next leave.
        /// </summary>
        private void uxTextboxPenaltyAmount_Leave(object sender, EventArgs e)
        {
            decimal penaltyAmt;
            if (decimal.TryParse(uxTextboxPenaltyAmount.Text.Trim(), out penaltyAmt))
            {
                PenaltyAmount = penaltyAmt;
            }
            else
            {
                PenaltyAmount = decimal.Zero;
            }
        }

        /// <summary>
        /// Uses the same parse-or-zero rule as the penalty amount, but it only updates the rate.
        /// </summary>
        private void uxTextboxPenaltyRate_Leave(object sender, EventArgs e)
        {
            decimal penaltyRate;
            if (decimal.TryParse(uxTextboxPenaltyRate.Text.Trim(), out penaltyRate))
            {
                PenaltyRate = penaltyRate;
            }
            else
            {
                PenaltyRate = decimal.Zero;
            }
        }
        /// <summary>
        /// This keeps the model's declaration date in step with every picker change, including the
        /// assignment made in OnLoad.
        /// </summary>
        private void uxDateTimePickerDeclarant_ValueChanged(object sender, EventArgs e)
        {
            DeclarationDate = uxDateTimePickerDeclarant.Value;
        }
        /// <summary>
        /// Copies the free-text, combo and checkbox values into the model. Amounts and the
        /// declaration date are not copied here because their setters already wrote them to the
        /// model.
        /// </summary>
        private void UpdateInfo()
        {
            _model.BusinessRegistrationNo = uxTextboxBusinessRegNo.Text;
            _model.BusinessRegistrationSST02ANo = uxTextboxBusinessInfoRegistrationNumSST02A.Text;
            _model.BusinessName = uxTextboxBusinessInfoBusinessName.Text;
            _model.BusinessOwnerIdentityNo = uxTextboxIdentityCard.Text;
            _model.Address = uxTextboxAddress.Text;
            _model.Line2 = uxTextboxLine2.Text;
            _model.Zip = uxTextboxZip.Text;
            _model.City = uxTextboxCity.Text;
            _model.PhoneNumber = uxTextboxPhoneNumber.Text;
            _model.FaxNumber = uxTextboxFax.Text;
            _model.Email = uxTextboxEmail.Text;
            // Convert.ToString returns an empty string when SelectedValue is null, so State is
            // never null after this call.
            _model.State = Convert.ToString(uxComboBoxState.SelectedValue);
            _model.StateDesc = uxComboBoxState.Text;
            _model.TickImportedServ = checkImportedServ.Checked;
            _model.TickOthers = uxCheckboxOthers.Checked;
            _model.Others = uxTextboxOthers.Text;
            _model.TickAdmend = uxCheckboxAmend.Checked;
            _model.NameDeclarant = uxTextboxNameDeclarant.Text;
            _model.TitleDeclarant = uxTextboxTitleDeclarant.Text;
            _model.TelDeclarant = uxTextboxTelDeclarant.Text;
            _model.IcDeclarant = uxTextboxIcDeclarant.Text;
        }
    }
}
