// Small working replacement for the iTween tweening library: Init and PunchScale.
using System;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3 scale, amount;
	float start, time;
	bool running;

	public static void Init(GameObject target)
	{
		if (!target.GetComponent<iTween>()) target.AddComponent<iTween>();
	}

	// The scale swings about the one it had when the punch began, dying away; a punch already running ignores a new one.
	public static void PunchScale(GameObject target, Vector3 amount, float time)
	{
		var tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
		if (tween.running) return;
		tween.scale = target.transform.localScale;
		tween.amount = amount;
		tween.time = time;
		tween.start = Time.time;
		tween.running = true;
	}

	void Update()
	{
		if (!running) return;
		float done = (Time.time - start) / time;
		running = done < 1;
		transform.localScale = running ? scale + amount * ((float)Math.Sin(done * Math.PI * 4) * (1 - done)) : scale;
	}
}
