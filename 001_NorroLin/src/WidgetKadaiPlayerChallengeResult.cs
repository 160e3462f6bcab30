using UnityEngine;

/// <summary>
/// Kadai plate of the challenge training result. When the kadai is mastered, StartMaster turns its
/// icon to the achieved form and shows the master mark; IsEnd reports when that is over.
/// </summary>
public class WidgetKadaiPlayerChallengeResult : WidgetKadaiPlayerBase
{
	public new class InitParam : WidgetKadaiPlayerBase.InitParam
	{
		public bool isDispMaster;
		public bool isMaster;
	}

	private const float MASTER_TIME = 1.0f;
	private const string MASTER_MARK = "Master";

	private InitParam initParam;
	private bool isStarted = false;
	private float masterTime = 0f;

	public new void Setup(InitParam _initParam)
	{
		base.Setup(_initParam);
		initParam = _initParam;
		isStarted = false;
		masterTime = 0f;
		SetMasterMark(false);
	}

	public void StartMaster()
	{
		isStarted = true;
		if (initParam == null || !initParam.isDispMaster || !initParam.isMaster)
		{
			masterTime = 0f;
			return;
		}
		masterTime = MASTER_TIME;
		if (kadaiItem != null)
		{
			kadaiItem.AchievedIcon();
		}
		SetMasterMark(true);
	}

	public bool IsEnd()
	{
		return isStarted && masterTime <= 0f;
	}

	public override void Update()
	{
		base.Update();
		if (isStarted && masterTime > 0f)
		{
			masterTime -= Time.deltaTime;
		}
	}

	private void SetMasterMark(bool active)
	{
		Transform mark = transform.FindChild(MASTER_MARK);
		if (mark != null)
		{
			mark.gameObject.SetActive(active);
		}
	}
}
