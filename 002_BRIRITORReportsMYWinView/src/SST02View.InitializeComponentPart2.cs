/*
 * Builds the Part C and Part D rows of the form: numbered captions, RM labels and amount boxes
 * that start at 0.00.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BRIRITOR.Reports.MY.WinView
{
    public partial class SST02View : Form
    {
        #region InitializeComponentPart2

        private void InitializeComponentPart2()
        {
            // 
            // uxLabel18d
            // 
            this.uxLabel18d.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uxLabel18d.ForeColor = System.Drawing.Color.White;
            this.uxLabel18d.Location = new System.Drawing.Point(1, 0);
            this.uxLabel18d.Name = "uxLabel18d";
            this.uxLabel18d.Size = new System.Drawing.Size(34, 25);
            this.uxLabel18d.TabIndex = 0;
            this.uxLabel18d.Text = "18d";
            this.uxLabel18d.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // 
            // label82
            // 
            this.label82.AutoSize = true;
            this.label82.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label82.Location = new System.Drawing.Point(40, 4);
            this.label82.Name = "label82";
            this.label82.Size = new System.Drawing.Size(212, 15);
            this.label82.TabIndex = 1;
            this.label82.Text = "Total Value of Non-Taxable Services.*";
            // 
            // uxTextbox18d
            // 
            this.uxTextbox18d.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uxTextbox18d.Location = new System.Drawing.Point(934, 1);
            this.uxTextbox18d.Name = "uxTextbox18d";
            this.uxTextbox18d.ReadOnly = true;
            this.uxTextbox18d.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.uxTextbox18d.Size = new System.Drawing.Size(131, 21);
            this.uxTextbox18d.TabIndex = 3;
            this.uxTextbox18d.TabStop = false;
            this.uxTextbox18d.Text = "0.00";
            this.uxTextbox18d.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;

            // 
            // panel23
            // 
            this.panel23.BackColor = System.Drawing.Color.Transparent;
            this.panel23.Controls.Add(this.label80);
            this.panel23.Controls.Add(this.uxLabel18c3);
            this.panel23.Controls.Add(this.label83);
            this.panel23.Controls.Add(this.uxTextbox18c3);
            this.panel23.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel23.Location = new System.Drawing.Point(43, 457);
            this.panel23.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.panel23.Name = "panel23";
            this.panel23.Size = new System.Drawing.Size(1052, 25);
            this.panel23.TabIndex = 19;
            // 
            // label80
            // 
            this.label80.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label80.Location = new System.Drawing.Point(888, 1);
            this.label80.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.label80.Name = "label80";
            this.label80.Padding = new System.Windows.Forms.Padding(2, 2, 2, 1);
            this.label80.Size = new System.Drawing.Size(33, 21);
            this.label80.TabIndex = 2;
            this.label80.Text = "RM";
            this.label80.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // uxLabel18c3
            // 
            this.uxLabel18c3.BackColor = System.Drawing.Color.DimGray;
            this.uxLabel18c3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uxLabel18c3.ForeColor = System.Drawing.Color.White;
            this.uxLabel18c3.Location = new System.Drawing.Point(0, 0);
            this.uxLabel18c3.Name = "uxLabel18c3";
            this.uxLabel18c3.Size = new System.Drawing.Size(34, 25);
            this.uxLabel18c3.TabIndex = 0;
            this.uxLabel18c3.Text = "3";
            this.uxLabel18c3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label83
            // 
            this.label83.AutoSize = true;
            this.label83.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label83.Location = new System.Drawing.Point(41, 4);
            this.label83.Name = "label83";
            this.label83.Size = new System.Drawing.Size(106, 15);
            this.label83.TabIndex = 1;
            this.label83.Text = "Other exemption.*";
            // 
            // uxTextbox18c3
            // 
            this.uxTextbox18c3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uxTextbox18c3.Location = new System.Drawing.Point(920, 1);
            this.uxTextbox18c3.Name = "uxTextbox18c3";
            this.uxTextbox18c3.ReadOnly = true;
            this.uxTextbox18c3.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.uxTextbox18c3.Size = new System.Drawing.Size(131, 21);
            this.uxTextbox18c3.TabIndex = 3;
            this.uxTextbox18c3.TabStop = false;
            this.uxTextbox18c3.Text = "0.00";
            this.uxTextbox18c3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // panel18
            // 
            this.panel18.BackColor = System.Drawing.Color.Transparent;
            this.panel18.Controls.Add(this.label33);
            this.panel18.Controls.Add(this.uxLabel18c2);
            this.panel18.Controls.Add(this.label78);
            this.panel18.Controls.Add(this.uxTextbox18c2);
            this.panel18.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel18.Location = new System.Drawing.Point(43, 426);
            this.panel18.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.panel18.Name = "panel18";
            this.panel18.Size = new System.Drawing.Size(1052, 25);
            this.panel18.TabIndex = 18;
            // 
            // label33
            // 
            this.label33.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label33.Location = new System.Drawing.Point(888, 1);
            this.label33.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.label33.Name = "label33";
            this.label33.Padding = new System.Windows.Forms.Padding(2, 2, 2, 1);
            this.label33.Size = new System.Drawing.Size(33, 21);
            this.label33.TabIndex = 2;
            this.label33.Text = "RM";
            this.label33.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // uxLabel18c2
            // 
            this.uxLabel18c2.BackColor = System.Drawing.Color.DimGray;
            this.uxLabel18c2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uxLabel18c2.ForeColor = System.Drawing.Color.White;
            this.uxLabel18c2.Location = new System.Drawing.Point(0, 0);
            this.uxLabel18c2.Name = "uxLabel18c2";
            this.uxLabel18c2.Size = new System.Drawing.Size(34, 25);
            this.uxLabel18c2.TabIndex = 0;
            this.uxLabel18c2.Text = "2";
            this.uxLabel18c2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label78
            // 
            this.label78.AutoSize = true;
            this.label78.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label78.Location = new System.Drawing.Point(41, 4);
            this.label78.Name = "label78";
            this.label78.Size = new System.Drawing.Size(79, 15);
            this.label78.TabIndex = 1;
            this.label78.Text = "Group relief.*";
            // 
            // uxTextbox18c2
            // 
            this.uxTextbox18c2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uxTextbox18c2.Location = new System.Drawing.Point(920, 1);
            this.uxTextbox18c2.Name = "uxTextbox18c2";
            this.uxTextbox18c2.ReadOnly = true;
            this.uxTextbox18c2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.uxTextbox18c2.Size = new System.Drawing.Size(131, 21);
            this.uxTextbox18c2.TabIndex = 3;
            this.uxTextbox18c2.TabStop = false;
            this.uxTextbox18c2.Text = "0.00";
            this.uxTextbox18c2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // panel13
            // 
            this.panel13.BackColor = System.Drawing.Color.Transparent;
            this.panel13.Controls.Add(this.label12);
            this.panel13.Controls.Add(this.uxLabel18c1);
            this.panel13.Controls.Add(this.label61);
            this.panel13.Controls.Add(this.uxTextbox18c1);
            this.panel13.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel13.Location = new System.Drawing.Point(43, 395);
            this.panel13.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.panel13.Name = "panel13";
            this.panel13.Size = new System.Drawing.Size(1052, 25);
            this.panel13.TabIndex = 17;
            // 
            // label12
            // 
            this.label12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label12.Location = new System.Drawing.Point(888, 1);
            this.label12.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.label12.Name = "label12";
            this.label12.Padding = new System.Windows.Forms.Padding(2, 2, 2, 1);
            this.label12.Size = new System.Drawing.Size(33, 21);
            this.label12.TabIndex = 2;
            this.label12.Text = "RM";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // uxLabel18c1
            // 
            this.uxLabel18c1.BackColor = System.Drawing.Color.DimGray;
            this.uxLabel18c1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uxLabel18c1.ForeColor = System.Drawing.Color.White;
            this.uxLabel18c1.Location = new System.Drawing.Point(0, 0);
            this.uxLabel18c1.Name = "uxLabel18c1";
            this.uxLabel18c1.Size = new System.Drawing.Size(34, 25);
            this.uxLabel18c1.TabIndex = 0;
            this.uxLabel18c1.Text = "1";
            this.uxLabel18c1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label61
            // 
            this.label61.AutoSize = true;
            this.label61.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label61.Location = new System.Drawing.Point(41, 4);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(323, 15);
            this.label61.TabIndex = 1;
            this.label61.Text = "Provision of registered person to registered person (B2B).*";
            // 
            // uxTextbox18c1
            // 
            this.uxTextbox18c1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uxTextbox18c1.Location = new System.Drawing.Point(920, 1);
            this.uxTextbox18c1.Name = "uxTextbox18c1";
            this.uxTextbox18c1.ReadOnly = true;
            this.uxTextbox18c1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.uxTextbox18c1.Size = new System.Drawing.Size(131, 21);
            this.uxTextbox18c1.TabIndex = 3;
            this.uxTextbox18c1.TabStop = false;
            this.uxTextbox18c1.Text = "0.00";
            this.uxTextbox18c1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // uxPanelPartD
            // 
            this.uxPanelPartD.BackColor = System.Drawing.Color.Transparent;
            this.uxPanelPartD.Controls.Add(this.uxLabelPartD);
            this.uxPanelPartD.Location = new System.Drawing.Point(-1, -1);
            this.uxPanelPartD.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.uxPanelPartD.Name = "uxPanelPartD";
            this.uxPanelPartD.Size = new System.Drawing.Size(1130, 27);
            this.uxPanelPartD.TabIndex = 0;
            // 
            // uxLabelPartD
            // 
            this.uxLabelPartD.AutoSize = true;
            this.uxLabelPartD.BackColor = System.Drawing.Color.Transparent;
            this.uxLabelPartD.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uxLabelPartD.ForeColor = System.Drawing.SystemColors.ControlText;
            this.uxLabelPartD.Location = new System.Drawing.Point(26, 6);
            this.uxLabelPartD.Name = "uxLabelPartD";
            this.uxLabelPartD.Size = new System.Drawing.Size(293, 15);
            this.uxLabelPartD.TabIndex = 1;
            this.uxLabelPartD.Text = "Part D : Sales / Services Exempted From Tax";
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.Transparent;
            this.panel6.Controls.Add(this.label70);
            this.panel6.Controls.Add(this.uxLabel18b2);
            this.panel6.Controls.Add(this.label51);
            this.panel6.Controls.Add(this.uxTextbox18b2);
            this.panel6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel6.Location = new System.Drawing.Point(30, 180);
            this.panel6.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(1066, 25);
            this.panel6.TabIndex = 5;
            // 
            // label70
            // 
            this.label70.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label70.Location = new System.Drawing.Point(902, 1);
            this.label70.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.label70.Name = "label70";
            this.label70.Padding = new System.Windows.Forms.Padding(2, 2, 2, 1);
            this.label70.Size = new System.Drawing.Size(33, 21);
            this.label70.TabIndex = 2;
            this.label70.Text = "RM";
            this.label70.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // uxLabel18b2
            // 
            this.uxLabel18b2.BackColor = System.Drawing.Color.DimGray;
            this.uxLabel18b2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uxLabel18b2.ForeColor = System.Drawing.Color.White;
            this.uxLabel18b2.Location = new System.Drawing.Point(1, 0);
            this.uxLabel18b2.Name = "uxLabel18b2";
            this.uxLabel18b2.Size = new System.Drawing.Size(37, 25);
            this.uxLabel18b2.TabIndex = 0;
            this.uxLabel18b2.Text = "18b2";
            this.uxLabel18b2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label51.Location = new System.Drawing.Point(40, 4);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(325, 15);
            this.label51.TabIndex = 1;
            this.label51.Text = "Schedule B (Manufacturer of Specific Non Taxable Goods)";
            // 
            // uxTextbox18b2
            // 
            this.uxTextbox18b2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uxTextbox18b2.Location = new System.Drawing.Point(934, 1);
            this.uxTextbox18b2.Name = "uxTextbox18b2";
            this.uxTextbox18b2.ReadOnly = true;
            this.uxTextbox18b2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.uxTextbox18b2.Size = new System.Drawing.Size(131, 21);
            this.uxTextbox18b2.TabIndex = 3;
            this.uxTextbox18b2.TabStop = false;
            this.uxTextbox18b2.Text = "0.00";
            this.uxTextbox18b2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // panel10
            // 
            this.panel10.BackColor = System.Drawing.Color.Transparent;
            this.panel10.Controls.Add(this.label74);
            this.panel10.Controls.Add(this.uxLabel18c);
            this.panel10.Controls.Add(this.label56);
            this.panel10.Controls.Add(this.uxTextbox18c);
            this.panel10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel10.Location = new System.Drawing.Point(30, 364);
            this.panel10.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(1066, 25);
            this.panel10.TabIndex = 10;
            // 
            // label74
            // 
            this.label74.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label74.Location = new System.Drawing.Point(902, 1);
            this.label74.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.label74.Name = "label74";
            this.label74.Padding = new System.Windows.Forms.Padding(2, 2, 2, 1);
            this.label74.Size = new System.Drawing.Size(33, 21);
            this.label74.TabIndex = 2;
            this.label74.Text = "RM";
            this.label74.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // uxLabel18c
            // 
            this.uxLabel18c.BackColor = System.Drawing.Color.DimGray;
            this.uxLabel18c.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uxLabel18c.ForeColor = System.Drawing.Color.White;
            this.uxLabel18c.Location = new System.Drawing.Point(1, 0);
            this.uxLabel18c.Name = "uxLabel18c";
            this.uxLabel18c.Size = new System.Drawing.Size(34, 25);
            this.uxLabel18c.TabIndex = 0;
            this.uxLabel18c.Text = "18c";
            this.uxLabel18c.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label56.Location = new System.Drawing.Point(40, 4);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(236, 15);
            this.label56.TabIndex = 1;
            this.label56.Text = "Total Value of Exempted Taxable Services";
            // 
            // uxTextbox18c
            // 
            this.uxTextbox18c.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uxTextbox18c.Location = new System.Drawing.Point(934, 1);
            this.uxTextbox18c.Name = "uxTextbox18c";
            this.uxTextbox18c.ReadOnly = true;
            this.uxTextbox18c.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.uxTextbox18c.Size = new System.Drawing.Size(131, 21);
            this.uxTextbox18c.TabIndex = 3;
            this.uxTextbox18c.TabStop = false;
            this.uxTextbox18c.Text = "0.00";
            this.uxTextbox18c.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.uxTextbox18c.Leave += new System.EventHandler(this.uxTextbox18c_Leave);
            // 
            // panel9
            // 
            this.panel9.BackColor = System.Drawing.Color.Transparent;
            this.panel9.Controls.Add(this.label71);
            this.panel9.Controls.Add(this.uxLabel18b3iii);
            this.panel9.Controls.Add(this.uxTextbox18b3iii);
            this.panel9.Controls.Add(this.label55);
            this.panel9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel9.Location = new System.Drawing.Point(44, 328);
            this.panel9.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(1052, 25);
            this.panel9.TabIndex = 9;
            // 
            // label71
            // 
            this.label71.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label71.Location = new System.Drawing.Point(888, 1);
            this.label71.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.label71.Name = "label71";
            this.label71.Padding = new System.Windows.Forms.Padding(2, 2, 2, 1);
            this.label71.Size = new System.Drawing.Size(33, 21);
            this.label71.TabIndex = 2;
            this.label71.Text = "RM";
            this.label71.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // uxLabel18b3iii
            // 
            this.uxLabel18b3iii.BackColor = System.Drawing.Color.DimGray;
            this.uxLabel18b3iii.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uxLabel18b3iii.ForeColor = System.Drawing.Color.White;
            this.uxLabel18b3iii.Location = new System.Drawing.Point(0, 0);
            this.uxLabel18b3iii.Name = "uxLabel18b3iii";
            this.uxLabel18b3iii.Size = new System.Drawing.Size(34, 25);
            this.uxLabel18b3iii.TabIndex = 0;
            this.uxLabel18b3iii.Text = "iii";
            this.uxLabel18b3iii.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // uxTextbox18b3iii
            // 
            this.uxTextbox18b3iii.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uxTextbox18b3iii.Location = new System.Drawing.Point(920, 1);
            this.uxTextbox18b3iii.Name = "uxTextbox18b3iii";
            this.uxTextbox18b3iii.ReadOnly = true;
            this.uxTextbox18b3iii.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.uxTextbox18b3iii.Size = new System.Drawing.Size(131, 21);
            this.uxTextbox18b3iii.TabIndex = 3;
            this.uxTextbox18b3iii.TabStop = false;
            this.uxTextbox18b3iii.Text = "0.00";
            this.uxTextbox18b3iii.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label55.Location = new System.Drawing.Point(41, 4);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(332, 15);
            this.label55.TabIndex = 1;
            this.label55.Text = "Item 5 (Value of Work Performed Exempted from Sales Tax)";
            // 
            // panel8
            // 
            this.panel8.BackColor = System.Drawing.Color.Transparent;
            this.panel8.Controls.Add(this.label72);
            this.panel8.Controls.Add(this.uxLabel18b3ii);
            this.panel8.Controls.Add(this.label54);
            this.panel8.Controls.Add(this.uxTextbox18b3ii);
            this.panel8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel8.Location = new System.Drawing.Point(44, 281);
            this.panel8.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(1052, 40);
            this.panel8.TabIndex = 8;
            // 
            // label72
            // 
            this.label72.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label72.Location = new System.Drawing.Point(888, 10);
            this.label72.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.label72.Name = "label72";
            this.label72.Padding = new System.Windows.Forms.Padding(2, 2, 2, 1);
            this.label72.Size = new System.Drawing.Size(33, 21);
            this.label72.TabIndex = 2;
            this.label72.Text = "RM";
            this.label72.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // uxLabel18b3ii
            // 
            this.uxLabel18b3ii.BackColor = System.Drawing.Color.DimGray;
            this.uxLabel18b3ii.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uxLabel18b3ii.ForeColor = System.Drawing.Color.White;
            this.uxLabel18b3ii.Location = new System.Drawing.Point(0, 10);
            this.uxLabel18b3ii.Name = "uxLabel18b3ii";
            this.uxLabel18b3ii.Size = new System.Drawing.Size(34, 25);
            this.uxLabel18b3ii.TabIndex = 0;
            this.uxLabel18b3ii.Text = "ii";
            this.uxLabel18b3ii.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label54.Location = new System.Drawing.Point(40, 5);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(787, 30);
            this.label54.TabIndex = 1;
            this.label54.Text = "Item 3 and 4 \r\n(Purchase / Importation of Raw Materials / Components / Packaging M" +
    "aterials on behalf of Registered Manufacturer Exempted From Sales Tax)";
            // 
            // uxTextbox18b3ii
            // 
            this.uxTextbox18b3ii.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uxTextbox18b3ii.Location = new System.Drawing.Point(920, 10);
            this.uxTextbox18b3ii.Name = "uxTextbox18b3ii";
            this.uxTextbox18b3ii.ReadOnly = true;
            this.uxTextbox18b3ii.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.uxTextbox18b3ii.Size = new System.Drawing.Size(131, 21);
            this.uxTextbox18b3ii.TabIndex = 3;
            this.uxTextbox18b3ii.TabStop = false;
            this.uxTextbox18b3ii.Text = "0.00";
            this.uxTextbox18b3ii.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // panel7
            // 
            this.panel7.BackColor = System.Drawing.Color.Transparent;
            this.panel7.Controls.Add(this.label73);
            this.panel7.Controls.Add(this.uxLabel18b3i);
            this.panel7.Controls.Add(this.label53);
            this.panel7.Controls.Add(this.uxTextbox18b3i);
            this.panel7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel7.Location = new System.Drawing.Point(44, 250);
            this.panel7.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(1052, 25);
            this.panel7.TabIndex = 7;
            // 
            // label73
            // 
            this.label73.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label73.Location = new System.Drawing.Point(888, 1);
            this.label73.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.label73.Name = "label73";
            this.label73.Padding = new System.Windows.Forms.Padding(2, 2, 2, 1);
            this.label73.Size = new System.Drawing.Size(33, 21);
            this.label73.TabIndex = 2;
            this.label73.Text = "RM";
            this.label73.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // uxLabel18b3i
            // 
            this.uxLabel18b3i.BackColor = System.Drawing.Color.DimGray;
            this.uxLabel18b3i.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uxLabel18b3i.ForeColor = System.Drawing.Color.White;
            this.uxLabel18b3i.Location = new System.Drawing.Point(0, 0);
            this.uxLabel18b3i.Name = "uxLabel18b3i";
            this.uxLabel18b3i.Size = new System.Drawing.Size(34, 25);
            this.uxLabel18b3i.TabIndex = 0;
            this.uxLabel18b3i.Text = "i";
            this.uxLabel18b3i.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label53.Location = new System.Drawing.Point(41, 4);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(652, 15);
            this.label53.TabIndex = 1;
            this.label53.Text = "Item 1 and 2 (Purchase / Importation of Raw Materials / Components / Packaging Mat" +
    "erials Exempted From Sales Tax)";
            // 
            // uxTextbox18b3i
            // 
            this.uxTextbox18b3i.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uxTextbox18b3i.Location = new System.Drawing.Point(920, 1);
            this.uxTextbox18b3i.Name = "uxTextbox18b3i";
            this.uxTextbox18b3i.ReadOnly = true;
            this.uxTextbox18b3i.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.uxTextbox18b3i.Size = new System.Drawing.Size(131, 21);
            this.uxTextbox18b3i.TabIndex = 3;
            this.uxTextbox18b3i.TabStop = false;
            this.uxTextbox18b3i.Text = "0.00";
            this.uxTextbox18b3i.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.Transparent;
            this.panel5.Controls.Add(this.label69);
            this.panel5.Controls.Add(this.uxLabel18b1);
            this.panel5.Controls.Add(this.label50);
            this.panel5.Controls.Add(this.uxTextbox18b1);
            this.panel5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel5.Location = new System.Drawing.Point(30, 145);
            this.panel5.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(1066, 25);
            this.panel5.TabIndex = 4;
            // 
            // label69
            // 
            this.label69.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label69.Location = new System.Drawing.Point(902, 1);
            this.label69.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.label69.Name = "label69";
            this.label69.Padding = new System.Windows.Forms.Padding(2, 2, 2, 1);
            this.label69.Size = new System.Drawing.Size(33, 21);
            this.label69.TabIndex = 2;
            this.label69.Text = "RM";
            this.label69.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // uxLabel18b1
            // 
            this.uxLabel18b1.BackColor = System.Drawing.Color.DimGray;
            this.uxLabel18b1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uxLabel18b1.ForeColor = System.Drawing.Color.White;
            this.uxLabel18b1.Location = new System.Drawing.Point(1, 0);
            this.uxLabel18b1.Name = "uxLabel18b1";
            this.uxLabel18b1.Size = new System.Drawing.Size(37, 25);
            this.uxLabel18b1.TabIndex = 0;
            this.uxLabel18b1.Text = "18b1";
            this.uxLabel18b1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label50.Location = new System.Drawing.Point(40, 4);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(165, 15);
            this.label50.TabIndex = 1;
            this.label50.Text = "Schedule A (Class of Person)";
            // 
            // uxTextbox18b1
            // 
            this.uxTextbox18b1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uxTextbox18b1.Location = new System.Drawing.Point(934, 1);
            this.uxTextbox18b1.Name = "uxTextbox18b1";
            this.uxTextbox18b1.ReadOnly = true;
            this.uxTextbox18b1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.uxTextbox18b1.Size = new System.Drawing.Size(131, 21);
            this.uxTextbox18b1.TabIndex = 3;
            this.uxTextbox18b1.TabStop = false;
            this.uxTextbox18b1.Text = "0.00";
            this.uxTextbox18b1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.Transparent;
            this.panel4.Controls.Add(this.uxLabel18b3);
            this.panel4.Controls.Add(this.label52);
            this.panel4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel4.Location = new System.Drawing.Point(30, 214);
            this.panel4.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(1066, 25);
            this.panel4.TabIndex = 6;
            // 
            // uxLabel18b3
            // 
            this.uxLabel18b3.BackColor = System.Drawing.Color.DimGray;
            this.uxLabel18b3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uxLabel18b3.ForeColor = System.Drawing.Color.White;
            this.uxLabel18b3.Location = new System.Drawing.Point(1, 0);
            this.uxLabel18b3.Name = "uxLabel18b3";
            this.uxLabel18b3.Size = new System.Drawing.Size(37, 25);
            this.uxLabel18b3.TabIndex = 0;
            this.uxLabel18b3.Text = "18b3";
            this.uxLabel18b3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label52.Location = new System.Drawing.Point(40, 4);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(217, 15);
            this.label52.TabIndex = 1;
            this.label52.Text = "Schedule C (Registered Manufacturer)";
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Transparent;
            this.panel3.Controls.Add(this.uxLabel18b);
            this.panel3.Controls.Add(this.label49);
            this.panel3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel3.Location = new System.Drawing.Point(30, 111);
            this.panel3.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(1066, 25);
            this.panel3.TabIndex = 3;
            // 
            // uxLabel18b
            // 
            this.uxLabel18b.BackColor = System.Drawing.Color.DimGray;
            this.uxLabel18b.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uxLabel18b.ForeColor = System.Drawing.Color.White;
            this.uxLabel18b.Location = new System.Drawing.Point(1, 0);
            this.uxLabel18b.Name = "uxLabel18b";
            this.uxLabel18b.Size = new System.Drawing.Size(34, 25);
            this.uxLabel18b.TabIndex = 0;
            this.uxLabel18b.Text = "18b";
            this.uxLabel18b.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label49.Location = new System.Drawing.Point(40, 4);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(620, 15);
            this.label49.TabIndex = 1;
            this.label49.Text = "Local sales exempted to person under the Sales Tax (Person Exempted From Payment o" +
    "f Sales Tax) Order 2018";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.uxLabel18a);
            this.panel2.Controls.Add(this.label48);
            this.panel2.Controls.Add(this.label68);
            this.panel2.Controls.Add(this.uxTextbox18a);
            this.panel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel2.Location = new System.Drawing.Point(30, 77);
            this.panel2.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1066, 25);
            this.panel2.TabIndex = 2;
            // 
            // uxLabel18a
            // 
            this.uxLabel18a.BackColor = System.Drawing.Color.DimGray;
            this.uxLabel18a.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uxLabel18a.ForeColor = System.Drawing.Color.White;
            this.uxLabel18a.Location = new System.Drawing.Point(1, 0);
            this.uxLabel18a.Name = "uxLabel18a";
            this.uxLabel18a.Size = new System.Drawing.Size(34, 25);
            this.uxLabel18a.TabIndex = 0;
            this.uxLabel18a.Text = "18a";
            this.uxLabel18a.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label48.Location = new System.Drawing.Point(40, 4);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(220, 15);
            this.label48.TabIndex = 1;
            this.label48.Text = "Export / Special Area / Designated Area";
            // 
            // label68
            // 
            this.label68.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label68.Location = new System.Drawing.Point(902, 1);
            this.label68.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.label68.Name = "label68";
            this.label68.Padding = new System.Windows.Forms.Padding(2, 2, 2, 1);
            this.label68.Size = new System.Drawing.Size(33, 21);
            this.label68.TabIndex = 2;
            this.label68.Text = "RM";
            this.label68.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // uxTextbox18a
            // 
            this.uxTextbox18a.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uxTextbox18a.Location = new System.Drawing.Point(934, 1);
            this.uxTextbox18a.Name = "uxTextbox18a";
            this.uxTextbox18a.ReadOnly = true;
            this.uxTextbox18a.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.uxTextbox18a.Size = new System.Drawing.Size(131, 21);
            this.uxTextbox18a.TabIndex = 3;
            this.uxTextbox18a.TabStop = false;
            this.uxTextbox18a.Text = "0.00";
            this.uxTextbox18a.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.uxLabel18);
            this.panel1.Controls.Add(this.label47);
            this.panel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel1.Location = new System.Drawing.Point(30, 44);
            this.panel1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1066, 25);
            this.panel1.TabIndex = 1;
            // 
            // uxLabel18
            // 
            this.uxLabel18.BackColor = System.Drawing.Color.DimGray;
            this.uxLabel18.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uxLabel18.ForeColor = System.Drawing.Color.White;
            this.uxLabel18.Location = new System.Drawing.Point(1, 0);
            this.uxLabel18.Name = "uxLabel18";
            this.uxLabel18.Size = new System.Drawing.Size(34, 25);
            this.uxLabel18.TabIndex = 0;
            this.uxLabel18.Text = "18";
            this.uxLabel18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label47.Location = new System.Drawing.Point(40, 4);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(239, 15);
            this.label47.TabIndex = 1;
            this.label47.Text = "Sales of Taxable Goods/ Taxable Services.";
            // 
            // uxPanelGroupPartC
            // 
            this.uxPanelGroupPartC.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.uxPanelGroupPartC.BackColor = System.Drawing.Color.White;
            this.uxPanelGroupPartC.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uxPanelGroupPartC.Controls.Add(this.pnlPartC17);
            this.uxPanelGroupPartC.Controls.Add(this.uxPanelPartC);
            this.uxPanelGroupPartC.Controls.Add(this.label45);
            this.uxPanelGroupPartC.Controls.Add(this.label44);
            this.uxPanelGroupPartC.Controls.Add(this.label43);
            this.uxPanelGroupPartC.Controls.Add(this.pnlPartC171);
            this.uxPanelGroupPartC.Controls.Add(this.panel26);
            this.uxPanelGroupPartC.Controls.Add(this.panel27);
            this.uxPanelGroupPartC.Location = new System.Drawing.Point(3, 1273);
            this.uxPanelGroupPartC.Name = "uxPanelGroupPartC";
            this.uxPanelGroupPartC.Size = new System.Drawing.Size(1125, 207);
            this.uxPanelGroupPartC.TabIndex = 4;
            // 
            // pnlPartC17
            // 
            this.pnlPartC17.BackColor = System.Drawing.Color.Transparent;
            this.pnlPartC17.Controls.Add(this.uxLabel17);
            this.pnlPartC17.Controls.Add(this.label34);
            this.pnlPartC17.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlPartC17.Location = new System.Drawing.Point(30, 44);
            this.pnlPartC17.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.pnlPartC17.Name = "pnlPartC17";
            this.pnlPartC17.Size = new System.Drawing.Size(1066, 26);
            this.pnlPartC17.TabIndex = 1;
            // 
            // uxLabel17
            // 
            this.uxLabel17.BackColor = System.Drawing.Color.DimGray;
            this.uxLabel17.ForeColor = System.Drawing.Color.White;
            this.uxLabel17.Location = new System.Drawing.Point(1, 1);
            this.uxLabel17.Name = "uxLabel17";
            this.uxLabel17.Size = new System.Drawing.Size(34, 25);
            this.uxLabel17.TabIndex = 0;
            this.uxLabel17.Text = "17";
            this.uxLabel17.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(40, 4);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(253, 15);
            this.label34.TabIndex = 1;
            this.label34.Text = "Total Value of Tax Payable as per Rate of Tax";
            // 
            // uxPanelPartC
            // 
            this.uxPanelPartC.BackColor = System.Drawing.Color.Transparent;
            this.uxPanelPartC.Controls.Add(this.uxLabelPartC);
            this.uxPanelPartC.Location = new System.Drawing.Point(-1, 0);
            this.uxPanelPartC.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.uxPanelPartC.Name = "uxPanelPartC";
            this.uxPanelPartC.Size = new System.Drawing.Size(1130, 27);
            this.uxPanelPartC.TabIndex = 0;
            // 
            // uxLabelPartC
            // 
            this.uxLabelPartC.AutoSize = true;
            this.uxLabelPartC.BackColor = System.Drawing.Color.Transparent;
            this.uxLabelPartC.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.uxLabelPartC.ForeColor = System.Drawing.SystemColors.ControlText;
            this.uxLabelPartC.Location = new System.Drawing.Point(28, 6);
            this.uxLabelPartC.Name = "uxLabelPartC";
            this.uxLabelPartC.Size = new System.Drawing.Size(432, 15);
            this.uxLabelPartC.TabIndex = 1;
            this.uxLabelPartC.Text = "Part C: Goods Under Schedule 2, Sales Tax Order (Tax Rate) 2018";
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label45.Location = new System.Drawing.Point(952, 73);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(121, 15);
            this.label45.TabIndex = 4;
            this.label45.Text = "Value of Tax Payable";
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label44.Location = new System.Drawing.Point(777, 73);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(132, 15);
            this.label44.TabIndex = 3;
            this.label44.Text = "Value of Taxable Sales";
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label43.Location = new System.Drawing.Point(641, 73);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(79, 15);
            this.label43.TabIndex = 2;
            this.label43.Text = "Sold Quantity";
            // 
            // pnlPartC171
            // 
            this.pnlPartC171.BackColor = System.Drawing.Color.Transparent;
            this.pnlPartC171.Controls.Add(this.label122);
            this.pnlPartC171.Controls.Add(this.label114);
            this.pnlPartC171.Controls.Add(this.uxTextbox17Liter);
            this.pnlPartC171.Controls.Add(this.uxTextbox17LiterTaxPayable);
            this.pnlPartC171.Controls.Add(this.uxTextbox17LiterTaxSales);
            this.pnlPartC171.Controls.Add(this.uxTextbox17LiterQty);
            this.pnlPartC171.Controls.Add(this.label38);
            this.pnlPartC171.Controls.Add(this.label35);
            this.pnlPartC171.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlPartC171.Location = new System.Drawing.Point(30, 92);
            this.pnlPartC171.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.pnlPartC171.Name = "pnlPartC171";
            this.pnlPartC171.Size = new System.Drawing.Size(1066, 26);
            this.pnlPartC171.TabIndex = 5;
            // 
            // label122
            // 
            this.label122.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label122.Location = new System.Drawing.Point(728, 1);
            this.label122.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.label122.Name = "label122";
            this.label122.Padding = new System.Windows.Forms.Padding(2, 2, 2, 1);
            this.label122.Size = new System.Drawing.Size(33, 21);
            this.label122.TabIndex = 4;
            this.label122.Text = "RM";
            this.label122.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label114
            // 
            this.label114.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label114.Location = new System.Drawing.Point(904, 1);
            this.label114.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.label114.Name = "label114";
            this.label114.Padding = new System.Windows.Forms.Padding(2, 2, 2, 1);
            this.label114.Size = new System.Drawing.Size(33, 21);
            this.label114.TabIndex = 6;
            this.label114.Text = "RM";
            this.label114.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // uxTextbox17Liter
            // 
            this.uxTextbox17Liter.Location = new System.Drawing.Point(297, 1);
            this.uxTextbox17Liter.Name = "uxTextbox17Liter";
            this.uxTextbox17Liter.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.uxTextbox17Liter.Size = new System.Drawing.Size(100, 21);
            this.uxTextbox17Liter.TabIndex = 1;
            this.uxTextbox17Liter.Text = "0.00";
            this.uxTextbox17Liter.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.uxTextbox17Liter.Leave += new System.EventHandler(this.uxTextbox17Liter_Leave);
            // 
            // uxTextbox17LiterTaxPayable
            // 
            this.uxTextbox17LiterTaxPayable.BackColor = System.Drawing.SystemColors.Control;
            this.uxTextbox17LiterTaxPayable.Location = new System.Drawing.Point(934, 1);
            this.uxTextbox17LiterTaxPayable.Name = "uxTextbox17LiterTaxPayable";
            this.uxTextbox17LiterTaxPayable.ReadOnly = true;
            this.uxTextbox17LiterTaxPayable.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.uxTextbox17LiterTaxPayable.Size = new System.Drawing.Size(131, 21);
            this.uxTextbox17LiterTaxPayable.TabIndex = 7;
            this.uxTextbox17LiterTaxPayable.TabStop = false;
            this.uxTextbox17LiterTaxPayable.Text = "0.00";
            this.uxTextbox17LiterTaxPayable.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.uxTextbox17LiterTaxPayable.Leave += new System.EventHandler(this.uxTextbox17LiterTaxPayable_Leave);
            // 
            // uxTextbox17LiterTaxSales
            // 
            this.uxTextbox17LiterTaxSales.BackColor = System.Drawing.SystemColors.Control;
            this.uxTextbox17LiterTaxSales.Location = new System.Drawing.Point(760, 1);
            this.uxTextbox17LiterTaxSales.Name = "uxTextbox17LiterTaxSales";
            this.uxTextbox17LiterTaxSales.ReadOnly = true;
            this.uxTextbox17LiterTaxSales.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.uxTextbox17LiterTaxSales.Size = new System.Drawing.Size(131, 21);
            this.uxTextbox17LiterTaxSales.TabIndex = 5;
            this.uxTextbox17LiterTaxSales.TabStop = false;
            this.uxTextbox17LiterTaxSales.Text = "0.00";
            this.uxTextbox17LiterTaxSales.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.uxTextbox17LiterTaxSales.Leave += new System.EventHandler(this.uxTextbox17LiterTaxSales_Leave);
            // 
            // uxTextbox17LiterQty
            // 
            this.uxTextbox17LiterQty.BackColor = System.Drawing.SystemColors.Control;
            this.uxTextbox17LiterQty.Location = new System.Drawing.Point(583, 1);
            this.uxTextbox17LiterQty.Name = "uxTextbox17LiterQty";
            this.uxTextbox17LiterQty.ReadOnly = true;
            this.uxTextbox17LiterQty.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.uxTextbox17LiterQty.Size = new System.Drawing.Size(131, 21);
            this.uxTextbox17LiterQty.TabIndex = 3;
            this.uxTextbox17LiterQty.TabStop = false;
            this.uxTextbox17LiterQty.Text = "0.00";
            this.uxTextbox17LiterQty.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.uxTextbox17LiterQty.Leave += new System.EventHandler(this.uxTextbox17LiterQty_Leave);
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(404, 2);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(61, 15);
            this.label38.TabIndex = 2;
            this.label38.Text = "(Per Litre)";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(248, 3);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(46, 15);
            this.label35.TabIndex = 0;
            this.label35.Text = "At Rate";
            // 
            // panel26
            // 
            this.panel26.BackColor = System.Drawing.Color.Transparent;
            this.panel26.Controls.Add(this.label124);
            this.panel26.Controls.Add(this.label123);
            this.panel26.Controls.Add(this.uxTextbox17Kg);
            this.panel26.Controls.Add(this.uxTextbox17KgTaxPayable);
            this.panel26.Controls.Add(this.uxTextbox17KgTaxSales);
            this.panel26.Controls.Add(this.uxTextbox17KgQty);
            this.panel26.Controls.Add(this.label40);
            this.panel26.Controls.Add(this.label39);
            this.panel26.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel26.Location = new System.Drawing.Point(30, 127);
            this.panel26.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.panel26.Name = "panel26";
            this.panel26.Size = new System.Drawing.Size(1066, 26);
            this.panel26.TabIndex = 6;
            // 
            // label124
            // 
            this.label124.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label124.Location = new System.Drawing.Point(904, 1);
            this.label124.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.label124.Name = "label124";
            this.label124.Padding = new System.Windows.Forms.Padding(2, 2, 2, 1);
            this.label124.Size = new System.Drawing.Size(33, 21);
            this.label124.TabIndex = 6;
            this.label124.Text = "RM";
            this.label124.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label123
            // 
            this.label123.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label123.Location = new System.Drawing.Point(728, 1);
            this.label123.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.label123.Name = "label123";
            this.label123.Padding = new System.Windows.Forms.Padding(2, 2, 2, 1);
            this.label123.Size = new System.Drawing.Size(33, 21);
            this.label123.TabIndex = 4;
            this.label123.Text = "RM";
            this.label123.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // uxTextbox17Kg
            // 
            this.uxTextbox17Kg.Location = new System.Drawing.Point(297, 1);
            this.uxTextbox17Kg.Name = "uxTextbox17Kg";
            this.uxTextbox17Kg.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.uxTextbox17Kg.Size = new System.Drawing.Size(100, 21);
            this.uxTextbox17Kg.TabIndex = 1;
            this.uxTextbox17Kg.Text = "0.00";
            this.uxTextbox17Kg.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.uxTextbox17Kg.Leave += new System.EventHandler(this.uxTextbox17Kg_Leave);
            // 
            // uxTextbox17KgTaxPayable
            // 
            this.uxTextbox17KgTaxPayable.BackColor = System.Drawing.SystemColors.Control;
            this.uxTextbox17KgTaxPayable.Location = new System.Drawing.Point(934, 1);
            this.uxTextbox17KgTaxPayable.Name = "uxTextbox17KgTaxPayable";
            this.uxTextbox17KgTaxPayable.ReadOnly = true;
            this.uxTextbox17KgTaxPayable.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.uxTextbox17KgTaxPayable.Size = new System.Drawing.Size(131, 21);
            this.uxTextbox17KgTaxPayable.TabIndex = 7;
            this.uxTextbox17KgTaxPayable.TabStop = false;
            this.uxTextbox17KgTaxPayable.Text = "0.00";
            this.uxTextbox17KgTaxPayable.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.uxTextbox17KgTaxPayable.Leave += new System.EventHandler(this.uxTextbox17KgTaxPayable_Leave);
            // 
            // uxTextbox17KgTaxSales
            // 
            this.uxTextbox17KgTaxSales.BackColor = System.Drawing.SystemColors.Control;
            this.uxTextbox17KgTaxSales.Location = new System.Drawing.Point(760, 1);
            this.uxTextbox17KgTaxSales.Name = "uxTextbox17KgTaxSales";
            this.uxTextbox17KgTaxSales.ReadOnly = true;
            this.uxTextbox17KgTaxSales.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.uxTextbox17KgTaxSales.Size = new System.Drawing.Size(131, 21);
            this.uxTextbox17KgTaxSales.TabIndex = 5;
            this.uxTextbox17KgTaxSales.TabStop = false;
            this.uxTextbox17KgTaxSales.Text = "0.00";
            this.uxTextbox17KgTaxSales.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.uxTextbox17KgTaxSales.Leave += new System.EventHandler(this.uxTextbox17KgTaxSales_Leave);
            // 
            // uxTextbox17KgQty
            // 
            this.uxTextbox17KgQty.BackColor = System.Drawing.SystemColors.Control;
            this.uxTextbox17KgQty.Location = new System.Drawing.Point(583, 1);
            this.uxTextbox17KgQty.Name = "uxTextbox17KgQty";
            this.uxTextbox17KgQty.ReadOnly = true;
            this.uxTextbox17KgQty.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.uxTextbox17KgQty.Size = new System.Drawing.Size(131, 21);
            this.uxTextbox17KgQty.TabIndex = 3;
            this.uxTextbox17KgQty.TabStop = false;
            this.uxTextbox17KgQty.Text = "0.00";
            this.uxTextbox17KgQty.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.uxTextbox17KgQty.Leave += new System.EventHandler(this.uxTextbox17KgQty_Leave);
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(404, 2);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(87, 15);
            this.label40.TabIndex = 2;
            this.label40.Text = "(Per Kilogram)";
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(248, 3);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(46, 15);
            this.label39.TabIndex = 0;
            this.label39.Text = "At Rate";
            // 
            // panel27
            // 
            this.panel27.BackColor = System.Drawing.Color.Transparent;
            this.panel27.Controls.Add(this.label126);
            this.panel27.Controls.Add(this.label125);
            this.panel27.Controls.Add(this.uxTextbox17AdvolQty);
            this.panel27.Controls.Add(this.label42);
            this.panel27.Controls.Add(this.uxTextbox17Advol);
            this.panel27.Controls.Add(this.label41);
            this.panel27.Controls.Add(this.uxTextbox17AdvolTaxSales);
            this.panel27.Controls.Add(this.uxTextbox17AdvolTaxPayable);
            this.panel27.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel27.Location = new System.Drawing.Point(30, 161);
            this.panel27.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.panel27.Name = "panel27";
            this.panel27.Size = new System.Drawing.Size(1066, 26);
            this.panel27.TabIndex = 7;
            // 
            // label126
            // 
            this.label126.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label126.Location = new System.Drawing.Point(904, 1);
            this.label126.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.label126.Name = "label126";
            this.label126.Padding = new System.Windows.Forms.Padding(2, 2, 2, 1);
            this.label126.Size = new System.Drawing.Size(33, 21);
            this.label126.TabIndex = 6;
            this.label126.Text = "RM";
            this.label126.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label125
            // 
            this.label125.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label125.Location = new System.Drawing.Point(728, 1);
            this.label125.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.label125.Name = "label125";
            this.label125.Padding = new System.Windows.Forms.Padding(2, 2, 2, 1);
            this.label125.Size = new System.Drawing.Size(33, 21);
            this.label125.TabIndex = 4;
            this.label125.Text = "RM";
            this.label125.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // uxTextbox17AdvolQty
            // 
            this.uxTextbox17AdvolQty.BackColor = System.Drawing.SystemColors.Control;
            this.uxTextbox17AdvolQty.Location = new System.Drawing.Point(583, 1);
            this.uxTextbox17AdvolQty.Name = "uxTextbox17AdvolQty";
            this.uxTextbox17AdvolQty.ReadOnly = true;
            this.uxTextbox17AdvolQty.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.uxTextbox17AdvolQty.Size = new System.Drawing.Size(131, 21);
            this.uxTextbox17AdvolQty.TabIndex = 3;
            this.uxTextbox17AdvolQty.TabStop = false;
            this.uxTextbox17AdvolQty.Text = "0.00";
            this.uxTextbox17AdvolQty.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.uxTextbox17AdvolQty.Leave += new System.EventHandler(this.uxTextbox17AdvolQty_Leave);
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(404, 3);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(77, 15);
            this.label42.TabIndex = 2;
            this.label42.Text = "(ad-volerum)";
            // 
            // uxTextbox17Advol
            // 
            this.uxTextbox17Advol.Location = new System.Drawing.Point(297, 1);
            this.uxTextbox17Advol.Name = "uxTextbox17Advol";
            this.uxTextbox17Advol.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.uxTextbox17Advol.Size = new System.Drawing.Size(100, 21);
            this.uxTextbox17Advol.TabIndex = 1;
            this.uxTextbox17Advol.Text = "0.00";
            this.uxTextbox17Advol.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.uxTextbox17Advol.Leave += new System.EventHandler(this.uxTextbox17Advol_Leave);
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(248, 3);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(46, 15);
            this.label41.TabIndex = 0;
            this.label41.Text = "At Rate";
            // 
            // uxTextbox17AdvolTaxSales
            // 
            this.uxTextbox17AdvolTaxSales.BackColor = System.Drawing.SystemColors.Control;
            this.uxTextbox17AdvolTaxSales.Location = new System.Drawing.Point(760, 1);
            this.uxTextbox17AdvolTaxSales.Name = "uxTextbox17AdvolTaxSales";
            this.uxTextbox17AdvolTaxSales.ReadOnly = true;
            this.uxTextbox17AdvolTaxSales.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.uxTextbox17AdvolTaxSales.Size = new System.Drawing.Size(131, 21);
            this.uxTextbox17AdvolTaxSales.TabIndex = 5;
            this.uxTextbox17AdvolTaxSales.TabStop = false;
            this.uxTextbox17AdvolTaxSales.Text = "0.00";
            this.uxTextbox17AdvolTaxSales.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.uxTextbox17AdvolTaxSales.Leave += new System.EventHandler(this.uxTextbox17AdvolTaxSales_Leave);
            // 
            // uxTextbox17AdvolTaxPayable
            // 
            this.uxTextbox17AdvolTaxPayable.BackColor = System.Drawing.SystemColors.Control;
            this.uxTextbox17AdvolTaxPayable.Location = new System.Drawing.Point(934, 1);
            this.uxTextbox17AdvolTaxPayable.Name = "uxTextbox17AdvolTaxPayable";
            this.uxTextbox17AdvolTaxPayable.ReadOnly = true;
            this.uxTextbox17AdvolTaxPayable.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.uxTextbox17AdvolTaxPayable.Size = new System.Drawing.Size(131, 21);
            this.uxTextbox17AdvolTaxPayable.TabIndex = 7;
            this.uxTextbox17AdvolTaxPayable.TabStop = false;
            this.uxTextbox17AdvolTaxPayable.Text = "0.00";
            this.uxTextbox17AdvolTaxPayable.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.uxTextbox17AdvolTaxPayable.Leave += new System.EventHandler(this.uxTextbox17AdvolTaxPayable_Leave);
            // 
            // uxPanelGroupPartB2
            // 
            this.uxPanelGroupPartB2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.uxPanelGroupPartB2.BackColor = System.Drawing.Color.White;
            this.uxPanelGroupPartB2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uxPanelGroupPartB2.Controls.Add(this.panel12);
            this.uxPanelGroupPartB2.Controls.Add(this.panel11);
            this.uxPanelGroupPartB2.Controls.Add(this.uxPanelPartB2);
            this.uxPanelGroupPartB2.Controls.Add(this.pnlPartB211);
            this.uxPanelGroupPartB2.Controls.Add(this.pnlPartB211a);
            this.uxPanelGroupPartB2.Controls.Add(this.pnlPartB211b);
            this.uxPanelGroupPartB2.Controls.Add(this.pnlPartB211c);
            this.uxPanelGroupPartB2.Controls.Add(this.pnlPartB211d);
            this.uxPanelGroupPartB2.Controls.Add(this.pnlPartB216);
            this.uxPanelGroupPartB2.Controls.Add(this.pnlPartB215);
        }
        #endregion
    }
}
