#region File Description
//****************************************************************************
// AllEnums.cs
// ~~~~~~~~~~~
// Contains all the enumorators used
// in the software.
//
//****************************************************************************
#endregion

namespace VALBETOR
{
	#region ControlPropertiesType
	/// <summary>
	/// Enumorator for item types
	/// </summary>
	public enum ControlPropertiesType : int
	{	Image = 0,
		/// <summary>
		/// Item kinds 0 to 5 use the same numbers as ItemDragDropType, so a value can be cast
		/// between the two for those kinds.
		/// </summary>
		Text = 1,
		Barcode = 2,
		Rectangle = 3,
		Ellipse = 4,
		Line = 5,
		Grid = 6,
		/// <summary>
		/// Empty is the last entry; new kinds added after it keep the existing numbers stable.
		/// </summary>
		Empty = 7
	}
	#endregion //ControlPropertiesType

	#region EjectRetractType
	/// <summary>
	/// Enumorator for eject or retract types
	/// </summary>
	public enum EjectRetractType : int
	{
		/// <summary>
		/// None is zero, so an unset field of this type means no eject or retract.
		/// </summary>
		None = 0,
		Eject = 1,
		Retract = 2
	}
	#endregion //EjectRetractType

	#region ItemDragDropType
	/// <summary>
	/// Enumorator for drag and drop item types
	/// </summary>
	public enum ItemDragDropType
	{
		/// <summary>
		/// -1 lies outside every item kind and marks a drag that carries no usable item.
		/// </summary>
		ITEM_TYPE_INVALID = -1,
		ITEM_TYPE_IMAGE = 0,
		ITEM_TYPE_TEXT = 1,
		ITEM_TYPE_BARCODE = 2,
		ITEM_TYPE_RECTANGLE = 3,
		ITEM_TYPE_ELLIPSE = 4,
		ITEM_TYPE_LINE = 5,
		/// <summary>
		/// Both this and ControlPropertiesType.Grid use 6, so a cast at 6 gives a different kind in
		/// the other enum.
		/// </summary>
		ITEM_TYPE_RFID = 6,
	}
	#endregion //ItemDragDropType

	#region ---- Grid stuff ----
	/// <summary>
	/// Enumorator for row or column definition type
	/// </summary>
	public enum RowColumnDefType
	{
		ROW = 0,
		COLUMN = 1
	}
	#endregion
}
