/*
 * Plays DOTween tweens on this object's own transform when it wakes: a local move, a local
 * rotation and a scale, each switched on by its Use_ flag and shaped by its own duration, loop
 * type, ease and delay. Only the move tween has a completion callback, so its end drives Kill,
 * which stops all three and tells the UI_GUI found on Finish to play its sound.
 */
using UnityEngine;
using DG.Tweening; 

public class UI_Dotween_position : MonoBehaviour {
	[Space(10)]
	public bool Use_Transform;
	public bool Use_Rotation;
	public bool Use_Scale;
	private UI_GUI UI_GUI;
	
	public GameObject Finish;
	
	[Space(10)]
	[Header("Transform")]
	
	public Vector3 Position;
	public float Time_Transform;
	public LoopType LoopTypetransform = LoopType.Yoyo;
	public bool Loop_Transform; 
	public Ease EaseTransform = Ease.InOutCubic;
	public float DelayTransform ; 
	private Tween myT;
	private int loop_t;
	
	[Space(10)]
	[Header("Rotate")]

	public Vector3 Rotate;
	public float Time_Rotation;
	public LoopType LoopTyperotate = LoopType.Incremental;
	public bool Loop_Rotation;
	public Ease EaseRotation = Ease.Linear;
	public float DelayRotation;
	private int loop_r;
	private Tween myR;

	[Header("Scale")]
	[Space(10)]
	
	public Vector3 Scale;
	public float Time_Scale;
	public LoopType LoopTypescale = LoopType.Yoyo;
	public bool Loop_Scale;
	public Ease EaseScale = Ease.InOutCubic;
	public float DelayScale;
	private int loop_s;
	private Tween myS;

	void Awake()
	{
		if(Use_Transform)
		{
			Transform();
		}
		if(Use_Rotation)
		{
			Rotation();
		}
		if(Use_Scale)
		{
			Scalee();
		}

		UI_GUI  = Finish.GetComponent<UI_GUI>();
	}

	void Transform ()
	{
		// -1 tells DOTween to repeat without end; a tween looped that way never completes, so Kill
		// is never reached from it.
		if(Loop_Transform) loop_t = -1;
		else loop_t = 0 ;
		
		print("kupa");
		myT = transform.DOLocalMove(Position,Time_Transform,false).SetLoops(loop_t,LoopTypetransform).SetEase(EaseTransform).SetDelay(DelayTransform).OnComplete(Kill) ;
		myT.Play();
	}
	
	void Rotation ()
	{ 
		if(Loop_Rotation) loop_r = -1;
		else loop_r = 0 ;
		
		myR = transform.DOLocalRotate(Rotate,Time_Rotation,RotateMode.Fast).SetLoops(loop_r,LoopTyperotate).SetEase(EaseRotation).SetDelay(DelayRotation);
	}
	
	void Scalee ()
	{
		if(Loop_Scale) loop_s = -1;
		else loop_s = 0 ;
		
		myS = transform.DOScale(Scale,Time_Scale).SetLoops(loop_s,LoopTypescale).SetEase(EaseScale).SetDelay(DelayScale);
	}

	/// <summary>
	/// Runs as the move tween's OnComplete; being public, it can also be called directly.
	/// </summary>
	public 	void Kill ()
	{  
		myT.Kill();
		myR.Kill(); 
		myS.Kill();

		UI_GUI.Finish();

	}
}
