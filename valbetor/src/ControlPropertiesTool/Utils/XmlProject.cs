using System.IO;
using System.Linq;
using Ionic.Zip;

namespace ControlPropertiesTool.Utils
{
    /// <summary>
    /// Where a label project keeps its files. A project is a folder named after the project that
    /// holds its layout (name.xml), the layout's parameter file (name.param.xml) and its images and
    /// fonts; exported, it is a zip of that folder under an entry folder of the same name.
    /// </summary>
    public class XmlProject
    {
        private readonly string projectFileName;

        public XmlProject(string projectFileName)
        {
            this.projectFileName = projectFileName;
        }

        /// <summary>The layout file of the project to save: name/name.xml beside the project file (in the standard project folder when no folder is given); the folder is created.</summary>
        public string SaveProjectGetXml()
        {
            string path = Path.IsPathRooted(projectFileName) ? projectFileName : Path.Combine(Properties.Settings.Default.StandardProjectPath, projectFileName);
            string name = Path.GetFileNameWithoutExtension(path);
            string folder = Path.Combine(Path.GetDirectoryName(path), name);
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, name + ".xml");
        }

        /// <summary>The layout file to open: the file itself when it is a layout, else the layout of the exported project, unpacked into the designer's temporary folder.</summary>
        public string OpenProjectGetXml()
        {
            if (!ZipFile.IsZipFile(projectFileName))
                return projectFileName;
            string folder = Path.Combine(Path.GetTempPath(), MainWindow.TempDirectoryName, Path.GetFileNameWithoutExtension(projectFileName));
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
            using (ZipFile zip = ZipFile.Read(projectFileName))
                zip.ExtractAll(folder);
            return Directory.GetFiles(folder, "*.xml", SearchOption.AllDirectories).FirstOrDefault(file => !file.EndsWith(".param.xml"));
        }

        /// <summary>The parameter file of a layout: label.xml gives label.param.xml.</summary>
        public static string GetParamFileNameFromXml(string xmlFileName)
        {
            return Path.ChangeExtension(xmlFileName, ".param.xml");
        }
    }
}
