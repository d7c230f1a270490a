namespace valbetor
{
    partial class SenderAddressBookFrm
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SenderAddressBookFrm));
            this.txtTelphone = new System.Windows.Forms.TextBox();
            this.lblSenderPhone = new System.Windows.Forms.Label();
            this.lblStarSenderName = new System.Windows.Forms.Label();
            this.txtMobile = new System.Windows.Forms.TextBox();
            this.lblSenderMobile = new System.Windows.Forms.Label();
            this.txtSender = new System.Windows.Forms.TextBox();
            this.lblSenderProv = new System.Windows.Forms.Label();
            this.lblSenderName = new System.Windows.Forms.Label();
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.lblSenderCity = new System.Windows.Forms.Label();
            this.lblSenderAddress = new System.Windows.Forms.Label();
            this.lblSenderDistrict = new System.Windows.Forms.Label();
            this.btnSaveAddressBook = new System.Windows.Forms.Button();
            this.lblStarSenderProv = new System.Windows.Forms.Label();
            this.lblStarSenderCity = new System.Windows.Forms.Label();
            this.lblStarSenderDistrict = new System.Windows.Forms.Label();
            this.lblStarSenderAddress = new System.Windows.Forms.Label();
            this.cmbDistrict = new valbetor.CustomControl.CustomDistrict();
            this.cmbCity = new valbetor.CustomControl.CustomCity();
            this.cmbProv = new valbetor.CustomControl.CustomProv();
            this.ckbIsDefaultAddress = new System.Windows.Forms.CheckBox();
            this.lblIsDefaultAddress = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // txtTelphone
            // 
            this.txtTelphone.Location = new System.Drawing.Point(128, 156);
            this.txtTelphone.MaxLength = 32;
            this.txtTelphone.Name = "txtTelphone";
            this.txtTelphone.Size = new System.Drawing.Size(121, 21);
            this.txtTelphone.TabIndex = 2;
            // 
            // lblSenderPhone
            // 
            this.lblSenderPhone.AutoSize = true;
            this.lblSenderPhone.Location = new System.Drawing.Point(49, 159);
            this.lblSenderPhone.Name = "lblSenderPhone";
            this.lblSenderPhone.Size = new System.Drawing.Size(77, 12);
            this.lblSenderPhone.TabIndex = 428;
            this.lblSenderPhone.Text = "发件人电话：";
            // 
            // lblStarSenderName
            // 
            this.lblStarSenderName.AutoSize = true;
            this.lblStarSenderName.ForeColor = System.Drawing.Color.Red;
            this.lblStarSenderName.Location = new System.Drawing.Point(60, 47);
            this.lblStarSenderName.Name = "lblStarSenderName";
            this.lblStarSenderName.Size = new System.Drawing.Size(11, 12);
            this.lblStarSenderName.TabIndex = 424;
            this.lblStarSenderName.Text = "*";
            // 
            // txtMobile
            // 
            this.txtMobile.Location = new System.Drawing.Point(128, 96);
            this.txtMobile.MaxLength = 32;
            this.txtMobile.Name = "txtMobile";
            this.txtMobile.Size = new System.Drawing.Size(121, 21);
            this.txtMobile.TabIndex = 1;
            // 
            // lblSenderMobile
            // 
            this.lblSenderMobile.AutoSize = true;
            this.lblSenderMobile.Location = new System.Drawing.Point(36, 102);
            this.lblSenderMobile.Name = "lblSenderMobile";
            this.lblSenderMobile.Size = new System.Drawing.Size(89, 12);
            this.lblSenderMobile.TabIndex = 423;
            this.lblSenderMobile.Text = "发件人手机号：";
            // 
            // txtSender
            // 
            this.txtSender.Location = new System.Drawing.Point(128, 41);
            this.txtSender.MaxLength = 32;
            this.txtSender.Name = "txtSender";
            this.txtSender.Size = new System.Drawing.Size(121, 21);
            this.txtSender.TabIndex = 0;
            // 
            // lblSenderProv
            // 
            this.lblSenderProv.AutoSize = true;
            this.lblSenderProv.Location = new System.Drawing.Point(302, 46);
            this.lblSenderProv.Name = "lblSenderProv";
            this.lblSenderProv.Size = new System.Drawing.Size(65, 12);
            this.lblSenderProv.TabIndex = 413;
            this.lblSenderProv.Text = "发件人省：";
            // 
            // lblSenderName
            // 
            this.lblSenderName.AutoSize = true;
            this.lblSenderName.Location = new System.Drawing.Point(72, 47);
            this.lblSenderName.Name = "lblSenderName";
            this.lblSenderName.Size = new System.Drawing.Size(53, 12);
            this.lblSenderName.TabIndex = 412;
            this.lblSenderName.Text = "发件人：";
            // 
            // txtAddress
            // 
            this.txtAddress.Location = new System.Drawing.Point(128, 215);
            this.txtAddress.MaxLength = 256;
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new System.Drawing.Size(362, 21);
            this.txtAddress.TabIndex = 7;
            // 
            // lblSenderCity
            // 
            this.lblSenderCity.AutoSize = true;
            this.lblSenderCity.Location = new System.Drawing.Point(302, 102);
            this.lblSenderCity.Name = "lblSenderCity";
            this.lblSenderCity.Size = new System.Drawing.Size(65, 12);
            this.lblSenderCity.TabIndex = 411;
            this.lblSenderCity.Text = "发件人市：";
            // 
            // lblSenderAddress
            // 
            this.lblSenderAddress.AutoSize = true;
            this.lblSenderAddress.Location = new System.Drawing.Point(61, 218);
            this.lblSenderAddress.Name = "lblSenderAddress";
            this.lblSenderAddress.Size = new System.Drawing.Size(65, 12);
            this.lblSenderAddress.TabIndex = 415;
            this.lblSenderAddress.Text = "发件地址：";
            // 
            // lblSenderDistrict
            // 
            this.lblSenderDistrict.AutoSize = true;
            this.lblSenderDistrict.Location = new System.Drawing.Point(302, 161);
            this.lblSenderDistrict.Name = "lblSenderDistrict";
            this.lblSenderDistrict.Size = new System.Drawing.Size(65, 12);
            this.lblSenderDistrict.TabIndex = 416;
            this.lblSenderDistrict.Text = "发件人区：";
            // 
            // btnSaveAddressBook
            // 
            this.btnSaveAddressBook.Image = ((System.Drawing.Image)(resources.GetObject("btnSaveAddressBook.Image")));
            this.btnSaveAddressBook.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSaveAddressBook.Location = new System.Drawing.Point(280, 282);
            this.btnSaveAddressBook.Name = "btnSaveAddressBook";
            this.btnSaveAddressBook.Size = new System.Drawing.Size(75, 23);
            this.btnSaveAddressBook.TabIndex = 8;
            this.btnSaveAddressBook.Text = "保存";
            this.btnSaveAddressBook.UseVisualStyleBackColor = true;
            this.btnSaveAddressBook.Click += new System.EventHandler(this.btnSaveAddressBook_Click);
            // 
            // lblStarSenderProv
            // 
            this.lblStarSenderProv.AutoSize = true;
            this.lblStarSenderProv.ForeColor = System.Drawing.Color.Red;
            this.lblStarSenderProv.Location = new System.Drawing.Point(289, 46);
            this.lblStarSenderProv.Name = "lblStarSenderProv";
            this.lblStarSenderProv.Size = new System.Drawing.Size(11, 12);
            this.lblStarSenderProv.TabIndex = 432;
            this.lblStarSenderProv.Text = "*";
            // 
            // lblStarSenderCity
            // 
            this.lblStarSenderCity.AutoSize = true;
            this.lblStarSenderCity.ForeColor = System.Drawing.Color.Red;
            this.lblStarSenderCity.Location = new System.Drawing.Point(289, 102);
            this.lblStarSenderCity.Name = "lblStarSenderCity";
            this.lblStarSenderCity.Size = new System.Drawing.Size(11, 12);
            this.lblStarSenderCity.TabIndex = 433;
            this.lblStarSenderCity.Text = "*";
            // 
            // lblStarSenderDistrict
            // 
            this.lblStarSenderDistrict.AutoSize = true;
            this.lblStarSenderDistrict.ForeColor = System.Drawing.Color.Red;
            this.lblStarSenderDistrict.Location = new System.Drawing.Point(289, 159);
            this.lblStarSenderDistrict.Name = "lblStarSenderDistrict";
            this.lblStarSenderDistrict.Size = new System.Drawing.Size(11, 12);
            this.lblStarSenderDistrict.TabIndex = 434;
            this.lblStarSenderDistrict.Text = "*";
            // 
            // lblStarSenderAddress
            // 
            this.lblStarSenderAddress.AutoSize = true;
            this.lblStarSenderAddress.ForeColor = System.Drawing.Color.Red;
            this.lblStarSenderAddress.Location = new System.Drawing.Point(49, 217);
            this.lblStarSenderAddress.Name = "lblStarSenderAddress";
            this.lblStarSenderAddress.Size = new System.Drawing.Size(11, 12);
            this.lblStarSenderAddress.TabIndex = 435;
            this.lblStarSenderAddress.Text = "*";
            // 
            // cmbDistrict
            // 
            this.cmbDistrict.DisplayMember = "Name";
            this.cmbDistrict.FormattingEnabled = true;
            this.cmbDistrict.ListCityOnit = null;
            this.cmbDistrict.ListDistrictOnit = null;
            this.cmbDistrict.ListProvOnit = null;
            this.cmbDistrict.Location = new System.Drawing.Point(369, 156);
            this.cmbDistrict.MaxLength = 32;
            this.cmbDistrict.Name = "cmbDistrict";
            this.cmbDistrict.Size = new System.Drawing.Size(121, 20);
            this.cmbDistrict.TabIndex = 431;
            this.cmbDistrict.ValueMember = "Id";
            // 
            // cmbCity
            // 
            this.cmbCity.DisplayMember = "Name";
            this.cmbCity.FormattingEnabled = true;
            this.cmbCity.ListCityOnit = null;
            this.cmbCity.ListDistrictOnit = null;
            this.cmbCity.ListProvOnit = null;
            this.cmbCity.Location = new System.Drawing.Point(369, 99);
            this.cmbCity.MaxLength = 32;
            this.cmbCity.Name = "cmbCity";
            this.cmbCity.Size = new System.Drawing.Size(121, 20);
            this.cmbCity.TabIndex = 430;
            this.cmbCity.ValueMember = "Id";
            // 
            // cmbProv
            // 
            this.cmbProv.DisplayMember = "Name";
            this.cmbProv.FormattingEnabled = true;
            this.cmbProv.ListCityOnit = null;
            this.cmbProv.ListDistrictOnit = null;
            this.cmbProv.ListProvOnit = null;
            this.cmbProv.Location = new System.Drawing.Point(369, 41);
            this.cmbProv.MaxLength = 32;
            this.cmbProv.Name = "cmbProv";
            this.cmbProv.Size = new System.Drawing.Size(121, 20);
            this.cmbProv.TabIndex = 429;
            this.cmbProv.ValueMember = "Id";
            // 
            // ckbIsDefaultAddress
            // 
            this.ckbIsDefaultAddress.AutoSize = true;
            this.ckbIsDefaultAddress.Location = new System.Drawing.Point(128, 256);
            this.ckbIsDefaultAddress.Name = "ckbIsDefaultAddress";
            this.ckbIsDefaultAddress.Size = new System.Drawing.Size(15, 14);
            this.ckbIsDefaultAddress.TabIndex = 436;
            this.ckbIsDefaultAddress.UseVisualStyleBackColor = true;
            // 
            // lblIsDefaultAddress
            // 
            this.lblIsDefaultAddress.AutoSize = true;
            this.lblIsDefaultAddress.Location = new System.Drawing.Point(37, 256);
            this.lblIsDefaultAddress.Name = "lblIsDefaultAddress";
            this.lblIsDefaultAddress.Size = new System.Drawing.Size(89, 12);
            this.lblIsDefaultAddress.TabIndex = 437;
            this.lblIsDefaultAddress.Text = "是否默认地址：";
            // 
            // SenderAddressBookFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(696, 356);
            this.Controls.Add(this.lblIsDefaultAddress);
            this.Controls.Add(this.ckbIsDefaultAddress);
            this.Controls.Add(this.lblStarSenderAddress);
            this.Controls.Add(this.lblStarSenderDistrict);
            this.Controls.Add(this.lblStarSenderCity);
            this.Controls.Add(this.lblStarSenderProv);
            this.Controls.Add(this.cmbDistrict);
            this.Controls.Add(this.cmbCity);
            this.Controls.Add(this.cmbProv);
            this.Controls.Add(this.btnSaveAddressBook);
            this.Controls.Add(this.txtTelphone);
            this.Controls.Add(this.lblSenderPhone);
            this.Controls.Add(this.lblStarSenderName);
            this.Controls.Add(this.txtMobile);
            this.Controls.Add(this.lblSenderMobile);
            this.Controls.Add(this.txtSender);
            this.Controls.Add(this.lblSenderProv);
            this.Controls.Add(this.lblSenderName);
            this.Controls.Add(this.txtAddress);
            this.Controls.Add(this.lblSenderCity);
            this.Controls.Add(this.lblSenderAddress);
            this.Controls.Add(this.lblSenderDistrict);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmAddressBook";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "新增发件人地址薄";
            this.Load += new System.EventHandler(this.frmAddressBook_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtTelphone;
        private System.Windows.Forms.Label lblSenderPhone;
        private System.Windows.Forms.Label lblStarSenderName;
        private System.Windows.Forms.TextBox txtMobile;
        private System.Windows.Forms.Label lblSenderMobile;
        private System.Windows.Forms.TextBox txtSender;
        private System.Windows.Forms.Label lblSenderProv;
        private System.Windows.Forms.Label lblSenderName;
        private System.Windows.Forms.TextBox txtAddress;
        private System.Windows.Forms.Label lblSenderCity;
        private System.Windows.Forms.Label lblSenderAddress;
        private System.Windows.Forms.Label lblSenderDistrict;
        private System.Windows.Forms.Button btnSaveAddressBook;
        private valbetor.CustomControl.CustomProv cmbProv;
        private valbetor.CustomControl.CustomCity cmbCity;
        private valbetor.CustomControl.CustomDistrict cmbDistrict;
        private System.Windows.Forms.Label lblStarSenderProv;
        private System.Windows.Forms.Label lblStarSenderCity;
        private System.Windows.Forms.Label lblStarSenderDistrict;
        private System.Windows.Forms.Label lblStarSenderAddress;
        private System.Windows.Forms.CheckBox ckbIsDefaultAddress;
        private System.Windows.Forms.Label lblIsDefaultAddress;
    }
}
