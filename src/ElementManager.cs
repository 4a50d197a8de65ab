public class ElementManager : Singleton<ElementManager>
{
	public delegate void OnConstructionModeListener(Element element, bool enabled);
	public event OnConstructionModeListener OnConstructionModeEvent;

	// The element that is lifted to be moved, if any.
	public Element ConstructionElement { get; private set; }

	public T[] GetElements<T>() where T : Element
	{
		return FindObjectsOfType<T>();
	}

	// Lifts the element to move it (enabled), or puts it down.
	public void SetConstructionMode(Element element, bool enabled)
	{
		ConstructionElement = enabled ? element : null;

		if (OnConstructionModeEvent != null)
			OnConstructionModeEvent(element, enabled);
	}
}
