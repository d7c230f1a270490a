#pragma warning disable 1591

using App.UndoHistory;

namespace VALBETOR
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Ink;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    using VALBETOR.Utils;
    /// <summary>
    /// Pairs a WPF FontFamily with its source file and the bold and italic support read from that
    /// file, so a family name can be checked against the loaded fonts.
    /// </summary>
    public class CustomFont
    {
        /// <summary>
        /// Shared by all callers; CheckNameInCustomFontCollectionIsBoldItalic reads it, and several
        /// entries may carry the same Name.
        /// </summary>
        public static List<CustomFont> Collection = new List<CustomFont>();
		private FontFamily _font;

		// <summary>
		// Gets or sets the font.
		// </summary>
		// <value>
		// The font.
		// </value>
		public FontFamily Font
		{
		    get
		    {
                return _font;
		    }
		    set
		    {
		        _font = value;
		    }
		}
		private string _file;
        
		// <summary>
		// Gets or sets the file path.
		// </summary>
		// <value>
		// The file path.
		// </value>
		public string FilePath
		{
		    get
		    {
                return _file;
		    }
		    set
		    {
		        _file = value;
		    }
		}
		
		private bool _bold = false;

		// <summary>
		// Gets or sets a value indicating whether this instance is bold.
		// </summary>
		// <value>
		// 	<c>true</c> if this instance is bold; otherwise, <c>false</c>.
		// </value>
		public bool IsBold
		{
		    get
		    {
		        return _bold;
		    }
		    set
		    {
		        _bold = value;
		    }
		}
		
		private bool _italic = false;

		// <summary>
		// Gets or sets a value indicating whether this instance is italic.
		// </summary>
		// <value>
		// 	<c>true</c> if this instance is italic; otherwise, <c>false</c>.
		// </value>
		public bool IsItalic
		{
		    get
		    {
                return _italic;
		    }
		    set
		    {
		        _italic = value;
		    }
		}
		
		// <summary>
		// Initializes a new instance of the <see cref="CustomFont"/> class.
		// </summary>
		// <param name="font">The font.</param>
		// <param name="file">The file.</param>
		public CustomFont(FontFamily font, string file)
		{
		    Font = font;
		    FilePath = file;
		    // Bold and italic both default to true, so a font whose file cannot be read is still
		    // offered in every style rather than losing styles.
		    bool isbold = true, isitalic = true;
            try
            {
                FontFileReader.GetStyleFlags(file, font, out isbold, out isitalic);
            }
            catch (Exception)
            {
                // Reset here because a throw inside GetStyleFlags may leave the out values half
                // assigned.
                isbold = true;
                isitalic = true;
            }
            IsBold = isbold;
		    IsItalic = isitalic;
		}
		
		// <summary>
		// Initializes a new instance of the <see cref="CustomFont"/> class.
		// </summary>
		// <param name="font">The font.</param>
		// <param name="file">The file.</param>
		// <param name="bold">if set to <c>true</c> [bold].</param>
		// <param name="italic">if set to <c>true</c> [italic].</param>
		public CustomFont(FontFamily font, string file, bool bold, bool italic)
		{
		    Font = font;
		    FilePath = file;
		    IsBold = bold;
		    IsItalic = italic;
		}

		// <summary>
		// Gets the name.
		// </summary>
		// <value>
		// The name.
		// </value>
		public string Name
		{
			get
			{
                return GetNameFromFontFamily(this.Font);
			}
		}

		// <summary>
		// Gets the name of the family.
		// </summary>
		// <value>
		// The name of the family.
		// </value>
		public string FamilyName
		{
			get
			{
                return this.Font.ToString();
			}
		}

		// <summary>
		// Converts to string.
		// </summary>
		public override string ToString()
		{
            return FamilyName;
		}

		// <summary>
		// Gets the name from font family.
		// </summary>
		// <param name="fontFamily">The font family.</param>
        public static string GetNameFromFontFamily(FontFamily fontFamily)
        {
            string str = "Error! This is impossible!";
            try
            {
                // Keeps the text after the last '#', so "./Fonts/#Open Sans" gives "Open Sans";
                // with no '#' the whole string is returned.
                str = fontFamily.ToString().Split('#')[fontFamily.ToString().Split('#').Count() - 1];
            }
            catch (Exception)
            {
                // A null fontFamily lands here, so callers get this fixed text instead of an
                // exception.
                str = "Error! This is impossible!";
            }
            return str;
        }

		// <summary>
		// Checks the name in custom font collection is bold italic.
		// </summary>
		// <param name="name">The name.</param>
		// <param name="isbold">if set to <c>true</c> [isbold].</param>
		// <param name="isItalic">if set to <c>true</c> [is italic].</param>
		public static void CheckNameInCustomFontCollectionIsBoldItalic(string name, out bool isbold, out bool isItalic)
		{
            // A name found in no entry reports neither bold nor italic.
            isbold = isItalic = false;
			if (Collection != null)
				for (int i = 0; i < CustomFont.Collection.Count; i++)
					if (CustomFont.Collection[i].Name == name) {
						if (CustomFont.Collection[i].IsBold) isbold = true;
						if (CustomFont.Collection[i].IsItalic) isItalic = true;
						// Once both are true no later entry can change the result, so the scan
						// stops early.
						if (isbold && isItalic){
                            return;
						}
					}
		}
    }
}

#pragma warning restore 1591
