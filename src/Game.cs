/*
 * Creates a match, loads the main and HUD views, and stacks them with the HUD on top. The main
 * view gets the match and the HUD gets its attribute manager.
 */
using UnityEngine;

public class Game : MonoBehaviour
{
	private GameObject mBottomHudView;
	private GameObject mHudView;
	private GameMatch mGameMatch;
	private GameObject mMainView;
	
	
	private void Awake()
	{
		mGameMatch = new GameMatch();
		
		mHudView = ViewLoader.LoadView(Views.HudView);
		mMainView = ViewLoader.LoadView(Views.MainView);
		
		peldador.Utils.LayerSystem.LayerManager.Instance.AddLayerOnTop(mMainView, false, mGameMatch, false, false);
		peldador.Utils.LayerSystem.LayerManager.Instance.AddLayerOnTop(mHudView, false, mGameMatch.AttributeManager, false, false);
	}
}
