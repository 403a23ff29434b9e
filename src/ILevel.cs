/*
 * Contract for a level: per-activity scene name, words, and activity, plus a count of activities.
 */
using UnityEngine;

public interface ILevel  {
	string SceneName(int subActivityNum);
	int NumActivities();
	WordScript[] GetWords(int subActivityNum);
	IActivity GetActivity (int subActivityNum);
}
