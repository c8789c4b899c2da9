/*
 * Holds the cross-promotion entries for three zones in static arrays shared by the loaders and the
 * tiles. A loader calls the matching SetLength method to allocate an array, then pushes entries.
 * Pushes fill the slots in order and wrap to slot 0 once the array is full. Tiles read zone AC and
 * AC-end from slot 0 only, and zone B from a random slot.
 */
using UnityEngine;

public class AppInAppGetter : MonoBehaviour
{	
	public static GameInit[] games_zoneAC = null;
	public static GameInit[] games_zoneB;
	public static GameInit[] games_zoneACEnd;
	public static float TimeDelayImage_ZoneAC = 0f;
	public static float TimeDelayImage_ZoneB = 0f;
	public static bool LoadAdsDone_ZoneAC = false;
	public static bool LoadAdsDone_ZoneB = false;
	public static int LengthZoneAC;
	public static int LengthZoneB;
	public static int LengthZoneACEnd;
		
	private static int CountGameIDPush_ZoneAC = 0;
	private static int CountGameIDPush_ZoneACEnd = 0; 
	private static int indexGame_ZoneACEnd = 0;
	private static int CountGameIDPush_ZoneB = 0;
	private static int indexGame_ZoneAC = 0;
	private static int indexGame_ZoneB = 0;	
	private static int checkForReapeat = 0;
	private static int prevZoneUsed = 0;

	public static void SetLengthGameZoneACEnd(int length)
	{
		LengthZoneACEnd = length;
		// A new array does not reset the push counter, so the next push continues from the old
		// count, or wraps to 0 if that count no longer fits.
		games_zoneACEnd = new GameInit[length];
	}
	public static void SetLengthGameZoneAC(int length)
	{
		LengthZoneAC = length;
		games_zoneAC = new GameInit[length];
	}
			
	public static void SetLengthGameZoneB(int length)
	{
		LengthZoneB = length;
		games_zoneB = new GameInit[length];			
	}
	
	public static void PushGame_ZoneAC(string IdApp, Sprite imgAds)
	{		
		// With length 2, pushes A, B, C leave [C, B]: the third push finds the counter at the
		// length, resets it and overwrites slot 0.
		if(CountGameIDPush_ZoneAC < LengthZoneAC)
		{
			games_zoneAC[CountGameIDPush_ZoneAC] = new GameInit(IdApp, imgAds);	
			CountGameIDPush_ZoneAC++;
		}
		else
		{
			CountGameIDPush_ZoneAC = 0;
			games_zoneAC[CountGameIDPush_ZoneAC] = new GameInit(IdApp, imgAds);
			CountGameIDPush_ZoneAC++;
		}	
	}
	public static void PushGame_ZoneACEnd(string IdApp, Sprite imgAds)
	{		
		if(CountGameIDPush_ZoneACEnd < LengthZoneACEnd)
		{
			games_zoneACEnd[CountGameIDPush_ZoneACEnd] = new GameInit(IdApp, imgAds);	
			CountGameIDPush_ZoneACEnd++;
		}
		else
		{
			CountGameIDPush_ZoneACEnd = 0;
			games_zoneACEnd[CountGameIDPush_ZoneACEnd] = new GameInit(IdApp, imgAds);
			CountGameIDPush_ZoneACEnd++;
		}	
	}
	/// <summary>
	/// Always slot 0; null until SetLengthGameZoneACEnd was called.
	/// </summary>
	public static GameInit GetGame_ZoneACEnd()
	{
		if(LengthZoneACEnd == 0)
		{
			return null;
		}
		return games_zoneACEnd[0];
	}
	
	public static void PushGame_ZoneB(string IdApp, Sprite imgAds)
	{
		if(CountGameIDPush_ZoneB < LengthZoneB)
		{
			games_zoneB[CountGameIDPush_ZoneB] = new GameInit(IdApp, imgAds);
			CountGameIDPush_ZoneB++;
		}
		else
		{
			CountGameIDPush_ZoneB = 0;
			games_zoneB[CountGameIDPush_ZoneB] = new GameInit(IdApp, imgAds);
			CountGameIDPush_ZoneB++;
		}	
	}
	public static GameInit GetGame_ZoneAC()
	{
		if(LengthZoneAC == 0)
		{
			return null;
		}
		return games_zoneAC[0];
	}			
	
	public static GameInit GetGame_ZoneB()
	{
		if(LengthZoneB == 0)
		{
			return null;
		}
		
		// Range with int bounds excludes the upper bound, so this picks 0 to 3; zone B must
		// therefore hold at least four entries.
		indexGame_ZoneB = UnityEngine.Random.Range(0, 4);		
		
		//check for reapeat
		checkForReapeat++;
		// Every second call rerolls from 0 to 2 until the pick differs from the one stored on the
		// previous call; odd calls only record their pick. For example, call one picks 2 and
		// stores it; call two also picks 2 and rerolls until it gets 0 or 1. A stored 3 ends the
		// loop after at most one reroll.
		if(checkForReapeat == 2)
		{
			checkForReapeat = 0;
			while(indexGame_ZoneB == prevZoneUsed)
			{
				indexGame_ZoneB = UnityEngine.Random.Range(0, 3);
			}
		}
		else
		{				
			prevZoneUsed = indexGame_ZoneB;
		}
		
		return games_zoneB[indexGame_ZoneB];	
	}			
}
