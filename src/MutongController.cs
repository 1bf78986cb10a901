using UnityEngine;
using DG.Tweening;

/// <summary>
/// A barrel of map 53: it rolls in to _target, lets out an enemy there and goes.
/// </summary>
public class MutongController : MonoBehaviour
{
	public SpawnController _controller;
	public Vector3 _target;

	void Start () {
		// Rolls at 3 units a second whatever the distance. For example, from x 8 to -3 takes about
		// 3.7 s.
		float _time = Vector3.Distance (transform.position, _target) / 3.0f;
		transform.DOMove (_target, _time).SetEase (Ease.Linear).OnComplete (() => OpenBarrel ());
	}

	void OpenBarrel () {
		_controller.SpawnRandomEnemy (transform.position);
		Destroy (gameObject);
	}
}
