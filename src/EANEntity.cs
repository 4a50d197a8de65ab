using UnityEngine;

// A product that the barcode scanner knows.
public class EANEntity
{
	public string Name { get; set; }

	public Sprite Icon { get; set; }

	public bool IsFairBio { get; set; }

	public void CopyFrom(EANEntity other)
	{
		Name = other.Name;
		Icon = other.Icon;
		IsFairBio = other.IsFairBio;
	}
}
