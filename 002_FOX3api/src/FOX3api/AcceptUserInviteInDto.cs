 /*
  * Input payload that extends BaseInputDto with one string id of another user.
  */
 namespace FOX3api
{
	public class AcceptUserInviteInDto : BaseInputDto
	{
		public string otherUserId {get;set;}
	}
 }
