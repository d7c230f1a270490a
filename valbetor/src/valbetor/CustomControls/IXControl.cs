namespace VALBETOR.CustomControls
{
	#region IXControl
	/// <summary>
	/// Interface for X controls
	/// </summary>
	public interface IXControl
	{
		/// <summary>
		/// Binded control properties to this control
		/// </summary>
		ControlProperties CtrlProperties { get; set; }

		/// <summary>
		/// Deselect this control
		/// </summary>
		void Deselect();
		/// <summary>
		/// Select this control
		/// </summary>
		void Select();
		/// <summary>
		/// Check if this control is selected
		/// </summary>
		/// <returns></returns>
		bool IsSelected();
		/// <summary>
		/// Select this control, deselect the others
		/// </summary>
		void SelectThisDeselectOthers();

		/// <summary>
		/// Show the control's context menu if any
		/// </summary>
		void ContextMenuCreate();

		/// <summary>
		/// Control is hidden or not
		/// </summary>
		int Hidden { get; set; }
		/// <summary>
		/// Row index which this control resides in
		/// </summary>
		int Row { get; set; }
		/// <summary>
		/// Column index which this control resides in
		/// </summary>
		int Column { get; set; }
		/// <summary>
		/// Number of rows the control fills
		/// </summary>
		int RowSpan { get; set; }
		/// <summary>
		/// Number of columns the control fills
		/// </summary>
		int ColumnSpan { get; set; }
		/// <summary>
		/// Control's rotation angle
		/// </summary>
		int Rotation { get; set; }
		/// <summary>
		/// Alias Name
		/// </summary>
		VALBETOR.CustomControls.AliasName XAlias { get; set; }
		/// <summary>
		/// Ui rotation for the control
		/// </summary>
		int UIRotation { get; set; }
		/// <summary>
		/// Has no summary; the name is the only guide to its meaning.
		/// </summary>
		bool AutoHeight { get; set; }
		/// <summary>
		/// Position and size info fo the control
		/// </summary>
		VALBETOR.Utils.PositioningInfo Position { get; set; }
		/// <summary>
		/// Saved position is used to store the control's
		/// position information at a moment and restore later.
		/// e.g. used when the control is transfered between
		/// groups
		/// </summary>
		VALBETOR.Utils.PositioningInfo SavedPosition { get; set; }
	}
	#endregion //IXControl
}
