using System;
using System.Linq;
using System.IO;
using System.Windows;
using System.Windows.Controls;
namespace App.UndoHistory
{
    /// <summary>
    ///     Holds a file name and its source, with flags derived from the source.
    /// </summary>
    sealed class XmlSettings
    {
        /// <summary>
        ///     Gets or sets the file name.
        /// </summary>
        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }
        string source;
        /// <summary>
        ///     Gets or sets the source.
        /// </summary>
        /// <value>The source.</value>
        public string Source { get { return source; } set { source = value; } }
        /// <summary>
        ///     Gets or sets whether the source has the expected extension.
        /// </summary>
        public bool HasXmlNode
        {
            get { return hasXmlNode; }
            set { hasXmlNode = value; }
        }
        bool isFlagged;
        /// <summary>
        ///     Gets or sets the flag.
        /// </summary>
        public bool IsFlagged { get { return isFlagged; } set { isFlagged = value; } }
        string fileName;
        bool hasXmlNode;
        /// <summary>
        ///     Creates the settings for a file name and its source.
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="source"></param>
        public XmlSettings(string fileName, string source)
        {
            this.FileName = fileName;
            this.Source = source;

            // GetExtension includes the leading dot, and the comparison is case-sensitive. For
            // example, "tool.exe" gives true, but "tool.EXE" and "tool.xml" give false.
            if (Path.GetExtension(source) == ".exe")
            {
                HasXmlNode = true;
            }
            else
            {
                HasXmlNode = false;
            }

            // IsFlagged is a superset of HasXmlNode. It is also true when the source ends with
            // the given text, for example when a dot comes just before it, as in
            // "x.VALBETOR.PowerTool.Setup".
            if (Path.GetExtension(source) == ".exe" || source.EndsWith("VALBETOR.PowerTool.Setup", StringComparison.Ordinal))
            {
                IsFlagged = true;
            }
            else
            {
                IsFlagged = false;
            }
        }
    }
}
