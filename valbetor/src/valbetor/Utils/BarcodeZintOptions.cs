/*
 * Holds five barcode settings (an input mode, a primary string and three integer options) as one
 * value object. Instances are built with defaults, from explicit values or by copying another
 * instance, and equality compares all five fields.
 */
namespace VALBETOR.Utils
{
	public class BarcodeZintOptions
	{
		/// <summary>
		/// Default value given to each of Option1 to Option3 by the parameterless constructor.
		/// </summary>
		public const int BARCODE_OPTION_INVALID = 0x5A5A5A5A;
		private int i_Option1;
		private int i_Option2;
		private int i_Option3;
		private int i_InputMode;
		private string i_Primary;

		public int Option1
		{
			get
			{
				return i_Option1;
			}
			set
			{
				i_Option1 = value;
			}
		}

		public int Option2
		{
			get
			{
				return i_Option2;
			}
			set
			{
				i_Option2 = value;
			}
		}

		public int Option3
		{
			get
			{
				return i_Option3;
			}
			set
			{
				i_Option3 = value;
			}
		}

		public int InputMode
		{
			get
			{
				return i_InputMode;
			}
			set
			{
				i_InputMode = value;
			}
		}

		public string Primary
		{
			get
			{
				return i_Primary;
			}
			set
			{
				i_Primary = value;
			}
		}

		public BarcodeZintOptions(int inputmode, string primary, int option1, int option2, int option3)
		{
			InputMode = inputmode;
			Primary = primary;
			Option1 = option1;
			Option2 = option2;
			Option3 = option3;
		}

		public BarcodeZintOptions()
		{
			InputMode = 1;
			// This is the four-letter string "NULL", not a null reference.
			Primary = "NULL";
			Option1 = BARCODE_OPTION_INVALID;
			Option2 = BARCODE_OPTION_INVALID;
			Option3 = BARCODE_OPTION_INVALID;
		}

		public BarcodeZintOptions(BarcodeZintOptions options)
		{
			InputMode = options.InputMode;
			Primary = options.Primary;
			Option1 = options.Option1;
			Option2 = options.Option2;
			Option3 = options.Option3;
		}

		/// <summary>
		/// Compares the integer fields first and Primary last, using ordinal string equality; any
		/// single difference returns false.
		/// </summary>
		private bool CompareFields(BarcodeZintOptions cls_obj)
		{
			if (Option1 != cls_obj.Option1)
				return false;
			if (Option2 != cls_obj.Option2)
				return false;
			if (Option3 != cls_obj.Option3)
				return false;
			if (InputMode != cls_obj.InputMode)
				return false;
			return Primary == cls_obj.Primary;
		}

		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;
			BarcodeZintOptions p = obj as BarcodeZintOptions;
			if (p == null)
				return false;
			return CompareFields(p);
		}

		public override int GetHashCode()
		{
			// Uses exactly the fields that CompareFields checks, so equal instances get equal
			// hashes. With XOR, equal values cancel out: Option1 = Option2 = 7 gives 7 ^ 7 = 0.
			return Option1 ^ Option2 ^ Option3 ^ InputMode ^ Primary.GetHashCode();
		}

		public bool Equals(BarcodeZintOptions cls_obj)
		{
			if (cls_obj == null)
				return false;
			return CompareFields(cls_obj);
		}

		public BarcodeZintOptions ShallowCopy()
		{
			// Copies all five fields. The Primary string is shared, but strings are immutable, so
			// the copy stays independent.
			return (BarcodeZintOptions)this.MemberwiseClone();
		}
	}
}
