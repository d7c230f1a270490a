/*
 * Holds a text layout setting as a horizontal and a vertical alignment index plus six on/off
 * flags, and converts it among three forms: these properties, a packed integer bit mask, and the
 * settings of a WPF TextBox. fromInt decodes a mask into the properties and toInt encodes them
 * back. fromTextBox reads a TextBox and toTextBox writes one. Only the two alignments, single-line
 * and word wrap pass through the TextBox; the other four flags are neither read nor written there.
 */
namespace ControlPropertiesTool{
using System.Windows;
using System.Windows.Controls;


	public partial class AlignFlags{
		/// <summary>
		/// HAlign holds 0 to 3 and VAlign holds 0 to 2; the two sets share values, so a bare number
		/// does not show which axis it belongs to.
		/// </summary>
		private const int AlignFlagsHorzLeft		= 0;
		private const int AlignFlagsHorzRight		= 1;
		private const int AlignFlagsHorzCenter		= 2;
		private const int AlignFlagsHorzJustify		= 3;
		private const int AlignFlagsVertTop			= 0;
		private const int AlignFlagsVertBottom		= 1;
		private const int AlignFlagsVertCenter		= 2;

		/// <summary>
		/// Each Draw constant is a distinct bit, so toInt can OR several into one int and fromInt
		/// can test each one on its own.
		/// </summary>
		private const int DrawHorzLeft				= 1;
		private const int DrawHorzRight				= 2;
		private const int DrawHorzCenter			= 4;
		private const int DrawHorzJustify			= 8;
		private const int DrawVertTop				= 32;
		private const int DrawVertBottom			= 64;
		private const int DrawVertCenter			= 128;
		private const int DrawSingleLine			= 256;
		private const int DrawDontClip				= 512;
		private const int DrawExpandTabs			= 1024;
		private const int DrawShowMnemonic			= 2048;
		private const int DrawWordWrap				= 4096;
		private const int DrawIncludeTrailingSpaces	= 134217728;

		private int hAlign;
		private int vAlign;
		private bool textSingleLine;
		private bool textDontClip;
		private bool textExpandTabs;
		private bool textShowMnemonic;
		private bool textWordWrap;
		private bool textIncludeTrailingSpaces;
		/// <summary>
		/// No range check: a value outside 0 to 3 makes toInt set no horizontal bit and makes
		/// toTextBox leave TextAlignment unchanged.
		/// </summary>
		public virtual int HAlign
		{
			get
			{
				return hAlign;
			}

			set
			{
				hAlign = value;
			}

		}
		public virtual int VAlign
		{
			get
			{
				return vAlign;
			}

			set
			{
				vAlign = value;
			}

		}
		public virtual bool TextSingleLine
		{
			get
			{
				return textSingleLine;
			}

			set
			{
				textSingleLine = value;
			}

		}
		public virtual bool TextDontClip
		{
			get
			{
				return textDontClip;
			}

			set
			{
				textDontClip = value;
			}

		}
		public virtual bool TextExpandTabs
		{
			get
			{
				return textExpandTabs;
			}

			set
			{
				textExpandTabs = value;
			}

		}
		public virtual bool TextShowMnemonic
		{
			get
			{
				return textShowMnemonic;
			}

			set
			{
				textShowMnemonic = value;
			}

		}
		public virtual bool TextWordWrap
		{
			get
			{
				return textWordWrap;
			}

			set
			{
				textWordWrap = value;
			}

		}
		public virtual bool TextIncludeTrailingSpaces
		{
			get
			{
				return textIncludeTrailingSpaces;
			}

			set
			{
				textIncludeTrailingSpaces = value;
			}

		}

		/// <summary>
		/// With these defaults toInt returns DrawHorzLeft | DrawVertTop = 1 + 32 = 33.
		/// </summary>
		public AlignFlags()
		{
			HAlign			= 0;
			VAlign			= 0;
			TextSingleLine	= false;
			TextDontClip		=	false;
			TextExpandTabs		=	false;
			TextShowMnemonic	=	false;
			TextWordWrap		=	false;
			TextIncludeTrailingSpaces = false;
		}

		public void fromInt(int val)
		{
			// Left is the fallback when no horizontal bit is set, and the first match wins, so val
			// = 6 (Right and Center bits) gives HAlign = Right.
			HAlign = AlignFlagsHorzLeft;
			if((val & DrawHorzLeft) != 0)
			{
				HAlign = AlignFlagsHorzLeft;
			}
			else if((val & DrawHorzRight) != 0)
			{
				HAlign = AlignFlagsHorzRight;
			}
			else if((val & DrawHorzCenter) != 0)
			{
				HAlign = AlignFlagsHorzCenter;
			}
			else if((val & DrawHorzJustify) != 0)
			{
				HAlign = AlignFlagsHorzJustify;
			}

			// Top is the fallback in the same way, so fromInt(33) gives left, top and every flag
			// false, matching a fresh instance.
			VAlign = AlignFlagsVertTop;
			if((val & DrawVertTop) != 0)
			{
				VAlign = AlignFlagsVertTop;
			}
			else if((val & DrawVertBottom) != 0)
			{
				VAlign = AlignFlagsVertBottom;
			}
			else if((val & DrawVertCenter) != 0)
			{
				VAlign = AlignFlagsVertCenter;
			}

			// Every flag is assigned on both branches, so each call overwrites all eight
			// properties whatever they held before.
			if((val & DrawSingleLine) != 0)
			{
				TextSingleLine = true;
			}
			else
			{
				TextSingleLine = false;
			}

			if((val & DrawDontClip) != 0)
			{
				TextDontClip = true;
			}
			else
			{
				TextDontClip = false;
			}

			if((val & DrawExpandTabs) != 0)
			{
				TextExpandTabs = true;
			}
			else
			{
				TextExpandTabs = false;
			}

			if((val & DrawShowMnemonic	) != 0)
			{
				TextShowMnemonic = true;
			}
			else
			{
				TextShowMnemonic = false;
			}

			if((val & DrawWordWrap) != 0)
			{
				TextWordWrap = true;
			}
			else
			{
				TextWordWrap = false;
			}

			if((val & DrawIncludeTrailingSpaces) != 0)
			{
				TextIncludeTrailingSpaces = true;
			}
			else
			{
				TextIncludeTrailingSpaces = false;
			}
		}

