namespace FOX3api
{
	/// <summary>
	/// Field of user information.
	/// </summary>
	public class UserInfoField : IInfoField
	{
		public UserInfoField()
		{
		}
	}
}
