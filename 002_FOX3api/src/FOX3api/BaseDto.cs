 /*
  * Empty abstract root type from which both BaseInputDto and AbstractOutputDto derive.
  */
 namespace FOX3api
{
	public abstract class BaseDto
	{
	}
 }
