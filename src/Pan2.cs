/*
 * A simpler launcher that fires its hook with a drag instead of a tap. OnPress clears the drag
 * total, OnDrag fires once per press after the drag passes a threshold, and Update moves the hook
 * out to a fixed range of 2000 and back at one speed. AddScore adds points without any effects.
 */
using UnityEngine;

public class Pan2 : MonoBehaviour {
	
	
	private bool isDraged;
	
	public float upLimit;
	public float downLimit;
	
	//鱼钩
	private GameObject gou;
	
	private bool isForward;
	private bool isBack;
	
	
	private float moveDis;
	
	//分数
	private GameObject scoreL;
	private int score;
	
	private float gouSpeed=2000f;
	
	private float speedScale=0.0009765625f;
	private Vector2 moveDe=new Vector2(0,0);
	private float gouRange=2000f;
	
	void Start()
	{
		gou=transform.FindChild("gou").gameObject;
		scoreL=transform.FindChild("ScoreL").gameObject;
	}
	
	void Update()
	{
		if(isForward)
		{
			gou.transform.Translate(speedScale*gouSpeed*Time.deltaTime,0,0);
			if(Vector3.Distance(gou.transform.localPosition,new Vector3(0,0,0))>gouRange)
			{
				BackWard();
			}
		}
		
		if(isBack)
		{
			gou.transform.Translate(-1*speedScale*gouSpeed*Time.deltaTime,0,0);
			// The hook returns to the origin here and stops within 200 units of it, more than one
			// frame's step, as Pan does.
			if(Vector3.Distance(gou.transform.localPosition,new Vector3(0,0,0))<200)
			{
				Stop();
			}
		}
		
	}
	
	void OnPress(bool isDown)
	{
		if(isDown)
		{
			isDraged=false;
			moveDis=0;
			moveDe.x=0;
			moveDe.y=0;
		}
	}
	
	void OnDrag(Vector2 delta)
	{
		moveDe+=delta;
		moveDis=moveDe.magnitude;
		
		// The threshold scales with screen height, for example 37.5 pixels at 1536 high. The angle
		// uses only the latest delta, not the total, and isDraged blocks further shots until the
		// next press, even when the angle was out of range.
		if(moveDis>50f*Screen.height/2048 && !isDraged)
		{
			
			float angle=Mathf.Atan2(delta.y,delta.x);
			
			angle=angle*180/Mathf.PI;
			
			if(angle<0)angle=360+angle;
			
			GameObject.Find("aLabel").GetComponent<UILabel>().text=((int)angle).ToString();
			
			if(angle<upLimit&&angle>downLimit)
			{
				gou.transform.localPosition=new Vector3(0,0,0);
				gou.transform.localEulerAngles=new Vector3(0,0,angle);
				Forward();
			}
			
			isDraged=true;
			
			moveDis=0;
			moveDe.x=0;
			moveDe.y=0;
		}
	}
	
	void Forward()
	{
		isForward=true;
		isBack=false;
	}
	
	void BackWard()
	{
		isForward=false;
		isBack=true;
	}
	
	void Stop()
	{
		isForward=false;
		isBack=false;
	}
	
	void AddScore(float s)
	{
		score+=(int)s;
		scoreL.GetComponent<UILabel>().text=score.ToString();
	}
}
