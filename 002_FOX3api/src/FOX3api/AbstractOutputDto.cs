 /*
  * Declares an empty abstract subclass of BaseDto that adds no members of its own.
  */
 namespace FOX3api
{
	public abstract class AbstractOutputDto : BaseDto
	{
	}
 }
