using UnityEngine;

/// <summary>
/// The ending's white background fade; once white, the player sprite starts to grow.
/// </summary>
public class EndingtrueBgWhite : EndingtrueFade
{
	protected override void EndFadeIn()
	{
		endingtrueMgr.EndWhiteFadeIn();
	}
}
