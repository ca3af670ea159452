using System;
using UnityEngine;

/// <summary>
/// Moves its object in from OffScreen to where the scene put it, and back out.
/// </summary>
public class Swipe : MonoBehaviour
{
	public enum SwipeState { INCOMING, OUTGOING }

	public Action<Swipe> OnInTransition;
	public Action<Swipe> OnStartOutTransition;
	public Action<Swipe> OnOutTransition;

	public Vector3 OffScreen = new Vector3(0, 12, 0);
	public float IncomingMoveSpeed = 4f;
	public float OutgoingMoveSpeed = 4f;

	private SwipeState State = SwipeState.INCOMING;
	private bool Moving = true;
	private Vector3 Home;
	// 0 is out, 1 is in.
	private float Progress = 0;

	public SwipeState SwipesState
	{
		get { return State; }
		set
		{
			State = value;
			Moving = true;
			if (value == SwipeState.OUTGOING && OnStartOutTransition != null)
				OnStartOutTransition(this);
		}
	}

	void Start ()
	{
		Home = transform.localPosition;
		Show(Progress);
	}

	void Update ()
	{
		if (!Moving)
			return;

		bool incoming = State == SwipeState.INCOMING;
		float target = incoming ? 1 : 0;
		Progress = Interpolation.LinearMoveTowards(Progress, target, incoming ? IncomingMoveSpeed : OutgoingMoveSpeed);
		Show(Progress);

		if (Progress == target)
		{
			Moving = false;
			Action<Swipe> done = incoming ? OnInTransition : OnOutTransition;
			if (done != null)
				done(this);
		}
	}

	protected virtual void Show (float progress)
	{
		transform.localPosition = Interpolation.LinearInterpolate(Home + OffScreen, Home, progress);
	}
}
