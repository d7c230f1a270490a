/*
 * Creates a Windows Forms window by reflection. The type name is built from the executing
 * assembly's name, a dot, formPrefix and baseFormName; for example, prefix "XX" with
 * "OrderListFrm" gives "<assembly name>.XXOrderListFrm".
 */
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using System.Text;
namespace valbetor
{
    public class FormHelper
    {
        public const string BASE_IMPORT_FORM_NAME = "ImportResultFrm";
        /// <summary>
        /// 根据表单的名称,以及程序集名称,创建表单实例
        /// </summary>
        /// <param name="formPrefix">创建表单的前缀,如订单列表表单:OrderListFrm,结合前缀XX,则为XXOrderListFrm</param>
        /// <param name="baseFormName">表单的基础名称, 如订单列表表单:OrderListFrm</param>
        /// <returns>Form表单对象, 需转化为特定表单实例</returns>
        public static Form CreateForm(string formPrefix, string baseFormName)
        {
            Assembly currAsssembly = Assembly.GetExecutingAssembly();//获取当前程序集对象  
            StringBuilder sb = new StringBuilder();
            sb.Append(currAsssembly.GetName().Name);
            sb.Append(".");
            sb.Append(formPrefix);
            sb.Append(baseFormName);
            // CreateInstance needs a parameterless constructor. A name that matches no type gives
            // null, which the cast passes through, so callers can receive null.
            Form currForm = (Form)currAsssembly.CreateInstance(sb.ToString()); //根据字符串创建与之同名的窗体实例
            return currForm;
        }
    }
}
