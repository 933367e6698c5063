/*
 * Ten-entry static tables of per-level kill, vehicle and boat counts.
 */
using UnityEngine;
using GameAnalyticsSDK;

public class LevelConstans : MonoBehaviour {
	public static int[] totalKills = { 3,3,0,5,0,0,3,0,5,0 };
	public static int[] totalCarToDestroy = { 0,1,2,0,3,0,2,5,0,2};
	public static int[] totalBoatToDestroy = { 0,0,0,0,0,4,0,0,0,4};

}
