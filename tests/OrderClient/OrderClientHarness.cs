using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using valbetor.Common;
using valbetor.DAL;

/// <summary>
/// Runs the order client's forms in a test: a fresh database (valbetor-tests.db, added as the
/// "valbetor" connection string), the forms' private controls and handlers, and the modal windows they open,
/// which are closed and recorded: a message box's text, or another dialog with its grid rows.
/// </summary>
static class OrderClientHarness
{
    public static readonly string Output = Path.GetDirectoryName(typeof(OrderClientHarness).Assembly.Location);

    public static void FreshDatabase()
    {
        // The forms join the base directory and a file name directly, as the program's own
        // directory ends in a separator; the test domain's does not until it is given one.
        AppDomainSetup setup = (AppDomainSetup)typeof(AppDomain).GetProperty("SetupInformationNoCopy", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(AppDomain.CurrentDomain);
        if (!setup.ApplicationBase.EndsWith("/")) setup.ApplicationBase += "/";
        ConnectionStringSettingsCollection settings = ConfigurationManager.ConnectionStrings;
        if (settings["valbetor"] == null)
        {
            Writable(settings);
            settings.Add(new ConnectionStringSettings("valbetor", "Data Source=valbetor-tests.db"));
        }
        File.Delete(Path.Combine(Environment.CurrentDirectory, "valbetor-tests.db"));
        SQLiteHelper.EnsureDatabase(ConnStrHelper.getConnStr());
        CacheManager.cache.Remove("excelImportConfigs");
        File.Copy(Path.Combine(Output, "custom_ExcelImportConfig.empty.xml"), Path.Combine(Output, "custom_ExcelImportConfig.xml"), true);
    }

    /// <summary>Sets an App.config appSetting for this test run.</summary>
    public static void SetSetting(string key, string value)
    {
        Writable(ConfigurationManager.AppSettings);
        ConfigurationManager.AppSettings.Set(key, value);
    }

    /// <summary>Clears the read-only flags of a configuration collection.</summary>
    private static void Writable(object collection)
    {
        foreach (FieldInfo field in Fields(collection).Where(f => f.FieldType == typeof(bool) && f.Name.ToLower().Contains("readonly")))
        {
            field.SetValue(collection, false);
        }
    }

    public static T Get<T>(object owner, string field)
    {
        return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
    }

    public static void Call(object owner, string method, params object[] args)
    {
        MethodInfo info = owner.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance);
        info.Invoke(owner, args.Length == 0 ? new object[] { null, EventArgs.Empty } : args);
    }

    public static object Scalar(string sql)
    {
        return SQLiteHelper.ExecuteScalar(ConnStrHelper.getConnStr(), new System.Data.SQLite.SQLiteCommand(sql));
    }

    /// <summary>Runs the action; each modal window it opens is closed, its text or grid rows recorded, after onOpen has had it.</summary>
    public static Modals Run(Action action, Action<Form> onOpen = null)
    {
        Modals modals = new Modals();
        HashSet<Form> known = new HashSet<Form>(Application.OpenForms.Cast<Form>());
        using (Timer timer = new Timer { Interval = 50 })
        {
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !known.Contains(f)).ToList())
                {
                    known.Add(form);
                    string text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(form) as string;
                    if (text != null) modals.Messages.Add(text);
                    else modals.Forms.Add(form);
                    onOpen?.Invoke(form);
                    DataGridView grid = form.Controls.Find("dgvImportResultWechatBusinessAnalyze", true).FirstOrDefault() as DataGridView;
                    if (grid != null) modals.Rows.AddRange(((IList)grid.DataSource).Cast<valbetor.BLL.Dto.CustomTemplate>());
                    form.Close();
                }
            };
            timer.Start();
            action();
        }
        return modals;
    }

    /// <summary>An onOpen action that answers a save-file dialog with the path.</summary>
    public static Action<Form> SaveAs(string path)
    {
        return opened =>
        {
            FileDialog dialog = Fields(opened).Select(f => f.GetValue(opened)).OfType<FileDialog>().FirstOrDefault();
            if (dialog == null) return;
            ((Control)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).Text = path;
            typeof(FileDialog).GetMethod("OnClickOpenSaveButton", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { null, EventArgs.Empty });
        };
    }

    private static IEnumerable<FieldInfo> Fields(object owner)
    {
        for (Type type = owner.GetType(); type != null; type = type.BaseType)
        {
            foreach (FieldInfo field in type.GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) yield return field;
        }
    }

    public class Modals
    {
        public readonly List<string> Messages = new List<string>();
        public readonly List<Form> Forms = new List<Form>();
        public readonly List<valbetor.BLL.Dto.CustomTemplate> Rows = new List<valbetor.BLL.Dto.CustomTemplate>();
    }
}
