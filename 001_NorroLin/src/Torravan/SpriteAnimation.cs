/*
 * Cycles a UISprite through a list of sprite names, moving one frame each time the accumulated
 * time passes interval and carrying the remainder over. Init must run after Awake; without
 * looping, IsFinish turns true when the animation wraps back to frame 0.
 */
using UnityEngine;

namespace Torravan {
public class SpriteAnimation : MonoBehaviour {

	private string[] spr_name;
	public float interval;
	private float timer;
	private UISprite spr;
	private int cnt;
	private bool isLoop;
	private bool isFinish;

	public virtual void Awake() {
		spr = gameObject.GetComponent<UISprite>();
	}

	public void Init(string[] spr_name, float interval, bool isLoop = true) {
		spr.spriteName = spr_name[0];
		this.spr_name = spr_name;
		this.interval = interval;

		this.isLoop = isLoop;

		timer = 0f;
		cnt = 0;
	}
	
	public virtual void Start () {
	}
	
	public virtual void Update () {
		timer += Time.deltaTime;
		
		if(timer >= interval) {
			timer -= interval;
			
			cnt++;
			if(cnt >= spr_name.Length) {
				cnt = 0;
				
				if(!isLoop)
					isFinish = true;
			}
			spr.spriteName = spr_name[cnt];
		}
	}
	
	public bool IsFinish() {
		return isFinish;
	}
}

}
