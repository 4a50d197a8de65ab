/// <summary>
/// Gives the camera controller, added to the UI object on first use.
/// </summary>
public class UI : Singleton<UI>
{
	private CameraController m_CameraController;

	public CameraController CameraController
	{
		get { return m_CameraController ?? (m_CameraController = gameObject.GetOrAddComponent<CameraController>()); }
	}
}
