/*
 * The result forms of the other template families. ImportOrdersFrm builds <family>ImportResultFrm
 * and fills the grid held in its field dgvImportResult<family>; each of these shows the analyze
 * result form's rows and grid under its own family's field.
 */
using System.Windows.Forms;

namespace valbetor
{
    public class StandardImportResultFrm : WechatBusinessAnalyzeImportResultFrm
    {
        private DataGridView dgvImportResultStandard;

        public StandardImportResultFrm()
        {
            dgvImportResultStandard = (DataGridView)Controls.Find("dgvImportResultWechatBusinessAnalyze", true)[0];
        }
    }

    public class WechatBusinessImportResultFrm : WechatBusinessAnalyzeImportResultFrm
    {
        private DataGridView dgvImportResultWechatBusiness;

        public WechatBusinessImportResultFrm()
        {
            dgvImportResultWechatBusiness = (DataGridView)Controls.Find("dgvImportResultWechatBusinessAnalyze", true)[0];
        }
    }

    public class CustomImportResultFrm : WechatBusinessAnalyzeImportResultFrm
    {
        private DataGridView dgvImportResultCustom;

        public CustomImportResultFrm()
        {
            dgvImportResultCustom = (DataGridView)Controls.Find("dgvImportResultWechatBusinessAnalyze", true)[0];
        }
    }
}