		public int toInt()
		{
			// For in-range alignments exactly one horizontal and one vertical bit are set; for
			// example center, bottom and word wrap give 4 + 64 + 4096 = 4164.
			int val = 0;

			if(HAlign == AlignFlagsHorzLeft)
			{
				val |= DrawHorzLeft;
			}

			if(HAlign == AlignFlagsHorzRight)
			{
				val |= DrawHorzRight;
			}

			if(HAlign == AlignFlagsHorzCenter)
			{
				val |= DrawHorzCenter;
			}

			if(HAlign == AlignFlagsHorzJustify)
			{
				val |= DrawHorzJustify;
			}

			if(VAlign == AlignFlagsVertTop)
			{
				val |= DrawVertTop;
			}

			if(VAlign == AlignFlagsVertBottom)
			{
				val |= DrawVertBottom;
			}

			if(VAlign == AlignFlagsVertCenter)
			{
				val |= DrawVertCenter;
			}

			if(TextSingleLine == true)
			{
				val |= DrawSingleLine;
			}

			if(TextDontClip == true)
			{
				val |= DrawDontClip;
			}

			if(TextExpandTabs == true)
			{
				val |= DrawExpandTabs;
			}

			if(TextShowMnemonic == true)
			{
				val |= DrawShowMnemonic;
			}

			if(TextWordWrap == true)
			{
				val |= DrawWordWrap;
			}

			if(TextIncludeTrailingSpaces == true)
			{
				val |= DrawIncludeTrailingSpaces;
			}

			return val;
		}

		/// <summary>
		/// TextDontClip, TextExpandTabs, TextShowMnemonic and TextIncludeTrailingSpaces are not
		/// touched and keep their previous values.
		/// </summary>
		public void fromTextBox(TextBox txt)
		{
			// Left is kept if TextAlignment matches none of the four checks below.
			HAlign = AlignFlagsHorzLeft;
			if(txt.TextAlignment == TextAlignment.Left)
			{
				HAlign = AlignFlagsHorzLeft;
			}

			if(txt.TextAlignment == TextAlignment.Right)
			{
				HAlign = AlignFlagsHorzRight;
			}

			if(txt.TextAlignment == TextAlignment.Center)
			{
				HAlign = AlignFlagsHorzCenter;
			}

			if(txt.TextAlignment == TextAlignment.Justify)
			{
				HAlign = AlignFlagsHorzJustify;
			}

			VAlign = AlignFlagsVertTop;
			if(txt.VerticalContentAlignment == VerticalAlignment.Top)
			{
				VAlign = AlignFlagsVertTop;
			}

			if(txt.VerticalContentAlignment == VerticalAlignment.Bottom)
			{
				VAlign = AlignFlagsVertBottom;
			}

			if(txt.VerticalContentAlignment == VerticalAlignment.Center)
			{
				VAlign = AlignFlagsVertCenter;
			}

			// A TextBox that does not accept Return is read as single-line.
			if(txt.AcceptsReturn == false)
			{
				TextSingleLine = true;
			}
			else
			{
				TextSingleLine = false;
			}

			// Every wrapping mode other than NoWrap counts as word wrap.
			if(txt.TextWrapping == TextWrapping.NoWrap)
			{
				TextWordWrap = false;
			}
			else
			{
				TextWordWrap = true;
			}

		}

		/// <summary>
		/// Out-of-range HAlign or VAlign values write no alignment property, so the TextBox keeps
		/// its current one.
		/// </summary>
		public void toTextBox(ref TextBox txt)
		{
			if(HAlign == AlignFlagsHorzLeft)
			{
				txt.TextAlignment = TextAlignment.Left;
			}

			if(HAlign == AlignFlagsHorzRight)
			{
				txt.TextAlignment = TextAlignment.Right;
			}

			if(HAlign == AlignFlagsHorzCenter)
			{
				txt.TextAlignment = TextAlignment.Center;
			}

			if(HAlign == AlignFlagsHorzJustify)
			{
				txt.TextAlignment = TextAlignment.Justify;
			}

			if(VAlign == AlignFlagsVertTop)
			{
				txt.VerticalContentAlignment = VerticalAlignment.Top;
			}

			if(VAlign == AlignFlagsVertBottom)
			{
				txt.VerticalContentAlignment = VerticalAlignment.Bottom;
			}

			if(VAlign == AlignFlagsVertCenter)
			{
				txt.VerticalContentAlignment = VerticalAlignment.Center;
			}

			if(TextSingleLine == true)
			{
				txt.AcceptsReturn = false;
			}
			else
			{
				txt.AcceptsReturn = true;
			}

			// Word wrap is always written as WrapWithOverflow, so a TextBox set to
			// TextWrapping.Wrap comes back as WrapWithOverflow after fromTextBox and then
			// toTextBox.
			if(TextWordWrap == true)
				txt.TextWrapping = TextWrapping.WrapWithOverflow;
			else
				txt.TextWrapping = TextWrapping.NoWrap;
		}

	}
}
