/// <summary>
/// Camera definitions
/// </summary>
public class CameraDef {

	/// <summary>
	/// Camera depth values
	/// </summary>
	public enum Depth
	{
		/// <summary>
		/// Higher depth renders later, so the 3D transition draws above both UI cameras.
		/// </summary>
		UIRootCameraBG = 0,
		UIRootCamera = 10,
		Transition3D = 20,
	}
}
