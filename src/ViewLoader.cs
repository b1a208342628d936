using System;
using UnityEngine;

/// <summary>
/// Views that can be loaded.
/// </summary>
public enum Views
{
    /// <summary>
    /// The game over view.
    /// </summary>
    GameOverView,

    /// <summary>
    /// The hud view.
    /// </summary>
    HudView,

    /// <summary>
    /// The main view.
    /// </summary>
    MainView
}

/// <summary>
/// Views loader
/// </summary>
public static class ViewLoader
{
    /// <summary>
    /// Loads the view.
    /// </summary>
    /// <returns>The view.</returns>
    /// <param name="viewName">View name.</param>
    public static GameObject LoadView (Views viewName)
    {
        // The enum member name is the prefab name under a Resources Views folder, so renaming a
        // member breaks loading. A missing prefab makes Instantiate fail.
        GameObject prefab = Resources.Load <GameObject> ("Views/" + viewName);
        return UnityEngine.Object.Instantiate (prefab) as GameObject;
    }
}
