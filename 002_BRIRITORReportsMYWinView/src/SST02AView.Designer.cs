using BRIRITOR.Reports.MY.WinView.Utils;

namespace BRIRITOR.Reports.MY.WinView
{
    partial class SST02AView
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
            this.uxPanelMain = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel30 = new System.Windows.Forms.Panel();
            this.label37 = new System.Windows.Forms.Label();
            this.uxTextboxBusinessInfoRegistrationNumSST02A = new System.Windows.Forms.TextBox();
            this.uxLabelSST02A = new System.Windows.Forms.Label();
            this.uxCheckboxAmend = new System.Windows.Forms.CheckBox();
            this.uxPanelGroupPartA = new System.Windows.Forms.Panel();
            this.uxPanelPartA = new System.Windows.Forms.Panel();
            this.uxLabelPartA = new System.Windows.Forms.Label();
            this.pnlPartA1a = new System.Windows.Forms.Panel();
            this.uxTextboxBusinessRegNo = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.uxLabel1 = new System.Windows.Forms.Label();
            this.pnlPartA1b = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.pnlPartA2 = new System.Windows.Forms.Panel();
            this.uxTextboxIdentityCard = new System.Windows.Forms.TextBox();
            this.uxLabel2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.pnlPartA3 = new System.Windows.Forms.Panel();
            this.uxTextboxBusinessInfoBusinessName = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.uxLabel3 = new System.Windows.Forms.Label();
            this.pnlPartA4 = new System.Windows.Forms.Panel();
            this.uxTextboxAddress = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.uxLabel4 = new System.Windows.Forms.Label();
            this.pnlPartA4a = new System.Windows.Forms.Panel();
            this.uxTextboxLine2 = new System.Windows.Forms.TextBox();
            this.pnlPartA4b = new System.Windows.Forms.Panel();
            this.uxTextboxCity = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.pnlPartA4c = new System.Windows.Forms.Panel();
            this.uxComboBoxState = new System.Windows.Forms.ComboBox();
            this.uxTextboxZip = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.pnlPartA5 = new System.Windows.Forms.Panel();
            this.uxTextboxPhoneNumber = new System.Windows.Forms.TextBox();
            this.uxLabel5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.pnlPartA6 = new System.Windows.Forms.Panel();
            this.uxTextboxFax = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.uxLabel6 = new System.Windows.Forms.Label();
            this.pnlPart7 = new System.Windows.Forms.Panel();
            this.uxTextboxEmail = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.uxLabel7 = new System.Windows.Forms.Label();
            this.pnlPartA8a = new System.Windows.Forms.Panel();
            this.checkImportedServ = new System.Windows.Forms.CheckBox();
            this.label9 = new System.Windows.Forms.Label();
            this.uxLabel8 = new System.Windows.Forms.Label();
            this.pnlPartA8b = new System.Windows.Forms.Panel();
            this.uxCheckboxOthers = new System.Windows.Forms.CheckBox();
            this.pnlPartA8c = new System.Windows.Forms.Panel();
            this.uxTextboxOthers = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.uxPanelGroupPartB = new System.Windows.Forms.Panel();
            this.pnlPartB11 = new System.Windows.Forms.Panel();
            this.label118 = new System.Windows.Forms.Label();
            this.uxTextboxTotalValueOfPayable = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.uxLabel11 = new System.Windows.Forms.Label();
            this.pnlPartB12 = new System.Windows.Forms.Panel();
            this.label36 = new System.Windows.Forms.Label();
            this.label113 = new System.Windows.Forms.Label();
            this.uxLabel12 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.uxTextboxPenaltyRate = new System.Windows.Forms.TextBox();
            this.uxTextboxPenaltyAmount = new System.Windows.Forms.TextBox();
            this.pnlPartB13 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.uxLabel13 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.uxTextboxTotalTaxPayable = new System.Windows.Forms.TextBox();
            this.pnlPartB10 = new System.Windows.Forms.Panel();
            this.label18 = new System.Windows.Forms.Label();
            this.uxLabel10 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.pnlPartB10a = new System.Windows.Forms.Panel();
            this.label29 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.uxLabel10a = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.uxTextboxImportedServicesValueOfTaxable = new System.Windows.Forms.TextBox();
            this.uxTextboxImportedServicesTaxRate = new System.Windows.Forms.TextBox();
            this.uxTextboxImportedServicesValuePayable = new System.Windows.Forms.TextBox();
            this.pnlPartB10b = new System.Windows.Forms.Panel();
            this.label30 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.uxLabel10b = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.textBox17 = new System.Windows.Forms.TextBox();
            this.textBox18 = new System.Windows.Forms.TextBox();
            this.textBox19 = new System.Windows.Forms.TextBox();
            this.pnlPartB9 = new System.Windows.Forms.Panel();
            this.uxLabel9 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.uxTextboxDateStart = new System.Windows.Forms.TextBox();
            this.uxTextboxDateEnd = new System.Windows.Forms.TextBox();
            this.uxPanelPartB = new System.Windows.Forms.Panel();
            this.uxLabelPartB = new System.Windows.Forms.Label();
            this.uxPanelGroupPartC = new System.Windows.Forms.Panel();
            this.uxPanelPartC = new System.Windows.Forms.Panel();
            this.uxLabelPartC = new System.Windows.Forms.Label();
            this.pnlPartC14a = new System.Windows.Forms.Panel();
            this.label40 = new System.Windows.Forms.Label();
            this.uxLabel14 = new System.Windows.Forms.Label();
            this.pnlPartC14b = new System.Windows.Forms.Panel();
            this.uxDateTimePickerDeclarant = new System.Windows.Forms.DateTimePicker();
            this.label31 = new System.Windows.Forms.Label();
            this.pnlPartC15 = new System.Windows.Forms.Panel();
            this.uxTextboxNameDeclarant = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.uxLabel15 = new System.Windows.Forms.Label();
            this.pnlPartC16 = new System.Windows.Forms.Panel();
            this.uxTextboxIcDeclarant = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.uxLabel16 = new System.Windows.Forms.Label();
            this.pnlPartC17 = new System.Windows.Forms.Panel();
            this.uxTextboxTitleDeclarant = new System.Windows.Forms.TextBox();
            this.label34 = new System.Windows.Forms.Label();
            this.uxLabel17 = new System.Windows.Forms.Label();
            this.pnlPartC18 = new System.Windows.Forms.Panel();
            this.uxTextboxTelDeclarant = new System.Windows.Forms.TextBox();
            this.label35 = new System.Windows.Forms.Label();
            this.uxLabel18 = new System.Windows.Forms.Label();
            this.panel32 = new System.Windows.Forms.Panel();
            this.uxButtonGenPDF = new System.Windows.Forms.Button();
            this.uxButtonGenPDFDraft = new System.Windows.Forms.Button();
            this.uxButtonCancel = new System.Windows.Forms.Button();
            this.sfdPDF = new System.Windows.Forms.SaveFileDialog();
            this.sfdDraftPDF = new System.Windows.Forms.SaveFileDialog();
            this.uxPanelMain.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel30.SuspendLayout();
            this.uxPanelGroupPartA.SuspendLayout();
            this.uxPanelPartA.SuspendLayout();
            this.pnlPartA1a.SuspendLayout();
            this.pnlPartA1b.SuspendLayout();
            this.pnlPartA2.SuspendLayout();
            this.pnlPartA3.SuspendLayout();
            this.pnlPartA4.SuspendLayout();
            this.pnlPartA4a.SuspendLayout();
            this.pnlPartA4b.SuspendLayout();
            this.pnlPartA4c.SuspendLayout();
            this.pnlPartA5.SuspendLayout();
            this.pnlPartA6.SuspendLayout();
            this.pnlPart7.SuspendLayout();
            this.pnlPartA8a.SuspendLayout();
            this.pnlPartA8b.SuspendLayout();
            this.pnlPartA8c.SuspendLayout();
            this.uxPanelGroupPartB.SuspendLayout();
            this.pnlPartB11.SuspendLayout();
            this.pnlPartB12.SuspendLayout();
            this.pnlPartB13.SuspendLayout();
            this.pnlPartB10.SuspendLayout();
            this.pnlPartB10a.SuspendLayout();
            this.pnlPartB10b.SuspendLayout();
            this.pnlPartB9.SuspendLayout();
            this.uxPanelPartB.SuspendLayout();
            this.uxPanelGroupPartC.SuspendLayout();
            this.uxPanelPartC.SuspendLayout();
            this.pnlPartC14a.SuspendLayout();
            this.pnlPartC14b.SuspendLayout();
            this.pnlPartC15.SuspendLayout();
            this.pnlPartC16.SuspendLayout();
            this.pnlPartC17.SuspendLayout();
            this.pnlPartC18.SuspendLayout();
            this.panel32.SuspendLayout();
            this.SuspendLayout();
            // 
            // uxPanelMain
            // 
            this.uxPanelMain.AutoScroll = true;
            this.uxPanelMain.BackColor = System.Drawing.Color.WhiteSmoke;
            this.uxPanelMain.Controls.Add(this.tableLayoutPanel1);
            this.uxPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxPanelMain.Location = new System.Drawing.Point(0, 0);
            this.uxPanelMain.Name = "uxPanelMain";
            this.uxPanelMain.Size = new System.Drawing.Size(1190, 454);
            this.uxPanelMain.TabIndex = 0;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.panel30, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.uxPanelGroupPartA, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.uxPanelGroupPartB, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.uxPanelGroupPartC, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.panel32, 0, 6);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(29, 12);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 8;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1131, 1404);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // panel30
            // 
            this.panel30.Controls.Add(this.label37);
            this.panel30.Controls.Add(this.uxTextboxBusinessInfoRegistrationNumSST02A);
            this.panel30.Controls.Add(this.uxLabelSST02A);
            this.panel30.Controls.Add(this.uxCheckboxAmend);
            this.panel30.Location = new System.Drawing.Point(3, 3);
            this.panel30.Name = "panel30";
            this.panel30.Size = new System.Drawing.Size(1125, 43);
            this.panel30.TabIndex = 0;
            // 
            // label37
            // 
            this.label37.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label37.AutoSize = true;
            this.label37.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label37.Location = new System.Drawing.Point(701, 14);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(92, 15);
            this.label37.TabIndex = 1;
            this.label37.Text = "No. SST-02A:";
            // 
            // uxTextboxBusinessInfoRegistrationNumSST02A
            // 
            this.uxTextboxBusinessInfoRegistrationNumSST02A.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.uxTextboxBusinessInfoRegistrationNumSST02A.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.uxTextboxBusinessInfoRegistrationNumSST02A.Location = new System.Drawing.Point(799, 11);
            this.uxTextboxBusinessInfoRegistrationNumSST02A.Name = "uxTextboxBusinessInfoRegistrationNumSST02A";
            this.uxTextboxBusinessInfoRegistrationNumSST02A.ReadOnly = true;
            this.uxTextboxBusinessInfoRegistrationNumSST02A.Size = new System.Drawing.Size(218, 21);
            this.uxTextboxBusinessInfoRegistrationNumSST02A.TabIndex = 2;
            this.uxTextboxBusinessInfoRegistrationNumSST02A.TabStop = false;
            // 
            // uxLabelSST02A
            // 
            this.uxLabelSST02A.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.uxLabelSST02A.AutoSize = true;
            this.uxLabelSST02A.BackColor = System.Drawing.Color.Transparent;
            this.uxLabelSST02A.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uxLabelSST02A.ForeColor = System.Drawing.SystemColors.ControlText;
            this.uxLabelSST02A.Location = new System.Drawing.Point(-2, 3);
            this.uxLabelSST02A.Name = "uxLabelSST02A";
            this.uxLabelSST02A.Size = new System.Drawing.Size(154, 37);
            this.uxLabelSST02A.TabIndex = 0;
            this.uxLabelSST02A.Text = "SST-02A";
            // 
            // uxCheckboxAmend
            // 
            this.uxCheckboxAmend.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.uxCheckboxAmend.AutoSize = true;
            this.uxCheckboxAmend.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.uxCheckboxAmend.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.uxCheckboxAmend.Location = new System.Drawing.Point(1020, 13);
            this.uxCheckboxAmend.Name = "uxCheckboxAmend";
            this.uxCheckboxAmend.Size = new System.Drawing.Size(102, 19);
            this.uxCheckboxAmend.TabIndex = 3;
            this.uxCheckboxAmend.Text = "Amendment";
            this.uxCheckboxAmend.UseVisualStyleBackColor = true;
            // 
            // uxPanelGroupPartA
            // 
            this.uxPanelGroupPartA.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.uxPanelGroupPartA.BackColor = System.Drawing.Color.White;
            this.uxPanelGroupPartA.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uxPanelGroupPartA.Controls.Add(this.uxPanelPartA);
            this.uxPanelGroupPartA.Controls.Add(this.pnlPartA1a);
            this.uxPanelGroupPartA.Controls.Add(this.pnlPartA1b);
            this.uxPanelGroupPartA.Controls.Add(this.pnlPartA2);
            this.uxPanelGroupPartA.Controls.Add(this.pnlPartA3);
            this.uxPanelGroupPartA.Controls.Add(this.pnlPartA4);
            this.uxPanelGroupPartA.Controls.Add(this.pnlPartA4a);
            this.uxPanelGroupPartA.Controls.Add(this.pnlPartA4b);
            this.uxPanelGroupPartA.Controls.Add(this.pnlPartA4c);
            this.uxPanelGroupPartA.Controls.Add(this.pnlPartA5);
            this.uxPanelGroupPartA.Controls.Add(this.pnlPartA6);
            this.uxPanelGroupPartA.Controls.Add(this.pnlPart7);
            this.uxPanelGroupPartA.Controls.Add(this.pnlPartA8a);
            this.uxPanelGroupPartA.Controls.Add(this.pnlPartA8b);
            this.uxPanelGroupPartA.Controls.Add(this.pnlPartA8c);
            this.uxPanelGroupPartA.Location = new System.Drawing.Point(3, 52);
            this.uxPanelGroupPartA.Name = "uxPanelGroupPartA";
            this.uxPanelGroupPartA.Size = new System.Drawing.Size(1125, 592);
            this.uxPanelGroupPartA.TabIndex = 1;
            // 
            // uxPanelPartA
            // 
            this.uxPanelPartA.BackColor = System.Drawing.Color.Transparent;
            this.uxPanelPartA.Controls.Add(this.uxLabelPartA);
            this.uxPanelPartA.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uxPanelPartA.Location = new System.Drawing.Point(-1, 1);
            this.uxPanelPartA.Margin = new System.Windows.Forms.Padding(2);
            this.uxPanelPartA.Name = "uxPanelPartA";
            this.uxPanelPartA.Size = new System.Drawing.Size(1125, 27);
            this.uxPanelPartA.TabIndex = 0;
            // 
            // uxLabelPartA
            // 
            this.uxLabelPartA.AutoSize = true;
            this.uxLabelPartA.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.uxLabelPartA.Location = new System.Drawing.Point(29, 6);
            this.uxLabelPartA.Name = "uxLabelPartA";
            this.uxLabelPartA.Size = new System.Drawing.Size(444, 15);
            this.uxLabelPartA.TabIndex = 0;
            this.uxLabelPartA.Text = "Part A :  Details Of Person Other Than Registered Person Particulars";
            // 
            // pnlPartA1a
            // 
            this.pnlPartA1a.BackColor = System.Drawing.Color.Transparent;
            this.pnlPartA1a.Controls.Add(this.uxTextboxBusinessRegNo);
            this.pnlPartA1a.Controls.Add(this.label2);
            this.pnlPartA1a.Controls.Add(this.uxLabel1);
            this.pnlPartA1a.Location = new System.Drawing.Point(30, 46);
            this.pnlPartA1a.Margin = new System.Windows.Forms.Padding(2);
            this.pnlPartA1a.Name = "pnlPartA1a";
            this.pnlPartA1a.Size = new System.Drawing.Size(1046, 25);
            this.pnlPartA1a.TabIndex = 1;
            // 
            // uxTextboxBusinessRegNo
            // 
            this.uxTextboxBusinessRegNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.uxTextboxBusinessRegNo.Location = new System.Drawing.Point(665, 2);
            this.uxTextboxBusinessRegNo.Name = "uxTextboxBusinessRegNo";
            this.uxTextboxBusinessRegNo.Size = new System.Drawing.Size(380, 21);
            this.uxTextboxBusinessRegNo.TabIndex = 2;
            this.uxTextboxBusinessRegNo.TextChanged += new System.EventHandler(this.uxTextboxBusinessRegNo_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.label2.Location = new System.Drawing.Point(42, 5);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(153, 15);
            this.label2.TabIndex = 1;
            this.label2.Text = "Business Registration No.*";
            // 
            // uxLabel1
            // 
            this.uxLabel1.BackColor = System.Drawing.Color.DimGray;
            this.uxLabel1.ForeColor = System.Drawing.Color.White;
            this.uxLabel1.Location = new System.Drawing.Point(1, 0);
            this.uxLabel1.Name = "uxLabel1";
            this.uxLabel1.Size = new System.Drawing.Size(34, 25);
            this.uxLabel1.TabIndex = 0;
            this.uxLabel1.Text = "1";
            this.uxLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlPartA1b
            // 
            this.pnlPartA1b.BackColor = System.Drawing.Color.Transparent;
            this.pnlPartA1b.Controls.Add(this.label3);
            this.pnlPartA1b.Location = new System.Drawing.Point(30, 86);
            this.pnlPartA1b.Margin = new System.Windows.Forms.Padding(2);
            this.pnlPartA1b.Name = "pnlPartA1b";
            this.pnlPartA1b.Size = new System.Drawing.Size(1046, 25);
            this.pnlPartA1b.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.label3.Location = new System.Drawing.Point(42, 5);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(25, 15);
            this.label3.TabIndex = 0;
            this.label3.Text = "OR";
            // 
            // pnlPartA2
            // 
            this.pnlPartA2.BackColor = System.Drawing.Color.Transparent;
            this.pnlPartA2.Controls.Add(this.uxTextboxIdentityCard);
            this.pnlPartA2.Controls.Add(this.uxLabel2);
            this.pnlPartA2.Controls.Add(this.label4);
            this.pnlPartA2.Location = new System.Drawing.Point(30, 124);
            this.pnlPartA2.Margin = new System.Windows.Forms.Padding(2);
            this.pnlPartA2.Name = "pnlPartA2";
            this.pnlPartA2.Size = new System.Drawing.Size(1046, 25);
            this.pnlPartA2.TabIndex = 3;
            // 
            // uxTextboxIdentityCard
            // 
            this.uxTextboxIdentityCard.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.uxTextboxIdentityCard.Location = new System.Drawing.Point(664, 2);
            this.uxTextboxIdentityCard.Name = "uxTextboxIdentityCard";
            this.uxTextboxIdentityCard.Size = new System.Drawing.Size(380, 21);
            this.uxTextboxIdentityCard.TabIndex = 2;
            this.uxTextboxIdentityCard.TextChanged += new System.EventHandler(this.uxTextboxIdentityCard_TextChanged);
            // 
            // uxLabel2
            // 
            this.uxLabel2.BackColor = System.Drawing.Color.DimGray;
            this.uxLabel2.ForeColor = System.Drawing.Color.White;
            this.uxLabel2.Location = new System.Drawing.Point(1, 0);
            this.uxLabel2.Name = "uxLabel2";
            this.uxLabel2.Size = new System.Drawing.Size(34, 25);
            this.uxLabel2.TabIndex = 0;
            this.uxLabel2.Text = "2";
            this.uxLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.label4.Location = new System.Drawing.Point(42, 4);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(101, 15);
            this.label4.TabIndex = 1;
            this.label4.Text = "Identity Card No.*";
            // 
            // pnlPartA3
            // 
            this.pnlPartA3.BackColor = System.Drawing.Color.Transparent;
            this.pnlPartA3.Controls.Add(this.uxTextboxBusinessInfoBusinessName);
            this.pnlPartA3.Controls.Add(this.label5);
            this.pnlPartA3.Controls.Add(this.uxLabel3);
            this.pnlPartA3.Location = new System.Drawing.Point(30, 162);
            this.pnlPartA3.Margin = new System.Windows.Forms.Padding(2);
            this.pnlPartA3.Name = "pnlPartA3";
            this.pnlPartA3.Size = new System.Drawing.Size(1046, 25);
            this.pnlPartA3.TabIndex = 4;
            // 
            // uxTextboxBusinessInfoBusinessName
            // 
            this.uxTextboxBusinessInfoBusinessName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.uxTextboxBusinessInfoBusinessName.Location = new System.Drawing.Point(664, 3);
            this.uxTextboxBusinessInfoBusinessName.Name = "uxTextboxBusinessInfoBusinessName";
            this.uxTextboxBusinessInfoBusinessName.Size = new System.Drawing.Size(380, 21);
            this.uxTextboxBusinessInfoBusinessName.TabIndex = 2;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.label5.Location = new System.Drawing.Point(45, 4);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(115, 15);
            this.label5.TabIndex = 1;
            this.label5.Text = "Name of Business.*";
            // 
            // uxLabel3
            // 
            this.uxLabel3.BackColor = System.Drawing.Color.DimGray;
            this.uxLabel3.ForeColor = System.Drawing.Color.White;
            this.uxLabel3.Location = new System.Drawing.Point(1, 0);
            this.uxLabel3.Name = "uxLabel3";
            this.uxLabel3.Size = new System.Drawing.Size(34, 25);
            this.uxLabel3.TabIndex = 0;
            this.uxLabel3.Text = "3";
            this.uxLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlPartA4
            // 
            this.pnlPartA4.BackColor = System.Drawing.Color.Transparent;
            this.pnlPartA4.Controls.Add(this.uxTextboxAddress);
            this.pnlPartA4.Controls.Add(this.label12);
            this.pnlPartA4.Controls.Add(this.uxLabel4);
            this.pnlPartA4.Location = new System.Drawing.Point(30, 200);
            this.pnlPartA4.Margin = new System.Windows.Forms.Padding(2);
            this.pnlPartA4.Name = "pnlPartA4";
            this.pnlPartA4.Size = new System.Drawing.Size(1046, 25);
            this.pnlPartA4.TabIndex = 5;
            // 
            // uxTextboxAddress
            // 
            this.uxTextboxAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.uxTextboxAddress.Location = new System.Drawing.Point(664, 2);
            this.uxTextboxAddress.Name = "uxTextboxAddress";
            this.uxTextboxAddress.Size = new System.Drawing.Size(380, 21);
            this.uxTextboxAddress.TabIndex = 2;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.label12.Location = new System.Drawing.Point(45, 3);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(115, 15);
            this.label12.TabIndex = 1;
            this.label12.Text = "Business Address. *";
            // 
            // uxLabel4
            // 
            this.uxLabel4.BackColor = System.Drawing.Color.DimGray;
            this.uxLabel4.ForeColor = System.Drawing.Color.White;
            this.uxLabel4.Location = new System.Drawing.Point(1, 1);
            this.uxLabel4.Name = "uxLabel4";
            this.uxLabel4.Size = new System.Drawing.Size(34, 25);
            this.uxLabel4.TabIndex = 0;
            this.uxLabel4.Text = "4";
            this.uxLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlPartA4a
            // 
            this.pnlPartA4a.BackColor = System.Drawing.Color.Transparent;
            this.pnlPartA4a.Controls.Add(this.uxTextboxLine2);
            this.pnlPartA4a.Location = new System.Drawing.Point(30, 238);
            this.pnlPartA4a.Margin = new System.Windows.Forms.Padding(2);
            this.pnlPartA4a.Name = "pnlPartA4a";
            this.pnlPartA4a.Size = new System.Drawing.Size(1046, 25);
            this.pnlPartA4a.TabIndex = 6;
            // 
            // uxTextboxLine2
            // 
            this.uxTextboxLine2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.uxTextboxLine2.Location = new System.Drawing.Point(664, 3);
            this.uxTextboxLine2.Name = "uxTextboxLine2";
            this.uxTextboxLine2.Size = new System.Drawing.Size(380, 21);
            this.uxTextboxLine2.TabIndex = 0;
            // 
            // pnlPartA4b
            // 
            this.pnlPartA4b.BackColor = System.Drawing.Color.Transparent;
            this.pnlPartA4b.Controls.Add(this.uxTextboxCity);
            this.pnlPartA4b.Controls.Add(this.label13);
            this.pnlPartA4b.Location = new System.Drawing.Point(30, 277);
            this.pnlPartA4b.Margin = new System.Windows.Forms.Padding(2);
            this.pnlPartA4b.Name = "pnlPartA4b";
            this.pnlPartA4b.Size = new System.Drawing.Size(1046, 25);
            this.pnlPartA4b.TabIndex = 7;
            // 
            // uxTextboxCity
            // 
            this.uxTextboxCity.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.uxTextboxCity.Location = new System.Drawing.Point(745, 3);
            this.uxTextboxCity.Name = "uxTextboxCity";
            this.uxTextboxCity.Size = new System.Drawing.Size(298, 21);
            this.uxTextboxCity.TabIndex = 1;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.label13.Location = new System.Drawing.Point(663, 4);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(45, 15);
            this.label13.TabIndex = 0;
            this.label13.Text = "Town.*";
            // 
            // pnlPartA4c
            // 
            this.pnlPartA4c.BackColor = System.Drawing.Color.Transparent;
            this.pnlPartA4c.Controls.Add(this.uxComboBoxState);
            this.pnlPartA4c.Controls.Add(this.uxTextboxZip);
            this.pnlPartA4c.Controls.Add(this.label14);
            this.pnlPartA4c.Controls.Add(this.label15);
            this.pnlPartA4c.Location = new System.Drawing.Point(30, 318);
            this.pnlPartA4c.Margin = new System.Windows.Forms.Padding(2);
            this.pnlPartA4c.Name = "pnlPartA4c";
            this.pnlPartA4c.Size = new System.Drawing.Size(1046, 25);
            this.pnlPartA4c.TabIndex = 8;
            // 
            // uxComboBoxState
            // 
            this.uxComboBoxState.AllowDrop = true;
            this.uxComboBoxState.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.uxComboBoxState.FormattingEnabled = true;
            this.uxComboBoxState.Location = new System.Drawing.Point(889, 2);
            this.uxComboBoxState.Name = "uxComboBoxState";
            this.uxComboBoxState.Size = new System.Drawing.Size(155, 23);
            this.uxComboBoxState.TabIndex = 3;
            // 
            // uxTextboxZip
            // 
            this.uxTextboxZip.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.uxTextboxZip.Location = new System.Drawing.Point(732, 3);
            this.uxTextboxZip.Name = "uxTextboxZip";
            this.uxTextboxZip.Size = new System.Drawing.Size(100, 21);
            this.uxTextboxZip.TabIndex = 1;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.label14.Location = new System.Drawing.Point(661, 5);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(66, 15);
            this.label14.TabIndex = 0;
            this.label14.Text = "Postcode.*";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.label15.Location = new System.Drawing.Point(840, 5);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(43, 15);
            this.label15.TabIndex = 2;
            this.label15.Text = "State.*";
            // 
            // pnlPartA5
            // 
            this.pnlPartA5.BackColor = System.Drawing.Color.Transparent;
            this.pnlPartA5.Controls.Add(this.uxTextboxPhoneNumber);
            this.pnlPartA5.Controls.Add(this.uxLabel5);
            this.pnlPartA5.Controls.Add(this.label6);
            this.pnlPartA5.Location = new System.Drawing.Point(30, 357);
            this.pnlPartA5.Margin = new System.Windows.Forms.Padding(2);
            this.pnlPartA5.Name = "pnlPartA5";
            this.pnlPartA5.Size = new System.Drawing.Size(1046, 25);
            this.pnlPartA5.TabIndex = 10;
            // 
            // uxTextboxPhoneNumber
            // 
            this.uxTextboxPhoneNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.uxTextboxPhoneNumber.Location = new System.Drawing.Point(664, 3);
            this.uxTextboxPhoneNumber.Name = "uxTextboxPhoneNumber";
            this.uxTextboxPhoneNumber.Size = new System.Drawing.Size(182, 21);
            this.uxTextboxPhoneNumber.TabIndex = 2;
            // 
            // uxLabel5
            // 
            this.uxLabel5.BackColor = System.Drawing.Color.DimGray;
            this.uxLabel5.ForeColor = System.Drawing.Color.White;
            this.uxLabel5.Location = new System.Drawing.Point(1, 0);
            this.uxLabel5.Name = "uxLabel5";
            this.uxLabel5.Size = new System.Drawing.Size(34, 25);
            this.uxLabel5.TabIndex = 0;
            this.uxLabel5.Text = "5";
            this.uxLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.label6.Location = new System.Drawing.Point(45, 4);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(93, 15);
            this.label6.TabIndex = 1;
            this.label6.Text = "Telephone No.*";
            // 
            // pnlPartA6
            // 
            this.pnlPartA6.BackColor = System.Drawing.Color.Transparent;
            this.pnlPartA6.Controls.Add(this.uxTextboxFax);
            this.pnlPartA6.Controls.Add(this.label7);
            this.pnlPartA6.Controls.Add(this.uxLabel6);
            this.pnlPartA6.Location = new System.Drawing.Point(30, 396);
            this.pnlPartA6.Margin = new System.Windows.Forms.Padding(2);
            this.pnlPartA6.Name = "pnlPartA6";
            this.pnlPartA6.Size = new System.Drawing.Size(1046, 25);
            this.pnlPartA6.TabIndex = 11;
            // 
            // uxTextboxFax
            // 
            this.uxTextboxFax.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.uxTextboxFax.Location = new System.Drawing.Point(664, 3);
            this.uxTextboxFax.Name = "uxTextboxFax";
            this.uxTextboxFax.Size = new System.Drawing.Size(182, 21);
            this.uxTextboxFax.TabIndex = 2;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.label7.Location = new System.Drawing.Point(45, 4);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(57, 15);
            this.label7.TabIndex = 1;
            this.label7.Text = "Fax No. *";
            // 
            // uxLabel6
            // 
            this.uxLabel6.BackColor = System.Drawing.Color.DimGray;
            this.uxLabel6.ForeColor = System.Drawing.Color.White;
            this.uxLabel6.Location = new System.Drawing.Point(1, 0);
            this.uxLabel6.Name = "uxLabel6";
            this.uxLabel6.Size = new System.Drawing.Size(34, 25);
            this.uxLabel6.TabIndex = 0;
            this.uxLabel6.Text = "6";
            this.uxLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlPart7
            // 
            this.pnlPart7.BackColor = System.Drawing.Color.Transparent;
            this.pnlPart7.Controls.Add(this.uxTextboxEmail);
            this.pnlPart7.Controls.Add(this.label8);
            this.pnlPart7.Controls.Add(this.uxLabel7);
            this.pnlPart7.Location = new System.Drawing.Point(30, 435);
            this.pnlPart7.Margin = new System.Windows.Forms.Padding(2);
            this.pnlPart7.Name = "pnlPart7";
            this.pnlPart7.Size = new System.Drawing.Size(1046, 25);
            this.pnlPart7.TabIndex = 12;
            // 
            // uxTextboxEmail
            // 
            this.uxTextboxEmail.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.uxTextboxEmail.Location = new System.Drawing.Point(664, 3);
            this.uxTextboxEmail.Name = "uxTextboxEmail";
            this.uxTextboxEmail.Size = new System.Drawing.Size(380, 21);
            this.uxTextboxEmail.TabIndex = 2;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.label8.Location = new System.Drawing.Point(45, 4);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(97, 15);
            this.label8.TabIndex = 1;
            this.label8.Text = "Email Address. *";
            // 
            // uxLabel7
            // 
            this.uxLabel7.BackColor = System.Drawing.Color.DimGray;
            this.uxLabel7.ForeColor = System.Drawing.Color.White;
            this.uxLabel7.Location = new System.Drawing.Point(1, 0);
            this.uxLabel7.Name = "uxLabel7";
            this.uxLabel7.Size = new System.Drawing.Size(34, 25);
            this.uxLabel7.TabIndex = 0;
            this.uxLabel7.Text = "7";
            this.uxLabel7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlPartA8a
            // 
            this.pnlPartA8a.BackColor = System.Drawing.Color.Transparent;
            this.pnlPartA8a.Controls.Add(this.checkImportedServ);
            this.pnlPartA8a.Controls.Add(this.label9);
            this.pnlPartA8a.Controls.Add(this.uxLabel8);
            this.pnlPartA8a.Location = new System.Drawing.Point(30, 475);
            this.pnlPartA8a.Margin = new System.Windows.Forms.Padding(2);
            this.pnlPartA8a.Name = "pnlPartA8a";
            this.pnlPartA8a.Size = new System.Drawing.Size(1046, 25);
            this.pnlPartA8a.TabIndex = 13;
            // 
            // checkImportedServ
            // 
            this.checkImportedServ.AutoSize = true;
            this.checkImportedServ.Checked = true;
            this.checkImportedServ.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkImportedServ.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.checkImportedServ.Location = new System.Drawing.Point(664, 3);
            this.checkImportedServ.Name = "checkImportedServ";
            this.checkImportedServ.Size = new System.Drawing.Size(124, 19);
            this.checkImportedServ.TabIndex = 2;
            this.checkImportedServ.Text = "Imported Services";
            this.checkImportedServ.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.label9.Location = new System.Drawing.Point(45, 4);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(111, 15);
            this.label9.TabIndex = 1;
            this.label9.Text = "Transaction Type. *";
            // 
            // uxLabel8
            // 
            this.uxLabel8.BackColor = System.Drawing.Color.DimGray;
            this.uxLabel8.ForeColor = System.Drawing.Color.White;
            this.uxLabel8.Location = new System.Drawing.Point(1, 0);
            this.uxLabel8.Name = "uxLabel8";
            this.uxLabel8.Size = new System.Drawing.Size(34, 25);
            this.uxLabel8.TabIndex = 0;
            this.uxLabel8.Text = "8";
            this.uxLabel8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlPartA8b
            // 
            this.pnlPartA8b.BackColor = System.Drawing.Color.Transparent;
            this.pnlPartA8b.Controls.Add(this.uxCheckboxOthers);
            this.pnlPartA8b.Location = new System.Drawing.Point(30, 513);
            this.pnlPartA8b.Margin = new System.Windows.Forms.Padding(2);
            this.pnlPartA8b.Name = "pnlPartA8b";
            this.pnlPartA8b.Size = new System.Drawing.Size(1046, 25);
            this.pnlPartA8b.TabIndex = 14;
            // 
            // uxCheckboxOthers
            // 
            this.uxCheckboxOthers.AutoSize = true;
            this.uxCheckboxOthers.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.uxCheckboxOthers.Location = new System.Drawing.Point(665, 4);
            this.uxCheckboxOthers.Name = "uxCheckboxOthers";
            this.uxCheckboxOthers.Size = new System.Drawing.Size(62, 19);
            this.uxCheckboxOthers.TabIndex = 0;
            this.uxCheckboxOthers.Text = "Others";
            this.uxCheckboxOthers.UseVisualStyleBackColor = true;
            this.uxCheckboxOthers.CheckedChanged += new System.EventHandler(this.uxCheckboxOthers_CheckedChanged);
            // 
            // pnlPartA8c
            // 
            this.pnlPartA8c.BackColor = System.Drawing.Color.Transparent;
            this.pnlPartA8c.Controls.Add(this.uxTextboxOthers);
            this.pnlPartA8c.Controls.Add(this.label10);
            this.pnlPartA8c.Location = new System.Drawing.Point(30, 544);
            this.pnlPartA8c.Margin = new System.Windows.Forms.Padding(2);
            this.pnlPartA8c.Name = "pnlPartA8c";
            this.pnlPartA8c.Size = new System.Drawing.Size(1046, 25);
            this.pnlPartA8c.TabIndex = 0;
            // 
            // uxTextboxOthers
            // 
            this.uxTextboxOthers.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.uxTextboxOthers.Location = new System.Drawing.Point(664, 2);
            this.uxTextboxOthers.Name = "uxTextboxOthers";
            this.uxTextboxOthers.ReadOnly = true;
            this.uxTextboxOthers.Size = new System.Drawing.Size(380, 21);
            this.uxTextboxOthers.TabIndex = 1;
            this.uxTextboxOthers.TabStop = false;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.label10.Location = new System.Drawing.Point(42, 3);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(141, 15);
            this.label10.TabIndex = 0;
            this.label10.Text = "If \"others\", please specify";
            // 
            // uxPanelGroupPartB
            // 
            this.uxPanelGroupPartB.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.uxPanelGroupPartB.BackColor = System.Drawing.Color.White;
            this.uxPanelGroupPartB.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uxPanelGroupPartB.Controls.Add(this.pnlPartB11);
            this.uxPanelGroupPartB.Controls.Add(this.pnlPartB12);
            this.uxPanelGroupPartB.Controls.Add(this.pnlPartB13);
            this.uxPanelGroupPartB.Controls.Add(this.pnlPartB10);
            this.uxPanelGroupPartB.Controls.Add(this.pnlPartB10a);
            this.uxPanelGroupPartB.Controls.Add(this.pnlPartB10b);
            this.uxPanelGroupPartB.Controls.Add(this.pnlPartB9);
            this.uxPanelGroupPartB.Controls.Add(this.uxPanelPartB);
            this.uxPanelGroupPartB.Location = new System.Drawing.Point(3, 660);
            this.uxPanelGroupPartB.Name = "uxPanelGroupPartB";
            this.uxPanelGroupPartB.Size = new System.Drawing.Size(1125, 371);
            this.uxPanelGroupPartB.TabIndex = 2;
            // 
            // pnlPartB11
            // 
            this.pnlPartB11.BackColor = System.Drawing.Color.Transparent;
            this.pnlPartB11.Controls.Add(this.label118);
            this.pnlPartB11.Controls.Add(this.uxTextboxTotalValueOfPayable);
            this.pnlPartB11.Controls.Add(this.label21);
            this.pnlPartB11.Controls.Add(this.uxLabel11);
            this.pnlPartB11.Location = new System.Drawing.Point(30, 239);
            this.pnlPartB11.Margin = new System.Windows.Forms.Padding(2);
            this.pnlPartB11.Name = "pnlPartB11";
            this.pnlPartB11.Size = new System.Drawing.Size(1046, 25);
            this.pnlPartB11.TabIndex = 5;
            // 
            // label118
            // 
            this.label118.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label118.Location = new System.Drawing.Point(892, 2);
            this.label118.Margin = new System.Windows.Forms.Padding(0);
            this.label118.Name = "label118";
            this.label118.Padding = new System.Windows.Forms.Padding(2, 2, 2, 1);
            this.label118.Size = new System.Drawing.Size(33, 21);
            this.label118.TabIndex = 2;
            this.label118.Text = "RM";
            this.label118.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // uxTextboxTotalValueOfPayable
            // 
            this.uxTextboxTotalValueOfPayable.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.uxTextboxTotalValueOfPayable.Location = new System.Drawing.Point(924, 2);
            this.uxTextboxTotalValueOfPayable.Name = "uxTextboxTotalValueOfPayable";
            this.uxTextboxTotalValueOfPayable.ReadOnly = true;
            this.uxTextboxTotalValueOfPayable.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.uxTextboxTotalValueOfPayable.Size = new System.Drawing.Size(121, 21);
            this.uxTextboxTotalValueOfPayable.TabIndex = 3;
            this.uxTextboxTotalValueOfPayable.TabStop = false;
            this.uxTextboxTotalValueOfPayable.Text = "0.00";
            this.uxTextboxTotalValueOfPayable.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.label21.Location = new System.Drawing.Point(45, 4);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(151, 15);
            this.label21.TabIndex = 1;
            this.label21.Text = "Total Value of Tax Payable";
            // 
            // uxLabel11
            // 
            this.uxLabel11.BackColor = System.Drawing.Color.DimGray;
            this.uxLabel11.ForeColor = System.Drawing.Color.White;
            this.uxLabel11.Location = new System.Drawing.Point(1, 0);
            this.uxLabel11.Name = "uxLabel11";
            this.uxLabel11.Size = new System.Drawing.Size(34, 25);
            this.uxLabel11.TabIndex = 0;
            this.uxLabel11.Text = "11";
            this.uxLabel11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlPartB12
            // 
            this.pnlPartB12.BackColor = System.Drawing.Color.Transparent;
            this.pnlPartB12.Controls.Add(this.label36);
            this.pnlPartB12.Controls.Add(this.label113);
            this.pnlPartB12.Controls.Add(this.uxLabel12);
            this.pnlPartB12.Controls.Add(this.label22);
            this.pnlPartB12.Controls.Add(this.uxTextboxPenaltyRate);
            this.pnlPartB12.Controls.Add(this.uxTextboxPenaltyAmount);
            this.pnlPartB12.Location = new System.Drawing.Point(30, 278);
            this.pnlPartB12.Margin = new System.Windows.Forms.Padding(2);
            this.pnlPartB12.Name = "pnlPartB12";
            this.pnlPartB12.Size = new System.Drawing.Size(1046, 25);
            this.pnlPartB12.TabIndex = 6;
            // 
            // label36
            // 
            this.label36.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label36.Location = new System.Drawing.Point(892, 2);
            this.label36.Margin = new System.Windows.Forms.Padding(0);
            this.label36.Name = "label36";
            this.label36.Padding = new System.Windows.Forms.Padding(2, 2, 2, 1);
            this.label36.Size = new System.Drawing.Size(33, 21);
            this.label36.TabIndex = 4;
            this.label36.Text = "RM";
            this.label36.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label113
            // 
            this.label113.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label113.Location = new System.Drawing.Point(846, 2);
            this.label113.Margin = new System.Windows.Forms.Padding(0);
            this.label113.Name = "label113";
            this.label113.Padding = new System.Windows.Forms.Padding(2, 2, 2, 1);
            this.label113.Size = new System.Drawing.Size(32, 21);
            this.label113.TabIndex = 3;
            this.label113.Text = "%";
            this.label113.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // uxLabel12
            // 
            this.uxLabel12.BackColor = System.Drawing.Color.DimGray;
            this.uxLabel12.ForeColor = System.Drawing.Color.White;
            this.uxLabel12.Location = new System.Drawing.Point(1, 0);
            this.uxLabel12.Name = "uxLabel12";
            this.uxLabel12.Size = new System.Drawing.Size(34, 25);
            this.uxLabel12.TabIndex = 0;
            this.uxLabel12.Text = "12";
            this.uxLabel12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.label22.Location = new System.Drawing.Point(45, 4);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(170, 15);
            this.label22.TabIndex = 1;
            this.label22.Text = "Penalty Rate / Penalty Amount";
            // 
            // uxTextboxPenaltyRate
            // 
            this.uxTextboxPenaltyRate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.uxTextboxPenaltyRate.Location = new System.Drawing.Point(721, 2);
            this.uxTextboxPenaltyRate.Name = "uxTextboxPenaltyRate";
            this.uxTextboxPenaltyRate.Size = new System.Drawing.Size(126, 21);
            this.uxTextboxPenaltyRate.TabIndex = 2;
            this.uxTextboxPenaltyRate.Text = "0";
            this.uxTextboxPenaltyRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.uxTextboxPenaltyRate.Leave += new System.EventHandler(this.uxTextboxPenaltyRate_Leave);
            // 
            // uxTextboxPenaltyAmount
            // 
            this.uxTextboxPenaltyAmount.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.uxTextboxPenaltyAmount.Location = new System.Drawing.Point(924, 2);
            this.uxTextboxPenaltyAmount.Name = "uxTextboxPenaltyAmount";
            this.uxTextboxPenaltyAmount.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.uxTextboxPenaltyAmount.Size = new System.Drawing.Size(121, 21);
            this.uxTextboxPenaltyAmount.TabIndex = 5;
            this.uxTextboxPenaltyAmount.Text = "0.00";
            this.uxTextboxPenaltyAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.uxTextboxPenaltyAmount.Leave += new System.EventHandler(this.uxTextboxPenaltyAmount_Leave);
            // 
            // pnlPartB13
            // 
            this.pnlPartB13.BackColor = System.Drawing.Color.Transparent;
            this.pnlPartB13.Controls.Add(this.label1);
            this.pnlPartB13.Controls.Add(this.uxLabel13);
            this.pnlPartB13.Controls.Add(this.label23);
            this.pnlPartB13.Controls.Add(this.uxTextboxTotalTaxPayable);
            this.pnlPartB13.Location = new System.Drawing.Point(30, 318);
            this.pnlPartB13.Margin = new System.Windows.Forms.Padding(2);
            this.pnlPartB13.Name = "pnlPartB13";
            this.pnlPartB13.Size = new System.Drawing.Size(1046, 25);
            this.pnlPartB13.TabIndex = 7;
            // 
            // label1
            // 
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.Location = new System.Drawing.Point(892, 3);
            this.label1.Margin = new System.Windows.Forms.Padding(0);
            this.label1.Name = "label1";
            this.label1.Padding = new System.Windows.Forms.Padding(2, 2, 2, 1);
            this.label1.Size = new System.Drawing.Size(33, 21);
            this.label1.TabIndex = 2;
            this.label1.Text = "RM";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // uxLabel13
            // 
            this.uxLabel13.BackColor = System.Drawing.Color.DimGray;
            this.uxLabel13.ForeColor = System.Drawing.Color.White;
            this.uxLabel13.Location = new System.Drawing.Point(1, 1);
            this.uxLabel13.Name = "uxLabel13";
            this.uxLabel13.Size = new System.Drawing.Size(34, 25);
            this.uxLabel13.TabIndex = 0;
            this.uxLabel13.Text = "13";
            this.uxLabel13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.label23.Location = new System.Drawing.Point(45, 5);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(117, 15);
            this.label23.TabIndex = 1;
            this.label23.Text = "Total of Tax Payable";
            // 
            // uxTextboxTotalTaxPayable
            // 
            this.uxTextboxTotalTaxPayable.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.uxTextboxTotalTaxPayable.Location = new System.Drawing.Point(924, 3);
            this.uxTextboxTotalTaxPayable.Name = "uxTextboxTotalTaxPayable";
            this.uxTextboxTotalTaxPayable.ReadOnly = true;
            this.uxTextboxTotalTaxPayable.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.uxTextboxTotalTaxPayable.Size = new System.Drawing.Size(121, 21);
            this.uxTextboxTotalTaxPayable.TabIndex = 3;
            this.uxTextboxTotalTaxPayable.TabStop = false;
            this.uxTextboxTotalTaxPayable.Text = "0.00";
            this.uxTextboxTotalTaxPayable.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // pnlPartB10
            // 
            this.pnlPartB10.BackColor = System.Drawing.Color.Transparent;
            this.pnlPartB10.Controls.Add(this.label18);
            this.pnlPartB10.Controls.Add(this.uxLabel10);
            this.pnlPartB10.Controls.Add(this.label26);
            this.pnlPartB10.Controls.Add(this.label27);
            this.pnlPartB10.Controls.Add(this.label28);
            this.pnlPartB10.Location = new System.Drawing.Point(30, 87);
            this.pnlPartB10.Margin = new System.Windows.Forms.Padding(2);
            this.pnlPartB10.Name = "pnlPartB10";
            this.pnlPartB10.Size = new System.Drawing.Size(1046, 55);
            this.pnlPartB10.TabIndex = 3;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.label18.Location = new System.Drawing.Point(45, 4);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(217, 15);
            this.label18.TabIndex = 1;
            this.label18.Text = "Total Value of Payable as per Tax Rate";
            // 
            // uxLabel10
            // 
            this.uxLabel10.BackColor = System.Drawing.Color.DimGray;
            this.uxLabel10.ForeColor = System.Drawing.Color.White;
            this.uxLabel10.Location = new System.Drawing.Point(1, 0);
            this.uxLabel10.Name = "uxLabel10";
            this.uxLabel10.Size = new System.Drawing.Size(34, 25);
            this.uxLabel10.TabIndex = 0;
            this.uxLabel10.Text = "10";
            this.uxLabel10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label26
            // 
            this.label26.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.label26.Location = new System.Drawing.Point(560, 10);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(137, 37);
            this.label26.TabIndex = 2;
            this.label26.Text = "Value of Taxable Service / No. of Cards";
            this.label26.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.label27.Location = new System.Drawing.Point(763, 17);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(56, 15);
            this.label27.TabIndex = 3;
            this.label27.Text = "Tax Rate";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.label28.Location = new System.Drawing.Point(907, 17);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(121, 15);
            this.label28.TabIndex = 4;
            this.label28.Text = "Value of Tax Payable";
            // 
            // pnlPartB10a
            // 
            this.pnlPartB10a.BackColor = System.Drawing.Color.Transparent;
            this.pnlPartB10a.Controls.Add(this.label29);
            this.pnlPartB10a.Controls.Add(this.label11);
            this.pnlPartB10a.Controls.Add(this.uxLabel10a);
            this.pnlPartB10a.Controls.Add(this.label19);
            this.pnlPartB10a.Controls.Add(this.uxTextboxImportedServicesValueOfTaxable);
            this.pnlPartB10a.Controls.Add(this.uxTextboxImportedServicesTaxRate);
            this.pnlPartB10a.Controls.Add(this.uxTextboxImportedServicesValuePayable);
            this.pnlPartB10a.Location = new System.Drawing.Point(30, 161);
            this.pnlPartB10a.Margin = new System.Windows.Forms.Padding(2);
            this.pnlPartB10a.Name = "pnlPartB10a";
            this.pnlPartB10a.Size = new System.Drawing.Size(1046, 25);
            this.pnlPartB10a.TabIndex = 3;
            // 
            // label29
            // 
            this.label29.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label29.Location = new System.Drawing.Point(551, 2);
            this.label29.Margin = new System.Windows.Forms.Padding(0);
            this.label29.Name = "label29";
            this.label29.Padding = new System.Windows.Forms.Padding(2, 2, 2, 1);
            this.label29.Size = new System.Drawing.Size(33, 21);
            this.label29.TabIndex = 2;
            this.label29.Text = "RM";
            this.label29.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label11
            // 
            this.label11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label11.Location = new System.Drawing.Point(892, 2);
            this.label11.Margin = new System.Windows.Forms.Padding(0);
            this.label11.Name = "label11";
            this.label11.Padding = new System.Windows.Forms.Padding(2, 2, 2, 1);
            this.label11.Size = new System.Drawing.Size(33, 21);
            this.label11.TabIndex = 5;
            this.label11.Text = "RM";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // uxLabel10a
            // 
            this.uxLabel10a.BackColor = System.Drawing.Color.DimGray;
            this.uxLabel10a.ForeColor = System.Drawing.Color.White;
            this.uxLabel10a.Location = new System.Drawing.Point(30, 1);
            this.uxLabel10a.Name = "uxLabel10a";
            this.uxLabel10a.Size = new System.Drawing.Size(34, 25);
            this.uxLabel10a.TabIndex = 0;
            this.uxLabel10a.Text = "a";
            this.uxLabel10a.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.label19.Location = new System.Drawing.Point(75, 5);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(154, 15);
            this.label19.TabIndex = 1;
            this.label19.Text = "Value Of Imported Services";
            // 
            // uxTextboxImportedServicesValueOfTaxable
            // 
            this.uxTextboxImportedServicesValueOfTaxable.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.uxTextboxImportedServicesValueOfTaxable.Location = new System.Drawing.Point(583, 2);
            this.uxTextboxImportedServicesValueOfTaxable.Name = "uxTextboxImportedServicesValueOfTaxable";
            this.uxTextboxImportedServicesValueOfTaxable.ReadOnly = true;
            this.uxTextboxImportedServicesValueOfTaxable.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.uxTextboxImportedServicesValueOfTaxable.Size = new System.Drawing.Size(121, 21);
            this.uxTextboxImportedServicesValueOfTaxable.TabIndex = 3;
            this.uxTextboxImportedServicesValueOfTaxable.TabStop = false;
            this.uxTextboxImportedServicesValueOfTaxable.Text = "0.00";
            this.uxTextboxImportedServicesValueOfTaxable.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // uxTextboxImportedServicesTaxRate
            // 
            this.uxTextboxImportedServicesTaxRate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.uxTextboxImportedServicesTaxRate.Location = new System.Drawing.Point(721, 2);
            this.uxTextboxImportedServicesTaxRate.Name = "uxTextboxImportedServicesTaxRate";
            this.uxTextboxImportedServicesTaxRate.ReadOnly = true;
            this.uxTextboxImportedServicesTaxRate.Size = new System.Drawing.Size(157, 21);
            this.uxTextboxImportedServicesTaxRate.TabIndex = 4;
            this.uxTextboxImportedServicesTaxRate.TabStop = false;
            this.uxTextboxImportedServicesTaxRate.Text = "6%";
            // 
            // uxTextboxImportedServicesValuePayable
            // 
            this.uxTextboxImportedServicesValuePayable.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.uxTextboxImportedServicesValuePayable.Location = new System.Drawing.Point(924, 2);
            this.uxTextboxImportedServicesValuePayable.Name = "uxTextboxImportedServicesValuePayable";
            this.uxTextboxImportedServicesValuePayable.ReadOnly = true;
            this.uxTextboxImportedServicesValuePayable.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.uxTextboxImportedServicesValuePayable.Size = new System.Drawing.Size(121, 21);
            this.uxTextboxImportedServicesValuePayable.TabIndex = 6;
            this.uxTextboxImportedServicesValuePayable.TabStop = false;
            this.uxTextboxImportedServicesValuePayable.Text = "0.00";
            this.uxTextboxImportedServicesValuePayable.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // pnlPartB10b
            // 
            this.pnlPartB10b.BackColor = System.Drawing.Color.Transparent;
            this.pnlPartB10b.Controls.Add(this.label30);
            this.pnlPartB10b.Controls.Add(this.label16);
            this.pnlPartB10b.Controls.Add(this.uxLabel10b);
            this.pnlPartB10b.Controls.Add(this.label20);
            this.pnlPartB10b.Controls.Add(this.textBox17);
            this.pnlPartB10b.Controls.Add(this.textBox18);
            this.pnlPartB10b.Controls.Add(this.textBox19);
            this.pnlPartB10b.Location = new System.Drawing.Point(30, 200);
            this.pnlPartB10b.Margin = new System.Windows.Forms.Padding(2);
            this.pnlPartB10b.Name = "pnlPartB10b";
            this.pnlPartB10b.Size = new System.Drawing.Size(1046, 25);
            this.pnlPartB10b.TabIndex = 4;
            // 
            // label30
            // 
            this.label30.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label30.Location = new System.Drawing.Point(551, 2);
            this.label30.Margin = new System.Windows.Forms.Padding(0);
            this.label30.Name = "label30";
            this.label30.Padding = new System.Windows.Forms.Padding(2, 2, 2, 1);
            this.label30.Size = new System.Drawing.Size(33, 21);
            this.label30.TabIndex = 2;
            this.label30.Text = "RM";
            this.label30.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label16
            // 
            this.label16.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label16.Location = new System.Drawing.Point(893, 2);
            this.label16.Margin = new System.Windows.Forms.Padding(0);
            this.label16.Name = "label16";
            this.label16.Padding = new System.Windows.Forms.Padding(2, 2, 2, 1);
            this.label16.Size = new System.Drawing.Size(33, 21);
            this.label16.TabIndex = 5;
            this.label16.Text = "RM";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // uxLabel10b
            // 
            this.uxLabel10b.BackColor = System.Drawing.Color.DimGray;
            this.uxLabel10b.ForeColor = System.Drawing.Color.White;
            this.uxLabel10b.Location = new System.Drawing.Point(30, 0);
            this.uxLabel10b.Name = "uxLabel10b";
            this.uxLabel10b.Size = new System.Drawing.Size(34, 25);
            this.uxLabel10b.TabIndex = 0;
            this.uxLabel10b.Text = "b";
            this.uxLabel10b.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.label20.Location = new System.Drawing.Point(75, 4);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(43, 15);
            this.label20.TabIndex = 1;
            this.label20.Text = "Others";
            // 
            // textBox17
            // 
            this.textBox17.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textBox17.Location = new System.Drawing.Point(583, 2);
            this.textBox17.Name = "textBox17";
            this.textBox17.ReadOnly = true;
            this.textBox17.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.textBox17.Size = new System.Drawing.Size(121, 21);
            this.textBox17.TabIndex = 3;
            this.textBox17.TabStop = false;
            this.textBox17.Text = "0.00";
            this.textBox17.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBox18
            // 
            this.textBox18.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textBox18.Location = new System.Drawing.Point(721, 2);
            this.textBox18.Name = "textBox18";
            this.textBox18.ReadOnly = true;
            this.textBox18.Size = new System.Drawing.Size(157, 21);
            this.textBox18.TabIndex = 4;
            this.textBox18.TabStop = false;
            this.textBox18.Text = "0%";
            // 
            // textBox19
            // 
            this.textBox19.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textBox19.Location = new System.Drawing.Point(924, 2);
            this.textBox19.Name = "textBox19";
            this.textBox19.ReadOnly = true;
            this.textBox19.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.textBox19.Size = new System.Drawing.Size(121, 21);
            this.textBox19.TabIndex = 6;
            this.textBox19.TabStop = false;
            this.textBox19.Text = "0.00";
            this.textBox19.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // pnlPartB9
            // 
            this.pnlPartB9.BackColor = System.Drawing.Color.Transparent;
            this.pnlPartB9.Controls.Add(this.uxLabel9);
            this.pnlPartB9.Controls.Add(this.label17);
            this.pnlPartB9.Controls.Add(this.label24);
            this.pnlPartB9.Controls.Add(this.label25);
            this.pnlPartB9.Controls.Add(this.uxTextboxDateStart);
            this.pnlPartB9.Controls.Add(this.uxTextboxDateEnd);
            this.pnlPartB9.Location = new System.Drawing.Point(30, 49);
            this.pnlPartB9.Margin = new System.Windows.Forms.Padding(2);
            this.pnlPartB9.Name = "pnlPartB9";
            this.pnlPartB9.Size = new System.Drawing.Size(1046, 25);
            this.pnlPartB9.TabIndex = 1;
            // 
            // uxLabel9
            // 
            this.uxLabel9.BackColor = System.Drawing.Color.DimGray;
            this.uxLabel9.ForeColor = System.Drawing.Color.White;
            this.uxLabel9.Location = new System.Drawing.Point(1, -1);
            this.uxLabel9.Name = "uxLabel9";
            this.uxLabel9.Size = new System.Drawing.Size(34, 25);
            this.uxLabel9.TabIndex = 0;
            this.uxLabel9.Text = "9";
            this.uxLabel9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.label17.Location = new System.Drawing.Point(45, 5);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(122, 15);
            this.label17.TabIndex = 1;
            this.label17.Text = "Period of Declaration";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.label24.Location = new System.Drawing.Point(673, 5);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(36, 15);
            this.label24.TabIndex = 2;
            this.label24.Text = "From";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.label25.Location = new System.Drawing.Point(847, 5);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(32, 15);
            this.label25.TabIndex = 4;
            this.label25.Text = "Until";
            // 
            // uxTextboxDateStart
            // 
            this.uxTextboxDateStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.uxTextboxDateStart.Location = new System.Drawing.Point(721, 2);
            this.uxTextboxDateStart.Name = "uxTextboxDateStart";
            this.uxTextboxDateStart.ReadOnly = true;
            this.uxTextboxDateStart.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.uxTextboxDateStart.Size = new System.Drawing.Size(100, 21);
            this.uxTextboxDateStart.TabIndex = 3;
            this.uxTextboxDateStart.TabStop = false;
            // 
            // uxTextboxDateEnd
            // 
            this.uxTextboxDateEnd.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.uxTextboxDateEnd.Location = new System.Drawing.Point(893, 2);
            this.uxTextboxDateEnd.Name = "uxTextboxDateEnd";
            this.uxTextboxDateEnd.ReadOnly = true;
            this.uxTextboxDateEnd.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.uxTextboxDateEnd.Size = new System.Drawing.Size(100, 21);
            this.uxTextboxDateEnd.TabIndex = 5;
            this.uxTextboxDateEnd.TabStop = false;
            // 
            // uxPanelPartB
            // 
            this.uxPanelPartB.BackColor = System.Drawing.Color.Transparent;
            this.uxPanelPartB.Controls.Add(this.uxLabelPartB);
            this.uxPanelPartB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uxPanelPartB.Location = new System.Drawing.Point(-1, 5);
            this.uxPanelPartB.Margin = new System.Windows.Forms.Padding(2);
            this.uxPanelPartB.Name = "uxPanelPartB";
            this.uxPanelPartB.Size = new System.Drawing.Size(1125, 27);
            this.uxPanelPartB.TabIndex = 0;
            // 
            // uxLabelPartB
            // 
            this.uxLabelPartB.AutoSize = true;
            this.uxLabelPartB.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.uxLabelPartB.Location = new System.Drawing.Point(29, 5);
            this.uxLabelPartB.Name = "uxLabelPartB";
            this.uxLabelPartB.Size = new System.Drawing.Size(154, 15);
            this.uxLabelPartB.TabIndex = 0;
            this.uxLabelPartB.Text = "Part B : Service Details";
            // 
            // uxPanelGroupPartC
            // 
            this.uxPanelGroupPartC.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.uxPanelGroupPartC.BackColor = System.Drawing.Color.White;
            this.uxPanelGroupPartC.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uxPanelGroupPartC.Controls.Add(this.uxPanelPartC);
            this.uxPanelGroupPartC.Controls.Add(this.pnlPartC14a);
            this.uxPanelGroupPartC.Controls.Add(this.pnlPartC14b);
            this.uxPanelGroupPartC.Controls.Add(this.pnlPartC15);
            this.uxPanelGroupPartC.Controls.Add(this.pnlPartC16);
            this.uxPanelGroupPartC.Controls.Add(this.pnlPartC17);
            this.uxPanelGroupPartC.Controls.Add(this.pnlPartC18);
            this.uxPanelGroupPartC.Location = new System.Drawing.Point(3, 1047);
            this.uxPanelGroupPartC.Name = "uxPanelGroupPartC";
            this.uxPanelGroupPartC.Size = new System.Drawing.Size(1125, 306);
            this.uxPanelGroupPartC.TabIndex = 3;
            // 
            // uxPanelPartC
            // 
            this.uxPanelPartC.BackColor = System.Drawing.Color.Transparent;
            this.uxPanelPartC.Controls.Add(this.uxLabelPartC);
            this.uxPanelPartC.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uxPanelPartC.Location = new System.Drawing.Point(-1, 2);
            this.uxPanelPartC.Margin = new System.Windows.Forms.Padding(2);
            this.uxPanelPartC.Name = "uxPanelPartC";
            this.uxPanelPartC.Size = new System.Drawing.Size(1125, 27);
            this.uxPanelPartC.TabIndex = 0;
            // 
            // uxLabelPartC
            // 
            this.uxLabelPartC.AutoSize = true;
            this.uxLabelPartC.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.uxLabelPartC.Location = new System.Drawing.Point(28, 4);
            this.uxLabelPartC.Name = "uxLabelPartC";
            this.uxLabelPartC.Size = new System.Drawing.Size(135, 15);
            this.uxLabelPartC.TabIndex = 1;
            this.uxLabelPartC.Text = "Part C: Declarations";
            // 
            // pnlPartC14a
            // 
            this.pnlPartC14a.BackColor = System.Drawing.Color.Transparent;
            this.pnlPartC14a.Controls.Add(this.label40);
            this.pnlPartC14a.Controls.Add(this.uxLabel14);
            this.pnlPartC14a.Location = new System.Drawing.Point(30, 47);
            this.pnlPartC14a.Margin = new System.Windows.Forms.Padding(2);
            this.pnlPartC14a.Name = "pnlPartC14a";
            this.pnlPartC14a.Size = new System.Drawing.Size(1046, 25);
            this.pnlPartC14a.TabIndex = 1;
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.label40.Location = new System.Drawing.Point(42, 4);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(826, 15);
            this.label40.TabIndex = 1;
            this.label40.Text = "I as the authorized person under Section 74 or 75 of the Service Tax Act 2018 her" +
    "by certify that the particulars stated in this return are true and complete.";
            // 
            // uxLabel14
            // 
            this.uxLabel14.BackColor = System.Drawing.Color.DimGray;
            this.uxLabel14.ForeColor = System.Drawing.Color.White;
            this.uxLabel14.Location = new System.Drawing.Point(-1, 0);
            this.uxLabel14.Name = "uxLabel14";
            this.uxLabel14.Size = new System.Drawing.Size(34, 25);
            this.uxLabel14.TabIndex = 0;
            this.uxLabel14.Text = "14";
            this.uxLabel14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlPartC14b
            // 
            this.pnlPartC14b.BackColor = System.Drawing.Color.Transparent;
            this.pnlPartC14b.Controls.Add(this.uxDateTimePickerDeclarant);
            this.pnlPartC14b.Controls.Add(this.label31);
            this.pnlPartC14b.Location = new System.Drawing.Point(30, 86);
            this.pnlPartC14b.Margin = new System.Windows.Forms.Padding(2);
            this.pnlPartC14b.Name = "pnlPartC14b";
            this.pnlPartC14b.Size = new System.Drawing.Size(1046, 25);
            this.pnlPartC14b.TabIndex = 2;
            // 
            // uxDateTimePickerDeclarant
            // 
            this.uxDateTimePickerDeclarant.CustomFormat = "dd/MM/yyyy";
            this.uxDateTimePickerDeclarant.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.uxDateTimePickerDeclarant.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.uxDateTimePickerDeclarant.Location = new System.Drawing.Point(858, 2);
            this.uxDateTimePickerDeclarant.Name = "uxDateTimePickerDeclarant";
            this.uxDateTimePickerDeclarant.Size = new System.Drawing.Size(185, 21);
            this.uxDateTimePickerDeclarant.TabIndex = 1;
            this.uxDateTimePickerDeclarant.ValueChanged += new System.EventHandler(this.uxDateTimePickerDeclarant_ValueChanged);
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.label31.Location = new System.Drawing.Point(42, 4);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(33, 15);
            this.label31.TabIndex = 0;
            this.label31.Text = "Date";
            // 
            // pnlPartC15
            // 
            this.pnlPartC15.BackColor = System.Drawing.Color.Transparent;
            this.pnlPartC15.Controls.Add(this.uxTextboxNameDeclarant);
            this.pnlPartC15.Controls.Add(this.label32);
            this.pnlPartC15.Controls.Add(this.uxLabel15);
            this.pnlPartC15.Location = new System.Drawing.Point(30, 125);
            this.pnlPartC15.Margin = new System.Windows.Forms.Padding(2);
            this.pnlPartC15.Name = "pnlPartC15";
            this.pnlPartC15.Size = new System.Drawing.Size(1046, 25);
            this.pnlPartC15.TabIndex = 3;
            // 
            // uxTextboxNameDeclarant
            // 
            this.uxTextboxNameDeclarant.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.uxTextboxNameDeclarant.Location = new System.Drawing.Point(858, 2);
            this.uxTextboxNameDeclarant.Name = "uxTextboxNameDeclarant";
            this.uxTextboxNameDeclarant.Size = new System.Drawing.Size(185, 21);
            this.uxTextboxNameDeclarant.TabIndex = 2;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.label32.Location = new System.Drawing.Point(42, 4);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(110, 15);
            this.label32.TabIndex = 1;
            this.label32.Text = "Name of Declarant";
            // 
            // uxLabel15
            // 
            this.uxLabel15.BackColor = System.Drawing.Color.DimGray;
            this.uxLabel15.ForeColor = System.Drawing.Color.White;
            this.uxLabel15.Location = new System.Drawing.Point(1, 0);
            this.uxLabel15.Name = "uxLabel15";
            this.uxLabel15.Size = new System.Drawing.Size(34, 25);
            this.uxLabel15.TabIndex = 0;
            this.uxLabel15.Text = "15";
            this.uxLabel15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlPartC16
            // 
            this.pnlPartC16.BackColor = System.Drawing.Color.Transparent;
            this.pnlPartC16.Controls.Add(this.uxTextboxIcDeclarant);
            this.pnlPartC16.Controls.Add(this.label33);
            this.pnlPartC16.Controls.Add(this.uxLabel16);
            this.pnlPartC16.Location = new System.Drawing.Point(30, 167);
            this.pnlPartC16.Margin = new System.Windows.Forms.Padding(2);
            this.pnlPartC16.Name = "pnlPartC16";
            this.pnlPartC16.Size = new System.Drawing.Size(1046, 25);
            this.pnlPartC16.TabIndex = 4;
            // 
            // uxTextboxIcDeclarant
            // 
            this.uxTextboxIcDeclarant.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.uxTextboxIcDeclarant.Location = new System.Drawing.Point(858, 3);
            this.uxTextboxIcDeclarant.Name = "uxTextboxIcDeclarant";
            this.uxTextboxIcDeclarant.Size = new System.Drawing.Size(185, 21);
            this.uxTextboxIcDeclarant.TabIndex = 2;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.label33.Location = new System.Drawing.Point(42, 4);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(153, 15);
            this.label33.TabIndex = 1;
            this.label33.Text = "Identity Card / Passport No.";
            // 
            // uxLabel16
            // 
            this.uxLabel16.BackColor = System.Drawing.Color.DimGray;
            this.uxLabel16.ForeColor = System.Drawing.Color.White;
            this.uxLabel16.Location = new System.Drawing.Point(1, 0);
            this.uxLabel16.Name = "uxLabel16";
            this.uxLabel16.Size = new System.Drawing.Size(34, 25);
            this.uxLabel16.TabIndex = 0;
            this.uxLabel16.Text = "16";
            this.uxLabel16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlPartC17
            // 
            this.pnlPartC17.BackColor = System.Drawing.Color.Transparent;
            this.pnlPartC17.Controls.Add(this.uxTextboxTitleDeclarant);
            this.pnlPartC17.Controls.Add(this.label34);
            this.pnlPartC17.Controls.Add(this.uxLabel17);
            this.pnlPartC17.Location = new System.Drawing.Point(30, 209);
            this.pnlPartC17.Margin = new System.Windows.Forms.Padding(2);
            this.pnlPartC17.Name = "pnlPartC17";
            this.pnlPartC17.Size = new System.Drawing.Size(1046, 25);
            this.pnlPartC17.TabIndex = 5;
            // 
            // uxTextboxTitleDeclarant
            // 
            this.uxTextboxTitleDeclarant.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.uxTextboxTitleDeclarant.Location = new System.Drawing.Point(858, 2);
            this.uxTextboxTitleDeclarant.Name = "uxTextboxTitleDeclarant";
            this.uxTextboxTitleDeclarant.Size = new System.Drawing.Size(185, 21);
            this.uxTextboxTitleDeclarant.TabIndex = 2;
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.label34.Location = new System.Drawing.Point(42, 4);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(142, 15);
            this.label34.TabIndex = 1;
            this.label34.Text = "Designation of Declarant";
            // 
            // uxLabel17
            // 
            this.uxLabel17.BackColor = System.Drawing.Color.DimGray;
            this.uxLabel17.ForeColor = System.Drawing.Color.White;
            this.uxLabel17.Location = new System.Drawing.Point(-1, 0);
            this.uxLabel17.Name = "uxLabel17";
            this.uxLabel17.Size = new System.Drawing.Size(34, 25);
            this.uxLabel17.TabIndex = 0;
            this.uxLabel17.Text = "17";
            this.uxLabel17.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlPartC18
            // 
            this.pnlPartC18.BackColor = System.Drawing.Color.Transparent;
            this.pnlPartC18.Controls.Add(this.uxTextboxTelDeclarant);
            this.pnlPartC18.Controls.Add(this.label35);
            this.pnlPartC18.Controls.Add(this.uxLabel18);
            this.pnlPartC18.Location = new System.Drawing.Point(30, 256);
            this.pnlPartC18.Margin = new System.Windows.Forms.Padding(2);
            this.pnlPartC18.Name = "pnlPartC18";
            this.pnlPartC18.Size = new System.Drawing.Size(1046, 25);
            this.pnlPartC18.TabIndex = 6;
            // 
            // uxTextboxTelDeclarant
            // 
            this.uxTextboxTelDeclarant.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.uxTextboxTelDeclarant.Location = new System.Drawing.Point(858, 2);
            this.uxTextboxTelDeclarant.Name = "uxTextboxTelDeclarant";
            this.uxTextboxTelDeclarant.Size = new System.Drawing.Size(185, 21);
            this.uxTextboxTelDeclarant.TabIndex = 2;
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.label35.Location = new System.Drawing.Point(42, 3);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(88, 15);
            this.label35.TabIndex = 1;
            this.label35.Text = "Telephone No.";
            // 
            // uxLabel18
            // 
            this.uxLabel18.BackColor = System.Drawing.Color.DimGray;
            this.uxLabel18.ForeColor = System.Drawing.Color.White;
            this.uxLabel18.Location = new System.Drawing.Point(-1, -1);
            this.uxLabel18.Name = "uxLabel18";
            this.uxLabel18.Size = new System.Drawing.Size(34, 25);
            this.uxLabel18.TabIndex = 0;
            this.uxLabel18.Text = "18";
            this.uxLabel18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel32
            // 
            this.panel32.Controls.Add(this.uxButtonGenPDF);
            this.panel32.Controls.Add(this.uxButtonGenPDFDraft);
            this.panel32.Controls.Add(this.uxButtonCancel);
            this.panel32.Location = new System.Drawing.Point(3, 1359);
            this.panel32.Name = "panel32";
            this.panel32.Size = new System.Drawing.Size(1125, 36);
            this.panel32.TabIndex = 4;
            // 
            // uxButtonGenPDF
            // 
            this.uxButtonGenPDF.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.uxButtonGenPDF.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.uxButtonGenPDF.Location = new System.Drawing.Point(969, 4);
            this.uxButtonGenPDF.Name = "uxButtonGenPDF";
            this.uxButtonGenPDF.Size = new System.Drawing.Size(158, 28);
            this.uxButtonGenPDF.TabIndex = 1;
            this.uxButtonGenPDF.Text = "Generate PDF";
            this.uxButtonGenPDF.UseVisualStyleBackColor = true;
            this.uxButtonGenPDF.Click += new System.EventHandler(this.uxButtonGenPDF_Click);
            // 
            // uxButtonGenPDFDraft
            // 
            this.uxButtonGenPDFDraft.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.uxButtonGenPDFDraft.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.uxButtonGenPDFDraft.Location = new System.Drawing.Point(803, 4);
            this.uxButtonGenPDFDraft.Name = "uxButtonGenPDFDraft";
            this.uxButtonGenPDFDraft.Size = new System.Drawing.Size(158, 28);
            this.uxButtonGenPDFDraft.TabIndex = 0;
            this.uxButtonGenPDFDraft.Text = "Generate as Draft";
            this.uxButtonGenPDFDraft.UseVisualStyleBackColor = true;
            this.uxButtonGenPDFDraft.Click += new System.EventHandler(this.uxButtonGenPDFDraft_Click);
            // 
            // uxButtonCancel
            // 
            this.uxButtonCancel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.uxButtonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.uxButtonCancel.Location = new System.Drawing.Point(1, 4);
            this.uxButtonCancel.Name = "uxButtonCancel";
            this.uxButtonCancel.Size = new System.Drawing.Size(94, 28);
            this.uxButtonCancel.TabIndex = 2;
            this.uxButtonCancel.Text = "Cancel";
            this.uxButtonCancel.UseVisualStyleBackColor = true;
            this.uxButtonCancel.Click += new System.EventHandler(this.uxButtonCancel_Click);
            // 
            // sfdPDF
            // 
            this.sfdPDF.DefaultExt = "pdf";
            this.sfdPDF.Filter = "Pdf files (*.pdf)|*.pdf|All files (*.*)|*.*";
            // 
            // sfdDraftPDF
            // 
            this.sfdDraftPDF.DefaultExt = "pdf";
            this.sfdDraftPDF.Filter = "Pdf files (*.pdf)|*.pdf|All files (*.*)|*.*";
            // 
            // SST02AView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1190, 454);
            this.Controls.Add(this.uxPanelMain);
            this.Name = "SST02AView";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SST02A";
            this.uxPanelMain.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel30.ResumeLayout(false);
            this.panel30.PerformLayout();
            this.uxPanelGroupPartA.ResumeLayout(false);
            this.uxPanelPartA.ResumeLayout(false);
            this.uxPanelPartA.PerformLayout();
            this.pnlPartA1a.ResumeLayout(false);
            this.pnlPartA1a.PerformLayout();
            this.pnlPartA1b.ResumeLayout(false);
            this.pnlPartA1b.PerformLayout();
            this.pnlPartA2.ResumeLayout(false);
            this.pnlPartA2.PerformLayout();
            this.pnlPartA3.ResumeLayout(false);
            this.pnlPartA3.PerformLayout();
            this.pnlPartA4.ResumeLayout(false);
            this.pnlPartA4.PerformLayout();
            this.pnlPartA4a.ResumeLayout(false);
            this.pnlPartA4a.PerformLayout();
            this.pnlPartA4b.ResumeLayout(false);
            this.pnlPartA4b.PerformLayout();
            this.pnlPartA4c.ResumeLayout(false);
            this.pnlPartA4c.PerformLayout();
            this.pnlPartA5.ResumeLayout(false);
            this.pnlPartA5.PerformLayout();
            this.pnlPartA6.ResumeLayout(false);
            this.pnlPartA6.PerformLayout();
            this.pnlPart7.ResumeLayout(false);
            this.pnlPart7.PerformLayout();
            this.pnlPartA8a.ResumeLayout(false);
            this.pnlPartA8a.PerformLayout();
            this.pnlPartA8b.ResumeLayout(false);
            this.pnlPartA8b.PerformLayout();
            this.pnlPartA8c.ResumeLayout(false);
            this.pnlPartA8c.PerformLayout();
            this.uxPanelGroupPartB.ResumeLayout(false);
            this.pnlPartB11.ResumeLayout(false);
            this.pnlPartB11.PerformLayout();
            this.pnlPartB12.ResumeLayout(false);
            this.pnlPartB12.PerformLayout();
            this.pnlPartB13.ResumeLayout(false);
            this.pnlPartB13.PerformLayout();
            this.pnlPartB10.ResumeLayout(false);
            this.pnlPartB10.PerformLayout();
            this.pnlPartB10a.ResumeLayout(false);
            this.pnlPartB10a.PerformLayout();
            this.pnlPartB10b.ResumeLayout(false);
            this.pnlPartB10b.PerformLayout();
            this.pnlPartB9.ResumeLayout(false);
            this.pnlPartB9.PerformLayout();
            this.uxPanelPartB.ResumeLayout(false);
            this.uxPanelPartB.PerformLayout();
            this.uxPanelGroupPartC.ResumeLayout(false);
            this.uxPanelPartC.ResumeLayout(false);
            this.uxPanelPartC.PerformLayout();
            this.pnlPartC14a.ResumeLayout(false);
            this.pnlPartC14a.PerformLayout();
            this.pnlPartC14b.ResumeLayout(false);
            this.pnlPartC14b.PerformLayout();
            this.pnlPartC15.ResumeLayout(false);
            this.pnlPartC15.PerformLayout();
            this.pnlPartC16.ResumeLayout(false);
            this.pnlPartC16.PerformLayout();
            this.pnlPartC17.ResumeLayout(false);
            this.pnlPartC17.PerformLayout();
            this.pnlPartC18.ResumeLayout(false);
            this.pnlPartC18.PerformLayout();
            this.panel32.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel uxPanelMain;
        private System.Windows.Forms.TextBox uxTextboxBusinessInfoRegistrationNumSST02A;
        private System.Windows.Forms.Panel uxPanelGroupPartC;
        private System.Windows.Forms.TextBox uxTextboxTelDeclarant;
        private System.Windows.Forms.TextBox uxTextboxTitleDeclarant;
        private System.Windows.Forms.TextBox uxTextboxIcDeclarant;
        private System.Windows.Forms.DateTimePicker uxDateTimePickerDeclarant;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label uxLabelPartC;
        private System.Windows.Forms.TextBox uxTextboxNameDeclarant;
        private System.Windows.Forms.CheckBox uxCheckboxAmend;
        private System.Windows.Forms.Button uxButtonGenPDF;
        private System.Windows.Forms.Button uxButtonCancel;
        private System.Windows.Forms.Panel uxPanelGroupPartB;
        private System.Windows.Forms.TextBox uxTextboxTotalTaxPayable;
        private System.Windows.Forms.TextBox uxTextboxPenaltyAmount;
        private System.Windows.Forms.TextBox uxTextboxPenaltyRate;
        private System.Windows.Forms.TextBox uxTextboxTotalValueOfPayable;
        private System.Windows.Forms.TextBox textBox19;
        private System.Windows.Forms.TextBox textBox18;
        private System.Windows.Forms.TextBox textBox17;
        private System.Windows.Forms.TextBox uxTextboxImportedServicesValuePayable;
        private System.Windows.Forms.TextBox uxTextboxImportedServicesTaxRate;
        private System.Windows.Forms.TextBox uxTextboxImportedServicesValueOfTaxable;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox uxTextboxDateEnd;
        private System.Windows.Forms.TextBox uxTextboxDateStart;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label uxLabelPartB;
        private System.Windows.Forms.Panel uxPanelGroupPartA;
        private System.Windows.Forms.ComboBox uxComboBoxState;
        private System.Windows.Forms.CheckBox uxCheckboxOthers;
        private System.Windows.Forms.CheckBox checkImportedServ;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox uxTextboxEmail;
        private System.Windows.Forms.TextBox uxTextboxFax;
        private System.Windows.Forms.TextBox uxTextboxPhoneNumber;
        private System.Windows.Forms.TextBox uxTextboxOthers;
        private System.Windows.Forms.TextBox uxTextboxZip;
        private System.Windows.Forms.TextBox uxTextboxCity;
        private System.Windows.Forms.TextBox uxTextboxLine2;
        private System.Windows.Forms.TextBox uxTextboxAddress;
        private System.Windows.Forms.TextBox uxTextboxBusinessInfoBusinessName;
        private System.Windows.Forms.TextBox uxTextboxIdentityCard;
        private System.Windows.Forms.TextBox uxTextboxBusinessRegNo;
        private System.Windows.Forms.Label uxLabelPartA;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label uxLabel18;
        private System.Windows.Forms.Label uxLabel17;
        private System.Windows.Forms.Label uxLabel16;
        private System.Windows.Forms.Label uxLabel15;
        private System.Windows.Forms.Label uxLabel14;
        private System.Windows.Forms.Label uxLabel13;
        private System.Windows.Forms.Label uxLabel12;
        private System.Windows.Forms.Label uxLabel11;
        private System.Windows.Forms.Label uxLabel10b;
        private System.Windows.Forms.Label uxLabel10a;
        private System.Windows.Forms.Label uxLabel10;
        private System.Windows.Forms.Label uxLabel9;
        private System.Windows.Forms.Label uxLabel8;
        private System.Windows.Forms.Label uxLabel7;
        private System.Windows.Forms.Label uxLabel6;
        private System.Windows.Forms.Label uxLabel5;
        private System.Windows.Forms.Label uxLabel4;
        private System.Windows.Forms.Label uxLabel3;
        private System.Windows.Forms.Label uxLabel2;
        private System.Windows.Forms.Label uxLabel1;
        private System.Windows.Forms.SaveFileDialog sfdPDF;
        private System.Windows.Forms.Button uxButtonGenPDFDraft;
        private System.Windows.Forms.SaveFileDialog sfdDraftPDF;
        private System.Windows.Forms.Panel pnlPartA1a;
        private System.Windows.Forms.Panel pnlPartA3;
        private System.Windows.Forms.Panel pnlPartA2;
        private System.Windows.Forms.Panel pnlPartA1b;
        private System.Windows.Forms.Panel pnlPartA4c;
        private System.Windows.Forms.Panel pnlPartA4b;
        private System.Windows.Forms.Panel pnlPartA5;
        private System.Windows.Forms.Panel pnlPartA8a;
        private System.Windows.Forms.Panel pnlPart7;
        private System.Windows.Forms.Panel pnlPartA8b;
        private System.Windows.Forms.Panel pnlPartA8c;
        private System.Windows.Forms.Panel pnlPartA6;
        private System.Windows.Forms.Panel pnlPartA4a;
        private System.Windows.Forms.Panel pnlPartA4;
        private System.Windows.Forms.Panel uxPanelPartA;
        private System.Windows.Forms.Panel pnlPartB11;
        private System.Windows.Forms.Panel pnlPartB12;
        private System.Windows.Forms.Panel pnlPartB13;
        private System.Windows.Forms.Panel pnlPartB10;
        private System.Windows.Forms.Panel pnlPartB10a;
        private System.Windows.Forms.Panel pnlPartB10b;
        private System.Windows.Forms.Panel pnlPartB9;
        private System.Windows.Forms.Panel uxPanelPartB;
        private System.Windows.Forms.Panel pnlPartC18;
        private System.Windows.Forms.Panel pnlPartC17;
        private System.Windows.Forms.Panel pnlPartC15;
        private System.Windows.Forms.Panel pnlPartC14b;
        private System.Windows.Forms.Panel pnlPartC16;
        private System.Windows.Forms.Panel pnlPartC14a;
        private System.Windows.Forms.Panel uxPanelPartC;
        private System.Windows.Forms.Panel panel30;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label uxLabelSST02A;
        private System.Windows.Forms.Panel panel32;
        private System.Windows.Forms.Label label118;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label113;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    }
}
