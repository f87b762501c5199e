using UnityEngine;
using SWS;

public class PathInputDemo : MonoBehaviour {

	private minimalMove move;
	private Animator animator;
	public float speedMultiplier=10.0f;
	public float progress;
	
	void Start()
	{
		// store the Animator component
		animator = GetComponent <Animator>();
		// get the movement component and tell it to run
		move = GetComponent <minimalMove>();
		move.StartMove();
		
		// instantly pause it, so only the playerInput is possible to move the object
		move.Pause();
		
		// initial progress is equal to the start point
		progress = 0;
	}
	
	/// <summary>
	/// Progress is a 0 to 1 fraction of the path, driven only by the arrow keys while the tween
	/// stays paused.
	/// </summary>
	void Update()
	{
		// get an usable speed value  // 获得一个可用的速度值
		float playerSpeed = speedMultiplier / 100;
		
		// get input    // 获取输入
		if (Input.GetKey("right"))
		{
			// increase progress     // 增加进度
			progress += Time.deltaTime * playerSpeed;
			
			// for the end at path's last node - or use tween.SetLoops(-1) at start to use this with endless loops
			// 对于路径的最后一个节点的结尾 - 或在开始时使用tween.SetLoops(-1)与无尽的循环一起使用
			progress = Mathf.Clamp01(progress);
			
			// apply progress to position   // 将进度应用到位置
			transform.position = move.tween.GetPointOnPath(progress);
			
			// if the object is 3D oriented, it needs to look ahead 
			// 如果对象是3D定向的，它需要向前看
			if (move.orientToPath == minimalMove.OrientToPathType.to3D)
			{
				// lookahead will cause exceptions at values lower than 0.01
				// 将在低于0.01的值时引发异常
				float move_lookahead = move.lookAhead > 0.01f ? move.lookAhead : 0.01f;
				transform.LookAt(move.tween.GetPointOnPath(Mathf.Clamp01(progress+move_lookahead)));
			}
		}
		
		// same as above, but with decreasing to move the other way
		// 与上面相同，但是随着方向的改变以另一种方式移动
		if (Input.GetKey("left"))
		{
			// With both keys held the two steps cancel, but this block runs last, so the object
			// ends facing backward.
			progress -= Time.deltaTime * playerSpeed;
			progress = Mathf.Clamp01(progress);
			transform.position = move.tween.GetPointOnPath(progress);
			if (move.orientToPath == minimalMove.OrientToPathType.to3D)
			{
				float move_lookahead = move.lookAhead > 0.01f ? move.lookAhead : 0.01f;
				move_lookahead = -move_lookahead; // keep the sign!                // 保持标志！
				transform.LookAt(move.tween.GetPointOnPath(Mathf.Clamp01(progress+move_lookahead)));
			}
		}
		
		// set animation values
		// 设置动画值
		if ((Input.GetKey("right") || Input.GetKey("left")) && progress != 0 && progress != 1){
			// Sends the mover's own speed value, not anything derived from speedMultiplier.
			animator.SetFloat("Speed", move.speed);
		} else {
			animator.SetFloat("Speed", 0);
		}
	}
}
