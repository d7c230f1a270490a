/*
 * Dialog for an order whose label was already printed; the caller reads the public fields after it
 * closes. Print sets the flag for the checked radio button and, for a new number, the copy count.
 * Cancel closes with both flags false and printCount 0.
 */
using System;
using System.Windows.Forms;

namespace valbetor
{
    public partial class PrintOldOrNewTrackingNoTipFrm : Form
    {
        public bool isOldMailNoClick = false;
        public bool isNewMailNoClick = false;
        public int printCount = 0;

        public PrintOldOrNewTrackingNoTipFrm()
        {
            InitializeComponent();
        }

        private void btnPrintOldOrNewTrackingNo_Click(object sender, EventArgs e)
        {
            if (rbOldTrackingNo.Checked)
                isOldMailNoClick = true;

            if (rbNewTrackingNo.Checked)
            {
                isNewMailNoClick = true;

                // The designer sets the minimum to 1, and the guard below still makes any value of
                // 0 or less print one copy. A value of 3 gives printCount 3.
                printCount = decimal.ToInt32(nudPrintCount.Value);

                //至少打印一份
                if(printCount <= 0)
                    printCount = 1;
            }

            Close();
        }

        private void rbOldTrackingNo_CheckedChanged(object sender, EventArgs e)
        {
            if (rbOldTrackingNo.Checked)
                nudPrintCount.Enabled = false;
        }

        private void rbNewTrackingNo_CheckedChanged(object sender, EventArgs e)
        {
            if (rbNewTrackingNo.Checked)
            {
                nudPrintCount.Enabled = true;
            }
        }

        /// <summary>
        /// Checking the old-number option here raises its CheckedChanged handler, which keeps the
        /// count box disabled.
        /// </summary>
        private void PrintOldOrNewTrackingNoTipFrm_Load(object sender, EventArgs e)
        {
            //默认勾选打印老单号
            rbOldTrackingNo.Checked = true;
        }

        private void btnCancelPrint_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
