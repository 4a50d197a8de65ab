public class UIActionWheel : UIComponent
{
	// The content index that the wheel's first item shows.
	public int StartIndex { get; set; }
}
