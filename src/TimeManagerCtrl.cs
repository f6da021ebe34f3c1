/*
 * Drives a queue of delayed SendMessage calls and a slow-motion cycle from Update. The three lists
 * are parallel and share an index. Only the head entry counts down, so each delay starts after the
 * previous entry fires. Slow motion lowers timeScale to a target, holds it, then raises it back to
 * 1.
 */
using UnityEngine;
using System.Collections.Generic;

public class TimeManagerCtrl : MonoBehaviour {
	List<string> functions = new List<string>();
	List<float> functiontime = new List<float>();
	List<GameObject> functiontargets = new List<GameObject>();
	
	bool isSlowMotion = false;
	float keepSlowMotionTime = 1f;
	float changeSpeed = 1f;
	
	float targetTimeScale = 0.5f;
	
	/// <summary>
	/// A request made during an active cycle is logged and dropped, not queued.
	/// </summary>
	public void SlowMotion(float _timescale,float _keeptime = 1,float _changeSpeed = 1) {
		if (!isSlowMotion) {
			targetTimeScale = _timescale;
			keepSlowMotionTime = _keeptime;
			changeSpeed = _changeSpeed;
			isSlowMotion = true;
		} else {
			Debug.Log("Still slowMotion");
		}
	}

	/// <summary>
	/// All three lists must grow together, or the shared index in Update would mismatch.
	/// </summary>
	public void AddDelayFunction(string fun,GameObject funtarget,float funtime) {
		functions.Add(fun);
		functiontargets.Add(funtarget);
		functiontime.Add(funtime);
	}
	
	public void TimeDeal() {
		Time.timeScale = 0.1f;
		Time.fixedDeltaTime = Time.timeScale * 0.02f;
	}
	
	void Update() {
		// At zero, the divisions by timeScale below would have no meaningful result, and the queue
		// stays frozen while paused.
		if (Time.timeScale == 0f)
			return;
		#region 顺序调用函数
		if (functiontime.Count > 0) {
			functiontime[0] -= Time.deltaTime;
			if (functiontime[0] <= 0) {
				// A destroyed target tests false, so its message is skipped but the entry is still
				// removed.
				if (functiontargets[0]) {
					functiontargets[0].SendMessage(functions[0]);
					functiontime.RemoveAt(0);
					functiontargets.RemoveAt(0);
					functions.RemoveAt(0);
				} else {
					functiontime.RemoveAt(0);
					functiontargets.RemoveAt(0);
					functions.RemoveAt(0);
				}
			}
		}
		#endregion
		if (isSlowMotion) { //变速
			//给出减速情况
			if (Time.timeScale > targetTimeScale && keepSlowMotionTime >= 0) {
				// Dividing deltaTime by timeScale gives roughly real seconds. For example, with
				// changeSpeed 1, the scale falls from 1 to 0.5 in about half a real second.
				float tempScale = Time.timeScale - changeSpeed * (Time.deltaTime / Time.timeScale);
				if (tempScale < targetTimeScale)
					Time.timeScale = targetTimeScale;
				else if (tempScale > 100)
					Time.timeScale = 100;
				else
					Time.timeScale = tempScale;
				// Scaling the physics step keeps about 50 physics steps per real second.
				Time.fixedDeltaTime = Time.timeScale * 0.02f;
			}
			//慢动作持续中
			else if (keepSlowMotionTime >= 0) {
				keepSlowMotionTime -= Time.deltaTime / Time.timeScale;
			}
			//慢动作状态解除
			else if (Time.timeScale < 1f) {
				Time.timeScale += changeSpeed * (Time.deltaTime / Time.timeScale);
				Time.fixedDeltaTime = Time.timeScale * 0.02f;
			} else {	
				// The ramp can overshoot 1, so the scale is snapped back.
				Time.timeScale = 1f;
				Time.fixedDeltaTime = Time.timeScale * 0.02f;
				isSlowMotion = false;
			}
		} //变速
	}
	
	public static TimeManagerCtrl Init() {
		GameObject inst = new GameObject();
		inst.name = "TimeManager";
		inst.AddComponent<TimeManagerCtrl>();
		return inst.GetComponent<TimeManagerCtrl>();
	}
}
