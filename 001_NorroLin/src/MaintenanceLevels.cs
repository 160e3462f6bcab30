/// <summary>
/// Option flags for requests by the maintenance levels they take part in; ALL sets no flag, so the
/// request behaves as a plain one (spinner shown, errors handled).
/// </summary>
public static class MaintenanceLevels
{
	public const int ALL = 0;
}
