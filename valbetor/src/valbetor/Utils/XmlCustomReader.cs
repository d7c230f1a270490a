/*
 * Rebuilds a layout of image, text box, barcode, rectangle, ellipse and line controls from an XML
 * document into a WPF Canvas and Grid, and reports problems through two message strings. The
 * constructor settles the project folders and refills the shared CustomFont collection. Read then
 * walks from the root node to a grid node and lets ReadGrid validate and install the canvas size
 * and the row and column definitions. It hands each child node to a per-type reader that first
 * applies ReadCommonProperties and then its own properties, mostly through Get*Value helpers that
 * fall back to the control's current value. The parsed controls replace the grid's children only
 * after every node has been read.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Xml;
using App.UndoHistory;
using VALBETOR.CustomControls;
using ControlPropertiesTool;
using ControlPropertiesTool.CustomControls;
using ControlPropertiesTool.Utils;

namespace VALBETOR.Utils
{
	public class XmlCustomReader
	{
		private XmlDocument xmlDoc;
		/// <summary>
		/// Read and ReadGrid change this canvas in place: its name, its size through InitSize, and
		/// its grid-level alias flags.
		/// </summary>
		private Canvas canvas;
		/// <summary>
		/// Reference taken from the ref parameter at construction; ReadGrid replaces its row and
		/// column definitions and Read replaces its children.
		/// </summary>
		private Grid grid;
		/// <summary>
		/// Folder of the opened file; it is the base for the resolved folders and for relative
		/// image paths in GetImagePath.
		/// </summary>
		private string parentDir;
		/// <summary>
		/// Folder that LoadCustomFonts scans; when the constructor is told not to open a project it
		/// is set from a decoded string and never scanned.
		/// </summary>
		private string fontsDir;
		private bool openProject;

		public bool OpenProject
		{
			get => openProject;
			set => openProject = value;
		}

		/// <summary>
		/// Backed by the holder's SecondText; Read overwrites it at the end of every call, success
		/// or not.
		/// </summary>
		public string ErrorStr
		{
			get => _InfoErrorStr.SecondText;
			set => _InfoErrorStr.SecondText = value;
		}

		/// <summary>
		/// Backed by the holder's ThirdText; Read overwrites it at the end of every call with the
		/// messages the control readers collected.
		/// </summary>
		public string InfoStr
		{
			get => _InfoErrorStr.ThirdText;
			set => _InfoErrorStr.ThirdText = value;
		}

		/// <summary>
		/// Holder shared by the two message properties; its FirstText keeps the folder resolved in
		/// ResolveFolders or set in the constructor.
		/// </summary>
		private SimpleTextThicknessToMmConverter.TextHolder _InfoErrorStr = new SimpleTextThicknessToMmConverter.TextHolder();

		/// <summary>
		/// Only the openProject parameter decides the branch here; the value is not stored in the
		/// openProject field.
		/// </summary>
		public XmlCustomReader(XmlDocument inDoc, string absFilePath, Canvas inCanvas, ref Grid inGrid, bool openProject = true)
		{
			xmlDoc = inDoc;
			canvas = inCanvas;
			grid = inGrid;

			parentDir = XmlConverter.getDirFromFilePath(absFilePath);

			// Project mode resolves the folders before loading fonts, because LoadCustomFonts
			// reads fontsDir and needs it set first.
			if (openProject)
			{
				ResolveFolders();
				LoadCustomFonts();
			}
			else
			{
				// Outside project mode no folder is probed; both paths come straight from decoded
				// strings, and the file path is only passed as an argument to the decoder.
				_InfoErrorStr.FirstText = XmlCustomConst.DecodeString(absFilePath, 1034390769, 7);
				fontsDir = XmlCustomConst.DecodeString(null, 1034390770, 4);

				// CustomFont.Collection is reached through the type, so it is shared; clearing it
				// keeps fonts loaded for an earlier file out of this one.
				CustomFont.Collection.Clear();
			}
		}

		/// <summary>
		/// Each folder is resolved in its own try block, so an exception for one leaves the other
		/// unaffected. A folder that does not exist falls back to one decoded string, and an
		/// exception falls back to another.
		/// </summary>
		private void ResolveFolders()
		{
			try
			{
				_InfoErrorStr.FirstText = parentDir + XmlCustomWriter.LookupString(null, 1181184957, 4);
				if (!Directory.Exists(_InfoErrorStr.FirstText))
					_InfoErrorStr.FirstText = XmlCustomConst.DecodeString(null, 1034390775, 1);
			}
			catch (Exception)
			{
				_InfoErrorStr.FirstText = XmlCustomConst.DecodeString(null, 1034390771, 5);
			}

			try
			{
				fontsDir = parentDir + XmlCustomConst.DecodeString(null, 1034390990, 0);
				if (!Directory.Exists(fontsDir))
					fontsDir = XmlCustomConst.DecodeString(null, 1034390775, 1);
			}
			catch (Exception)
			{
				fontsDir = XmlCustomConst.DecodeString(null, 1034390771, 5);
			}
		}

		/// <summary>
		/// Clears the shared collection first, so after this call it holds only families found in
		/// fontsDir, and holds nothing when the folder is empty or missing.
		/// </summary>
		private void LoadCustomFonts()
		{
			// J'efface la liste
			CustomFont.Collection.Clear();

			try
			{
				// Guards against an unset or missing folder; the outer catch also absorbs errors
				// from listing the directory, leaving the collection empty.
				if (!string.IsNullOrEmpty(fontsDir) && Directory.Exists(fontsDir))
				{
					// Je liste toutes les polices du dossier du projet
					string[] fontFiles = Directory.GetFiles(fontsDir);

					foreach (string str in fontFiles)
					{
						// Each file gets its own try, so one unreadable or non-font file is
						// skipped without stopping the rest. Every family a file yields is added,
						// tagged with that file's path.
						try
						{
							foreach (FontFamily fontFamily in Fonts.GetFontFamilies(str))
							{
								// Rajoute un CustomFont a notre liste
								CustomFont.Collection.Add(new CustomFont(fontFamily, str));
							}
						}
						catch (Exception) { }
					}
				}
			}
			catch (Exception) { }
		}

		/// <summary>
		/// Leaves sources that start with one of four looked-up prefixes unchanged. Any other
		/// source is treated as relative: one substring is replaced by another and the result is
		/// joined to parentDir after a further looked-up piece.
		/// </summary>
		private string GetImagePath(string source)
		{
			string path = source;

			if (source.StartsWith(XmlCustomConst.DecodeString(source, 1034390872, 1)) ||
				source.StartsWith(XmlCustomWriter.LookupString(null, 1181184883, 2)) ||
				source.StartsWith(SimpleTextToMmConverter.DecodeString(null, 8, 571029877)) ||
				source.StartsWith(ExportTo.GetResourceString(source, typeof(PropertyModel), 3, 1863426798)))
				return path;

			// When parentDir does not exist the source is returned unchanged, even if it is
			// relative.
			if (Directory.Exists(parentDir))
			{
				string relativePath = source.Replace(SimpleTextToMmConverter.DecodeString(null, 6, 571029883), ExportTo.GetResourceString(source, typeof(WarningShowAgain), 6, 1863426795));
				path = parentDir + ExportTo.GetResourceString(source, typeof(BarcodeObjTypeCreator), 0, 1863426797) + relativePath;
			}

			return path;
		}

		/// <summary>
		/// Uses the current culture's integer parsing; "abc", an empty string or a value beyond the
		/// int range all yield defaultValue, so ParseInt("x", 5) returns 5.
		/// </summary>
		private int ParseInt(string text, int defaultValue = 0)
		{
			int value;

			if (!int.TryParse(text, out value))
				value = defaultValue;

			return value;
		}

		/// <summary>
		/// Parses with a culture named by a decoded string rather than the current one, so the
		/// result does not follow machine settings; any conversion error returns defaultValue.
		/// </summary>
		private Thickness ParseThickness(string text, Thickness defaultValue)
		{
			Thickness value;
			var bc = new ThicknessConverter();

			try
			{
				value = (Thickness)bc.ConvertFromString(null, CultureInfo.GetCultureInfo(XmlCustomConst.DecodeString(text, 1034390865, 3)), text);
			}
			catch (Exception)
			{
				value = defaultValue;
			}

			return value;
		}

		/// <summary>
		/// A missing node and unparsable text both keep defaultValue. The cast needs the XPath to
		/// select an element: any other node type throws InvalidCastException.
		/// </summary>
		private int GetIntValue(XmlNode xmlNode, string xPathExpression, int defaultValue)
		{
			var xmlElem = (XmlElement)xmlNode.SelectSingleNode(xPathExpression);

			if (xmlElem != null)
				defaultValue = ParseInt(xmlElem.InnerText, defaultValue);

			return defaultValue;
		}

		/// <summary>
		/// Same rule as GetIntValue: the value changes only when the element exists and its text
		/// converts to a Thickness.
		/// </summary>
		private Thickness GetThicknessValue(XmlNode xmlNode, string xPathExpression, Thickness defaultValue)
		{
			var xmlElem = (XmlElement)xmlNode.SelectSingleNode(xPathExpression);

			if (xmlElem != null)
				defaultValue = ParseThickness(xmlElem.InnerText, defaultValue);

			return defaultValue;
		}

		/// <summary>
		/// Unlike the numeric helpers, any element that is found replaces the default, even one
		/// with empty text, which then yields an empty string.
		/// </summary>
		private string GetStringValue(XmlNode xmlNode, string xPathExpression, string defaultValue)
		{
			var xmlElem = (XmlElement)xmlNode.SelectSingleNode(xPathExpression);

			if (xmlElem != null)
				defaultValue = xmlElem.InnerText;

			return defaultValue;
		}

		/// <summary>
		/// Reads an attribute of the selected element and compares its lower-cased value against
		/// two looked-up strings: the first gives true, the second false. A missing element, a
		/// missing attribute or any other text keeps defaultValue.
		/// </summary>
		private bool GetAliasValue(XmlNode xmlNode, string xPathExpression, bool defaultValue)
		{
			var xmlElem = (XmlElement)xmlNode.SelectSingleNode(xPathExpression);

			if (xmlElem != null && xmlElem.Attributes[XmlCustomWriter.LookupString(null, 1181184807, 3)] != null)
			{
				string aliasText = xmlElem.Attributes[XmlCustomWriter.LookupString(null, 1181184801, 5)].Value;

				if (aliasText.ToLower() == SimpleTextToMmConverter.DecodeString(null, 8, 571029785))
					defaultValue = true;
				else if (aliasText.ToLower() == XmlCustomConst.DecodeString(null, 1034390856, 2))
					defaultValue = false;
			}

			return defaultValue;
		}

		/// <summary>
		/// Numeric text is taken as-is. Otherwise the trimmed, lower-cased text maps to 1, 2 or 3,
		/// the values of the two low bits that ReadCommonProperties merges into the anchor, and
		/// unknown text keeps the default.
		/// </summary>
		private int GetVerticalAnchor(XmlNode xmlNode, string xPathExpression, int defaultValue)
		{
			var xmlElem = (XmlElement)xmlNode.SelectSingleNode(xPathExpression);

			if (xmlElem != null)
			{
				string anchorText = xmlElem.InnerText;
				int anchorValue;

				if (int.TryParse(anchorText, out anchorValue))
					defaultValue = anchorValue;
				else
				{
					anchorText = anchorText.Trim().ToLower();

					if (anchorText == XmlCustomConst.DecodeString(xPathExpression, 1034391011, 0))
						defaultValue = 1;
					else if (anchorText == XmlCustomConst.DecodeString(null, 1034391004, 1))
						defaultValue = 2;
					else if (anchorText == XmlCustomWriter.LookupString(null, 1181184576, 6))
						defaultValue = 3;
				}
			}

			return defaultValue;
		}

		/// <summary>
		/// Named values map to 4, 8 or 12, which occupy bits 2 and 3 and match the mask of 12 in
		/// ReadCommonProperties. Numeric text is used unchanged and masked there.
		/// </summary>
		private int GetHorizontalAnchor(XmlNode xmlNode, string xPathExpression, int defaultValue)
		{
			var xmlElem = (XmlElement)xmlNode.SelectSingleNode(xPathExpression);

			if (xmlElem != null)
			{
				string anchorText = xmlElem.InnerText;
				int anchorValue;

				if (int.TryParse(anchorText, out anchorValue))
					defaultValue = anchorValue;
				else
				{
					anchorText = anchorText.Trim().ToLower();

					if (anchorText == XmlCustomWriter.LookupString(null, 1181184596, 3))
						defaultValue = 4;
					else if (anchorText == XmlCustomWriter.LookupString(null, 1181184602, 4))
						defaultValue = 8;
					else if (anchorText == XmlCustomWriter.LookupString(null, 1181184576, 6))
						defaultValue = 12;
				}
			}

			return defaultValue;
		}

		/// <summary>
		/// Both outputs start as null and stay null when their attribute is absent; callers treat
		/// null or empty as an invalid node.
		/// </summary>
		private void GetTypeAndName(XmlNode xmlNode, out string type, out string name)
		{
			type = null;
			name = null;

			if (xmlNode.Attributes[SimpleTextToMmConverter.DecodeString(null, 3, 571029825)] != null)
				type = xmlNode.Attributes[SimpleTextToMmConverter.DecodeString(null, 7, 571029829)].Value;

			if (xmlNode.Attributes[XmlCustomConst.DecodeString(null, 1034390805, 6)] != null)
				name = xmlNode.Attributes[XmlCustomConst.DecodeString(null, 1034390807, 4)].Value;
		}

		/// <summary>
		/// Checks rows first and columns only when rows pass. For each axis a star entry or a NaN
		/// size passes, an auto entry without a star fails, and otherwise the fixed lengths must
		/// add up exactly. For example, rows of 100 and 200 pass for a height of 300 and fail for
		/// 301.
		/// </summary>
		private bool CheckGridSize(double width, double height, int resolution, Thickness margin, ArrayList RowDefinitionCollection, ArrayList ColumnDefinitionCollection)
		{
			bool tmp;
			double totalLength = 0;
			bool starFound = false, autoFound = false;

			foreach (RowDefinition rowDef in RowDefinitionCollection)
			{
				GridLength tmpRowDef = rowDef.Height;

				if (tmpRowDef.IsStar)
					starFound = true;
				else if (tmpRowDef.IsAuto)
					autoFound = true;
				else
					totalLength += tmpRowDef.Value;
			}

			// Star is tested before auto, so a set containing both a star and an auto entry still
			// passes.
			if (starFound || double.IsNaN(height))
				tmp = true;
			else if (autoFound)
				tmp = false;
			else
				tmp = totalLength == height;

			// The counters are reset so that the column pass does not inherit star or auto flags
			// from the rows.
			if (tmp)
			{
				totalLength = 0;
				starFound = false;
				autoFound = false;

				foreach (ColumnDefinition colDef in ColumnDefinitionCollection)
				{
					GridLength tmpColDef = colDef.Width;

					if (tmpColDef.IsStar)
						starFound = true;
					else if (tmpColDef.IsAuto)
						autoFound = true;
					else
						totalLength += tmpColDef.Value;
				}

				if (starFound || double.IsNaN(width))
					tmp = true;
				else if (autoFound)
					tmp = false;
				else
					tmp = totalLength == width;
			}

			return tmp;
		}

		/// <summary>
		/// Returns false with a message when the container node is missing, has the wrong type or
		/// has no name, or when it yields no rows. The out collection is always created, so callers
		/// get an empty list rather than null.
		/// </summary>
		private bool ReadRowDefinitions(XmlNode xmlNode, out string ErrorStr, out ArrayList DefinitionCollection)
		{
			bool tmp = true;
			ErrorStr = XmlCustomConst.DecodeString(null, 1034390770, 4);
			DefinitionCollection = new ArrayList();

			// Cherche toutes les définitions de ligne
			XmlNode nodeDefsRows = xmlNode.SelectSingleNode(XmlCustomWriter.LookupString(null, 1181184888, 6));

			if (nodeDefsRows == null)
			{
				tmp = false;
				ErrorStr = XmlCustomWriter.LookupString(null, 1181184181, 7);
			}
			else
			{
				string type, name;
				GetTypeAndName(nodeDefsRows, out type, out name);

				if (type != XmlCustomWriter.LookupString(null, 1181184893, 3) || string.IsNullOrEmpty(name))
				{
					tmp = false;
					ErrorStr = XmlCustomWriter.LookupString(null, 1181184851, 5);
				}
				else
				{
					XmlNodeList rowNodes = nodeDefsRows.SelectNodes(SimpleTextToMmConverter.DecodeString(null, 8, 571029661));

					if (rowNodes != null)
					{
						string rowName = XmlCustomConst.DecodeString(null, 1034390782, 8);
						string rowHeight = XmlCustomConst.DecodeString(null, 1034390772, 2);

						// rowName and rowHeight carry over between iterations: a row without its
						// own name attribute or height element reuses the previous row's values,
						// and the first row starts from decoded defaults.
						foreach (XmlNode nodeRow in rowNodes)
						{
							if (nodeRow.Attributes[XmlCustomConst.DecodeString(null, 1034390801, 2)] != null)
								rowName = nodeRow.Attributes[XmlCustomConst.DecodeString(null, 1034390800, 3)].Value;

							rowHeight = GetStringValue(nodeRow, SimpleTextToMmConverter.DecodeString(null, 5, 571029813), rowHeight);

							var rowDef = new RowDefinition();
							// The text is turned into a GridLength by XmlConverter, which decides
							// how star, auto and fixed sizes are written.
							rowDef.Height = XmlConverter.GridLengthFromString(rowHeight);
							rowDef.Name = rowName;
							DefinitionCollection.Add(rowDef);
						}
					}
				}
			}

			// Runs after both branches, so an empty or missing set of row nodes also fails, with
			// its own message replacing any earlier one.
			if (DefinitionCollection.Count == 0)
			{
				tmp = false;
				ErrorStr = ExportTo.GetResourceString(null, typeof(FontSizeSimpleConverter), 2, 1863426845);
			}

			return tmp;
		}

		/// <summary>
		/// Mirrors ReadRowDefinitions for columns: the same validation order, the same carry-over
		/// of name and width between nodes, and the same failure on an empty result.
		/// </summary>
		private bool ReadColumnDefinitions(XmlNode xmlNode, out string ErrorStr, out ArrayList DefinitionCollection)
		{
			bool tmp = true;
			ErrorStr = XmlCustomConst.DecodeString(null, 1034390773, 3);
			DefinitionCollection = new ArrayList();

			// Cherche toutes les définitions de colonne
			XmlNode nodeDefsCols = xmlNode.SelectSingleNode(ExportTo.GetResourceString(null, typeof(ColorDecimalConverter), 1, 1863426866));

			if (nodeDefsCols == null)
			{
				tmp = false;
				ErrorStr = XmlCustomConst.DecodeString(null, 1034391248, 8);
			}
			else
			{
				string type, name;
				GetTypeAndName(nodeDefsCols, out type, out name);

				if (type != ExportTo.GetResourceString(null, typeof(ImageViewer), 7, 1863426868) || string.IsNullOrEmpty(name))
				{
					tmp = false;
					ErrorStr = XmlCustomConst.DecodeString(null, 1034391175, 6);
				}
				else
				{
					XmlNodeList colNodes = nodeDefsCols.SelectNodes(SimpleTextToMmConverter.DecodeString(null, 0, 571029669));

					if (colNodes != null)
					{
						string colName = XmlCustomConst.DecodeString(null, 1034390768, 6);
						string colWidth = XmlCustomConst.DecodeString(null, 1034390775, 1);

						// A column without a name attribute or width element reuses the previous
						// column's value.
						foreach (XmlNode nodeCol in colNodes)
						{
							if (nodeCol.Attributes[XmlCustomConst.DecodeString(null, 1034390807, 4)] != null)
								colName = nodeCol.Attributes[XmlCustomConst.DecodeString(null, 1034390807, 4)].Value;

							colWidth = GetStringValue(nodeCol, SimpleTextToMmConverter.DecodeString(null, 4, 571029820), colWidth);

							var colDef = new ColumnDefinition();
							colDef.Width = XmlConverter.GridLengthFromString(colWidth);
							colDef.Name = colName;
							DefinitionCollection.Add(colDef);
						}
					}
				}
			}

			if (DefinitionCollection.Count == 0)
			{
				tmp = false;
				ErrorStr = SimpleTextToMmConverter.DecodeString(null, 6, 571029686);
			}

			return tmp;
		}

		/// <summary>
		/// Validates the grid node before touching the grid: the column and row definitions must
		/// read and their sizes must fit the width and height. Only then are the canvas size and
		/// the definitions replaced and the grid alias flags read. Any failure returns false, with
		/// ErrorStr naming the cause.
		/// </summary>
		private bool ReadGrid(XmlNode xmlNode, out string ErrorStr)
		{
			var bc = new ThicknessConverter();
			bool tmp = true;
			ErrorStr = XmlCustomConst.DecodeString(null, 1034390771, 5);

			// -1 marks a width, height or resolution that is absent from the file; sizeMode and
			// positionMode start at the same fallback values used by the range checks below.
			int width = -1, height = -1, resolution = -1, sizeMode = 2, positionMode = 0;
			ArrayList rowDefinitions, columnDefinitions;

			var margin = (Thickness)bc.ConvertFromString(null, CultureInfo.GetCultureInfo(XmlCustomConst.DecodeString(null, 1034390871, 5)), ExportTo.GetResourceString(null, typeof(RowColumnDefinitions), 4, 1863426851));

			// Récupère le Name
			canvas.Name = xmlNode.Attributes[XmlCustomConst.DecodeString(null, 1034390807, 4)].Value;

			width = GetIntValue(xmlNode, SimpleTextToMmConverter.DecodeString(null, 5, 571029821), width);
			height = GetIntValue(xmlNode, SimpleTextToMmConverter.DecodeString(null, 7, 571029815), height);
			resolution = GetIntValue(xmlNode, SimpleTextToMmConverter.DecodeString(null, 2, 571029872), resolution);
			sizeMode = GetIntValue(xmlNode, XmlCustomConst.DecodeString(null, 1034391220, 5), sizeMode);
			positionMode = GetIntValue(xmlNode, ExportTo.GetResourceString(null, typeof(VALBETOR.Properties.Resources), 6, 1863426937), positionMode);
			margin = GetThicknessValue(xmlNode, SimpleTextToMmConverter.DecodeString(null, 5, 571029836), margin);

			// Récupère les paramètres d'impression
			string ejectRetract = XmlCustomConst.DecodeString(null, 1034390771, 5);
			var printSettings = new PrintSettings();
			printSettings.Presentation = GetIntValue(xmlNode, SimpleTextToMmConverter.DecodeString(null, 5, 571029645), printSettings.Presentation);
			ejectRetract = GetStringValue(xmlNode, ExportTo.GetResourceString(null, typeof(MyRectangle), 7, 1863426919), ejectRetract);
			printSettings.EjectRetractFlag = XmlConverter.stringToEjectRetractType(ejectRetract);

			// The timeout is read only when the eject or retract flag is non-zero; otherwise it
			// keeps its PrintSettings default.
			if (printSettings.EjectRetractFlag != 0)
				printSettings.EjectRetractTimeout = GetIntValue(xmlNode, XmlCustomConst.DecodeString(null, 1034391205, 4), printSettings.EjectRetractTimeout);

			// Columns are read before rows, and the first failure returns at once with that
			// reader's message in ErrorStr.
			if (!ReadColumnDefinitions(xmlNode, out ErrorStr, out columnDefinitions))
				return false;

			if (!ReadRowDefinitions(xmlNode, out ErrorStr, out rowDefinitions))
				return false;

			// An absent width or height (-1) becomes NaN, which CheckGridSize accepts for any
			// definitions and which InitSize receives as is.
			double gridWidth = width != -1 ? width : double.NaN;
			double gridHeight = height != -1 ? height : double.NaN;

			tmp = CheckGridSize(gridWidth, gridHeight, resolution, margin, rowDefinitions, columnDefinitions);

			if (!tmp)
			{
				ErrorStr = XmlCustomConst.DecodeString(null, 1034391078, 4);
				return false;
			}

			// Out-of-range modes are clamped rather than rejected: a sizeMode of 5 becomes 2 and a
			// positionMode of -1 becomes 0.
			if (sizeMode < 0 || sizeMode > 1)
				sizeMode = 2;

			if (positionMode < 0 || positionMode > 2)
				positionMode = 0;

			canvas.InitSize(gridWidth, gridHeight, resolution, margin, printSettings, sizeMode, positionMode);

			// The old definitions are removed only after validation passes, so a rejected file
			// leaves the grid's rows and columns as they were.
			while (grid.RowDefinitions.Count > 0)
				grid.RowDefinitions.RemoveAt(0);

			while (grid.ColumnDefinitions.Count > 0)
				grid.ColumnDefinitions.RemoveAt(0);

			// Columns are added before rows, in file order, using the definition objects built by
			// the readers.
			foreach (ColumnDefinition colDef in columnDefinitions)
				grid.ColumnDefinitions.Add(colDef);

			foreach (RowDefinition rowDef in rowDefinitions)
				grid.RowDefinitions.Add(rowDef);

			canvas.XGridAlias.WidthAlias = GetAliasValue(xmlNode, SimpleTextToMmConverter.DecodeString(null, 8, 571029808), canvas.XGridAlias.WidthAlias);
			canvas.XGridAlias.HeightAlias = GetAliasValue(xmlNode, SimpleTextToMmConverter.DecodeString(null, 7, 571029815), canvas.XGridAlias.HeightAlias);

			bool printSettingsAlias = canvas.XGridAlias.PrintSettingsAlias;
			// Up to three nodes are tried in turn, and a later one is read only while the result
			// is still false. Once any node gives true, the flag is true.
			bool aliasFound = GetAliasValue(xmlNode, SimpleTextToMmConverter.DecodeString(null, 3, 571029643), printSettingsAlias);

			if (!aliasFound)
				aliasFound = GetAliasValue(xmlNode, ExportTo.GetResourceString(null, typeof(MyColumnDefinition), 2, 1863426914), printSettingsAlias);

			if (!aliasFound)
				aliasFound = GetAliasValue(xmlNode, XmlCustomConst.DecodeString(null, 1034391206, 7), printSettingsAlias);

			canvas.XGridAlias.PrintSettingsAlias = aliasFound;

			return tmp;
		}

		/// <summary>
		/// Applies the properties every control shares. Most values fall back to the control's
		/// current value, while width, height and the anchors start from local defaults. Vertical
		/// and horizontal anchors are merged into one bit field that decides alignment.
		/// </summary>
		private void ReadCommonProperties(XmlNode xmlNode, ref IXControl currentForm)
		{
			// -1 means no width or height was given, and 0 means no separate vertical or
			// horizontal anchor, so the combined anchor is left as read.
			int width = -1, height = -1, anchor = 0, verticalAnchor = 0, horizontalAnchor = 0;

			var tmpItem = (FrameworkElement)currentForm;

			var bc = new ThicknessConverter();
			var tmpThickness = (Thickness)bc.ConvertFromString(null, CultureInfo.GetCultureInfo(XmlCustomConst.DecodeString(null, 1034390871, 5)), ExportTo.GetResourceString(null, typeof(WarningShowAgain), 6, 1863426849));

			// Récupère le Name
			tmpItem.Name = xmlNode.Attributes[XmlCustomConst.DecodeString(null, 1034390801, 2)].Value;

			// Récupère le IsHidden
			currentForm.Hidden = GetIntValue(xmlNode, XmlCustomConst.DecodeString(null, 1034390991, 8), currentForm.Hidden);
			currentForm.XAlias.HiddenAlias = GetAliasValue(xmlNode, XmlCustomConst.DecodeString(null, 1034390981, 2), currentForm.XAlias.HiddenAlias);

			// Récupère la Row
			currentForm.Row = GetIntValue(xmlNode, SimpleTextToMmConverter.DecodeString(null, 8, 571029792), currentForm.Row);
			currentForm.XAlias.RowAlias = GetAliasValue(xmlNode, SimpleTextToMmConverter.DecodeString(null, 2, 571029802), currentForm.XAlias.RowAlias);

			// Récupère la Column
			currentForm.Column = GetIntValue(xmlNode, XmlCustomConst.DecodeString(null, 1034390836, 8), currentForm.Column);
			currentForm.XAlias.ColumnAlias = GetAliasValue(xmlNode, XmlCustomConst.DecodeString(null, 1034390841, 5), currentForm.XAlias.ColumnAlias);

			// Récupère le RowSpan
			currentForm.RowSpan = GetIntValue(xmlNode, SimpleTextToMmConverter.DecodeString(null, 5, 571029795), currentForm.RowSpan);
			currentForm.XAlias.RowSpanAlias = GetAliasValue(xmlNode, SimpleTextToMmConverter.DecodeString(null, 7, 571029793), currentForm.XAlias.RowSpanAlias);

			// Récupère le ColumnSpan
			currentForm.ColumnSpan = GetIntValue(xmlNode, XmlCustomConst.DecodeString(null, 1034390837, 0), currentForm.ColumnSpan);
			currentForm.XAlias.ColumnSpanAlias = GetAliasValue(xmlNode, XmlCustomConst.DecodeString(null, 1034390836, 1), currentForm.XAlias.ColumnSpanAlias);

			// Récupère la Width
			width = GetIntValue(xmlNode, SimpleTextToMmConverter.DecodeString(null, 2, 571029818), width);
			currentForm.XAlias.WidthAlias = GetAliasValue(xmlNode, SimpleTextToMmConverter.DecodeString(null, 5, 571029821), currentForm.XAlias.WidthAlias);

			// Récupère la Height
			height = GetIntValue(xmlNode, SimpleTextToMmConverter.DecodeString(null, 0, 571029808), height);
			currentForm.XAlias.HeightAlias = GetAliasValue(xmlNode, SimpleTextToMmConverter.DecodeString(null, 1, 571029809), currentForm.XAlias.HeightAlias);

			// Récupère l'ancrage
			anchor = GetIntValue(xmlNode, XmlCustomWriter.LookupString(null, 1181184159, 5), anchor);

			// Récupère le VerticalAnchor
			verticalAnchor = GetVerticalAnchor(xmlNode, XmlCustomWriter.LookupString(null, 1181184814, 1), verticalAnchor);
			currentForm.XAlias.VerticalAnchorAlias = GetAliasValue(xmlNode, XmlCustomWriter.LookupString(null, 1181184812, 3), currentForm.XAlias.VerticalAnchorAlias);

			// Récupère le HorizontalAnchor
			horizontalAnchor = GetHorizontalAnchor(xmlNode, XmlCustomConst.DecodeString(null, 1034390822, 0), horizontalAnchor);
			currentForm.XAlias.HorizontalAnchorAlias = GetAliasValue(xmlNode, XmlCustomConst.DecodeString(null, 1034390818, 4), currentForm.XAlias.HorizontalAnchorAlias);

			// Récupère la Margin
			tmpThickness = GetThicknessValue(xmlNode, SimpleTextToMmConverter.DecodeString(null, 1, 571029832), tmpThickness);
			currentForm.XAlias.MarginAlias = GetAliasValue(xmlNode, SimpleTextToMmConverter.DecodeString(null, 3, 571029834), currentForm.XAlias.MarginAlias);

			// Récupère la Rotation
			currentForm.Rotation = GetIntValue(xmlNode, XmlCustomConst.DecodeString(null, 1034390815, 3), currentForm.Rotation);
			currentForm.XAlias.RotationAlias = GetAliasValue(xmlNode, XmlCustomConst.DecodeString(null, 1034390812, 0), currentForm.XAlias.RotationAlias);

			// Applique le VerticalAnchor
			if (verticalAnchor != 0)
			{
				anchor &= ~3;
				anchor |= verticalAnchor & 3;
			}

			// Applique le HorizontalAnchor
			if (horizontalAnchor != 0)
			{
				anchor &= ~12;
				anchor |= horizontalAnchor & 12;
			}

			// Applique tout
			tmpItem.HorizontalAlignment = XmlConverter.anchorToHAlignement(anchor);
			tmpItem.VerticalAlignment = XmlConverter.anchorToVAlignement(anchor);

			// An absent size becomes NaN, which WPF treats as automatic sizing for Width and
			// Height.
			tmpItem.Width = width == -1 ? double.NaN : width;
			tmpItem.Height = height == -1 ? double.NaN : height;

			// An automatic height also sets the control's AutoHeight flag; a width of NaN sets no
			// matching flag here.
			if (double.IsNaN(tmpItem.Height))
				currentForm.AutoHeight = true;

			tmpItem.Margin = tmpThickness;
		}

		/// <summary>
		/// Resolves the path through GetImagePath and builds a BitmapImage from it. Any exception
		/// while creating the URI or initialising the image returns false and leaves xImage.Source
		/// unchanged.
		/// </summary>
		private bool LoadImage(string source, ref XImage xImage)
		{
			BitmapImage bi;

			bool tmp = true;

			string imagePath = GetImagePath(source);

			try
			{
				bi = new BitmapImage();
				bi.BeginInit();
				bi.UriSource = new Uri(imagePath, UriKind.RelativeOrAbsolute);
				bi.EndInit();

				xImage.Source = bi;
			}
			catch (Exception)
			{
				tmp = false;
			}

			return tmp;
		}

		/// <summary>
		/// Reads the image's own source and aspect properties after the common ones. If the source
		/// cannot be loaded, it adds a message naming the control and loads a fallback source whose
		/// own result is not checked.
		/// </summary>
		private IXControl ReadImage(XmlNode xmlNode, ref string strError)
		{
			string imageSource = XmlCustomConst.DecodeString(null, 1034390774, 0);
			ControlProperties ctrlProperties = canvas.CtrlProperties;

			var xImage = new XImage(grid, ref ctrlProperties);
			IXControl currentForm = xImage;

			ReadCommonProperties(xmlNode, ref currentForm);
			// Called after ReadCommonProperties so that ElementCache receives the name read from
			// the file; each control reader calls a different ElementCache method.
			ElementCache.NextFirstIndex(xImage.Name);

			imageSource = GetStringValue(xmlNode, ExportTo.GetResourceString(null, typeof(CanvasInfo), 6, 1863427056), imageSource);
			xImage.XAlias.SourceAlias = GetAliasValue(xmlNode, ExportTo.GetResourceString(null, typeof(DeepSeaObfuscator.ObfuscateAssemblyAttribute), 3, 1863427061), xImage.XAlias.SourceAlias);

			xImage.Aspect = GetIntValue(xmlNode, XmlCustomConst.DecodeString(null, 1034390796, 0), xImage.Aspect);
			xImage.XAlias.AspectAlias = GetAliasValue(xmlNode, XmlCustomConst.DecodeString(null, 1034390794, 6), xImage.XAlias.AspectAlias);

			// A failed load does not drop the control; it is still returned and added to the grid.
			if (!LoadImage(imageSource, ref xImage))
			{
				strError = strError + XmlCustomConst.DecodeString(null, 1034390948, 7) + xImage.Name + ExportTo.GetResourceString(null, typeof(XRectangle), 6, 1863426263);
				LoadImage(XmlCustomConst.DecodeString(null, 1034391164, 4), ref xImage);
			}

			return xImage;
		}

		/// <summary>
		/// Reads stroke thickness, corner radius and line style after the common properties. Each
		/// keeps the new rectangle's current value when its element is absent.
		/// </summary>
		private IXControl ReadRectangle(XmlNode xmlNode, ref string strError)
		{
			ControlProperties ctrlProperties = canvas.CtrlProperties;

			var xRectangle = new XRectangle(grid, ref ctrlProperties);
			IXControl currentForm = xRectangle;

			ReadCommonProperties(xmlNode, ref currentForm);
			ElementCache.NextFourthIndex(xRectangle.Name);

			// The current double thickness is rounded to the nearest integer as the default, with
			// halves going to even: 1.5 becomes 2 and 2.5 becomes 2.
			int strokeThickness = Convert.ToInt32(xRectangle.StrokeThickness);
			strokeThickness = GetIntValue(xmlNode, ExportTo.GetResourceString(null, typeof(ControlPropertiesTool.MyUserControls.AliasUserControl), 2, 1863427043), strokeThickness);
			xRectangle.XAlias.StrokeThicknessAlias = GetAliasValue(xmlNode, ExportTo.GetResourceString(null, typeof(XmlCustomReader), 7, 1863427046), xRectangle.XAlias.StrokeThicknessAlias);
			xRectangle.StrokeThickness = strokeThickness;

			xRectangle.Radius = GetIntValue(xmlNode, ExportTo.GetResourceString(null, typeof(HistoryEntry), 5, 1863426968), xRectangle.Radius);
			xRectangle.XAlias.CornerRadiusAlias = GetAliasValue(xmlNode, ExportTo.GetResourceString(null, typeof(ColorDecimalConverter), 8, 1863426965), xRectangle.XAlias.CornerRadiusAlias);

			xRectangle.LineStyle = GetIntValue(xmlNode, ExportTo.GetResourceString(null, typeof(ObjectStack), 0, 1863426966), xRectangle.LineStyle);
			xRectangle.XAlias.LineStyleAlias = GetAliasValue(xmlNode, ExportTo.GetResourceString(null, typeof(ObjectStack), 1, 1863426967), xRectangle.XAlias.LineStyleAlias);

			return xRectangle;
		}

		/// <summary>
		/// Same pattern as ReadRectangle without the corner radius: stroke thickness and line style
		/// plus their alias flags.
		/// </summary>
		private IXControl ReadEllipse(XmlNode xmlNode, ref string strError)
		{
			ControlProperties ctrlProperties = canvas.CtrlProperties;

			var xEllipse = new XEllipse(grid, ref ctrlProperties);
			IXControl currentForm = xEllipse;

			ReadCommonProperties(xmlNode, ref currentForm);
			ElementCache.NextSixthIndex(xEllipse.Name);

			int strokeThickness = Convert.ToInt32(xEllipse.StrokeThickness);
			strokeThickness = GetIntValue(xmlNode, ExportTo.GetResourceString(null, typeof(BarcodeZintOptions), 7, 1863427046), strokeThickness);
			xEllipse.XAlias.StrokeThicknessAlias = GetAliasValue(xmlNode, ExportTo.GetResourceString(null, typeof(ControlPropertiesTool.App), 6, 1863427047), xEllipse.XAlias.StrokeThicknessAlias);
			xEllipse.StrokeThickness = strokeThickness;

			xEllipse.LineStyle = GetIntValue(xmlNode, ExportTo.GetResourceString(null, typeof(ControlPropertiesTool.MyUserControls.NumericUpDown), 3, 1863426965), xEllipse.LineStyle);
			xEllipse.XAlias.LineStyleAlias = GetAliasValue(xmlNode, ExportTo.GetResourceString(null, typeof(XBarcodeBox.MessageBoxState), 2, 1863426964), xEllipse.XAlias.LineStyleAlias);

			return xEllipse;
		}

		/// <summary>
		/// Reads thickness, length and style for a line; unlike the shape readers the thickness is
		/// already an integer, so no rounding is involved.
		/// </summary>
		private IXControl ReadLine(XmlNode xmlNode, ref string strError)
		{
			ControlProperties ctrlProperties = canvas.CtrlProperties;

			var xLine = new XLine(grid, ref ctrlProperties);
			IXControl currentForm = xLine;

			ReadCommonProperties(xmlNode, ref currentForm);
			ElementCache.NextFifthIndex(xLine.Name);

			int strokeThickness = xLine.LineThickness;
			strokeThickness = GetIntValue(xmlNode, ExportTo.GetResourceString(null, typeof(MyEllipse), 8, 1863427049), strokeThickness);
			xLine.XAlias.LineThicknessAlias = GetAliasValue(xmlNode, ExportTo.GetResourceString(null, typeof(XBarcodeBox.MessageBoxState), 1, 1863427040), xLine.XAlias.LineThicknessAlias);

			xLine.LineThickness = strokeThickness;
			xLine.LineLength = GetIntValue(xmlNode, ExportTo.GetResourceString(null, typeof(TextEdit.TextEditOptions), 4, 1863427004), xLine.LineLength);
			xLine.XAlias.LineLengthAlias = GetAliasValue(xmlNode, ExportTo.GetResourceString(null, typeof(VALBETOR.Properties.Settings), 2, 1863427002), xLine.XAlias.LineLengthAlias);

			xLine.LineStyle = GetIntValue(xmlNode, ExportTo.GetResourceString(null, typeof(DeepSeaObfuscator.ObfuscationAttribute), 7, 1863426961), xLine.LineStyle);
			xLine.XAlias.LineStyleAlias = GetAliasValue(xmlNode, ExportTo.GetResourceString(null, typeof(MyEllipse), 2, 1863426964), xLine.XAlias.LineStyleAlias);

			return xLine;
		}

		/// <summary>
		/// Searches in three stages and stops at the first match. It looks in the shared CustomFont
		/// collection by Name, then in the installed system families by exact Source. Last, it
		/// treats the name as a font location for Fonts.GetFontFamilies and adds the first family
		/// found there to the collection. It returns null when all three fail.
		/// </summary>
		private FontFamily FindFontFamily(string fontFamilyName)
		{
			bool foundFlag = false;
			FontFamily ff = null;

			foreach (CustomFont cF in CustomFont.Collection)
			{
				if (cF.Name == fontFamilyName)
				{
					foundFlag = true;
					ff = new FontFamily(cF.FamilyName);
					break;
				}
			}

			if (!foundFlag)
			{
				// Cherche parmi les polices installées sur le PC
				foreach (FontFamily input in Fonts.SystemFontFamilies)
				{
					if (fontFamilyName == input.Source)
					{
						foundFlag = true;
						ff = new FontFamily(fontFamilyName);
						break;
					}
				}
			}

			// Any exception from treating the name as a location is swallowed, leaving ff null.
			if (!foundFlag)
			{
				try
				{
					foreach (FontFamily font in Fonts.GetFontFamilies(fontFamilyName))
					{
						CustomFont.Collection.Add(new CustomFont(font, fontFamilyName));
						ff = font;
						foundFlag = true;

						break;
					}
				}
				catch (Exception) { }
			}

			return ff;
		}

		/// <summary>
		/// Converts typographic points, 72 per inch, to device pixels at Canvas.CURRENT_DPI: if
		/// that were 96, 12 points would give 12 * 96 / 72 = 16 pixels.
		/// </summary>
		private double PointsToPixels(int points)
		{
			double pixels = (double)points * (double)Canvas.CURRENT_DPI / 72d;

			return pixels;
		}

		/// <summary>
		/// Reads text, size, weight, style, antialias and alignment, then resolves the font. A font
		/// that cannot be found is still assigned by name after a message naming the control and
		/// the font is added.
		/// </summary>
		private IXControl ReadTextBox(XmlNode xmlNode, ref string strError)
		{
			string fontName = XmlCustomConst.DecodeString(null, 1034390774, 0);
			ControlProperties ctrlProperties = canvas.CtrlProperties;

			var textBox = new XTextBox(grid, ref ctrlProperties);
			IXControl currentForm = textBox;
			// Taken before the common properties are applied, this rounded current size is the
			// fallback when the file has no size element.
			int fontSize = Convert.ToInt32(textBox.FontSize);

			ReadCommonProperties(xmlNode, ref currentForm);
			ElementCache.NextThirdIndex(textBox.Name);

			textBox.Text = GetStringValue(xmlNode, ExportTo.GetResourceString(null, typeof(BarcodeObjType), 4, 1863426997), textBox.Text);
			textBox.XAlias.TextAlias = GetAliasValue(xmlNode, ExportTo.GetResourceString(null, typeof(ControlPropertiesTool.App), 1, 1863426992), textBox.XAlias.TextAlias);

			fontSize = GetIntValue(xmlNode, XmlCustomConst.DecodeString(null, 1034390894, 2), fontSize);
			textBox.XAlias.FontSizeAlias = GetAliasValue(xmlNode, XmlCustomConst.DecodeString(null, 1034390888, 4), textBox.XAlias.FontSizeAlias);

			textBox.Bold = GetIntValue(xmlNode, XmlCustomConst.DecodeString(null, 1034390714, 4), textBox.Bold);
			textBox.XAlias.FontWeightAlias = GetAliasValue(xmlNode, XmlCustomConst.DecodeString(null, 1034390716, 2), textBox.XAlias.FontWeightAlias);

			textBox.Italic = GetIntValue(xmlNode, SimpleTextToMmConverter.DecodeString(null, 3, 571029903), textBox.Italic);
			textBox.XAlias.FontStyleAlias = GetAliasValue(xmlNode, SimpleTextToMmConverter.DecodeString(null, 3, 571029903), textBox.XAlias.FontStyleAlias);

			textBox.Antialias = GetIntValue(xmlNode, ExportTo.GetResourceString(null, typeof(TextEdit.TextEditOptions), 6, 1863426990), textBox.Antialias);
			textBox.XAlias.FontAntialiasAlias = GetAliasValue(xmlNode, ExportTo.GetResourceString(null, typeof(BarcodeZintOptions), 4, 1863426988), textBox.XAlias.FontAntialiasAlias);

			textBox.TextAlignFlags = GetStringValue(xmlNode, XmlCustomWriter.LookupString(null, 1181184793, 0), textBox.TextAlignFlags);
			textBox.XAlias.AlignementFlagsAlias = GetAliasValue(xmlNode, XmlCustomWriter.LookupString(null, 1181184799, 6), textBox.XAlias.AlignementFlagsAlias);

			// The size read from the file is in points and is converted here, after all other text
			// properties are read and before the font family is set.
			textBox.FontSize = PointsToPixels(fontSize);

			fontName = GetStringValue(xmlNode, XmlCustomConst.DecodeString(null, 1034390911, 6), fontName);
			textBox.XAlias.FontNameAlias = GetAliasValue(xmlNode, XmlCustomConst.DecodeString(null, 1034390907, 2), textBox.XAlias.FontNameAlias);

			FontFamily fFamily = FindFontFamily(fontName);

			if (fFamily != null)
			{
				textBox.FontFamily = fFamily;
			}
			else
			{
				strError = strError + textBox.Name + SimpleTextToMmConverter.DecodeString(null, 2, 571029736) + fontName + XmlCustomWriter.LookupString(null, 1181184135, 4);
				textBox.FontFamily = new FontFamily(fontName);
			}

			return textBox;
		}

		/// <summary>
		/// Reads the barcode type, value, human-readable text flag and encoding options, then
		/// redraws. A barcode whose value ends up null or empty is reported and returned as null,
		/// so Read drops it.
		/// </summary>
		private IXControl ReadBarcode(XmlNode xmlNode, ref string strError)
		{
			ControlProperties ctrlProperties = canvas.CtrlProperties;

			var xBarcodeBox = new XBarcodeBox(grid, ref ctrlProperties);
			IXControl currentForm = xBarcodeBox;

			ReadCommonProperties(xmlNode, ref currentForm);
			ElementCache.NextSecondIndex(xBarcodeBox.Name);

			xBarcodeBox.BarcodeType = GetIntValue(xmlNode, ExportTo.GetResourceString(null, typeof(RowColumnDefType), 5, 1863426977), xBarcodeBox.BarcodeType);
			xBarcodeBox.XAlias.BarcodeTypeAlias = GetAliasValue(xmlNode, ExportTo.GetResourceString(null, typeof(BarcodeZintOptions), 6, 1863426978), xBarcodeBox.XAlias.BarcodeTypeAlias);

			xBarcodeBox.BarcodeValue = GetStringValue(xmlNode, ExportTo.GetResourceString(null, typeof(AliasName), 8, 1863427001), xBarcodeBox.BarcodeValue);
			xBarcodeBox.XAlias.BarcodeValueAlias = GetAliasValue(xmlNode, ExportTo.GetResourceString(null, typeof(ControlPropertiesType), 6, 1863426999), xBarcodeBox.XAlias.BarcodeValueAlias);

			xBarcodeBox.BarcodeHrtEnabled = GetIntValue(xmlNode, XmlCustomWriter.LookupString(null, 1181184772, 5), xBarcodeBox.BarcodeHrtEnabled);
			xBarcodeBox.XAlias.BarcodeTextAlias = GetAliasValue(xmlNode, XmlCustomWriter.LookupString(null, 1181184768, 1), xBarcodeBox.XAlias.BarcodeTextAlias);

			// A fresh options object is created before reading, so missing option elements fall
			// back to BarcodeZintOptions defaults rather than to any options the control already
			// had.
			xBarcodeBox.BarcodeOptions = new BarcodeZintOptions();

			xBarcodeBox.BarcodeOptions.InputMode = GetIntValue(xmlNode, ExportTo.GetResourceString(null, typeof(IXControl), 6, 1863426909), xBarcodeBox.BarcodeOptions.InputMode);
			xBarcodeBox.XAlias.BarcodeInputModeAlias = GetAliasValue(xmlNode, ExportTo.GetResourceString(null, typeof(BarcodeZintOptions), 5, 1863426910), xBarcodeBox.XAlias.BarcodeInputModeAlias);

			xBarcodeBox.BarcodeOptions.Primary = GetStringValue(xmlNode, XmlCustomConst.DecodeString(null, 1034390880, 3), xBarcodeBox.BarcodeOptions.Primary);
			xBarcodeBox.XAlias.BarcodePrimaryAlias = GetAliasValue(xmlNode, XmlCustomConst.DecodeString(null, 1034390880, 3), xBarcodeBox.XAlias.BarcodePrimaryAlias);

			xBarcodeBox.BarcodeOptions.Option1 = GetIntValue(xmlNode, XmlCustomWriter.LookupString(null, 1181184779, 4), xBarcodeBox.BarcodeOptions.Option1);
			xBarcodeBox.XAlias.BarcodeOption1Alias = GetAliasValue(xmlNode, XmlCustomWriter.LookupString(null, 1181184775, 8), xBarcodeBox.XAlias.BarcodeOption1Alias);

			xBarcodeBox.BarcodeOptions.Option2 = GetIntValue(xmlNode, SimpleTextToMmConverter.DecodeString(null, 1, 571029866), xBarcodeBox.BarcodeOptions.Option2);
			xBarcodeBox.XAlias.BarcodeOption2Alias = GetAliasValue(xmlNode, SimpleTextToMmConverter.DecodeString(null, 0, 571029867), xBarcodeBox.XAlias.BarcodeOption2Alias);

			xBarcodeBox.BarcodeOptions.Option3 = GetIntValue(xmlNode, ExportTo.GetResourceString(null, typeof(PrintSettingsForm), 6, 1863426897), xBarcodeBox.BarcodeOptions.Option3);
			xBarcodeBox.XAlias.BarcodeOption3Alias = GetAliasValue(xmlNode, ExportTo.GetResourceString(null, typeof(BARCODE_INPUT_MODE_LIST), 5, 1863426898), xBarcodeBox.XAlias.BarcodeOption3Alias);

			// Redrawn only after every option is set, so the drawing reflects the complete
			// configuration.
			xBarcodeBox.ReDraw();

			if (string.IsNullOrEmpty(xBarcodeBox.BarcodeValue))
			{
				strError = strError + xBarcodeBox.Name + SimpleTextToMmConverter.DecodeString(null, 3, 571029732);
				xBarcodeBox = null;
			}

			return xBarcodeBox;
		}

		/// <summary>
		/// Returns true only when the root node and grid node exist, the grid node has the expected
		/// type and a name, and ReadGrid succeeds. Failures before the controls are read leave the
		/// grid's children untouched. Messages from the control readers go to InfoStr, and
		/// structural failures go to ErrorStr.
		/// </summary>
		public bool Read()
		{
			bool tmp = false;

			string strError = XmlCustomConst.DecodeString(null, 1034390774, 0);
			string strInfo = XmlCustomConst.DecodeString(null, 1034390771, 5);

			string type, name;

			XmlNode rootNode = xmlDoc.SelectSingleNode(XmlCustomConst.DecodeString(null, 1034390598, 1));

			if (rootNode == null)
			{
				strError = ExportTo.GetResourceString(null, typeof(LayoutNode), 6, 1863426198);
			}
			else
			{
				XmlNode gridNode = rootNode.SelectSingleNode(XmlCustomConst.DecodeString(null, 1034390855, 5));

				if (gridNode == null)
				{
					strError = SimpleTextToMmConverter.DecodeString(null, 6, 571029605);
				}
				else
				{
					GetTypeAndName(gridNode, out type, out name);

					// The type must match exactly and the name must be non-empty; otherwise the
					// grid is not read at all.
					if (type != SimpleTextToMmConverter.DecodeString(null, 1, 571029880) || string.IsNullOrEmpty(name))
					{
						strError = XmlCustomWriter.LookupString(null, 1181184215, 2);
					}
					else if (ReadGrid(gridNode, out strError))
					{
						XmlNodeList controlNodes = gridNode.SelectNodes(ExportTo.GetResourceString(null, typeof(HistoryGroup), 0, 1863427065));

						if (controlNodes != null)
						{
							// Récupère les éléments du XML sur la grille et les met en mémoire
							var listItemRead = new ArrayList();

							foreach (XmlNode controlNode in controlNodes)
							{
								GetTypeAndName(controlNode, out type, out name);

								// Nodes without a type or a name are skipped silently, without any
								// message.
								if (string.IsNullOrEmpty(type) || string.IsNullOrEmpty(name))
									continue;

								// Each control is parsed in its own try block: an exception drops
								// only that control and appends its name to strInfo, and the loop
								// continues.
								try
								{
									IXControl tmpIIControl = null;

									// The readers receive strInfo, so their warnings end up in
									// InfoStr. A type that matches none of the six checks leaves
									// the control null, so it is dropped without a message.
									if (type == XmlCustomWriter.LookupString(null, 1181184785, 0))
										tmpIIControl = ReadImage(controlNode, ref strInfo);
									else if (type == ExportTo.GetResourceString(null, typeof(ProjectFile), 3, 1863426994))
										tmpIIControl = ReadTextBox(controlNode, ref strInfo);
									else if (type == SimpleTextToMmConverter.DecodeString(null, 1, 571029840))
										tmpIIControl = ReadBarcode(controlNode, ref strInfo);
									else if (type == XmlCustomConst.DecodeString(null, 1034390797, 8))
										tmpIIControl = ReadRectangle(controlNode, ref strInfo);
									else if (type == ExportTo.GetResourceString(null, typeof(PropertyModel), 3, 1863426957))
										tmpIIControl = ReadEllipse(controlNode, ref strInfo);
									else if (type == SimpleTextToMmConverter.DecodeString(null, 7, 571029853))
										tmpIIControl = ReadLine(controlNode, ref strInfo);

									if (tmpIIControl != null)
										listItemRead.Add(tmpIIControl);
								}
								catch (Exception)
								{
									strInfo = strInfo + name + ExportTo.GetResourceString(null, typeof(ResizingAdorner), 7, 1863426286);
								}
							}

							// Children are replaced only after the whole list is built, so a
							// control that throws while being read never leaves the grid partly
							// filled.
							while (grid.Children.Count > 0)
								grid.Children.RemoveAt(0);

							foreach (IXControl item in listItemRead)
								grid.Children.Add((UIElement)item);
						}

						tmp = true;
					}
				}
			}

			// Both messages are written on every path, replacing whatever an earlier Read left.
			InfoStr = strInfo;
			ErrorStr = strError;

			return tmp;
		}
	}
}
