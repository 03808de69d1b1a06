using System;
using System.Linq;
using System.Windows.Forms;

namespace BRIRITOR.Reports.MY.WinView
{
    public partial class SST02View : Form
    {
        #region Designer generated code

        private void InitializeComponentPart3()
        {
            uxPanelGroupPartB2.Controls.Add(pnlPartB214);
            uxPanelGroupPartB2.Controls.Add(pnlPartB213a2);
            uxPanelGroupPartB2.Controls.Add(pnlPartB213c);
            uxPanelGroupPartB2.Controls.Add(pnlPartB213b);
            uxPanelGroupPartB2.Controls.Add(pnlPartB213a);
            uxPanelGroupPartB2.Controls.Add(pnlPartB213);
            uxPanelGroupPartB2.Controls.Add(pnlPartB212);
            uxPanelGroupPartB2.Location = new System.Drawing.Point(3, 596);
            uxPanelGroupPartB2.Name = "uxPanelGroupPartB2";
            uxPanelGroupPartB2.Size = new System.Drawing.Size(1125, 661);
            uxPanelGroupPartB2.TabIndex = 3;
            //
            // panel12
            //
            panel12.BackColor = System.Drawing.Color.Transparent;
            panel12.Controls.Add(this.label79);
            panel12.Controls.Add(this.uxLabel13d);
            panel12.Controls.Add(this.label81);
            panel12.Controls.Add(this.uxTextboxTaxBadDebt);
            panel12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            panel12.Location = new System.Drawing.Point(45, 467);
            panel12.Margin = new System.Windows.Forms.Padding(2);
            panel12.Name = "panel12";
            panel12.Size = new System.Drawing.Size(1052, 25);
            panel12.TabIndex = 16;
            //
            // label79
            //
            this.label79.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label79.Location = new System.Drawing.Point(889, 1);
            this.label79.Margin = new System.Windows.Forms.Padding(0);
            this.label79.Name = "label79";
            this.label79.Padding = new System.Windows.Forms.Padding(2, 2, 2, 1);
            this.label79.Size = new System.Drawing.Size(33, 21);
            this.label79.TabIndex = 2;
            this.label79.Text = "RM";
            this.label79.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // uxLabel13d
            //
            this.uxLabel13d.BackColor = System.Drawing.Color.DimGray;
            this.uxLabel13d.ForeColor = System.Drawing.Color.White;
            this.uxLabel13d.Location = new System.Drawing.Point(1, 0);
            this.uxLabel13d.Name = "uxLabel13d";
            this.uxLabel13d.Size = new System.Drawing.Size(34, 25);
            this.uxLabel13d.TabIndex = 0;
            this.uxLabel13d.Text = "d";
            this.uxLabel13d.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // label81
            //
            this.label81.AutoSize = true;
            this.label81.Location = new System.Drawing.Point(40, 4);
            this.label81.Name = "label81";
            this.label81.Size = new System.Drawing.Size(201, 15);
            this.label81.TabIndex = 1;
            this.label81.Text = "Total Tax Value of Bad Debt Relief.*";
            //
            // uxTextboxTaxBadDebt
            //
            this.uxTextboxTaxBadDebt.BackColor = System.Drawing.SystemColors.Window;
            this.uxTextboxTaxBadDebt.Location = new System.Drawing.Point(920, 1);
            this.uxTextboxTaxBadDebt.Name = "uxTextboxTaxBadDebt";
            this.uxTextboxTaxBadDebt.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.uxTextboxTaxBadDebt.Size = new System.Drawing.Size(131, 21);
            this.uxTextboxTaxBadDebt.TabIndex = 5;
            this.uxTextboxTaxBadDebt.Text = "0.00";
            this.uxTextboxTaxBadDebt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.uxTextboxTaxBadDebt.Leave += uxTextboxTaxBadDebt_Leave;
            //
            // panel11
            //
            panel11.BackColor = System.Drawing.Color.Transparent;
            panel11.Controls.Add(this.label1);
            panel11.Controls.Add(this.label2);
            panel11.Controls.Add(this.uxLabel11d8);
            panel11.Controls.Add(this.uxTextboxTaxValueItems11d8);
            panel11.Controls.Add(this.textBox2);
            panel11.Controls.Add(this.uxTextboxValueItems11d8);
            panel11.Controls.Add(this.label15);
            panel11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            panel11.Location = new System.Drawing.Point(45, 212);
            panel11.Margin = new System.Windows.Forms.Padding(2);
            panel11.Name = "panel11";
            panel11.Size = new System.Drawing.Size(1052, 25);
            panel11.TabIndex = 15;
            //
            // label1
            //
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.Location = new System.Drawing.Point(889, 1);
            this.label1.Margin = new System.Windows.Forms.Padding(0);
            this.label1.Name = "label1";
            this.label1.Padding = new System.Windows.Forms.Padding(2, 2, 2, 1);
            this.label1.Size = new System.Drawing.Size(33, 21);
            this.label1.TabIndex = 5;
            this.label1.Text = "RM";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // label2
            //
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label2.Location = new System.Drawing.Point(568, 1);
            this.label2.Margin = new System.Windows.Forms.Padding(0);
            this.label2.Name = "label2";
            this.label2.Padding = new System.Windows.Forms.Padding(2, 2, 2, 1);
            this.label2.Size = new System.Drawing.Size(33, 21);
            this.label2.TabIndex = 2;
            this.label2.Text = "RM";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // uxLabel11d8
            //
            this.uxLabel11d8.BackColor = System.Drawing.Color.DimGray;
            this.uxLabel11d8.ForeColor = System.Drawing.Color.White;
            this.uxLabel11d8.Location = new System.Drawing.Point(1, 0);
            this.uxLabel11d8.Name = "uxLabel11d8";
            this.uxLabel11d8.Size = new System.Drawing.Size(34, 25);
            this.uxLabel11d8.TabIndex = 0;
            this.uxLabel11d8.Text = "d";
            this.uxLabel11d8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // uxTextboxTaxValueItems11d8
            //
            this.uxTextboxTaxValueItems11d8.Location = new System.Drawing.Point(920, 1);
            this.uxTextboxTaxValueItems11d8.Name = "uxTextboxTaxValueItems11d8";
            this.uxTextboxTaxValueItems11d8.ReadOnly = true;
            this.uxTextboxTaxValueItems11d8.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.uxTextboxTaxValueItems11d8.Size = new System.Drawing.Size(131, 21);
            this.uxTextboxTaxValueItems11d8.TabIndex = 6;
            this.uxTextboxTaxValueItems11d8.TabStop = false;
            this.uxTextboxTaxValueItems11d8.Text = "0.00";
            this.uxTextboxTaxValueItems11d8.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // textBox2
            //
            this.textBox2.Location = new System.Drawing.Point(745, 1);
            this.textBox2.Name = "textBox2";
            this.textBox2.ReadOnly = true;
            this.textBox2.Size = new System.Drawing.Size(131, 21);
            this.textBox2.TabIndex = 4;
            this.textBox2.TabStop = false;
            this.textBox2.Text = "8%";
            //
            // uxTextboxValueItems11d8
            //
            this.uxTextboxValueItems11d8.Location = new System.Drawing.Point(600, 1);
            this.uxTextboxValueItems11d8.Name = "uxTextboxValueItems11d8";
            this.uxTextboxValueItems11d8.ReadOnly = true;
            this.uxTextboxValueItems11d8.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.uxTextboxValueItems11d8.Size = new System.Drawing.Size(131, 21);
            this.uxTextboxValueItems11d8.TabIndex = 3;
            this.uxTextboxValueItems11d8.TabStop = false;
            this.uxTextboxValueItems11d8.Text = "0.00";
            this.uxTextboxValueItems11d8.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // label15
            //
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(38, 4);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(163, 15);
            this.label15.TabIndex = 1;
            this.label15.Text = "Taxable Services at 8% Rate";
            //
            // uxPanelPartB2
            //
            this.uxPanelPartB2.BackColor = System.Drawing.Color.Transparent;
            this.uxPanelPartB2.Controls.Add(this.uxLabelPartB2);
            this.uxPanelPartB2.Location = new System.Drawing.Point(-1, 0);
            this.uxPanelPartB2.Margin = new System.Windows.Forms.Padding(2);
            this.uxPanelPartB2.Name = "uxPanelPartB2";
            this.uxPanelPartB2.Size = new System.Drawing.Size(1130, 27);
            this.uxPanelPartB2.TabIndex = 0;
            //
            // uxLabelPartB2
            //
            this.uxLabelPartB2.AutoSize = true;
            this.uxLabelPartB2.BackColor = System.Drawing.Color.Transparent;
            this.uxLabelPartB2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uxLabelPartB2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.uxLabelPartB2.Location = new System.Drawing.Point(28, 6);
            this.uxLabelPartB2.Name = "uxLabelPartB2";
            this.uxLabelPartB2.Size = new System.Drawing.Size(719, 15);
            this.uxLabelPartB2.TabIndex = 0;
            this.uxLabelPartB2.Text = "Part B2: Value of Tax Payable for Goods (Sales, Disposed, Own Use) / Services (Se" +
    "rvices Performed / Own Use)";
            //
            // pnlPartB211
            //
            pnlPartB211.BackColor = System.Drawing.Color.Transparent;
            this.pnlPartB211.Controls.Add(this.uxLabel11);
            this.pnlPartB211.Controls.Add(this.label16);
            this.pnlPartB211.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlPartB211.Location = new System.Drawing.Point(31, 46);
            this.pnlPartB211.Margin = new System.Windows.Forms.Padding(2);
            this.pnlPartB211.Name = "pnlPartB211";
            this.pnlPartB211.Size = new System.Drawing.Size(1066, 25);
            this.pnlPartB211.TabIndex = 1;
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
            // label16
            //
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(40, 5);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(240, 15);
            this.label16.TabIndex = 1;
            this.label16.Text = "Total Value of Tax Payable as per Tax Rate";
            //
            // pnlPartB211a
            //
            pnlPartB211a.BackColor = System.Drawing.Color.Transparent;
            this.pnlPartB211a.Controls.Add(this.label108);
            this.pnlPartB211a.Controls.Add(this.label107);
            this.pnlPartB211a.Controls.Add(this.uxLabel11a);
            this.pnlPartB211a.Controls.Add(this.uxTextboxTaxValueItems11a);
            this.pnlPartB211a.Controls.Add(this.textBox10);
            this.pnlPartB211a.Controls.Add(this.uxTextboxValueItems11a);
            this.pnlPartB211a.Controls.Add(this.label25);
            this.pnlPartB211a.Controls.Add(this.label24);
            this.pnlPartB211a.Controls.Add(this.label23);
            this.pnlPartB211a.Controls.Add(this.label17);
            this.pnlPartB211a.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlPartB211a.Location = new System.Drawing.Point(45, 76);
            this.pnlPartB211a.Margin = new System.Windows.Forms.Padding(2);
            this.pnlPartB211a.Name = "pnlPartB211a";
            this.pnlPartB211a.Size = new System.Drawing.Size(1052, 63);
            this.pnlPartB211a.TabIndex = 2;
            //
            // label108
            //
            this.label108.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label108.Location = new System.Drawing.Point(889, 36);
            this.label108.Margin = new System.Windows.Forms.Padding(0);
            this.label108.Name = "label108";
            this.label108.Padding = new System.Windows.Forms.Padding(2, 2, 2, 1);
            this.label108.Size = new System.Drawing.Size(33, 21);
            this.label108.TabIndex = 8;
            this.label108.Text = "RM";
            this.label108.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // label107
            //
            this.label107.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label107.Location = new System.Drawing.Point(568, 36);
            this.label107.Margin = new System.Windows.Forms.Padding(0);
            this.label107.Name = "label107";
            this.label107.Padding = new System.Windows.Forms.Padding(2, 2, 2, 1);
            this.label107.Size = new System.Drawing.Size(33, 21);
            this.label107.TabIndex = 5;
            this.label107.Text = "RM";
            this.label107.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // uxLabel11a
            //
            this.uxLabel11a.BackColor = System.Drawing.Color.DimGray;
            this.uxLabel11a.ForeColor = System.Drawing.Color.White;
            this.uxLabel11a.Location = new System.Drawing.Point(1, 33);
            this.uxLabel11a.Name = "uxLabel11a";
            this.uxLabel11a.Size = new System.Drawing.Size(34, 25);
            this.uxLabel11a.TabIndex = 3;
            this.uxLabel11a.Text = "a";
            this.uxLabel11a.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // uxTextboxTaxValueItems11a
            //
            this.uxTextboxTaxValueItems11a.Location = new System.Drawing.Point(920, 36);
            this.uxTextboxTaxValueItems11a.Name = "uxTextboxTaxValueItems11a";
            this.uxTextboxTaxValueItems11a.ReadOnly = true;
            this.uxTextboxTaxValueItems11a.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.uxTextboxTaxValueItems11a.Size = new System.Drawing.Size(131, 21);
            this.uxTextboxTaxValueItems11a.TabIndex = 9;
            this.uxTextboxTaxValueItems11a.TabStop = false;
            this.uxTextboxTaxValueItems11a.Text = "0.00";
            this.uxTextboxTaxValueItems11a.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // textBox10
            //
            this.textBox10.Location = new System.Drawing.Point(745, 36);
            this.textBox10.Name = "textBox10";
            this.textBox10.ReadOnly = true;
            this.textBox10.Size = new System.Drawing.Size(131, 21);
            this.textBox10.TabIndex = 7;
            this.textBox10.TabStop = false;
            this.textBox10.Text = "5%";
            //
            // uxTextboxValueItems11a
            //
            this.uxTextboxValueItems11a.Location = new System.Drawing.Point(600, 36);
            this.uxTextboxValueItems11a.Name = "uxTextboxValueItems11a";
            this.uxTextboxValueItems11a.ReadOnly = true;
            this.uxTextboxValueItems11a.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.uxTextboxValueItems11a.Size = new System.Drawing.Size(131, 21);
            this.uxTextboxValueItems11a.TabIndex = 6;
            this.uxTextboxValueItems11a.TabStop = false;
            this.uxTextboxValueItems11a.Text = "0.00";
            this.uxTextboxValueItems11a.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // label25
            //
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(917, 9);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(121, 15);
            this.label25.TabIndex = 2;
            this.label25.Text = "Value of Tax Payable";
            //
            // label24
            //
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(784, 9);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(56, 15);
            this.label24.TabIndex = 1;
            this.label24.Text = "Tax Rate";
            //
            // label23
            //
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(596, -1);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(132, 30);
            this.label23.TabIndex = 0;
            this.label23.Text = "Value of Taxable Sales\r\nService/No of Cards";
            //
            // label17
            //
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(40, 39);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(153, 15);
            this.label17.TabIndex = 4;
            this.label17.Text = "Taxable Goods at 5% Rate";
            //
            // pnlPartB211b
            //
            pnlPartB211b.BackColor = System.Drawing.Color.Transparent;
            this.pnlPartB211b.Controls.Add(this.label109);
            this.pnlPartB211b.Controls.Add(this.label106);
            this.pnlPartB211b.Controls.Add(this.uxLabel11b);
            this.pnlPartB211b.Controls.Add(this.uxTextboxTaxValueItems11b);
            this.pnlPartB211b.Controls.Add(this.textBox13);
            this.pnlPartB211b.Controls.Add(this.uxTextboxValueItems11b);
            this.pnlPartB211b.Controls.Add(this.label18);
            this.pnlPartB211b.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlPartB211b.Location = new System.Drawing.Point(45, 145);
            this.pnlPartB211b.Margin = new System.Windows.Forms.Padding(2);
            this.pnlPartB211b.Name = "pnlPartB211b";
            this.pnlPartB211b.Size = new System.Drawing.Size(1052, 25);
            this.pnlPartB211b.TabIndex = 3;
            //
            // label109
            //
            this.label109.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label109.Location = new System.Drawing.Point(889, 1);
            this.label109.Margin = new System.Windows.Forms.Padding(0);
            this.label109.Name = "label109";
            this.label109.Padding = new System.Windows.Forms.Padding(2, 2, 2, 1);
            this.label109.Size = new System.Drawing.Size(33, 21);
            this.label109.TabIndex = 5;
            this.label109.Text = "RM";
            this.label109.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // label106
            //
            this.label106.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label106.Location = new System.Drawing.Point(568, 1);
            this.label106.Margin = new System.Windows.Forms.Padding(0);
            this.label106.Name = "label106";
            this.label106.Padding = new System.Windows.Forms.Padding(2, 2, 2, 1);
            this.label106.Size = new System.Drawing.Size(33, 21);
            this.label106.TabIndex = 2;
            this.label106.Text = "RM";
            this.label106.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // uxLabel11b
            //
            this.uxLabel11b.BackColor = System.Drawing.Color.DimGray;
            this.uxLabel11b.ForeColor = System.Drawing.Color.White;
            this.uxLabel11b.Location = new System.Drawing.Point(1, -1);
            this.uxLabel11b.Name = "uxLabel11b";
            this.uxLabel11b.Size = new System.Drawing.Size(34, 25);
            this.uxLabel11b.TabIndex = 0;
            this.uxLabel11b.Text = "b";
            this.uxLabel11b.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // uxTextboxTaxValueItems11b
            //
            this.uxTextboxTaxValueItems11b.Location = new System.Drawing.Point(920, 1);
            this.uxTextboxTaxValueItems11b.Name = "uxTextboxTaxValueItems11b";
            this.uxTextboxTaxValueItems11b.ReadOnly = true;
            this.uxTextboxTaxValueItems11b.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.uxTextboxTaxValueItems11b.Size = new System.Drawing.Size(131, 21);
            this.uxTextboxTaxValueItems11b.TabIndex = 6;
            this.uxTextboxTaxValueItems11b.TabStop = false;
            this.uxTextboxTaxValueItems11b.Text = "0.00";
            this.uxTextboxTaxValueItems11b.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // textBox13
            //
            this.textBox13.Location = new System.Drawing.Point(745, 1);
            this.textBox13.Name = "textBox13";
            this.textBox13.ReadOnly = true;
            this.textBox13.Size = new System.Drawing.Size(131, 21);
            this.textBox13.TabIndex = 4;
            this.textBox13.TabStop = false;
            this.textBox13.Text = "10%";
            //
            // uxTextboxValueItems11b
            //
            this.uxTextboxValueItems11b.Location = new System.Drawing.Point(600, 1);
            this.uxTextboxValueItems11b.Name = "uxTextboxValueItems11b";
            this.uxTextboxValueItems11b.ReadOnly = true;
            this.uxTextboxValueItems11b.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.uxTextboxValueItems11b.Size = new System.Drawing.Size(131, 21);
            this.uxTextboxValueItems11b.TabIndex = 3;
            this.uxTextboxValueItems11b.TabStop = false;
            this.uxTextboxValueItems11b.Text = "0.00";
            this.uxTextboxValueItems11b.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // label18
            //
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(38, 4);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(160, 15);
            this.label18.TabIndex = 1;
            this.label18.Text = "Taxable Goods at 10% Rate";
            //
            // pnlPartB211c
            //
            pnlPartB211c.BackColor = System.Drawing.Color.Transparent;
            this.pnlPartB211c.Controls.Add(this.label110);
            this.pnlPartB211c.Controls.Add(this.label37);
            this.pnlPartB211c.Controls.Add(this.uxLabel11c);
            this.pnlPartB211c.Controls.Add(this.uxTextboxTaxValueItems11c);
            this.pnlPartB211c.Controls.Add(this.textBox16);
            this.pnlPartB211c.Controls.Add(this.uxTextboxValueItems11c);
            this.pnlPartB211c.Controls.Add(this.label19);
            this.pnlPartB211c.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlPartB211c.Location = new System.Drawing.Point(45, 179);
            this.pnlPartB211c.Margin = new System.Windows.Forms.Padding(2);
            this.pnlPartB211c.Name = "pnlPartB211c";
            this.pnlPartB211c.Size = new System.Drawing.Size(1052, 25);
            this.pnlPartB211c.TabIndex = 4;
            //
            // label110
            //
            this.label110.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label110.Location = new System.Drawing.Point(889, 1);
            this.label110.Margin = new System.Windows.Forms.Padding(0);
            this.label110.Name = "label110";
            this.label110.Padding = new System.Windows.Forms.Padding(2, 2, 2, 1);
            this.label110.Size = new System.Drawing.Size(33, 21);
            this.label110.TabIndex = 5;
            this.label110.Text = "RM";
            this.label110.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // label37
            //
            this.label37.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label37.Location = new System.Drawing.Point(568, 1);
            this.label37.Margin = new System.Windows.Forms.Padding(0);
            this.label37.Name = "label37";
            this.label37.Padding = new System.Windows.Forms.Padding(2, 2, 2, 1);
            this.label37.Size = new System.Drawing.Size(33, 21);
            this.label37.TabIndex = 2;
            this.label37.Text = "RM";
            this.label37.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // uxLabel11c
            //
            this.uxLabel11c.BackColor = System.Drawing.Color.DimGray;
            this.uxLabel11c.ForeColor = System.Drawing.Color.White;
            this.uxLabel11c.Location = new System.Drawing.Point(1, 0);
            this.uxLabel11c.Name = "uxLabel11c";
            this.uxLabel11c.Size = new System.Drawing.Size(34, 25);
            this.uxLabel11c.TabIndex = 0;
            this.uxLabel11c.Text = "c";
            this.uxLabel11c.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // uxTextboxTaxValueItems11c
            //
            this.uxTextboxTaxValueItems11c.Location = new System.Drawing.Point(920, 1);
            this.uxTextboxTaxValueItems11c.Name = "uxTextboxTaxValueItems11c";
            this.uxTextboxTaxValueItems11c.ReadOnly = true;
            this.uxTextboxTaxValueItems11c.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.uxTextboxTaxValueItems11c.Size = new System.Drawing.Size(131, 21);
            this.uxTextboxTaxValueItems11c.TabIndex = 6;
            this.uxTextboxTaxValueItems11c.TabStop = false;
            this.uxTextboxTaxValueItems11c.Text = "0.00";
            this.uxTextboxTaxValueItems11c.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // textBox16
            //
            this.textBox16.Location = new System.Drawing.Point(745, 1);
            this.textBox16.Name = "textBox16";
            this.textBox16.ReadOnly = true;
            this.textBox16.Size = new System.Drawing.Size(131, 21);
            this.textBox16.TabIndex = 4;
            this.textBox16.TabStop = false;
            this.textBox16.Text = "6%";
            //
            // uxTextboxValueItems11c
            //
            this.uxTextboxValueItems11c.Location = new System.Drawing.Point(600, 1);
            this.uxTextboxValueItems11c.Name = "uxTextboxValueItems11c";
            this.uxTextboxValueItems11c.ReadOnly = true;
            this.uxTextboxValueItems11c.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.uxTextboxValueItems11c.Size = new System.Drawing.Size(131, 21);
            this.uxTextboxValueItems11c.TabIndex = 3;
            this.uxTextboxValueItems11c.TabStop = false;
            this.uxTextboxValueItems11c.Text = "0.00";
            this.uxTextboxValueItems11c.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // label19
            //
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(38, 4);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(163, 15);
            this.label19.TabIndex = 1;
            this.label19.Text = "Taxable Services at 6% Rate";
            //
            // pnlPartB211d
            //
            pnlPartB211d.BackColor = System.Drawing.Color.Transparent;
            this.pnlPartB211d.Controls.Add(this.label111);
            this.pnlPartB211d.Controls.Add(this.uxLabelUnit);
            this.pnlPartB211d.Controls.Add(this.uxLabel11d);
            this.pnlPartB211d.Controls.Add(this.uxTextboxTaxValueItems11d);
            this.pnlPartB211d.Controls.Add(this.uxTextboxRateItems11d);
            this.pnlPartB211d.Controls.Add(this.uxTextboxValueItems11dQty);
            this.pnlPartB211d.Controls.Add(this.label20);
            this.pnlPartB211d.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlPartB211d.Location = new System.Drawing.Point(45, 246);
            this.pnlPartB211d.Margin = new System.Windows.Forms.Padding(2);
            this.pnlPartB211d.Name = "pnlPartB211d";
            this.pnlPartB211d.Size = new System.Drawing.Size(1052, 25);
            this.pnlPartB211d.TabIndex = 5;
            //
            // label111
            //
            this.label111.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label111.Location = new System.Drawing.Point(889, 1);
            this.label111.Margin = new System.Windows.Forms.Padding(0);
            this.label111.Name = "label111";
            this.label111.Padding = new System.Windows.Forms.Padding(2, 2, 2, 1);
            this.label111.Size = new System.Drawing.Size(33, 21);
            this.label111.TabIndex = 5;
            this.label111.Text = "RM";
            this.label111.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // uxLabelUnit
            //
            this.uxLabelUnit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uxLabelUnit.Location = new System.Drawing.Point(690, 1);
            this.uxLabelUnit.Margin = new System.Windows.Forms.Padding(0);
            this.uxLabelUnit.Name = "uxLabelUnit";
            this.uxLabelUnit.Padding = new System.Windows.Forms.Padding(2, 2, 2, 1);
            this.uxLabelUnit.Size = new System.Drawing.Size(41, 21);
            this.uxLabelUnit.TabIndex = 3;
            this.uxLabelUnit.Text = "UNIT";
            this.uxLabelUnit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // uxLabel11d
            //
            this.uxLabel11d.BackColor = System.Drawing.Color.DimGray;
            this.uxLabel11d.ForeColor = System.Drawing.Color.White;
            this.uxLabel11d.Location = new System.Drawing.Point(1, 0);
            this.uxLabel11d.Name = "uxLabel11d";
            this.uxLabel11d.Size = new System.Drawing.Size(34, 25);
            this.uxLabel11d.TabIndex = 0;
            this.uxLabel11d.Text = "e";
            this.uxLabel11d.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // uxTextboxTaxValueItems11d
            //
            this.uxTextboxTaxValueItems11d.Location = new System.Drawing.Point(920, 1);
            this.uxTextboxTaxValueItems11d.Name = "uxTextboxTaxValueItems11d";
            this.uxTextboxTaxValueItems11d.ReadOnly = true;
            this.uxTextboxTaxValueItems11d.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.uxTextboxTaxValueItems11d.Size = new System.Drawing.Size(131, 21);
            this.uxTextboxTaxValueItems11d.TabIndex = 6;
            this.uxTextboxTaxValueItems11d.TabStop = false;
            this.uxTextboxTaxValueItems11d.Text = "0.00";
            this.uxTextboxTaxValueItems11d.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // uxTextboxRateItems11d
            //
            this.uxTextboxRateItems11d.Location = new System.Drawing.Point(745, 1);
            this.uxTextboxRateItems11d.Name = "uxTextboxRateItems11d";
            this.uxTextboxRateItems11d.ReadOnly = true;
            this.uxTextboxRateItems11d.Size = new System.Drawing.Size(131, 21);
            this.uxTextboxRateItems11d.TabIndex = 4;
            this.uxTextboxRateItems11d.TabStop = false;
            this.uxTextboxRateItems11d.Text = "RM 25";
            //
            // uxTextboxValueItems11dQty
            //
            this.uxTextboxValueItems11dQty.Location = new System.Drawing.Point(568, 1);
            this.uxTextboxValueItems11dQty.Margin = new System.Windows.Forms.Padding(8, 3, 3, 3);
            this.uxTextboxValueItems11dQty.Name = "uxTextboxValueItems11dQty";
            this.uxTextboxValueItems11dQty.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.uxTextboxValueItems11dQty.Size = new System.Drawing.Size(123, 21);
            this.uxTextboxValueItems11dQty.TabIndex = 2;
            this.uxTextboxValueItems11dQty.Text = "0.00";
            this.uxTextboxValueItems11dQty.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.uxTextboxValueItems11dQty.Leave += uxTextboxValueItems11dQty_Leave;
            //
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(38, 3);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(189, 15);
            this.label20.TabIndex = 1;
            this.label20.Text = "Taxable Services Item 1, Group H";
            //
            // pnlPartB216
            //
            pnlPartB216.BackColor = System.Drawing.Color.Transparent;
            this.pnlPartB216.Controls.Add(this.label121);
            this.pnlPartB216.Controls.Add(this.uxLabel16);
            this.pnlPartB216.Controls.Add(this.uxTextboxTotalofTaxPayableInclusivePenalty);
            this.pnlPartB216.Controls.Add(this.label32);
            this.pnlPartB216.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlPartB216.Location = new System.Drawing.Point(30, 610);
            this.pnlPartB216.Margin = new System.Windows.Forms.Padding(2);
            this.pnlPartB216.Name = "pnlPartB216";
            this.pnlPartB216.Size = new System.Drawing.Size(1066, 34);
            this.pnlPartB216.TabIndex = 14;
            //
            // label121
            //
            this.label121.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label121.Location = new System.Drawing.Point(904, 7);
            this.label121.Margin = new System.Windows.Forms.Padding(0);
            this.label121.Name = "label121";
            this.label121.Padding = new System.Windows.Forms.Padding(2, 2, 2, 1);
            this.label121.Size = new System.Drawing.Size(33, 21);
            this.label121.TabIndex = 2;
            this.label121.Text = "RM";
            this.label121.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // uxLabel16
            //
            this.uxLabel16.BackColor = System.Drawing.Color.DimGray;
            this.uxLabel16.ForeColor = System.Drawing.Color.White;
            this.uxLabel16.Location = new System.Drawing.Point(1, 6);
            this.uxLabel16.Name = "uxLabel16";
            this.uxLabel16.Size = new System.Drawing.Size(34, 25);
            this.uxLabel16.TabIndex = 0;
            this.uxLabel16.Text = "16";
            this.uxLabel16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // uxTextboxTotalofTaxPayableInclusivePenalty
            //
            this.uxTextboxTotalofTaxPayableInclusivePenalty.Location = new System.Drawing.Point(934, 7);
            this.uxTextboxTotalofTaxPayableInclusivePenalty.Name = "uxTextboxTotalofTaxPayableInclusivePenalty";
            this.uxTextboxTotalofTaxPayableInclusivePenalty.ReadOnly = true;
            this.uxTextboxTotalofTaxPayableInclusivePenalty.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.uxTextboxTotalofTaxPayableInclusivePenalty.Size = new System.Drawing.Size(131, 21);
            this.uxTextboxTotalofTaxPayableInclusivePenalty.TabIndex = 3;
            this.uxTextboxTotalofTaxPayableInclusivePenalty.TabStop = false;
            this.uxTextboxTotalofTaxPayableInclusivePenalty.Text = "0.00";
            this.uxTextboxTotalofTaxPayableInclusivePenalty.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // label32
            //
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(40, 2);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(210, 30);
            this.label32.TabIndex = 1;
            this.label32.Text = "Total of Tax Payable Inclusive Penalty\r\n(16) = (14) + (15)";
            //
            // pnlPartB215
            //
            pnlPartB215.BackColor = System.Drawing.Color.Transparent;
            this.pnlPartB215.Controls.Add(this.uxTextboxPenaltyRate);
            this.pnlPartB215.Controls.Add(this.label120);
            this.pnlPartB215.Controls.Add(this.label113);
            this.pnlPartB215.Controls.Add(this.uxLabel15);
            this.pnlPartB215.Controls.Add(this.uxTextboxPenaltyAmount);
            this.pnlPartB215.Controls.Add(this.label31);
            this.pnlPartB215.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlPartB215.Location = new System.Drawing.Point(30, 576);
            this.pnlPartB215.Margin = new System.Windows.Forms.Padding(2);
            this.pnlPartB215.Name = "pnlPartB215";
            this.pnlPartB215.Size = new System.Drawing.Size(1066, 25);
            this.pnlPartB215.TabIndex = 13;
            //
            // uxTextboxPenaltyRate
            //
            this.uxTextboxPenaltyRate.Location = new System.Drawing.Point(760, 1);
            this.uxTextboxPenaltyRate.Name = "uxTextboxPenaltyRate";
            this.uxTextboxPenaltyRate.Size = new System.Drawing.Size(105, 21);
            this.uxTextboxPenaltyRate.TabIndex = 7;
            this.uxTextboxPenaltyRate.Text = "0.00";
            this.uxTextboxPenaltyRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.uxTextboxPenaltyRate.Leave += new System.EventHandler(this.uxTextboxPenaltyRate_Leave);
            //
            // label120
            //
            this.label120.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label120.Location = new System.Drawing.Point(904, 1);
            this.label120.Margin = new System.Windows.Forms.Padding(0);
            this.label120.Name = "label120";
            this.label120.Padding = new System.Windows.Forms.Padding(2, 2, 2, 1);
            this.label120.Size = new System.Drawing.Size(33, 21);
            this.label120.TabIndex = 4;
            this.label120.Text = "RM";
            this.label120.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // label113
            //
            this.label113.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label113.Location = new System.Drawing.Point(859, 1);
            this.label113.Margin = new System.Windows.Forms.Padding(0);
            this.label113.Name = "label113";
            this.label113.Padding = new System.Windows.Forms.Padding(2, 2, 2, 1);
            this.label113.Size = new System.Drawing.Size(32, 21);
            this.label113.TabIndex = 3;
            this.label113.Text = "%";
            this.label113.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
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
            // uxTextboxPenaltyAmount
            //
            this.uxTextboxPenaltyAmount.Location = new System.Drawing.Point(934, 1);
            this.uxTextboxPenaltyAmount.Name = "uxTextboxPenaltyAmount";
            this.uxTextboxPenaltyAmount.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.uxTextboxPenaltyAmount.Size = new System.Drawing.Size(131, 21);
            this.uxTextboxPenaltyAmount.TabIndex = 8;
            this.uxTextboxPenaltyAmount.Text = "0.00";
            this.uxTextboxPenaltyAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.uxTextboxPenaltyAmount.Leave += new System.EventHandler(this.uxTextboxPenaltyAmount_Leave);
            //
            // label31
            //
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(40, 4);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(170, 15);
            this.label31.TabIndex = 1;
            this.label31.Text = "Penalty Rate / Penalty Amount";
            //
            // pnlPartB214
            //
            pnlPartB214.BackColor = System.Drawing.Color.Transparent;
            this.pnlPartB214.Controls.Add(this.label119);
            this.pnlPartB214.Controls.Add(this.uxLabel14);
            this.pnlPartB214.Controls.Add(this.uxTextboxTotalTaxPayableBeforePenaltyImposed);
            this.pnlPartB214.Controls.Add(this.label30);
            this.pnlPartB214.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlPartB214.Location = new System.Drawing.Point(30, 531);
            this.pnlPartB214.Margin = new System.Windows.Forms.Padding(2);
            this.pnlPartB214.Name = "pnlPartB214";
            this.pnlPartB214.Size = new System.Drawing.Size(1066, 34);
            this.pnlPartB214.TabIndex = 12;
            //
            // label119
            //
            this.label119.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label119.Location = new System.Drawing.Point(904, 7);
            this.label119.Margin = new System.Windows.Forms.Padding(0);
            this.label119.Name = "label119";
            this.label119.Padding = new System.Windows.Forms.Padding(2, 2, 2, 1);
            this.label119.Size = new System.Drawing.Size(33, 21);
            this.label119.TabIndex = 2;
            this.label119.Text = "RM";
            this.label119.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // uxLabel14
            //
            this.uxLabel14.BackColor = System.Drawing.Color.DimGray;
            this.uxLabel14.ForeColor = System.Drawing.Color.White;
            this.uxLabel14.Location = new System.Drawing.Point(1, 6);
            this.uxLabel14.Name = "uxLabel14";
            this.uxLabel14.Size = new System.Drawing.Size(34, 25);
            this.uxLabel14.TabIndex = 0;
            this.uxLabel14.Text = "14";
            this.uxLabel14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // uxTextboxTotalTaxPayableBeforePenaltyImposed
            //
            this.uxTextboxTotalTaxPayableBeforePenaltyImposed.Location = new System.Drawing.Point(934, 7);
            this.uxTextboxTotalTaxPayableBeforePenaltyImposed.Name = "uxTextboxTotalTaxPayableBeforePenaltyImposed";
            this.uxTextboxTotalTaxPayableBeforePenaltyImposed.ReadOnly = true;
            this.uxTextboxTotalTaxPayableBeforePenaltyImposed.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.uxTextboxTotalTaxPayableBeforePenaltyImposed.Size = new System.Drawing.Size(131, 21);
            this.uxTextboxTotalTaxPayableBeforePenaltyImposed.TabIndex = 3;
            this.uxTextboxTotalTaxPayableBeforePenaltyImposed.TabStop = false;
            this.uxTextboxTotalTaxPayableBeforePenaltyImposed.Text = "0.00";
            this.uxTextboxTotalTaxPayableBeforePenaltyImposed.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // label30
            //
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(40, 3);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(237, 30);
            this.label30.TabIndex = 1;
            this.label30.Text = "Total Tax Payable Before Penalty Imposed\r\n(14) = (12) - (13a) - (13b) -(13c) – (1" +
    "3A)";
            //
            // pnlPartB213a2
            //
            pnlPartB213a2.BackColor = System.Drawing.Color.Transparent;
            this.pnlPartB213a2.Controls.Add(this.label118);
            this.pnlPartB213a2.Controls.Add(this.uxLabel13A1);
            this.pnlPartB213a2.Controls.Add(this.label29);
            this.pnlPartB213a2.Controls.Add(this.uxTextboxAdjSalesTaxDeduction);
            this.pnlPartB213a2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlPartB213a2.Location = new System.Drawing.Point(30, 498);
            this.pnlPartB213a2.Margin = new System.Windows.Forms.Padding(2);
            this.pnlPartB213a2.Name = "pnlPartB213a2";
            this.pnlPartB213a2.Size = new System.Drawing.Size(1066, 25);
            this.pnlPartB213a2.TabIndex = 11;
            //
            // label118
            //
            this.label118.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label118.Location = new System.Drawing.Point(904, 1);
            this.label118.Margin = new System.Windows.Forms.Padding(0);
            this.label118.Name = "label118";
            this.label118.Padding = new System.Windows.Forms.Padding(2, 2, 2, 1);
            this.label118.Size = new System.Drawing.Size(33, 21);
            this.label118.TabIndex = 2;
            this.label118.Text = "RM";
            this.label118.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // uxLabel13A1
            //
            this.uxLabel13A1.BackColor = System.Drawing.Color.DimGray;
            this.uxLabel13A1.ForeColor = System.Drawing.Color.White;
            this.uxLabel13A1.Location = new System.Drawing.Point(1, 0);
            this.uxLabel13A1.Name = "uxLabel13A1";
            this.uxLabel13A1.Size = new System.Drawing.Size(34, 25);
            this.uxLabel13A1.TabIndex = 0;
            this.uxLabel13A1.Text = "13A";
            this.uxLabel13A1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // label29
            //
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(40, 4);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(219, 15);
            this.label29.TabIndex = 1;
            this.label29.Text = "Adjustment under Sales Tax Deduction";
            //
            // uxTextboxAdjSalesTaxDeduction
            //
            this.uxTextboxAdjSalesTaxDeduction.Location = new System.Drawing.Point(934, 1);
            this.uxTextboxAdjSalesTaxDeduction.Name = "uxTextboxAdjSalesTaxDeduction";
            this.uxTextboxAdjSalesTaxDeduction.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.uxTextboxAdjSalesTaxDeduction.Size = new System.Drawing.Size(131, 21);
            this.uxTextboxAdjSalesTaxDeduction.TabIndex = 6;
            this.uxTextboxAdjSalesTaxDeduction.Text = "0.00";
            this.uxTextboxAdjSalesTaxDeduction.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.uxTextboxAdjSalesTaxDeduction.Leave += new System.EventHandler(this.uxTextboxAdjSalesTaxDeduction_Leave);
            //
            // pnlPartB213c
            //
            pnlPartB213c.BackColor = System.Drawing.Color.Transparent;
            this.pnlPartB213c.Controls.Add(this.label117);
            this.pnlPartB213c.Controls.Add(this.uxLabel13c);
            this.pnlPartB213c.Controls.Add(this.label28);
            this.pnlPartB213c.Controls.Add(this.uxTextboxServiceTaxDeduction);
            this.pnlPartB213c.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlPartB213c.Location = new System.Drawing.Point(45, 434);
            this.pnlPartB213c.Margin = new System.Windows.Forms.Padding(2);
            this.pnlPartB213c.Name = "pnlPartB213c";
            this.pnlPartB213c.Size = new System.Drawing.Size(1052, 25);
            this.pnlPartB213c.TabIndex = 10;
            //
            // label117
            //
            this.label117.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label117.Location = new System.Drawing.Point(889, 1);
            this.label117.Margin = new System.Windows.Forms.Padding(0);
            this.label117.Name = "label117";
            this.label117.Padding = new System.Windows.Forms.Padding(2, 2, 2, 1);
            this.label117.Size = new System.Drawing.Size(33, 21);
            this.label117.TabIndex = 2;
            this.label117.Text = "RM";
            this.label117.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // uxLabel13c
            //
            this.uxLabel13c.BackColor = System.Drawing.Color.DimGray;
            this.uxLabel13c.ForeColor = System.Drawing.Color.White;
            this.uxLabel13c.Location = new System.Drawing.Point(1, 0);
            this.uxLabel13c.Name = "uxLabel13c";
            this.uxLabel13c.Size = new System.Drawing.Size(34, 25);
            this.uxLabel13c.TabIndex = 0;
            this.uxLabel13c.Text = "c";
            this.uxLabel13c.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // label28
            //
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(40, 4);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(129, 15);
            this.label28.TabIndex = 1;
            this.label28.Text = "Service Tax Deduction";
            //
            // uxTextboxServiceTaxDeduction
            //
            this.uxTextboxServiceTaxDeduction.Location = new System.Drawing.Point(920, 1);
            this.uxTextboxServiceTaxDeduction.Name = "uxTextboxServiceTaxDeduction";
            this.uxTextboxServiceTaxDeduction.ReadOnly = true;
            this.uxTextboxServiceTaxDeduction.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.uxTextboxServiceTaxDeduction.Size = new System.Drawing.Size(131, 21);
            this.uxTextboxServiceTaxDeduction.TabIndex = 4;
            this.uxTextboxServiceTaxDeduction.TabStop = false;
            this.uxTextboxServiceTaxDeduction.Text = "0.00";
            this.uxTextboxServiceTaxDeduction.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.uxTextboxServiceTaxDeduction.Leave += new System.EventHandler(this.uxTextboxServiceTaxDeduction_Leave);
            //
            // pnlPartB213b
            //
            pnlPartB213b.BackColor = System.Drawing.Color.Transparent;
            this.pnlPartB213b.Controls.Add(this.label116);
            this.pnlPartB213b.Controls.Add(this.uxLabel13b);
            this.pnlPartB213b.Controls.Add(this.label27);
            this.pnlPartB213b.Controls.Add(this.uxTextboxSalesTaxDeduction);
            this.pnlPartB213b.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlPartB213b.Location = new System.Drawing.Point(45, 398);
            this.pnlPartB213b.Margin = new System.Windows.Forms.Padding(2);
            this.pnlPartB213b.Name = "pnlPartB213b";
            this.pnlPartB213b.Size = new System.Drawing.Size(1052, 25);
            this.pnlPartB213b.TabIndex = 9;
            //
            // label116
            //
            this.label116.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label116.Location = new System.Drawing.Point(889, 1);
            this.label116.Margin = new System.Windows.Forms.Padding(0);
            this.label116.Name = "label116";
            this.label116.Padding = new System.Windows.Forms.Padding(2, 2, 2, 1);
            this.label116.Size = new System.Drawing.Size(33, 21);
            this.label116.TabIndex = 2;
            this.label116.Text = "RM";
            this.label116.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // uxLabel13b
            //
            this.uxLabel13b.BackColor = System.Drawing.Color.DimGray;
            this.uxLabel13b.ForeColor = System.Drawing.Color.White;
            this.uxLabel13b.Location = new System.Drawing.Point(1, 0);
            this.uxLabel13b.Name = "uxLabel13b";
            this.uxLabel13b.Size = new System.Drawing.Size(34, 25);
            this.uxLabel13b.TabIndex = 0;
            this.uxLabel13b.Text = "b";
            this.uxLabel13b.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // label27
            //
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(40, 4);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(120, 15);
            this.label27.TabIndex = 1;
            this.label27.Text = "Sales Tax Deduction";
            //
            // uxTextboxSalesTaxDeduction
            //
            this.uxTextboxSalesTaxDeduction.Location = new System.Drawing.Point(920, 1);
            this.uxTextboxSalesTaxDeduction.Name = "uxTextboxSalesTaxDeduction";
            this.uxTextboxSalesTaxDeduction.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.uxTextboxSalesTaxDeduction.Size = new System.Drawing.Size(131, 21);
            this.uxTextboxSalesTaxDeduction.TabIndex = 3;
            this.uxTextboxSalesTaxDeduction.Text = "0.00";
            this.uxTextboxSalesTaxDeduction.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.uxTextboxSalesTaxDeduction.Leave += new System.EventHandler(this.uxTextboxSalesTaxDeduction_Leave);
            //
            // pnlPartB213a
            //
            pnlPartB213a.BackColor = System.Drawing.Color.Transparent;
            this.pnlPartB213a.Controls.Add(this.label115);
            this.pnlPartB213a.Controls.Add(this.uxLabel13a);
            this.pnlPartB213a.Controls.Add(this.label26);
            this.pnlPartB213a.Controls.Add(this.uxTextboxTaxCN);
            this.pnlPartB213a.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlPartB213a.Location = new System.Drawing.Point(45, 362);
            this.pnlPartB213a.Margin = new System.Windows.Forms.Padding(2);
            this.pnlPartB213a.Name = "pnlPartB213a";
            this.pnlPartB213a.Size = new System.Drawing.Size(1052, 25);
            this.pnlPartB213a.TabIndex = 8;
            //
            // label115
            //
            this.label115.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label115.Location = new System.Drawing.Point(889, 1);
            this.label115.Margin = new System.Windows.Forms.Padding(0);
            this.label115.Name = "label115";
            this.label115.Padding = new System.Windows.Forms.Padding(2, 2, 2, 1);
            this.label115.Size = new System.Drawing.Size(33, 21);
            this.label115.TabIndex = 2;
            this.label115.Text = "RM";
            this.label115.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // uxLabel13a
            //
            this.uxLabel13a.BackColor = System.Drawing.Color.DimGray;
            this.uxLabel13a.ForeColor = System.Drawing.Color.White;
            this.uxLabel13a.Location = new System.Drawing.Point(1, 0);
            this.uxLabel13a.Name = "uxLabel13a";
            this.uxLabel13a.Size = new System.Drawing.Size(34, 25);
            this.uxLabel13a.TabIndex = 0;
            this.uxLabel13a.Text = "a";
            this.uxLabel13a.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // label26
            //
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(40, 4);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(178, 15);
            this.label26.TabIndex = 1;
            this.label26.Text = "Tax Deduction from Credit Note";
            //
            // uxTextboxTaxCN
            //
            this.uxTextboxTaxCN.Location = new System.Drawing.Point(920, 1);
            this.uxTextboxTaxCN.Name = "uxTextboxTaxCN";
            this.uxTextboxTaxCN.ReadOnly = true;
            this.uxTextboxTaxCN.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.uxTextboxTaxCN.Size = new System.Drawing.Size(131, 21);
            this.uxTextboxTaxCN.TabIndex = 3;
            this.uxTextboxTaxCN.TabStop = false;
            this.uxTextboxTaxCN.Text = "0.00";
            this.uxTextboxTaxCN.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // pnlPartB213
            //
            pnlPartB213.BackColor = System.Drawing.Color.Transparent;
            this.pnlPartB213.Controls.Add(this.uxLabel13);
            this.pnlPartB213.Controls.Add(this.label22);
            this.pnlPartB213.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlPartB213.Location = new System.Drawing.Point(30, 327);
            this.pnlPartB213.Margin = new System.Windows.Forms.Padding(2);
            this.pnlPartB213.Name = "pnlPartB213";
            this.pnlPartB213.Size = new System.Drawing.Size(1066, 25);
            this.pnlPartB213.TabIndex = 7;
            //
            // uxLabel13
            //
            this.uxLabel13.BackColor = System.Drawing.Color.DimGray;
            this.uxLabel13.ForeColor = System.Drawing.Color.White;
            this.uxLabel13.Location = new System.Drawing.Point(1, 0);
            this.uxLabel13.Name = "uxLabel13";
            this.uxLabel13.Size = new System.Drawing.Size(34, 25);
            this.uxLabel13.TabIndex = 0;
            this.uxLabel13.Text = "13";
            this.uxLabel13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // label22
            //
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(40, 4);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(301, 15);
            this.label22.TabIndex = 1;
            this.label22.Text = "Amount of Tax Deducted from Credit Note / Contra Tax";
            //
            // pnlPartB212
            //
            pnlPartB212.BackColor = System.Drawing.Color.Transparent;
            this.pnlPartB212.Controls.Add(this.uxLabel112);
            this.pnlPartB212.Controls.Add(this.uxLabel12);
            this.pnlPartB212.Controls.Add(this.uxTextboxTaxTotalValue);
            this.pnlPartB212.Controls.Add(this.label21);
            this.pnlPartB212.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlPartB212.Location = new System.Drawing.Point(30, 283);
            this.pnlPartB212.Margin = new System.Windows.Forms.Padding(2);
            this.pnlPartB212.Name = "pnlPartB212";
            this.pnlPartB212.Size = new System.Drawing.Size(1066, 34);
            this.pnlPartB212.TabIndex = 6;
            //
            // uxLabel112
            //
            this.uxLabel112.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uxLabel112.Location = new System.Drawing.Point(904, 7);
            this.uxLabel112.Margin = new System.Windows.Forms.Padding(0);
            this.uxLabel112.Name = "uxLabel112";
            this.uxLabel112.Padding = new System.Windows.Forms.Padding(2, 2, 2, 1);
            this.uxLabel112.Size = new System.Drawing.Size(33, 21);
            this.uxLabel112.TabIndex = 2;
            this.uxLabel112.Text = "RM";
            this.uxLabel112.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // uxLabel12
            //
            this.uxLabel12.BackColor = System.Drawing.Color.DimGray;
            this.uxLabel12.ForeColor = System.Drawing.Color.White;
            this.uxLabel12.Location = new System.Drawing.Point(1, 5);
            this.uxLabel12.Name = "uxLabel12";
            this.uxLabel12.Size = new System.Drawing.Size(34, 25);
            this.uxLabel12.TabIndex = 0;
            this.uxLabel12.Text = "12";
            this.uxLabel12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // uxTextboxTaxTotalValue
            //
            this.uxTextboxTaxTotalValue.Location = new System.Drawing.Point(934, 7);
            this.uxTextboxTaxTotalValue.Name = "uxTextboxTaxTotalValue";
            this.uxTextboxTaxTotalValue.ReadOnly = true;
            this.uxTextboxTaxTotalValue.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.uxTextboxTaxTotalValue.Size = new System.Drawing.Size(131, 21);
            this.uxTextboxTaxTotalValue.TabIndex = 3;
            this.uxTextboxTaxTotalValue.TabStop = false;
            this.uxTextboxTaxTotalValue.Text = "0.00";
            this.uxTextboxTaxTotalValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // label21
            //
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(40, 2);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(201, 30);
            this.label21.TabIndex = 1;
            this.label21.Text = "Total Value of Tax Payable\r\n12 = 11a + 11b OR 11c + 11d + 11e";
            //
            // uxPanelGroupPartB1
            //
            uxPanelGroupPartB1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            uxPanelGroupPartB1.BackColor = System.Drawing.Color.White;
            uxPanelGroupPartB1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            uxPanelGroupPartB1.Controls.Add(uxPanelPartB1NetTotal);
            uxPanelGroupPartB1.Controls.Add(uxPanelPartB1Total);
            uxPanelGroupPartB1.Controls.Add(uxPanelPartB1);
            uxPanelGroupPartB1.Controls.Add(uxDataGridDetails);
            uxPanelGroupPartB1.Location = new System.Drawing.Point(3, 312);
            uxPanelGroupPartB1.Name = "uxPanelGroupPartB1";
            uxPanelGroupPartB1.Size = new System.Drawing.Size(1125, 268);
            uxPanelGroupPartB1.TabIndex = 2;
            //
            // uxPanelPartB1NetTotal
            //
            this.uxPanelPartB1NetTotal.BackColor = System.Drawing.Color.Transparent;
            this.uxPanelPartB1NetTotal.Controls.Add(this.label14);
            this.uxPanelPartB1NetTotal.Controls.Add(this.uxTextboxNetTotal);
            this.uxPanelPartB1NetTotal.Location = new System.Drawing.Point(30, 220);
            this.uxPanelPartB1NetTotal.Margin = new System.Windows.Forms.Padding(2);
            this.uxPanelPartB1NetTotal.Name = "uxPanelPartB1NetTotal";
            this.uxPanelPartB1NetTotal.Size = new System.Drawing.Size(1066, 25);
            this.uxPanelPartB1NetTotal.TabIndex = 0;
            //
            // label14
            //
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(474, 5);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(65, 15);
            this.label14.TabIndex = 0;
            this.label14.Text = "Net Total";
            //
            // uxTextboxNetTotal
            //
            this.uxTextboxNetTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uxTextboxNetTotal.Location = new System.Drawing.Point(565, 2);
            this.uxTextboxNetTotal.Name = "uxTextboxNetTotal";
            this.uxTextboxNetTotal.ReadOnly = true;
            this.uxTextboxNetTotal.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.uxTextboxNetTotal.Size = new System.Drawing.Size(500, 21);
            this.uxTextboxNetTotal.TabIndex = 1;
            this.uxTextboxNetTotal.TabStop = false;
            this.uxTextboxNetTotal.Text = "0.00";
            this.uxTextboxNetTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // uxPanelPartB1Total
            //
            this.uxPanelPartB1Total.BackColor = System.Drawing.Color.Transparent;
            this.uxPanelPartB1Total.Controls.Add(this.uxTextboxValueofTaxableService);
            this.uxPanelPartB1Total.Controls.Add(this.uxTextboxValueofGoodsForOwnUsed);
            this.uxPanelPartB1Total.Controls.Add(this.uxTextboxValueofTaxableGoodsSold);
            this.uxPanelPartB1Total.Controls.Add(this.label13);
            this.uxPanelPartB1Total.Location = new System.Drawing.Point(30, 185);
            this.uxPanelPartB1Total.Margin = new System.Windows.Forms.Padding(2);
            this.uxPanelPartB1Total.Name = "uxPanelPartB1Total";
            this.uxPanelPartB1Total.Size = new System.Drawing.Size(1066, 25);
            this.uxPanelPartB1Total.TabIndex = 2;
            //
            // uxTextboxValueofTaxableService
            //
            this.uxTextboxValueofTaxableService.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uxTextboxValueofTaxableService.Location = new System.Drawing.Point(901, 2);
            this.uxTextboxValueofTaxableService.Name = "uxTextboxValueofTaxableService";
            this.uxTextboxValueofTaxableService.ReadOnly = true;
            this.uxTextboxValueofTaxableService.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.uxTextboxValueofTaxableService.Size = new System.Drawing.Size(164, 21);
            this.uxTextboxValueofTaxableService.TabIndex = 3;
            this.uxTextboxValueofTaxableService.TabStop = false;
            this.uxTextboxValueofTaxableService.Text = "0.00";
            this.uxTextboxValueofTaxableService.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // uxTextboxValueofGoodsForOwnUsed
            //
            this.uxTextboxValueofGoodsForOwnUsed.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uxTextboxValueofGoodsForOwnUsed.Location = new System.Drawing.Point(729, 2);
            this.uxTextboxValueofGoodsForOwnUsed.Name = "uxTextboxValueofGoodsForOwnUsed";
            this.uxTextboxValueofGoodsForOwnUsed.ReadOnly = true;
            this.uxTextboxValueofGoodsForOwnUsed.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.uxTextboxValueofGoodsForOwnUsed.Size = new System.Drawing.Size(166, 21);
            this.uxTextboxValueofGoodsForOwnUsed.TabIndex = 2;
            this.uxTextboxValueofGoodsForOwnUsed.TabStop = false;
            this.uxTextboxValueofGoodsForOwnUsed.Text = "0.00";
            this.uxTextboxValueofGoodsForOwnUsed.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // uxTextboxValueofTaxableGoodsSold
            //
            this.uxTextboxValueofTaxableGoodsSold.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uxTextboxValueofTaxableGoodsSold.Location = new System.Drawing.Point(565, 2);
            this.uxTextboxValueofTaxableGoodsSold.Name = "uxTextboxValueofTaxableGoodsSold";
            this.uxTextboxValueofTaxableGoodsSold.ReadOnly = true;
            this.uxTextboxValueofTaxableGoodsSold.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.uxTextboxValueofTaxableGoodsSold.Size = new System.Drawing.Size(159, 21);
            this.uxTextboxValueofTaxableGoodsSold.TabIndex = 1;
            this.uxTextboxValueofTaxableGoodsSold.TabStop = false;
            this.uxTextboxValueofTaxableGoodsSold.Text = "0.00";
            this.uxTextboxValueofTaxableGoodsSold.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // label13
            //
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(500, 5);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(39, 15);
            this.label13.TabIndex = 0;
            this.label13.Text = "Total";
            //
            // uxPanelPartB1
            //
            this.uxPanelPartB1.BackColor = System.Drawing.Color.Transparent;
            this.uxPanelPartB1.Controls.Add(this.uxLabelPartB1);
            this.uxPanelPartB1.Location = new System.Drawing.Point(-1, 0);
            this.uxPanelPartB1.Margin = new System.Windows.Forms.Padding(2);
        }

        #endregion
    }
}
