/*
 * Lists unprinted orders that share every recipient field with at least one other unprinted order,
 * grouped in the grid under tick-box header rows. On load, BindData reads them through DataToList
 * and builds the grid. btnSubmit_Click later relies on that layout: a header row's first cell is a
 * check box, and an order row's first cell is text. For each ticked header, it shows the hidden ID
 * of every order row up to the next header.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Data.SQLite;
using Newtonsoft.Json;
using valbetor.Common;
using valbetor.BLL;
using valbetor.Model;
using valbetor.CustomControl;
using valbetor.DAL;
using valbetor.ExtModel;

namespace valbetor
{
    public partial class MergeOrdersFrm : Form
    {
        public MergeOrdersFrm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Holds the last window handed out by CreateFrom, so callers share one window until it is
        /// disposed.
        /// </summary>
        private static MergeOrdersFrm instance;

        public static MergeOrdersFrm CreateFrom()
        {
            // A closed form is disposed, so reopening after a close builds a fresh window instead
            // of reusing the dead one.
            if (instance == null || instance.IsDisposed)
            {
                instance = new MergeOrdersFrm();
            }
            return instance;
        }
        private void MergeOrdersFrm_Load(object sender, EventArgs e)
        {
            BindData();
        }
        private void BindData()
        {
            dgvMergeOrders.Rows.Clear();
            string strConn = ConnStrHelper.getConnStr();
            // The self-join keeps an order only if another order with a different id matches all
            // eight recipient fields, and DISTINCT lists it once however many orders it matches.
            // Under SQL rules NULL never equals NULL, so an order with NULL in any of these fields
            // is left out. Sorting on the same eight fields puts each recipient's orders next to
            // each other, which the grouping loop below depends on.
            SQLiteCommand cmd = new SQLiteCommand("select distinct t.* from ec_core_orderInfo t,ec_core_orderInfo t2 where 1=1 and t.is_print = 'n' and t2.is_print = 'n' and t.id != t2.id and t.buy_name = t2.buy_name and t.buy_mobile = t2.buy_mobile and t.buy_telphone = t2.buy_telphone and t.buy_prov = t2.buy_prov and t.buy_city = t2.buy_city and t.buy_district = t2.buy_district and t.buy_address = t2.buy_address and t.buy_postcode = t2.buy_postcode order by buy_name, buy_mobile, buy_telphone, buy_prov, buy_city, buy_district, buy_address, buy_postcode");
            DataSet ds = SQLiteHelper.ExecuteDataSet(strConn, cmd);
            List<MergeOrdersInfo> list = DataToList(ds);
            // With no matches the grid is left empty, and the Submit loop then has nothing to
            // walk.
            if (list.Count==0)
            {
                return;
            }
            string name = list[0].Buy_name;
            string mobile = list[0].Buy_mobile;
            string phone = list[0].Buy_telphone;
            string provice = list[0].Buy_prov;
            string city = list[0].Buy_city;
            string district = list[0].Buy_district;
            string address = list[0].Buy_address;
            string postCode = list[0].Buy_postcode;
            // Counts the header rows added so far. A new header's grid position is orders before
            // it plus headers before it.
            int index = 1;
            for (int i = 0; i < list.Count; i++)
            {
                if (i == 0)
                {
                    dgvMergeOrders.Rows.Add("");
                    DataGridViewCheckBoxCell checkCell = new DataGridViewCheckBoxCell();
                    // The header keeps only the first column's cell. That column, mailNo, is the
                    // only one not set ReadOnly in the designer, so the box can be ticked.
                    dgvMergeOrders.Rows[0].Cells[0] = checkCell;
                    checkCell.Value = false;
                }else if(name!=list[i].Buy_name || mobile!=list[i].Buy_mobile || phone!=list[i].Buy_telphone || 
                    provice!=list[i].Buy_prov || city!=list[i].Buy_city || district!=list[i].Buy_district || 
                    address!=list[i].Buy_address || postCode!=list[i].Buy_postcode)
                {
                    // Any change in the eight fields starts a new group.
                    name = list[i].Buy_name;
                    mobile = list[i].Buy_mobile;
                    phone = list[i].Buy_telphone;
                    provice = list[i].Buy_prov;
                    city = list[i].Buy_city;
                    district = list[i].Buy_district;
                    address = list[i].Buy_address;
                    postCode = list[i].Buy_postcode;
                    dgvMergeOrders.Rows.Add("");
                    DataGridViewCheckBoxCell checkCell = new DataGridViewCheckBoxCell();
                    // Example: two orders for A, then B. A's header is row 0 and its orders are
                    // rows 1 and 2. At i=2, B's header goes to 2+1=3, and B's order goes to row 4.
                    dgvMergeOrders.Rows[i+index].Cells[0] = checkCell;
                    checkCell.Value = false;
                    index++;
                }
                // The values follow the designer's column order, so the ID lands in the hidden ID
                // column that btnSubmit_Click reads.
                dgvMergeOrders.Rows.Add(list[i].MailNo, list[i].Item_name, list[i].Item_number, list[i].Buy_name, list[i].Buy_prov, list[i].Buy_city, list[i].Buy_district, list[i].Buy_address, list[i].Buy_postcode, list[i].Buy_telphone, list[i].Buy_mobile, list[i].Remark,list[i].Id);
            }
        }
        private List<MergeOrdersInfo> DataToList(DataSet ds)
        {
            List<MergeOrdersInfo> list = new List<MergeOrdersInfo>();
            DataRowCollection rows = ds.Tables[0].Rows;
            for (int i = 0; i < rows.Count; i++)
            {
                MergeOrdersInfo item = new MergeOrdersInfo();
                item.Buy_address = rows[i]["buy_address"].ToString();
                item.Buy_city = rows[i]["buy_city"].ToString();
                item.Buy_district = rows[i]["buy_district"].ToString();
                item.Buy_mobile = rows[i]["buy_mobile"].ToString();
                item.Buy_name = rows[i]["buy_name"].ToString();
                item.Buy_postcode = rows[i]["buy_postcode"].ToString();
                item.Buy_prov = rows[i]["buy_prov"].ToString();
                item.Buy_telphone = rows[i]["buy_telphone"].ToString();
                // DBNull turns into an empty string through ToString, but Convert.ToInt32 needs a
                // number in id and item_number.
                item.Id = Convert.ToInt32(rows[i]["id"]);
                item.Item_name = rows[i]["item_name"].ToString();
                item.Item_number = Convert.ToInt32(rows[i]["item_number"]);
                item.MailNo = rows[i]["mailNo"].ToString();
                item.Remark = rows[i]["remark"].ToString();
                list.Add(item);
            }
            return list;
        }

        private void btnSubmit_Click(object sender, EventArgs e)
        {
            
            int count = dgvMergeOrders.RowCount;
            for (int i = 0; i < count; i++)
            {
                Type type = dgvMergeOrders.Rows[i].Cells[0].GetType();
                if (type.Name=="DataGridViewCheckBoxCell")
                {
                   // Every header cell starts as false in BindData, so the cast has a bool to
                   // unbox.
                   bool flag = (bool)dgvMergeOrders.Rows[i].Cells[0].Value;
                   if (flag)
                   {
                       // The postfix i++ steps onto the next row before it is tested. The walk
                       // stops at the next header or after the last row.
                       while (i++ < count - 1 && dgvMergeOrders.Rows[i].Cells[0].GetType().Name == "DataGridViewTextBoxCell")
                       {
                           MessageBox.Show(dgvMergeOrders.Rows[i].Cells["ID"].Value.ToString());
                       }
                       // Steps back so the outer i++ lands on the row that stopped the walk. A
                       // header right after this group is then still checked. Example: header at
                       // 0, orders at 1 and 2, header at 3: the walk stops with i=3, this sets it
                       // to 2, and the outer loop checks row 3.
                       i--;
                   }
                }
            }
        }
    }
}
