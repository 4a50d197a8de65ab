/// <summary>
/// Slideshows; the lower-cased name ends the slideshow image path.
/// </summary>
public enum SlideShowTag
{
	BARCODE_SCANNER
}
