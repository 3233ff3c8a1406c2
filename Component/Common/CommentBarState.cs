namespace vallerix.AA3_0.Component.Common
{
	/// <summary>
	/// Visible state of CommentBar
	/// </summary>
	public enum CommentBarState
	{
		/// <summary>
		/// Later members take 1 to 6 implicitly; inserting one renumbers those after it.
		/// </summary>
		Normal = 0,
		NewComment,
		DragLeftGrip,
		DragRightGrip,
		ReleaseLeftGrip,
		ReleaseRightGrip,
		SelectItem
	}
}
