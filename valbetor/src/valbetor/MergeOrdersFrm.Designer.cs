using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace valbetor
{
    partial class MergeOrdersFrm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MergeOrdersFrm));
            this.dgvMergeOrders = new System.Windows.Forms.DataGridView();
            this.mailNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_number = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buy_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buy_prov = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buy_city = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buy_district = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buy_address = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buy_postcode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buy_telphone = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buy_mobile = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.remark = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnSubmit = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMergeOrders)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvMergeOrders
            // 
            this.dgvMergeOrders.AllowUserToAddRows = false;
            this.dgvMergeOrders.AllowUserToDeleteRows = false;
            this.dgvMergeOrders.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvMergeOrders.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvMergeOrders.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.mailNo,
            this.item_name,
            this.item_number,
            this.buy_name,
            this.buy_prov,
            this.buy_city,
            this.buy_district,
            this.buy_address,
            this.buy_postcode,
            this.buy_telphone,
            this.buy_mobile,
            this.remark,
            this.ID});
            this.dgvMergeOrders.Location = new System.Drawing.Point(12, 12);
            this.dgvMergeOrders.Name = "dgvMergeOrders";
            this.dgvMergeOrders.RowTemplate.Height = 23;
            this.dgvMergeOrders.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvMergeOrders.Size = new System.Drawing.Size(770, 519);
            this.dgvMergeOrders.TabIndex = 0;
            // 
            // mailNo
            // 
            this.mailNo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.mailNo.HeaderText = "发货单号";
            this.mailNo.Name = "mailNo";
            this.mailNo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.mailNo.Width = 59;
            // 
            // item_name
            // 
            this.item_name.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.item_name.HeaderText = "名称";
            this.item_name.Name = "item_name";
            this.item_name.ReadOnly = true;
            this.item_name.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.item_name.Width = 35;
            // 
            // item_number
            // 
            this.item_number.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.item_number.HeaderText = "数量";
            this.item_number.Name = "item_number";
            this.item_number.ReadOnly = true;
            this.item_number.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.item_number.Width = 35;
            // 
            // buy_name
            // 
            this.buy_name.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.buy_name.HeaderText = "姓名";
            this.buy_name.Name = "buy_name";
            this.buy_name.ReadOnly = true;
            this.buy_name.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.buy_name.Width = 35;
            // 
            // buy_prov
            // 
            this.buy_prov.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.buy_prov.HeaderText = "收货省";
            this.buy_prov.Name = "buy_prov";
            this.buy_prov.ReadOnly = true;
            this.buy_prov.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.buy_prov.Width = 47;
            // 
            // buy_city
            // 
            this.buy_city.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.buy_city.HeaderText = "收货市";
            this.buy_city.Name = "buy_city";
            this.buy_city.ReadOnly = true;
            this.buy_city.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.buy_city.Width = 47;
            // 
            // buy_district
            // 
            this.buy_district.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.buy_district.HeaderText = "收货区";
            this.buy_district.Name = "buy_district";
            this.buy_district.ReadOnly = true;
            this.buy_district.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.buy_district.Width = 47;
            // 
            // buy_address
            // 
            this.buy_address.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.buy_address.HeaderText = "地址";
            this.buy_address.Name = "buy_address";
            this.buy_address.ReadOnly = true;
            this.buy_address.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.buy_address.Width = 35;
            // 
            // buy_postcode
            // 
            this.buy_postcode.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.buy_postcode.HeaderText = "邮编";
            this.buy_postcode.Name = "buy_postcode";
            this.buy_postcode.ReadOnly = true;
            this.buy_postcode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.buy_postcode.Width = 35;
            // 
            // buy_telphone
            // 
            this.buy_telphone.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.buy_telphone.HeaderText = "联系电话";
            this.buy_telphone.Name = "buy_telphone";
            this.buy_telphone.ReadOnly = true;
            this.buy_telphone.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.buy_telphone.Width = 59;
            // 
            // buy_mobile
            // 
            this.buy_mobile.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.buy_mobile.HeaderText = "手机号码";
            this.buy_mobile.Name = "buy_mobile";
            this.buy_mobile.ReadOnly = true;
            this.buy_mobile.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.buy_mobile.Width = 59;
            // 
            // remark
            // 
            this.remark.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.remark.HeaderText = "备注";
            this.remark.Name = "remark";
            this.remark.ReadOnly = true;
            this.remark.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.remark.Width = 35;
            // 
            // ID
            // 
            this.ID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ID.HeaderText = "ID";
            this.ID.Name = "ID";
            this.ID.ReadOnly = true;
            this.ID.Visible = false;
            // 
            // btnSubmit
            // 
            this.btnSubmit.Image = ((System.Drawing.Image)(resources.GetObject("btnSubmit.Image")));
            this.btnSubmit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSubmit.Location = new System.Drawing.Point(12, 537);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(75, 23);
            this.btnSubmit.TabIndex = 1;
            this.btnSubmit.Text = "合并";
            this.btnSubmit.UseVisualStyleBackColor = true;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // MergeOrdersFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(794, 572);
            this.Controls.Add(this.btnSubmit);
            this.Controls.Add(this.dgvMergeOrders);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "MergeOrdersFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "合并订单";
            this.Load += new System.EventHandler(this.MergeOrdersFrm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMergeOrders)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private DataGridView dgvMergeOrders;
        private Button btnSubmit;
        private DataGridViewTextBoxColumn mailNo;
        private DataGridViewTextBoxColumn item_name;
        private DataGridViewTextBoxColumn item_number;
        private DataGridViewTextBoxColumn buy_name;
        private DataGridViewTextBoxColumn buy_prov;
        private DataGridViewTextBoxColumn buy_city;
        private DataGridViewTextBoxColumn buy_district;
        private DataGridViewTextBoxColumn buy_address;
        private DataGridViewTextBoxColumn buy_postcode;
        private DataGridViewTextBoxColumn buy_telphone;
        private DataGridViewTextBoxColumn buy_mobile;
        private DataGridViewTextBoxColumn remark;
        private DataGridViewTextBoxColumn ID;
    }
}
