public class Selector : Singleton<Selector>
{
	// Puts down the element that is lifted.
	public void Clear(bool animated)
	{
		ElementManager elementManager = ElementManager.GetInstance();

		if (elementManager.ConstructionElement != null)
			elementManager.SetConstructionMode(elementManager.ConstructionElement, false);
	}
}
