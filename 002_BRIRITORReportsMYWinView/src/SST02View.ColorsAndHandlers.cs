/*
 * Styles the SST02View form from colour strings in Utils.ColorSetting and handles its buttons,
 * grid and input fields. SetColorScheme paints the buttons, panels and labels, then calls
 * SetTextBoxColor so read-only text boxes match the labels. Both generate handlers follow the same
 * path: check the declarant fields, warn when PartB1 has more than 9 rows, copy the form fields
 * into _model through UpdateInfo, ask for a file name, await the PDF generator, then open the
 * saved file. The Leave handlers parse numeric text boxes into form properties, using 0 for
 * unparseable text. Most of them do nothing unless _model.IsSales is true.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BRIRITOR.Reports.MY.Models;
using BRIRITOR.Reports.MY.Utils;

namespace BRIRITOR.Reports.MY.WinView
{
    public partial class SST02View : Form
    {
        /// <summary>
        /// Every colour comes from a Utils.ColorSetting string converted by
        /// ColorTranslator.FromHtml. If a string cannot be parsed, FromHtml throws, and this method
        /// does not catch the exception. SetTextBoxColor runs last, so read-only text boxes are
        /// styled only after the labels.
        /// </summary>
        private void SetColorScheme()
        {
            this.uxButtonGeneratePDF.BackColor = ColorTranslator.FromHtml(Utils.ColorSetting.BackColorGen);
            this.uxButtonGeneratePDF.FlatAppearance.BorderColor = ColorTranslator.FromHtml(Utils.ColorSetting.BorderColorGen);
            this.uxButtonGeneratePDF.FlatAppearance.BorderSize = Utils.ColorSetting.BorderSizeGen;
            this.uxButtonGeneratePDF.ForeColor = ColorTranslator.FromHtml(Utils.ColorSetting.ForeColorGen);

            // The cancel button and the draft button share the Draft palette, while the final
            // generate button has the Gen palette of its own, so only the final button stands out.
            this.uxButtonCancel.BackColor = ColorTranslator.FromHtml(Utils.ColorSetting.BackColorDraft);
            this.uxButtonCancel.FlatAppearance.BorderColor = ColorTranslator.FromHtml(Utils.ColorSetting.BorderColorDraft);
            this.uxButtonCancel.FlatAppearance.BorderSize = Utils.ColorSetting.BorderSizeDraft;
            this.uxButtonCancel.ForeColor = ColorTranslator.FromHtml(Utils.ColorSetting.ForeColorDraft);

            this.uxButtonGeneratePDFDraft.BackColor = ColorTranslator.FromHtml(Utils.ColorSetting.BackColorDraft);
            this.uxButtonGeneratePDFDraft.FlatAppearance.BorderColor = ColorTranslator.FromHtml(Utils.ColorSetting.BorderColorDraft);
            this.uxButtonGeneratePDFDraft.FlatAppearance.BorderSize = Utils.ColorSetting.BorderSizeDraft;
            this.uxButtonGeneratePDFDraft.ForeColor = ColorTranslator.FromHtml(Utils.ColorSetting.ForeColorDraft);

            // The outer panel takes MainPanelColor and each Part group panel takes SubPanelColor.
            // The inner Part panels below are set to white, so each section shows as a white block
            // framed by the group colour.
            this.uxPanelMain.BackColor = ColorTranslator.FromHtml(Utils.ColorSetting.MainPanelColor);
            this.uxPanelGroupPartA.BackColor = ColorTranslator.FromHtml(Utils.ColorSetting.SubPanelColor);
            this.uxPanelGroupPartB1.BackColor = ColorTranslator.FromHtml(Utils.ColorSetting.SubPanelColor);
            this.uxPanelGroupPartB2.BackColor = ColorTranslator.FromHtml(Utils.ColorSetting.SubPanelColor);
            this.uxPanelGroupPartC.BackColor = ColorTranslator.FromHtml(Utils.ColorSetting.SubPanelColor);
            this.uxPanelGroupPartD.BackColor = ColorTranslator.FromHtml(Utils.ColorSetting.SubPanelColor);
            this.uxPanelGroupPartE.BackColor = ColorTranslator.FromHtml(Utils.ColorSetting.SubPanelColor);
            this.uxPanelGroupPartF.BackColor = ColorTranslator.FromHtml(Utils.ColorSetting.SubPanelColor);

            // The Part panels and their heading labels get the same white background so the label
            // blends into its panel. Only the label text gets the read-only foreground colour.
            this.uxPanelPartA.BackColor = Color.White;
            this.uxPanelPartB1.BackColor = Color.White;
            this.uxPanelPartB2.BackColor = Color.White;
            this.uxPanelPartC.BackColor = Color.White;
            this.uxPanelPartD.BackColor = Color.White;
            this.uxPanelPartE.BackColor = Color.White;
            this.uxPanelPartF.BackColor = Color.White;
            this.uxLabelPartA.BackColor = Color.White;
            this.uxLabelPartB1.BackColor = Color.White;
            this.uxLabelPartB2.BackColor = Color.White;
            this.uxLabelPartC.BackColor = Color.White;
            this.uxLabelPartD.BackColor = Color.White;
            this.uxLabelPartE.BackColor = Color.White;
            this.uxLabelPartF.BackColor = Color.White;
            this.uxLabelPartA.ForeColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyForeColor);
            this.uxLabelPartB1.ForeColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyForeColor);
            this.uxLabelPartB2.ForeColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyForeColor);
            this.uxLabelPartC.ForeColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyForeColor);
            this.uxLabelPartD.ForeColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyForeColor);
            this.uxLabelPartE.ForeColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyForeColor);
            this.uxLabelPartF.ForeColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyForeColor);

            // The grid header reuses the Gen back colour with white text, so it matches the final
            // generate button.
            this.uxDataGridDetails.ColumnHeadersDefaultCellStyle.BackColor = ColorTranslator.FromHtml(Utils.ColorSetting.BackColorGen);
            this.uxDataGridDetails.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;

            // The numbered labels take the same back and fore colours that SetTextBoxColor gives
            // read-only text boxes, so labels and read-only values look alike.
            this.uxLabelSST02.BackColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyBackColor);
            this.uxLabel1.BackColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyBackColor);
            this.uxLabel2.BackColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyBackColor);
            this.uxLabel3.BackColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyBackColor);
            this.uxLabel4.BackColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyBackColor);
            this.uxLabel11.BackColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyBackColor);
            this.uxLabel11a.BackColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyBackColor);
            this.uxLabel11b.BackColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyBackColor);
            this.uxLabel11c.BackColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyBackColor);
            this.uxLabel11d.BackColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyBackColor);
            this.uxLabel11d8.BackColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyBackColor);
            this.uxLabel13d.BackColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyBackColor);
            this.uxLabel18c1.BackColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyBackColor);
            this.uxLabel18c2.BackColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyBackColor);
            this.uxLabel18c3.BackColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyBackColor);
            this.uxLabel18d.BackColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyBackColor);
            this.uxLabel18e.BackColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyBackColor);

            // A new numbered label must be added both to this BackColor block and to the ForeColor
            // block below, or it keeps its designer colours for the part that is missing.
            this.uxLabel12.BackColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyBackColor);
            this.uxLabel13.BackColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyBackColor);
            this.uxLabel13a.BackColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyBackColor);
            this.uxLabel13b.BackColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyBackColor);
            this.uxLabel13c.BackColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyBackColor);
            this.uxLabel13A1.BackColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyBackColor);
            this.uxLabel14.BackColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyBackColor);
            this.uxLabel15.BackColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyBackColor);
            this.uxLabel16.BackColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyBackColor);
            this.uxLabel17.BackColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyBackColor);
            this.uxLabel18.BackColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyBackColor);
            this.uxLabel18a.BackColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyBackColor);
            this.uxLabel18b.BackColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyBackColor);
            this.uxLabel18b1.BackColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyBackColor);
            this.uxLabel18b2.BackColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyBackColor);
            this.uxLabel18b3.BackColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyBackColor);
            this.uxLabel18b3i.BackColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyBackColor);
            this.uxLabel18b3ii.BackColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyBackColor);
            this.uxLabel18b3iii.BackColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyBackColor);
            this.uxLabel18c.BackColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyBackColor);
            this.uxLabel19.BackColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyBackColor);
            this.uxLabel20.BackColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyBackColor);
            this.uxLabel21.BackColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyBackColor);
            this.uxLabel22.BackColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyBackColor);
            this.uxLabel23.BackColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyBackColor);
            this.uxLabel24.BackColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyBackColor);
            this.uxLabel25.BackColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyBackColor);
            this.uxLabel26.BackColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyBackColor);


            this.uxLabelSST02.ForeColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyForeColor);
            this.uxLabel1.ForeColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyForeColor);
            this.uxLabel2.ForeColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyForeColor);
            this.uxLabel3.ForeColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyForeColor);
            this.uxLabel4.ForeColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyForeColor);
            this.uxLabel11.ForeColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyForeColor);
            this.uxLabel11a.ForeColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyForeColor);
            this.uxLabel11b.ForeColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyForeColor);
            this.uxLabel11c.ForeColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyForeColor);
            this.uxLabel11d.ForeColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyForeColor);
            this.uxLabel11d8.ForeColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyForeColor);
            this.uxLabel13d.ForeColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyForeColor);
            this.uxLabel18c1.ForeColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyForeColor);
            this.uxLabel18c2.ForeColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyForeColor);
            this.uxLabel18c3.ForeColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyForeColor);
            this.uxLabel18d.ForeColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyForeColor);
            this.uxLabel18e.ForeColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyForeColor);

            this.uxLabel12.ForeColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyForeColor);
            this.uxLabel13.ForeColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyForeColor);
            this.uxLabel13a.ForeColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyForeColor);
            this.uxLabel13b.ForeColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyForeColor);
            this.uxLabel13c.ForeColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyForeColor);
            this.uxLabel13A1.ForeColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyForeColor);
            this.uxLabel14.ForeColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyForeColor);
            this.uxLabel15.ForeColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyForeColor);
            this.uxLabel16.ForeColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyForeColor);
            this.uxLabel17.ForeColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyForeColor);
            this.uxLabel18.ForeColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyForeColor);
            this.uxLabel18a.ForeColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyForeColor);
            this.uxLabel18b.ForeColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyForeColor);
            this.uxLabel18b1.ForeColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyForeColor);
            this.uxLabel18b2.ForeColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyForeColor);
            this.uxLabel18b3.ForeColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyForeColor);
            this.uxLabel18b3i.ForeColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyForeColor);
            this.uxLabel18b3ii.ForeColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyForeColor);
            this.uxLabel18b3iii.ForeColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyForeColor);
            this.uxLabel18c.ForeColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyForeColor);
            this.uxLabel19.ForeColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyForeColor);
            this.uxLabel20.ForeColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyForeColor);
            this.uxLabel21.ForeColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyForeColor);
            this.uxLabel22.ForeColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyForeColor);
            this.uxLabel23.ForeColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyForeColor);
            this.uxLabel24.ForeColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyForeColor);
            this.uxLabel25.ForeColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyForeColor);
            this.uxLabel26.ForeColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyForeColor);

            // Editable text boxes are not touched and keep their designer colours.
            SetTextBoxColor();
        }
        /// <summary>
        /// This only acts on the text boxes that FormUtils.GetControls yields for this form at the
        /// time of the call. A box made read-only later is not restyled unless this method runs
        /// again.
        /// </summary>
        private void SetTextBoxColor()
        {
            foreach (var element in FormUtils.GetControls<TextBox>(this))
            {
                if (element.ReadOnly)
                {
                    element.BackColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyBackColor);
                    element.ForeColor = ColorTranslator.FromHtml(Utils.ColorSetting.TxtReadOnlyForeColor);
                }
            }
        }
        /// <summary>
        /// Produces the final PDF. The handler is async void, so any exception, including one
        /// thrown after the await, has to be caught inside it. The catch block below does that.
        /// </summary>
        private async void uxButtonGenPDF_Click(object sender, EventArgs e)
        {
            try
            {
                // All four declarant fields must hold non-blank text. Whitespace-only input counts
                // as empty, and no other field on the form is checked here.
                if (string.IsNullOrWhiteSpace(uxTextboxDeclarantName.Text) ||
                    string.IsNullOrWhiteSpace(uxTextboxDeclarantTitle.Text) ||
                    string.IsNullOrWhiteSpace(uxTextboxDeclarantPhoneNo.Text) ||
                    string.IsNullOrWhiteSpace(uxTextboxDeclarantIC.Text))
                {
                    MessageBox.Show("Please fill \"Part F : Declarations\"");
                    return;
                }

                // The check is strictly greater than 9, so exactly 9 rows pass without a prompt.
                // With 12 rows, the message reads "There are 12 lines of tariff code..." and
                // answering No stops before the model is updated.
                if (_model.PartB1.Count > 9)
                {
                    if (MessageBox.Show("There are " + (_model.PartB1).Count + " lines of tariff code found in your report but the maximum number of tariff code can be printed in the pdf is 9, do you want to proceed?", "",
                        System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
                    {
                        return;
                    }
                }

                // UpdateInfo runs before the save dialog, so _model holds the current text when it
                // reaches the generator. If it ran after the await, the PDF would be built from
                // stale values.
                UpdateInfo();

                // The suggested name is "SST-02_" followed by today's date as eight digits (year,
                // month, day) and ".pdf". The user can still change it in the dialog.
                sfdPDF.FileName = string.Format("SST-02_{0}.pdf", DateTime.Now.ToString("yyyyMMdd"));

                // If the dialog is cancelled, nothing is generated. However, UpdateInfo has
                // already copied the form fields into _model.
                if (this.sfdPDF.ShowDialog() == DialogResult.OK)
                {
                    // The generator receives the model and the chosen path. Errors it raises
                    // surface in the catch block below.
                    await this._pdfGenerator.GeneratePDF(this._model, this.sfdPDF.FileName, true);
                    // The file is only opened if it exists on disk after generation. If the
                    // generator completes without writing the file, nothing is opened and no
                    // message is shown.
                    if (System.IO.File.Exists(sfdPDF.FileName))
                    {
                        // Passing the path to explorer.exe opens the PDF with the program the
                        // system associates with that file type.
                        System.Diagnostics.Process.Start("explorer.exe", this.sfdPDF.FileName);
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure is reported only by its message, in an error box titled "Generate
                // PDF". Nothing is logged.
                MessageBox.Show(ex.Message, "Generate PDF", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Mirrors the final handler step by step. It differs only in the save dialog, the
        /// "SST-02_Draft_" file prefix, the generator method and the error title. A change to
        /// validation or to the row limit must be made in both handlers.
        /// </summary>
        private async void uxButtonGenPDFDraft_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(uxTextboxDeclarantName.Text) ||
                    string.IsNullOrWhiteSpace(uxTextboxDeclarantTitle.Text) ||
                    string.IsNullOrWhiteSpace(uxTextboxDeclarantPhoneNo.Text) ||
                    string.IsNullOrWhiteSpace(uxTextboxDeclarantIC.Text))
                {
                    MessageBox.Show("Please fill \"Part F : Declarations\"");
                    return;
                }

                // The draft uses the same 9-row limit and the same prompt text as the final PDF.
                if (_model.PartB1.Count > 9)
                {
                    if (MessageBox.Show("There are " + (_model.PartB1).Count + " lines of tariff code found in your report but the maximum number of tariff code can be printed in the pdf is 9, do you want to proceed?", "",
                        System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
                    {
                        return;
                    }
                }

                // The model is updated for the draft in the same way, so generating a draft also
                // commits the declarant fields to _model.
                UpdateInfo();

                sfdDraftPDF.FileName = string.Format("SST-02_Draft_{0}.pdf", DateTime.Now.ToString("yyyyMMdd"));

                if (this.sfdDraftPDF.ShowDialog() == DialogResult.OK)
                {
                    // Calls GeneratePDFDraft instead of GeneratePDF, with the same model and the
                    // same third argument.
                    await this._pdfGenerator.GeneratePDFDraft(this._model, this.sfdDraftPDF.FileName, true);
                    if (System.IO.File.Exists(sfdDraftPDF.FileName))
                    {
                        System.Diagnostics.Process.Start("explorer.exe", this.sfdDraftPDF.FileName);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Generate as Draft", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Each time a row is painted, its first cell is set to the row's index plus one, so index
        /// 0 shows "1" and index 4 shows "5". Any value bound to column 0 is overwritten, and the
        /// numbers follow the row's current index.
        /// </summary>
        private void uxDataGridDetails_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            uxDataGridDetails.Rows[e.RowIndex].Cells[0].Value = (e.RowIndex + 1).ToString();
        }
        /// <summary>
        /// Closes the form without calling UpdateInfo, so field edits made since the last generate
        /// are not copied into _model.
        /// </summary>
        private void uxButtonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Unlike the other numeric handlers, this one has no IsSales check. Text is trimmed before
        /// parsing, so " 10.5 " gives 10.5, while "abc" or a blank box sets PenaltyRate to 0. The
        /// text box keeps showing whatever was typed.
        /// </summary>
        private void uxTextboxPenaltyRate_Leave(object sender, EventArgs e)
        {
            decimal num;
            // decimal.TryParse uses the current culture, so the accepted decimal separator depends
            // on the machine's regional settings.
            if (decimal.TryParse(uxTextboxPenaltyRate.Text.Trim(), out num))
            {
                this.PenaltyRate = num;
            }
            else
            {
                this.PenaltyRate = 0;
            }
        }
        /// <summary>
        /// When _model.IsSales is false, the handler returns at once and SalesTaxDeduction keeps
        /// its previous value. Otherwise the text is parsed the same way as the penalty rate.
        /// </summary>
        private void uxTextboxSalesTaxDeduction_Leave(object sender, EventArgs e)
        {
            if (!_model.IsSales) return;
            decimal num;
            if (decimal.TryParse(uxTextboxSalesTaxDeduction.Text.Trim(), out num))
            {
                this.SalesTaxDeduction = num;
            }
            else
            {
                this.SalesTaxDeduction = 0;
            }
        }
        /// <summary>
        /// Follows the same IsSales check and the same fall back to 0 as the sales tax deduction
        /// handler.
        /// </summary>
        private void uxTextboxAdjSalesTaxDeduction_Leave(object sender, EventArgs e)
        {
            if (!_model.IsSales) return;
            decimal num;
            if (decimal.TryParse(uxTextboxAdjSalesTaxDeduction.Text.Trim(), out num))
            {
                this.AdjSalesTaxDeduction = num;
            }
            else
            {
                this.AdjSalesTaxDeduction = 0;
            }
        }
        /// <summary>
        /// The due date updates on every change of the picker. The declaration date below updates
        /// only when its picker loses focus.
        /// </summary>
        private void uxDateTimePickerPaymentDueDate_ValueChanged(object sender, EventArgs e)
        {
            this.PaymentDueDate = uxDateTimePickerPaymentDueDate.Value;
        }
        /// <summary>
        /// Mirrors the declaration date picker into DeclarationDate when the picker is left.
        /// </summary>
        private void uxDateTimePickerDeclarationDate_Leave(object sender, EventArgs e)
        {
            // A date picked without moving focus away leaves DeclarationDate unchanged until the
            // Leave event fires.
            this.DeclarationDate = uxDateTimePickerDeclarationDate.Value;
        }
        /// <summary>
        /// Copies the registration number, person name, amend checkbox and the four declarant
        /// fields from the controls into _model. Both generate handlers call it just before the
        /// save dialog.
        /// </summary>
        private void UpdateInfo()
        {
            _model.SSTRegNo = uxTextboxBusinessInfoRegistrationNumSST02.Text;
            // This second assignment replaces the value set on the line above, so _model.SSTRegNo
            // ends up holding uxTextboxSSTRegNo's text.
            _model.SSTRegNo = uxTextboxSSTRegNo.Text;
            _model.BusinessNameOrPerson = uxTextboxNameOfPerson.Text;
            _model.TickAdmend = uxCheckboxAmend.Checked;
            _model.NameDeclarant = uxTextboxDeclarantName.Text;
            _model.TitleDeclarant = uxTextboxDeclarantTitle.Text;
            _model.TelDeclarant = uxTextboxDeclarantPhoneNo.Text;
            _model.IcDeclarant = uxTextboxDeclarantIC.Text;
        }
        /// <summary>
        /// The four Liter handlers and the two Kg handlers share one pattern. Each returns when
        /// IsSales is false, and otherwise stores the trimmed, parsed value, or 0 when parsing
        /// fails.
        /// </summary>
        private void uxTextbox17Liter_Leave(object sender, EventArgs e)
        {
            if (!_model.IsSales) return;
            decimal num;
            // An entry such as "1,000" parses only if the current culture accepts that group
            // separator. Otherwise LiterRate becomes 0.
            if (decimal.TryParse(uxTextbox17Liter.Text.Trim(), out num))
            {
                this.LiterRate = num;
            }
            else
            {
                this.LiterRate = 0;
            }
        }
        /// <summary>
        /// Sets LiterQty from its box. When parsing fails, the property becomes 0 even though the
        /// box still shows the rejected text.
        /// </summary>
        private void uxTextbox17LiterQty_Leave(object sender, EventArgs e)
        {
            if (!_model.IsSales) return;
            decimal num;
            if (decimal.TryParse(uxTextbox17LiterQty.Text.Trim(), out num))
            {
                this.LiterQty = num;
            }
            else
            {
                this.LiterQty = 0;
            }
        }
        /// <summary>
        /// Sets LiterTaxSales the same way. No cross-check ties it to the Liter rate or quantity.
        /// </summary>
        private void uxTextbox17LiterTaxSales_Leave(object sender, EventArgs e)
        {
            if (!_model.IsSales) return;
            decimal num;
            if (decimal.TryParse(uxTextbox17LiterTaxSales.Text.Trim(), out num))
            {
                this.LiterTaxSales = num;
            }
            else
            {
                this.LiterTaxSales = 0;
            }
        }
        /// <summary>
        /// Sets LiterTaxPayable independently. It is not computed from the other Liter fields in
        /// this handler.
        /// </summary>
        private void uxTextbox17LiterTaxPayable_Leave(object sender, EventArgs e)
        {
            if (!_model.IsSales) return;
            decimal num;
            if (decimal.TryParse(uxTextbox17LiterTaxPayable.Text.Trim(), out num))
            {
                this.LiterTaxPayable = num;
            }
            else
            {
                this.LiterTaxPayable = 0;
            }
        }
        /// <summary>
        /// Sets KgRate from its box, with the same IsSales check and the same fall back to 0.
        /// </summary>
        private void uxTextbox17Kg_Leave(object sender, EventArgs e)
        {
            if (!_model.IsSales) return;
            decimal num;
            if (decimal.TryParse(uxTextbox17Kg.Text.Trim(), out num))
            {
                this.KgRate = num;
            }
            else
            {
                this.KgRate = 0;
            }
        }
        /// <summary>
        /// Sets KgQty the same way. As with the other handlers, the value is only updated when the
        /// box loses focus.
        /// </summary>
        private void uxTextbox17KgQty_Leave(object sender, EventArgs e)
        {
            if (!_model.IsSales) return;
            decimal num;
            if (decimal.TryParse(uxTextbox17KgQty.Text.Trim(), out num))
            {
                this.KgQty = num;
            }
            else
            {
                this.KgQty = 0;
            }
        }
    }
}
