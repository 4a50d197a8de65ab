/// <summary>
/// Names the canvas a UI component is initialised on; SCREEN is the only one.
/// </summary>
public enum CanvasTag
{
	SCREEN
}
