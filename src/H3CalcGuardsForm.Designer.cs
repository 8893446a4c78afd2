using System.Drawing;
using System.Windows.Forms;

namespace H3CalcGuards
{
    partial class H3CalcGuardsForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ListBox LB_ObjGroup;
        private Label L_ObjGroup;
        private Label L_Object;
        private ComboBox CB_Object;
        private Label L_GuardsType;
        private Panel P_GuardsType;
        private Panel P_Object;
        private Panel P_ObjGroup;
        private Panel P_Subobj;
        private ComboBox CB_Subobj;
        private Label L_Subobj;
        private Button B_Remove;
        private Panel P_MonStrength;
        private ComboBox CB_MonStrength;
        private Label L_MonStrength;
        private Panel P_Result;
        private Label L_Result;
        private Button B_RemoveAll;
        private RichTextBox TB_Result;
        private RadioButton RB_FullRes_Light;
        private Panel P_FullRes;
        private RadioButton RB_FullRes_Full;
        private Button B_Add;
        private ListBox LB_GuardsType;
        private Panel P_SelTown;
        private ComboBox CB_SelTown;
        private Label L_SelTown;
        private Panel P_TownsCount;
        private NumericUpDown NUD_TownsCountAll;
        private NumericUpDown NUD_TownsCount;
        private Label L_TownsCountAll;
        private Label L_TownsCount;
        private Panel P_Date;
        private NumericUpDown NUD_Date_Week;
        private NumericUpDown NUD_Date_Month;
        private Label L_Date;
        private Label L_Command;
        private Panel P_Command;
        private Button B_AddCustom;
        private Panel P_CustomVal;
        private NumericUpDown NUD_CustomVal;
        private Label L_CustomVal;
        private Panel P_Lang;
        private ComboBox CB_Lang;
        private Label L_Lang;
        private Panel P_Version;
        private ComboBox CB_Version;
        private Label L_Version;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            LB_ObjGroup = new ListBox();
            L_ObjGroup = new Label();
            L_Object = new Label();
            CB_Object = new ComboBox();
            L_GuardsType = new Label();
            P_GuardsType = new Panel();
            LB_GuardsType = new ListBox();
            P_Object = new Panel();
            P_ObjGroup = new Panel();
            P_Subobj = new Panel();
            CB_Subobj = new ComboBox();
            L_Subobj = new Label();
            B_Remove = new Button();
            P_MonStrength = new Panel();
            CB_MonStrength = new ComboBox();
            L_MonStrength = new Label();
            P_Result = new Panel();
            TB_Result = new RichTextBox();
            L_Result = new Label();
            B_RemoveAll = new Button();
            RB_FullRes_Light = new RadioButton();
            P_FullRes = new Panel();
            RB_FullRes_Full = new RadioButton();
            B_Add = new Button();
            P_SelTown = new Panel();
            CB_SelTown = new ComboBox();
            L_SelTown = new Label();
            P_TownsCount = new Panel();
            NUD_TownsCountAll = new NumericUpDown();
            NUD_TownsCount = new NumericUpDown();
            L_TownsCountAll = new Label();
            L_TownsCount = new Label();
            P_Date = new Panel();
            NUD_Date_Week = new NumericUpDown();
            NUD_Date_Month = new NumericUpDown();
            L_Date = new Label();
            L_Command = new Label();
            P_Command = new Panel();
            B_AddCustom = new Button();
            P_CustomVal = new Panel();
            NUD_CustomVal = new NumericUpDown();
            L_CustomVal = new Label();
            P_Lang = new Panel();
            CB_Lang = new ComboBox();
            L_Lang = new Label();
            P_Version = new Panel();
            CB_Version = new ComboBox();
            L_Version = new Label();
            P_GuardsType.SuspendLayout();
            P_Object.SuspendLayout();
            P_ObjGroup.SuspendLayout();
            P_Subobj.SuspendLayout();
            P_MonStrength.SuspendLayout();
            P_Result.SuspendLayout();
            P_FullRes.SuspendLayout();
            P_SelTown.SuspendLayout();
            P_TownsCount.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)NUD_TownsCountAll).BeginInit();
            ((System.ComponentModel.ISupportInitialize)NUD_TownsCount).BeginInit();
            P_Date.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)NUD_Date_Week).BeginInit();
            ((System.ComponentModel.ISupportInitialize)NUD_Date_Month).BeginInit();
            P_Command.SuspendLayout();
            P_CustomVal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)NUD_CustomVal).BeginInit();
            P_Lang.SuspendLayout();
            P_Version.SuspendLayout();
            SuspendLayout();
            // 
            // LB_ObjGroup
            // 
            LB_ObjGroup.FormattingEnabled = true;
            LB_ObjGroup.Location = new Point(5, 24);
            LB_ObjGroup.Name = "LB_ObjGroup";
            LB_ObjGroup.Size = new Size(256, 160);
            LB_ObjGroup.TabIndex = 2;
            LB_ObjGroup.LostFocus += LB_ObjGroup_LostFocus;
            LB_ObjGroup.SelectedIndexChanged += LB_ObjGroup_SelectedIndexChanged;
            LB_ObjGroup.GotFocus += LB_ObjGroup_GotFocus;
            LB_ObjGroup.KeyDown += LB_ObjGroup_KeyDown;
            // 
            // L_ObjGroup
            // 
            L_ObjGroup.Location = new Point(2, 5);
            L_ObjGroup.Name = "L_ObjGroup";
            L_ObjGroup.Size = new Size(259, 16);
            L_ObjGroup.TabIndex = 3;
            L_ObjGroup.Text = "L_ObjGroup";
            L_ObjGroup.TextAlign = ContentAlignment.TopCenter;
            // 
            // L_Object
            // 
            L_Object.Location = new Point(3, 6);
            L_Object.Name = "L_Object";
            L_Object.Size = new Size(291, 16);
            L_Object.TabIndex = 5;
            L_Object.Text = "L_Object";
            L_Object.TextAlign = ContentAlignment.TopCenter;
            // 
            // CB_Object
            // 
            CB_Object.Cursor = Cursors.Default;
            CB_Object.DropDownStyle = ComboBoxStyle.DropDownList;
            CB_Object.FormattingEnabled = true;
            CB_Object.Location = new Point(3, 25);
            CB_Object.Name = "CB_Object";
            CB_Object.Size = new Size(291, 21);
            CB_Object.TabIndex = 4;
            CB_Object.SelectedIndexChanged += CB_Object_SelectedIndexChanged;
            // 
            // L_GuardsType
            // 
            L_GuardsType.Location = new Point(3, 6);
            L_GuardsType.Name = "L_GuardsType";
            L_GuardsType.Size = new Size(322, 21);
            L_GuardsType.TabIndex = 1;
            L_GuardsType.Text = "L_GuardsType";
            L_GuardsType.TextAlign = ContentAlignment.TopCenter;
            // 
            // P_GuardsType
            // 
            P_GuardsType.Controls.Add(LB_GuardsType);
            P_GuardsType.Controls.Add(L_GuardsType);
            P_GuardsType.Location = new Point(12, 12);
            P_GuardsType.Name = "P_GuardsType";
            P_GuardsType.Size = new Size(330, 575);
            P_GuardsType.TabIndex = 6;
            // 
            // LB_GuardsType
            // 
            LB_GuardsType.BackColor = SystemColors.Menu;
            LB_GuardsType.Font = new Font("Courier New", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
            LB_GuardsType.FormattingEnabled = true;
            LB_GuardsType.ItemHeight = 14;
            LB_GuardsType.Location = new Point(5, 30);
            LB_GuardsType.Name = "LB_GuardsType";
            LB_GuardsType.Size = new Size(322, 536);
            LB_GuardsType.TabIndex = 4;
            LB_GuardsType.SelectedIndexChanged += LB_GuardsType_SelectedIndexChanged;
            // 
            // P_Object
            // 
            P_Object.Controls.Add(CB_Object);
            P_Object.Controls.Add(L_Object);
            P_Object.Location = new Point(345, 25);
            P_Object.Name = "P_Object";
            P_Object.Size = new Size(299, 60);
            P_Object.TabIndex = 7;
            // 
            // P_ObjGroup
            // 
            P_ObjGroup.Controls.Add(LB_ObjGroup);
            P_ObjGroup.Controls.Add(L_ObjGroup);
            P_ObjGroup.Location = new Point(650, 18);
            P_ObjGroup.Name = "P_ObjGroup";
            P_ObjGroup.Size = new Size(266, 187);
            P_ObjGroup.TabIndex = 8;
            // 
            // P_Subobj
            // 
            P_Subobj.Controls.Add(CB_Subobj);
            P_Subobj.Controls.Add(L_Subobj);
            P_Subobj.Location = new Point(345, 91);
            P_Subobj.Name = "P_Subobj";
            P_Subobj.Size = new Size(299, 60);
            P_Subobj.TabIndex = 7;
            // 
            // CB_Subobj
            // 
            CB_Subobj.Cursor = Cursors.Default;
            CB_Subobj.DropDownStyle = ComboBoxStyle.DropDownList;
            CB_Subobj.FormattingEnabled = true;
            CB_Subobj.Location = new Point(3, 24);
            CB_Subobj.Name = "CB_Subobj";
            CB_Subobj.Size = new Size(291, 21);
            CB_Subobj.TabIndex = 0;
            CB_Subobj.SelectedIndexChanged += CB_Subobj_SelectedIndexChanged;
            // 
            // L_Subobj
            // 
            L_Subobj.Location = new Point(6, 5);
            L_Subobj.Name = "L_Subobj";
            L_Subobj.Size = new Size(288, 16);
            L_Subobj.TabIndex = 1;
            L_Subobj.Text = "L_Subobj";
            L_Subobj.TextAlign = ContentAlignment.TopCenter;
            // 
            // B_Remove
            // 
            B_Remove.Location = new Point(655, 211);
            B_Remove.Name = "B_Remove";
            B_Remove.Size = new Size(128, 34);
            B_Remove.TabIndex = 10;
            B_Remove.Text = "B_Remove";
            B_Remove.UseVisualStyleBackColor = true;
            B_Remove.Click += B_Remove_Click;
            // 
            // P_MonStrength
            // 
            P_MonStrength.Controls.Add(CB_MonStrength);
            P_MonStrength.Controls.Add(L_MonStrength);
            P_MonStrength.Location = new Point(348, 261);
            P_MonStrength.Name = "P_MonStrength";
            P_MonStrength.Size = new Size(201, 60);
            P_MonStrength.TabIndex = 11;
            // 
            // CB_MonStrength
            // 
            CB_MonStrength.Cursor = Cursors.Default;
            CB_MonStrength.DropDownStyle = ComboBoxStyle.DropDownList;
            CB_MonStrength.FormattingEnabled = true;
            CB_MonStrength.Location = new Point(5, 24);
            CB_MonStrength.Name = "CB_MonStrength";
            CB_MonStrength.Size = new Size(193, 21);
            CB_MonStrength.TabIndex = 0;
            CB_MonStrength.SelectedIndexChanged += CB_MonStrength_SelectedIndexChanged;
            // 
            // L_MonStrength
            // 
            L_MonStrength.Location = new Point(5, 5);
            L_MonStrength.Name = "L_MonStrength";
            L_MonStrength.Size = new Size(193, 16);
            L_MonStrength.TabIndex = 1;
            L_MonStrength.Text = "L_MonStrength";
            L_MonStrength.TextAlign = ContentAlignment.TopCenter;
            // 
            // P_Result
            // 
            P_Result.Controls.Add(TB_Result);
            P_Result.Controls.Add(L_Result);
            P_Result.Location = new Point(655, 307);
            P_Result.Name = "P_Result";
            P_Result.Size = new Size(256, 280);
            P_Result.TabIndex = 12;
            // 
            // TB_Result
            // 
            TB_Result.Dock = DockStyle.Bottom;
            TB_Result.Location = new Point(0, 25);
            TB_Result.Name = "TB_Result";
            TB_Result.ReadOnly = true;
            TB_Result.ScrollBars = RichTextBoxScrollBars.Vertical;
            TB_Result.Size = new Size(256, 255);
            TB_Result.TabIndex = 14;
            TB_Result.Text = "";
            // 
            // L_Result
            // 
            L_Result.Location = new Point(5, 5);
            L_Result.Name = "L_Result";
            L_Result.Size = new Size(228, 17);
            L_Result.TabIndex = 1;
            L_Result.Text = "L_Result";
            L_Result.TextAlign = ContentAlignment.TopCenter;
            // 
            // B_RemoveAll
            // 
            B_RemoveAll.Location = new Point(783, 211);
            B_RemoveAll.Name = "B_RemoveAll";
            B_RemoveAll.Size = new Size(128, 34);
            B_RemoveAll.TabIndex = 13;
            B_RemoveAll.Text = "B_RemoveAll";
            B_RemoveAll.UseVisualStyleBackColor = true;
            B_RemoveAll.Click += B_RemoveAll_Click;
            // 
            // RB_FullRes_Light
            // 
            RB_FullRes_Light.AutoSize = true;
            RB_FullRes_Light.Location = new Point(7, 3);
            RB_FullRes_Light.Name = "RB_FullRes_Light";
            RB_FullRes_Light.Size = new Size(110, 17);
            RB_FullRes_Light.TabIndex = 14;
            RB_FullRes_Light.TabStop = true;
            RB_FullRes_Light.Text = "RB_FullRes_Light";
            RB_FullRes_Light.UseVisualStyleBackColor = true;
            RB_FullRes_Light.CheckedChanged += RB_FullRes_Light_CheckedChanged;
            // 
            // P_FullRes
            // 
            P_FullRes.Controls.Add(RB_FullRes_Full);
            P_FullRes.Controls.Add(RB_FullRes_Light);
            P_FullRes.Location = new Point(655, 254);
            P_FullRes.Name = "P_FullRes";
            P_FullRes.Size = new Size(258, 47);
            P_FullRes.TabIndex = 15;
            // 
            // RB_FullRes_Full
            // 
            RB_FullRes_Full.AutoSize = true;
            RB_FullRes_Full.Location = new Point(7, 26);
            RB_FullRes_Full.Name = "RB_FullRes_Full";
            RB_FullRes_Full.Size = new Size(103, 17);
            RB_FullRes_Full.TabIndex = 15;
            RB_FullRes_Full.TabStop = true;
            RB_FullRes_Full.Text = "RB_FullRes_Full";
            RB_FullRes_Full.UseVisualStyleBackColor = true;
            // 
            // B_Add
            // 
            B_Add.Location = new Point(515, 157);
            B_Add.Name = "B_Add";
            B_Add.Size = new Size(129, 44);
            B_Add.TabIndex = 16;
            B_Add.Text = "B_Add";
            B_Add.UseVisualStyleBackColor = true;
            B_Add.Click += B_Add_Click;
            // 
            // P_SelTown
            // 
            P_SelTown.Controls.Add(CB_SelTown);
            P_SelTown.Controls.Add(L_SelTown);
            P_SelTown.Location = new Point(348, 325);
            P_SelTown.Name = "P_SelTown";
            P_SelTown.Size = new Size(201, 60);
            P_SelTown.TabIndex = 12;
            // 
            // CB_SelTown
            // 
            CB_SelTown.Cursor = Cursors.Default;
            CB_SelTown.DropDownStyle = ComboBoxStyle.DropDownList;
            CB_SelTown.FormattingEnabled = true;
            CB_SelTown.Location = new Point(5, 24);
            CB_SelTown.Name = "CB_SelTown";
            CB_SelTown.Size = new Size(193, 21);
            CB_SelTown.TabIndex = 0;
            CB_SelTown.SelectedIndexChanged += CB_SelTown_SelectedIndexChanged;
            // 
            // L_SelTown
            // 
            L_SelTown.Location = new Point(5, 5);
            L_SelTown.Name = "L_SelTown";
            L_SelTown.Size = new Size(193, 16);
            L_SelTown.TabIndex = 1;
            L_SelTown.Text = "L_SelTown";
            L_SelTown.TextAlign = ContentAlignment.TopCenter;
            // 
            // P_TownsCount
            // 
            P_TownsCount.Controls.Add(NUD_TownsCountAll);
            P_TownsCount.Controls.Add(NUD_TownsCount);
            P_TownsCount.Controls.Add(L_TownsCountAll);
            P_TownsCount.Controls.Add(L_TownsCount);
            P_TownsCount.Location = new Point(348, 391);
            P_TownsCount.Name = "P_TownsCount";
            P_TownsCount.Size = new Size(296, 60);
            P_TownsCount.TabIndex = 13;
            // 
            // NUD_TownsCountAll
            // 
            NUD_TownsCountAll.Location = new Point(149, 24);
            NUD_TownsCountAll.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            NUD_TownsCountAll.Name = "NUD_TownsCountAll";
            NUD_TownsCountAll.Size = new Size(142, 20);
            NUD_TownsCountAll.TabIndex = 18;
            NUD_TownsCountAll.Value = new decimal(new int[] { 1, 0, 0, 0 });
            NUD_TownsCountAll.ValueChanged += NUD_TownsCountAll_ValueChanged;
            NUD_TownsCountAll.KeyDown += NUD_TownsCountAll_KeyDown;
            // 
            // NUD_TownsCount
            // 
            NUD_TownsCount.ImeMode = ImeMode.NoControl;
            NUD_TownsCount.Location = new Point(3, 24);
            NUD_TownsCount.Name = "NUD_TownsCount";
            NUD_TownsCount.Size = new Size(142, 20);
            NUD_TownsCount.TabIndex = 17;
            NUD_TownsCount.ValueChanged += NUD_TownsCount_ValueChanged;
            NUD_TownsCount.KeyDown += NUD_TownsCount_KeyDown;
            // 
            // L_TownsCountAll
            // 
            L_TownsCountAll.Location = new Point(151, 5);
            L_TownsCountAll.Name = "L_TownsCountAll";
            L_TownsCountAll.Size = new Size(140, 16);
            L_TownsCountAll.TabIndex = 2;
            L_TownsCountAll.Text = "L_TownsCountAll";
            L_TownsCountAll.TextAlign = ContentAlignment.TopCenter;
            // 
            // L_TownsCount
            // 
            L_TownsCount.Location = new Point(5, 5);
            L_TownsCount.Name = "L_TownsCount";
            L_TownsCount.Size = new Size(140, 16);
            L_TownsCount.TabIndex = 1;
            L_TownsCount.Text = "L_TownsCount";
            L_TownsCount.TextAlign = ContentAlignment.TopCenter;
            // 
            // P_Date
            // 
            P_Date.Controls.Add(NUD_Date_Week);
            P_Date.Controls.Add(NUD_Date_Month);
            P_Date.Controls.Add(L_Date);
            P_Date.Location = new Point(348, 475);
            P_Date.Name = "P_Date";
            P_Date.Size = new Size(152, 60);
            P_Date.TabIndex = 19;
            // 
            // NUD_Date_Week
            // 
            NUD_Date_Week.Location = new Point(76, 24);
            NUD_Date_Week.Maximum = new decimal(new int[] { 5, 0, 0, 0 });
            NUD_Date_Week.Name = "NUD_Date_Week";
            NUD_Date_Week.Size = new Size(69, 20);
            NUD_Date_Week.TabIndex = 18;
            NUD_Date_Week.ValueChanged += NUD_Date_Week_ValueChanged;
            NUD_Date_Week.KeyDown += NUD_Date_Week_KeyDown;
            // 
            // NUD_Date_Month
            // 
            NUD_Date_Month.Location = new Point(3, 24);
            NUD_Date_Month.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            NUD_Date_Month.Name = "NUD_Date_Month";
            NUD_Date_Month.Size = new Size(69, 20);
            NUD_Date_Month.TabIndex = 17;
            NUD_Date_Month.Value = new decimal(new int[] { 1, 0, 0, 0 });
            NUD_Date_Month.ValueChanged += NUD_Date_Month_ValueChanged;
            NUD_Date_Month.KeyDown += NUD_Date_Month_KeyDown;
            // 
            // L_Date
            // 
            L_Date.Location = new Point(5, 5);
            L_Date.Name = "L_Date";
            L_Date.Size = new Size(140, 16);
            L_Date.TabIndex = 1;
            L_Date.Text = "L_Date";
            L_Date.TextAlign = ContentAlignment.TopCenter;
            // 
            // L_Command
            // 
            L_Command.AutoSize = true;
            L_Command.Dock = DockStyle.Bottom;
            L_Command.Location = new Point(0, 34);
            L_Command.Name = "L_Command";
            L_Command.Size = new Size(66, 13);
            L_Command.TabIndex = 20;
            L_Command.Text = "L_Command";
            // 
            // P_Command
            // 
            P_Command.Controls.Add(L_Command);
            P_Command.Location = new Point(345, 540);
            P_Command.Name = "P_Command";
            P_Command.Size = new Size(125, 47);
            P_Command.TabIndex = 21;
            // 
            // B_AddCustom
            // 
            B_AddCustom.Location = new Point(515, 205);
            B_AddCustom.Name = "B_AddCustom";
            B_AddCustom.Size = new Size(129, 44);
            B_AddCustom.TabIndex = 22;
            B_AddCustom.Text = "B_AddCustom";
            B_AddCustom.UseVisualStyleBackColor = true;
            B_AddCustom.Click += B_AddCustom_Click;
            // 
            // P_CustomVal
            // 
            P_CustomVal.Controls.Add(NUD_CustomVal);
            P_CustomVal.Controls.Add(L_CustomVal);
            P_CustomVal.Location = new Point(348, 200);
            P_CustomVal.Name = "P_CustomVal";
            P_CustomVal.Size = new Size(152, 55);
            P_CustomVal.TabIndex = 20;
            // 
            // NUD_CustomVal
            // 
            NUD_CustomVal.Increment = new decimal(new int[] { 100, 0, 0, 0 });
            NUD_CustomVal.Location = new Point(3, 24);
            NUD_CustomVal.Maximum = new decimal(new int[] { 1000000000, 0, 0, 0 });
            NUD_CustomVal.Name = "NUD_CustomVal";
            NUD_CustomVal.Size = new Size(142, 20);
            NUD_CustomVal.TabIndex = 17;
            NUD_CustomVal.ValueChanged += NUD_CustomVal_ValueChanged;
            NUD_CustomVal.GotFocus += NUD_CustomVal_GotFocus;
            NUD_CustomVal.KeyDown += NUD_CustomVal_KeyDown;
            // 
            // L_CustomVal
            // 
            L_CustomVal.Location = new Point(5, 5);
            L_CustomVal.Name = "L_CustomVal";
            L_CustomVal.Size = new Size(140, 16);
            L_CustomVal.TabIndex = 1;
            L_CustomVal.Text = "L_CustomVal";
            L_CustomVal.TextAlign = ContentAlignment.TopCenter;
            // 
            // P_Lang
            // 
            P_Lang.Controls.Add(CB_Lang);
            P_Lang.Controls.Add(L_Lang);
            P_Lang.Location = new Point(502, 475);
            P_Lang.Name = "P_Lang";
            P_Lang.Size = new Size(147, 47);
            P_Lang.TabIndex = 12;
            // 
            // CB_Lang
            // 
            CB_Lang.Cursor = Cursors.Default;
            CB_Lang.DropDownStyle = ComboBoxStyle.DropDownList;
            CB_Lang.FormattingEnabled = true;
            CB_Lang.Location = new Point(5, 24);
            CB_Lang.Name = "CB_Lang";
            CB_Lang.Size = new Size(139, 21);
            CB_Lang.TabIndex = 0;
            CB_Lang.SelectedIndexChanged += CB_Lang_SelectedIndexChanged;
            // 
            // L_Lang
            // 
            L_Lang.Location = new Point(5, 5);
            L_Lang.Name = "L_Lang";
            L_Lang.Size = new Size(137, 16);
            L_Lang.TabIndex = 1;
            L_Lang.Text = "L_Lang";
            L_Lang.TextAlign = ContentAlignment.TopCenter;
            // 
            // P_Version
            // 
            P_Version.Controls.Add(CB_Version);
            P_Version.Controls.Add(L_Version);
            P_Version.Location = new Point(476, 541);
            P_Version.Name = "P_Version";
            P_Version.Size = new Size(173, 47);
            P_Version.TabIndex = 13;
            // 
            // CB_Version
            // 
            CB_Version.Cursor = Cursors.Default;
            CB_Version.DropDownStyle = ComboBoxStyle.DropDownList;
            CB_Version.FormattingEnabled = true;
            CB_Version.Location = new Point(5, 24);
            CB_Version.Name = "CB_Version";
            CB_Version.Size = new Size(163, 21);
            CB_Version.TabIndex = 0;
            CB_Version.SelectedIndexChanged += CB_Version_SelectedIndexChanged;
            // 
            // L_Version
            // 
            L_Version.Location = new Point(5, 5);
            L_Version.Name = "L_Version";
            L_Version.Size = new Size(165, 16);
            L_Version.TabIndex = 1;
            L_Version.Text = "L_Version";
            L_Version.TextAlign = ContentAlignment.TopCenter;
            // 
            // H3CalcGuardsForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(919, 599);
            Controls.Add(P_Version);
            Controls.Add(P_Lang);
            Controls.Add(P_CustomVal);
            Controls.Add(B_RemoveAll);
            Controls.Add(B_AddCustom);
            Controls.Add(P_Command);
            Controls.Add(P_Date);
            Controls.Add(P_TownsCount);
            Controls.Add(P_SelTown);
            Controls.Add(B_Add);
            Controls.Add(P_FullRes);
            Controls.Add(P_Result);
            Controls.Add(P_MonStrength);
            Controls.Add(B_Remove);
            Controls.Add(P_Subobj);
            Controls.Add(P_ObjGroup);
            Controls.Add(P_Object);
            Controls.Add(P_GuardsType);
            FormBorderStyle = FormBorderStyle.Fixed3D;
            KeyPreview = true;
            MaximizeBox = false;
            Name = "H3CalcGuardsForm";
            Text = "H3CalcGuards";
            Load += H3CalcGuards_Load;
            P_GuardsType.ResumeLayout(false);
            P_Object.ResumeLayout(false);
            P_ObjGroup.ResumeLayout(false);
            P_Subobj.ResumeLayout(false);
            P_MonStrength.ResumeLayout(false);
            P_Result.ResumeLayout(false);
            P_FullRes.ResumeLayout(false);
            P_FullRes.PerformLayout();
            P_SelTown.ResumeLayout(false);
            P_TownsCount.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)NUD_TownsCountAll).EndInit();
            ((System.ComponentModel.ISupportInitialize)NUD_TownsCount).EndInit();
            P_Date.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)NUD_Date_Week).EndInit();
            ((System.ComponentModel.ISupportInitialize)NUD_Date_Month).EndInit();
            P_Command.ResumeLayout(false);
            P_Command.PerformLayout();
            P_CustomVal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)NUD_CustomVal).EndInit();
            P_Lang.ResumeLayout(false);
            P_Version.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
