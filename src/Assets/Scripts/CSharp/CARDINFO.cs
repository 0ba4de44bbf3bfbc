/*
 * Holds the integer and float fields for one card. The constructor sets cSw to 99 and leaves the
 * rest at zero.
 */
using UnityEngine;

[System.Serializable]
public sealed class CARDINFO {
	public int Num;
	public int cSee;
	public int cType;
	public int cValue;
	public float ccValue;
	public int cSw;
	public int cSlt;
	public int cPx;
	public int cPy;

	public CARDINFO()
	{
		cSw = 99;
	}
}
