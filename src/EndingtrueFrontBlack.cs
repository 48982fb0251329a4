using UnityEngine;

/// <summary>
/// The ending's black fade in front; once black, the game returns to the title.
/// </summary>
public class EndingtrueFrontBlack : EndingtrueFade
{
	protected override void EndFadeIn()
	{
		endingtrueMgr.EndFrontBlackFadeIn();
	}
}
