using System;
using System.Collections.Generic;
using System.Windows.Forms;
using valbetor.BLL.Biz.Impl;
using valbetor.Common;
using valbetor.DAL;
using valbetor.Model;

namespace valbetor
{
    static class Program
    {
        /// <summary>
        /// Opens the order import window, or the form whose class name is the first argument; the
        /// address-book and print-region dialogs open to add a new record, as their caller set them.
        /// The form is shown modally, as its caller showed it, so a window that closes itself before
        /// opening another keeps the program running until that one is closed.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            SQLiteHelper.EnsureDatabase(ConnStrHelper.getConnStr());
            Form form = args.Length > 0 ? FormHelper.CreateForm("", args[0]) : ImportOrdersFrm.CreateFrom();
            List<GbRegion> provinces = new List<GbRegion>(new GbRegionBizImpl().GetProvByLikeName("") ?? new GbRegion[0]);
            if (form is SenderAddressBookFrm senderForm)
            {
                senderForm.AddressBookType = AddressBookType.Add;
                senderForm.ListProvOnit = provinces;
            }
            if (form is ReceiverAddressBookFrm receiverForm)
            {
                receiverForm.AddressBookType = AddressBookType.Add;
                receiverForm.ListProvOnit = provinces;
            }
            if (form is frmBigpen bigpenForm)
            {
                bigpenForm.BigpenType = BigpenType.Add;
            }
            form.ShowDialog();
        }
    }
}
