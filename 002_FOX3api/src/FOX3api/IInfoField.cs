namespace FOX3api
{
	/// <summary>
	/// Field type of a persisted object (the type argument of AbstractDbObject).
	/// </summary>
	public interface IInfoField
	{
	}
}
