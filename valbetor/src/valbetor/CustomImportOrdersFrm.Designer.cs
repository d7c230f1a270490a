namespace valbetor
{
    partial class CustomImportOrdersFrm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomImportOrdersFrm));
            this.chkCollect = new System.Windows.Forms.CheckBox();
            this.chkRemark = new System.Windows.Forms.CheckBox();
            this.chkCOD = new System.Windows.Forms.CheckBox();
            this.chkInsuranceValue = new System.Windows.Forms.CheckBox();
            this.chkGoodsName = new System.Windows.Forms.CheckBox();
            this.chkGoodsNum = new System.Windows.Forms.CheckBox();
            this.chkWeight = new System.Windows.Forms.CheckBox();
            this.chkReceiveTelphone = new System.Windows.Forms.CheckBox();
            this.chkReceivePostCode = new System.Windows.Forms.CheckBox();
            this.chkReceiveProv = new System.Windows.Forms.CheckBox();
            this.chkReceiveArea = new System.Windows.Forms.CheckBox();
            this.chkReceiveAddress = new System.Windows.Forms.CheckBox();
            this.chkReceiveMoblie = new System.Windows.Forms.CheckBox();
            this.chkReceiveCity = new System.Windows.Forms.CheckBox();
            this.chkReceiveDefault = new System.Windows.Forms.CheckBox();
            this.chkReceiveAnalyze = new System.Windows.Forms.CheckBox();
            this.chkReceiveName = new System.Windows.Forms.CheckBox();
            this.chkSendTelphone = new System.Windows.Forms.CheckBox();
            this.chkSendPostCode = new System.Windows.Forms.CheckBox();
            this.chkSendProv = new System.Windows.Forms.CheckBox();
            this.chkSendArea = new System.Windows.Forms.CheckBox();
            this.chkSendAddress = new System.Windows.Forms.CheckBox();
            this.chkSendMoblie = new System.Windows.Forms.CheckBox();
            this.chkSendCity = new System.Windows.Forms.CheckBox();
            this.chkSendDefault = new System.Windows.Forms.CheckBox();
            this.chkSendAnalyze = new System.Windows.Forms.CheckBox();
            this.chkSendName = new System.Windows.Forms.CheckBox();
            this.chkOrderId = new System.Windows.Forms.CheckBox();
            this.groupSender = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txt_customImportName = new System.Windows.Forms.TextBox();
            this.cmbTempTypes = new System.Windows.Forms.ComboBox();
            this.btnSaveImportTemp = new System.Windows.Forms.Button();
            this.btnDelImportTemp = new System.Windows.Forms.Button();
            this.lbxCustomImportTemp = new System.Windows.Forms.ListBox();
            this.buttonBottom = new System.Windows.Forms.Button();
            this.button_top = new System.Windows.Forms.Button();
            this.button_up = new System.Windows.Forms.Button();
            this.button_down = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.groupSender.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkCollect
            // 
            this.chkCollect.AutoSize = true;
            this.chkCollect.Location = new System.Drawing.Point(15, 37);
            this.chkCollect.Name = "chkCollect";
            this.chkCollect.Size = new System.Drawing.Size(72, 16);
            this.chkCollect.TabIndex = 30;
            this.chkCollect.Text = "到付金额";
            this.chkCollect.UseVisualStyleBackColor = true;
            this.chkCollect.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // chkRemark
            // 
            this.chkRemark.AutoSize = true;
            this.chkRemark.Location = new System.Drawing.Point(411, 36);
            this.chkRemark.Name = "chkRemark";
            this.chkRemark.Size = new System.Drawing.Size(48, 16);
            this.chkRemark.TabIndex = 29;
            this.chkRemark.Text = "备注";
            this.chkRemark.UseVisualStyleBackColor = true;
            this.chkRemark.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // chkCOD
            // 
            this.chkCOD.AutoSize = true;
            this.chkCOD.Location = new System.Drawing.Point(207, 37);
            this.chkCOD.Name = "chkCOD";
            this.chkCOD.Size = new System.Drawing.Size(72, 16);
            this.chkCOD.TabIndex = 27;
            this.chkCOD.Text = "代收货款";
            this.chkCOD.UseVisualStyleBackColor = true;
            this.chkCOD.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // chkInsuranceValue
            // 
            this.chkInsuranceValue.AutoSize = true;
            this.chkInsuranceValue.Location = new System.Drawing.Point(111, 37);
            this.chkInsuranceValue.Name = "chkInsuranceValue";
            this.chkInsuranceValue.Size = new System.Drawing.Size(72, 16);
            this.chkInsuranceValue.TabIndex = 26;
            this.chkInsuranceValue.Text = "保价金额";
            this.chkInsuranceValue.UseVisualStyleBackColor = true;
            this.chkInsuranceValue.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // chkGoodsName
            // 
            this.chkGoodsName.AutoSize = true;
            this.chkGoodsName.Location = new System.Drawing.Point(111, 36);
            this.chkGoodsName.Name = "chkGoodsName";
            this.chkGoodsName.Size = new System.Drawing.Size(72, 16);
            this.chkGoodsName.TabIndex = 25;
            this.chkGoodsName.Text = "商品名称";
            this.chkGoodsName.UseVisualStyleBackColor = true;
            this.chkGoodsName.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // chkGoodsNum
            // 
            this.chkGoodsNum.AutoSize = true;
            this.chkGoodsNum.Location = new System.Drawing.Point(207, 36);
            this.chkGoodsNum.Name = "chkGoodsNum";
            this.chkGoodsNum.Size = new System.Drawing.Size(48, 16);
            this.chkGoodsNum.TabIndex = 24;
            this.chkGoodsNum.Text = "数量";
            this.chkGoodsNum.UseVisualStyleBackColor = true;
            this.chkGoodsNum.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // chkWeight
            // 
            this.chkWeight.AutoSize = true;
            this.chkWeight.Location = new System.Drawing.Point(303, 36);
            this.chkWeight.Name = "chkWeight";
            this.chkWeight.Size = new System.Drawing.Size(48, 16);
            this.chkWeight.TabIndex = 23;
            this.chkWeight.Text = "重量";
            this.chkWeight.UseVisualStyleBackColor = true;
            this.chkWeight.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // chkReceiveTelphone
            // 
            this.chkReceiveTelphone.AutoSize = true;
            this.chkReceiveTelphone.Location = new System.Drawing.Point(211, 56);
            this.chkReceiveTelphone.Name = "chkReceiveTelphone";
            this.chkReceiveTelphone.Size = new System.Drawing.Size(84, 16);
            this.chkReceiveTelphone.TabIndex = 22;
            this.chkReceiveTelphone.Text = "收件人电话";
            this.chkReceiveTelphone.UseVisualStyleBackColor = true;
            this.chkReceiveTelphone.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // chkReceivePostCode
            // 
            this.chkReceivePostCode.AutoSize = true;
            this.chkReceivePostCode.Location = new System.Drawing.Point(415, 86);
            this.chkReceivePostCode.Name = "chkReceivePostCode";
            this.chkReceivePostCode.Size = new System.Drawing.Size(84, 16);
            this.chkReceivePostCode.TabIndex = 21;
            this.chkReceivePostCode.Text = "收件人邮编";
            this.chkReceivePostCode.UseVisualStyleBackColor = true;
            this.chkReceivePostCode.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // chkReceiveProv
            // 
            this.chkReceiveProv.AutoSize = true;
            this.chkReceiveProv.Location = new System.Drawing.Point(19, 86);
            this.chkReceiveProv.Name = "chkReceiveProv";
            this.chkReceiveProv.Size = new System.Drawing.Size(72, 16);
            this.chkReceiveProv.TabIndex = 20;
            this.chkReceiveProv.Text = "收件人省";
            this.chkReceiveProv.UseVisualStyleBackColor = true;
            this.chkReceiveProv.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // chkReceiveArea
            // 
            this.chkReceiveArea.AutoSize = true;
            this.chkReceiveArea.Location = new System.Drawing.Point(211, 86);
            this.chkReceiveArea.Name = "chkReceiveArea";
            this.chkReceiveArea.Size = new System.Drawing.Size(72, 16);
            this.chkReceiveArea.TabIndex = 19;
            this.chkReceiveArea.Text = "收件人区";
            this.chkReceiveArea.UseVisualStyleBackColor = true;
            this.chkReceiveArea.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // chkReceiveAddress
            // 
            this.chkReceiveAddress.AutoSize = true;
            this.chkReceiveAddress.Location = new System.Drawing.Point(307, 86);
            this.chkReceiveAddress.Name = "chkReceiveAddress";
            this.chkReceiveAddress.Size = new System.Drawing.Size(84, 16);
            this.chkReceiveAddress.TabIndex = 18;
            this.chkReceiveAddress.Text = "收件人地址";
            this.chkReceiveAddress.UseVisualStyleBackColor = true;
            this.chkReceiveAddress.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // chkReceiveMoblie
            // 
            this.chkReceiveMoblie.AutoSize = true;
            this.chkReceiveMoblie.Location = new System.Drawing.Point(115, 54);
            this.chkReceiveMoblie.Name = "chkReceiveMoblie";
            this.chkReceiveMoblie.Size = new System.Drawing.Size(84, 16);
            this.chkReceiveMoblie.TabIndex = 17;
            this.chkReceiveMoblie.Text = "收件人手机";
            this.chkReceiveMoblie.UseVisualStyleBackColor = true;
            this.chkReceiveMoblie.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // chkReceiveCity
            // 
            this.chkReceiveCity.AutoSize = true;
            this.chkReceiveCity.Location = new System.Drawing.Point(115, 86);
            this.chkReceiveCity.Name = "chkReceiveCity";
            this.chkReceiveCity.Size = new System.Drawing.Size(72, 16);
            this.chkReceiveCity.TabIndex = 16;
            this.chkReceiveCity.Text = "收件人市";
            this.chkReceiveCity.UseVisualStyleBackColor = true;
            this.chkReceiveCity.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // chkReceiveDefault
            // 
            this.chkReceiveDefault.AutoSize = true;
            this.chkReceiveDefault.Location = new System.Drawing.Point(19, 21);
            this.chkReceiveDefault.Name = "chkReceiveDefault";
            this.chkReceiveDefault.Size = new System.Drawing.Size(84, 16);
            this.chkReceiveDefault.TabIndex = 15;
            this.chkReceiveDefault.Text = "收件人默认";
            this.chkReceiveDefault.UseVisualStyleBackColor = true;
            this.chkReceiveDefault.CheckedChanged += new System.EventHandler(this.chkReceiveDefault_CheckedChanged);
            // 
            // chkReceiveAnalyze
            // 
            this.chkReceiveAnalyze.AutoSize = true;
            this.chkReceiveAnalyze.Location = new System.Drawing.Point(115, 21);
            this.chkReceiveAnalyze.Name = "chkReceiveAnalyze";
            this.chkReceiveAnalyze.Size = new System.Drawing.Size(96, 16);
            this.chkReceiveAnalyze.TabIndex = 14;
            this.chkReceiveAnalyze.Text = "收件人全地址";
            this.chkReceiveAnalyze.UseVisualStyleBackColor = true;
            this.chkReceiveAnalyze.CheckedChanged += new System.EventHandler(this.chkReceiveAnalyze_CheckedChanged);
            // 
            // chkReceiveName
            // 
            this.chkReceiveName.AutoSize = true;
            this.chkReceiveName.Location = new System.Drawing.Point(19, 54);
            this.chkReceiveName.Name = "chkReceiveName";
            this.chkReceiveName.Size = new System.Drawing.Size(84, 16);
            this.chkReceiveName.TabIndex = 13;
            this.chkReceiveName.Text = "收件人姓名";
            this.chkReceiveName.UseVisualStyleBackColor = true;
            this.chkReceiveName.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // chkSendTelphone
            // 
            this.chkSendTelphone.AutoSize = true;
            this.chkSendTelphone.Location = new System.Drawing.Point(211, 53);
            this.chkSendTelphone.Name = "chkSendTelphone";
            this.chkSendTelphone.Size = new System.Drawing.Size(84, 16);
            this.chkSendTelphone.TabIndex = 11;
            this.chkSendTelphone.Text = "发件人电话";
            this.chkSendTelphone.UseVisualStyleBackColor = true;
            this.chkSendTelphone.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // chkSendPostCode
            // 
            this.chkSendPostCode.AutoSize = true;
            this.chkSendPostCode.Location = new System.Drawing.Point(415, 87);
            this.chkSendPostCode.Name = "chkSendPostCode";
            this.chkSendPostCode.Size = new System.Drawing.Size(84, 16);
            this.chkSendPostCode.TabIndex = 10;
            this.chkSendPostCode.Text = "发件人邮编";
            this.chkSendPostCode.UseVisualStyleBackColor = true;
            this.chkSendPostCode.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // chkSendProv
            // 
            this.chkSendProv.AutoSize = true;
            this.chkSendProv.Location = new System.Drawing.Point(19, 87);
            this.chkSendProv.Name = "chkSendProv";
            this.chkSendProv.Size = new System.Drawing.Size(72, 16);
            this.chkSendProv.TabIndex = 8;
            this.chkSendProv.Text = "发件人省";
            this.chkSendProv.UseVisualStyleBackColor = true;
            this.chkSendProv.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // chkSendArea
            // 
            this.chkSendArea.AutoSize = true;
            this.chkSendArea.Location = new System.Drawing.Point(211, 87);
            this.chkSendArea.Name = "chkSendArea";
            this.chkSendArea.Size = new System.Drawing.Size(72, 16);
            this.chkSendArea.TabIndex = 7;
            this.chkSendArea.Text = "发件人区";
            this.chkSendArea.UseVisualStyleBackColor = true;
            this.chkSendArea.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // chkSendAddress
            // 
            this.chkSendAddress.AutoSize = true;
            this.chkSendAddress.Location = new System.Drawing.Point(307, 87);
            this.chkSendAddress.Name = "chkSendAddress";
            this.chkSendAddress.Size = new System.Drawing.Size(84, 16);
            this.chkSendAddress.TabIndex = 6;
            this.chkSendAddress.Text = "发件人地址";
            this.chkSendAddress.UseVisualStyleBackColor = true;
            this.chkSendAddress.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // chkSendMoblie
            // 
            this.chkSendMoblie.AutoSize = true;
            this.chkSendMoblie.Location = new System.Drawing.Point(115, 53);
            this.chkSendMoblie.Name = "chkSendMoblie";
            this.chkSendMoblie.Size = new System.Drawing.Size(84, 16);
            this.chkSendMoblie.TabIndex = 5;
            this.chkSendMoblie.Text = "发件人手机";
            this.chkSendMoblie.UseVisualStyleBackColor = true;
            this.chkSendMoblie.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // chkSendCity
            // 
            this.chkSendCity.AutoSize = true;
            this.chkSendCity.Location = new System.Drawing.Point(115, 87);
            this.chkSendCity.Name = "chkSendCity";
            this.chkSendCity.Size = new System.Drawing.Size(72, 16);
            this.chkSendCity.TabIndex = 4;
            this.chkSendCity.Text = "发件人市";
            this.chkSendCity.UseVisualStyleBackColor = true;
            this.chkSendCity.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // chkSendDefault
            // 
            this.chkSendDefault.AutoSize = true;
            this.chkSendDefault.Location = new System.Drawing.Point(19, 20);
            this.chkSendDefault.Name = "chkSendDefault";
            this.chkSendDefault.Size = new System.Drawing.Size(84, 16);
            this.chkSendDefault.TabIndex = 3;
            this.chkSendDefault.Text = "发件人默认";
            this.chkSendDefault.UseVisualStyleBackColor = true;
            this.chkSendDefault.CheckedChanged += new System.EventHandler(this.chkSendDefault_CheckedChanged);
            // 
            // chkSendAnalyze
            // 
            this.chkSendAnalyze.AutoSize = true;
            this.chkSendAnalyze.Location = new System.Drawing.Point(115, 20);
            this.chkSendAnalyze.Name = "chkSendAnalyze";
            this.chkSendAnalyze.Size = new System.Drawing.Size(96, 16);
            this.chkSendAnalyze.TabIndex = 2;
            this.chkSendAnalyze.Text = "发件人全地址";
            this.chkSendAnalyze.UseVisualStyleBackColor = true;
            this.chkSendAnalyze.CheckedChanged += new System.EventHandler(this.chkSendAnalyze_CheckedChanged);
            // 
            // chkSendName
            // 
            this.chkSendName.AutoSize = true;
            this.chkSendName.Location = new System.Drawing.Point(19, 53);
            this.chkSendName.Name = "chkSendName";
            this.chkSendName.Size = new System.Drawing.Size(84, 16);
            this.chkSendName.TabIndex = 1;
            this.chkSendName.Text = "发件人姓名";
            this.chkSendName.UseVisualStyleBackColor = true;
            this.chkSendName.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // chkOrderId
            // 
            this.chkOrderId.AutoSize = true;
            this.chkOrderId.Location = new System.Drawing.Point(15, 36);
            this.chkOrderId.Name = "chkOrderId";
            this.chkOrderId.Size = new System.Drawing.Size(84, 16);
            this.chkOrderId.TabIndex = 0;
            this.chkOrderId.Text = "物流订单号";
            this.chkOrderId.UseVisualStyleBackColor = true;
            this.chkOrderId.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // groupSender
            // 
            this.groupSender.Controls.Add(this.chkSendDefault);
            this.groupSender.Controls.Add(this.chkSendName);
            this.groupSender.Controls.Add(this.chkSendAnalyze);
            this.groupSender.Controls.Add(this.chkSendCity);
            this.groupSender.Controls.Add(this.chkSendMoblie);
            this.groupSender.Controls.Add(this.chkSendAddress);
            this.groupSender.Controls.Add(this.chkSendArea);
            this.groupSender.Controls.Add(this.chkSendProv);
            this.groupSender.Controls.Add(this.chkSendPostCode);
            this.groupSender.Controls.Add(this.chkSendTelphone);
            this.groupSender.Location = new System.Drawing.Point(8, 71);
            this.groupSender.Name = "groupSender";
            this.groupSender.Size = new System.Drawing.Size(530, 111);
            this.groupSender.TabIndex = 10;
            this.groupSender.TabStop = false;
            this.groupSender.Text = "发件人信息";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 49);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 12);
            this.label1.TabIndex = 11;
            this.label1.Text = "模板名称 ：";
            // 
            // txt_customImportName
            // 
            this.txt_customImportName.Location = new System.Drawing.Point(94, 44);
            this.txt_customImportName.MaxLength = 256;
            this.txt_customImportName.Name = "txt_customImportName";
            this.txt_customImportName.Size = new System.Drawing.Size(309, 21);
            this.txt_customImportName.TabIndex = 411;
            // 
            // cmbTempTypes
            // 
            this.cmbTempTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTempTypes.FormattingEnabled = true;
            this.cmbTempTypes.Location = new System.Drawing.Point(94, 13);
            this.cmbTempTypes.Name = "cmbTempTypes";
            this.cmbTempTypes.Size = new System.Drawing.Size(309, 20);
            this.cmbTempTypes.TabIndex = 415;
            this.cmbTempTypes.SelectedIndexChanged += new System.EventHandler(this.cmbTempTypes_SelectedIndexChanged);
            // 
            // btnSaveImportTemp
            // 
            this.btnSaveImportTemp.Location = new System.Drawing.Point(423, 11);
            this.btnSaveImportTemp.Name = "btnSaveImportTemp";
            this.btnSaveImportTemp.Size = new System.Drawing.Size(53, 23);
            this.btnSaveImportTemp.TabIndex = 412;
            this.btnSaveImportTemp.Text = "保存";
            this.btnSaveImportTemp.UseVisualStyleBackColor = true;
            this.btnSaveImportTemp.Click += new System.EventHandler(this.btnSaveImportTemp_Click);
            // 
            // btnDelImportTemp
            // 
            this.btnDelImportTemp.Location = new System.Drawing.Point(489, 11);
            this.btnDelImportTemp.Name = "btnDelImportTemp";
            this.btnDelImportTemp.Size = new System.Drawing.Size(53, 23);
            this.btnDelImportTemp.TabIndex = 419;
            this.btnDelImportTemp.Text = "删除";
            this.btnDelImportTemp.UseVisualStyleBackColor = true;
            this.btnDelImportTemp.Click += new System.EventHandler(this.btnDelImportTemp_Click);
            // 
            // lbxCustomImportTemp
            // 
            this.lbxCustomImportTemp.BackColor = System.Drawing.Color.Gainsboro;
            this.lbxCustomImportTemp.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.lbxCustomImportTemp.FormattingEnabled = true;
            this.lbxCustomImportTemp.ItemHeight = 18;
            this.lbxCustomImportTemp.Location = new System.Drawing.Point(587, 6);
            this.lbxCustomImportTemp.Name = "lbxCustomImportTemp";
            this.lbxCustomImportTemp.Size = new System.Drawing.Size(179, 496);
            this.lbxCustomImportTemp.TabIndex = 23;
            this.lbxCustomImportTemp.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lbxCustomImportTemp_DrawItem);
            this.lbxCustomImportTemp.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.lbxCustomImportTemp_MeasureItem);
            // 
            // buttonBottom
            // 
            this.buttonBottom.Location = new System.Drawing.Point(21, 178);
            this.buttonBottom.Name = "buttonBottom";
            this.buttonBottom.Size = new System.Drawing.Size(53, 23);
            this.buttonBottom.TabIndex = 424;
            this.buttonBottom.Text = "置底";
            this.buttonBottom.UseVisualStyleBackColor = true;
            this.buttonBottom.Click += new System.EventHandler(this.buttonBottom_Click);
            // 
            // button_top
            // 
            this.button_top.Location = new System.Drawing.Point(21, 59);
            this.button_top.Name = "button_top";
            this.button_top.Size = new System.Drawing.Size(53, 23);
            this.button_top.TabIndex = 423;
            this.button_top.Text = "置顶";
            this.button_top.UseVisualStyleBackColor = true;
            this.button_top.Click += new System.EventHandler(this.button_top_Click);
            // 
            // button_up
            // 
            this.button_up.Location = new System.Drawing.Point(21, 98);
            this.button_up.Name = "button_up";
            this.button_up.Size = new System.Drawing.Size(53, 24);
            this.button_up.TabIndex = 422;
            this.button_up.Text = "上移";
            this.button_up.UseVisualStyleBackColor = true;
            this.button_up.Click += new System.EventHandler(this.button_up_Click);
            // 
            // button_down
            // 
            this.button_down.BackColor = System.Drawing.Color.Gainsboro;
            this.button_down.Location = new System.Drawing.Point(21, 138);
            this.button_down.Name = "button_down";
            this.button_down.Size = new System.Drawing.Size(53, 24);
            this.button_down.TabIndex = 421;
            this.button_down.Text = "下移";
            this.button_down.UseVisualStyleBackColor = true;
            this.button_down.Click += new System.EventHandler(this.button_down_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.button_top);
            this.groupBox2.Controls.Add(this.button_down);
            this.groupBox2.Controls.Add(this.buttonBottom);
            this.groupBox2.Controls.Add(this.button_up);
            this.groupBox2.Location = new System.Drawing.Point(782, 139);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(98, 260);
            this.groupBox2.TabIndex = 426;
            this.groupBox2.TabStop = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(17, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(71, 12);
            this.label3.TabIndex = 427;
            this.label3.Text = "选择模板 ：";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.chkReceiveDefault);
            this.groupBox3.Controls.Add(this.chkReceiveAnalyze);
            this.groupBox3.Controls.Add(this.chkReceiveName);
            this.groupBox3.Controls.Add(this.chkReceiveCity);
            this.groupBox3.Controls.Add(this.chkReceiveMoblie);
            this.groupBox3.Controls.Add(this.chkReceiveAddress);
            this.groupBox3.Controls.Add(this.chkReceiveArea);
            this.groupBox3.Controls.Add(this.chkReceivePostCode);
            this.groupBox3.Controls.Add(this.chkReceiveTelphone);
            this.groupBox3.Controls.Add(this.chkReceiveProv);
            this.groupBox3.Location = new System.Drawing.Point(8, 199);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(530, 111);
            this.groupBox3.TabIndex = 428;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "收件人信息";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.chkGoodsName);
            this.groupBox4.Controls.Add(this.chkRemark);
            this.groupBox4.Controls.Add(this.chkWeight);
            this.groupBox4.Controls.Add(this.chkOrderId);
            this.groupBox4.Controls.Add(this.chkGoodsNum);
            this.groupBox4.Location = new System.Drawing.Point(12, 327);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(530, 78);
            this.groupBox4.TabIndex = 429;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "商品信息";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.chkCollect);
            this.groupBox5.Controls.Add(this.chkCOD);
            this.groupBox5.Controls.Add(this.chkInsuranceValue);
            this.groupBox5.Location = new System.Drawing.Point(12, 422);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(530, 78);
            this.groupBox5.TabIndex = 430;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "增值服务信息";
            // 
            // CustomImportOrdersFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.ClientSize = new System.Drawing.Size(918, 527);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.lbxCustomImportTemp);
            this.Controls.Add(this.btnDelImportTemp);
            this.Controls.Add(this.cmbTempTypes);
            this.Controls.Add(this.btnSaveImportTemp);
            this.Controls.Add(this.txt_customImportName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupSender);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CustomImportOrdersFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "用户自定义模板设置";
            this.Load += new System.EventHandler(this.CustomImportOrdersFrm_Load);
            this.groupSender.ResumeLayout(false);
            this.groupSender.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox chkRemark;
        private System.Windows.Forms.CheckBox chkCOD;
        private System.Windows.Forms.CheckBox chkInsuranceValue;
        private System.Windows.Forms.CheckBox chkGoodsName;
        private System.Windows.Forms.CheckBox chkGoodsNum;
        private System.Windows.Forms.CheckBox chkWeight;
        private System.Windows.Forms.CheckBox chkReceiveTelphone;
        private System.Windows.Forms.CheckBox chkReceivePostCode;
        private System.Windows.Forms.CheckBox chkReceiveProv;
        private System.Windows.Forms.CheckBox chkReceiveArea;
        private System.Windows.Forms.CheckBox chkReceiveAddress;
        private System.Windows.Forms.CheckBox chkReceiveMoblie;
        private System.Windows.Forms.CheckBox chkReceiveCity;
        private System.Windows.Forms.CheckBox chkReceiveDefault;
        private System.Windows.Forms.CheckBox chkReceiveAnalyze;
        private System.Windows.Forms.CheckBox chkReceiveName;
        private System.Windows.Forms.CheckBox chkSendTelphone;
        private System.Windows.Forms.CheckBox chkSendPostCode;
        private System.Windows.Forms.CheckBox chkSendProv;
        private System.Windows.Forms.CheckBox chkSendArea;
        private System.Windows.Forms.CheckBox chkSendAddress;
        private System.Windows.Forms.CheckBox chkSendMoblie;
        private System.Windows.Forms.CheckBox chkSendCity;
        private System.Windows.Forms.CheckBox chkSendDefault;
        private System.Windows.Forms.CheckBox chkSendAnalyze;
        private System.Windows.Forms.CheckBox chkSendName;
        private System.Windows.Forms.CheckBox chkOrderId;
        private System.Windows.Forms.GroupBox groupSender;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txt_customImportName;
        private System.Windows.Forms.CheckBox chkCollect;
        private System.Windows.Forms.ComboBox cmbTempTypes;
        private System.Windows.Forms.Button btnSaveImportTemp;
        private System.Windows.Forms.Button btnDelImportTemp;
        private System.Windows.Forms.ListBox lbxCustomImportTemp;
        private System.Windows.Forms.Button buttonBottom;
        private System.Windows.Forms.Button button_top;
        private System.Windows.Forms.Button button_up;
        private System.Windows.Forms.Button button_down;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBox5;
    }
}
