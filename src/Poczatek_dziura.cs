/*
 * Keeps this object centred on the Astro transform in x and y while a DOTween scale tween runs,
 * then kills the tween and deactivates the object once delay plus duration have elapsed.
 */
using UnityEngine;
using DG.Tweening;

public class Poczatek_dziura : MonoBehaviour {
	Transform Astro;
	Transform mytransform;  //Camera position

    public Vector3 Scale;
    public float Time_Scale;
	public float DelayScale;
	public Ease EaseScale = Ease.InOutCubic;
	Tween myS;
	float timer = 0;
	GameObject UI;
    // Use this for initialization
	void Awake(){
		UI = GameObject.Find("UI GUI");
	}
    
    void Start(){
        
        Astro = Astro_m.Astro_T;
		mytransform = transform;
		myS = transform.DOScale(Scale, Time_Scale).SetEase(EaseScale).SetDelay(DelayScale);
    }

    void LateUpdate()
    {
        
       
        float targetX = Astro.position.x;
        float targetY = Astro.position.y;
        Vector3 camPos = mytransform.position;
        camPos.x = targetX;
		camPos.y = targetY;
        mytransform.position = camPos;  //Setting the position of the camera
		timer +=Time.deltaTime;
        // Example: Time_Scale 3 and DelayScale 1 end at timer 4, and the UI alpha tween is enabled
        // from timer 2.2 onward.
        if(timer >=Time_Scale+DelayScale){
        	myS.Kill();
			gameObject.active = false;
		}
        if(timer >=Time_Scale+DelayScale-1.8f)
			UI.GetComponent<TweenAlpha>().enabled = true;
        
    }
}
