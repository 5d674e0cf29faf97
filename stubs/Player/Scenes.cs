// Stand-in for the Unity player: its scene table. For each scene the game loads, the objects that carry the
// game's scripts, wired to each other as the scripts read them; everything else is a blank placeholder.
using UnityEngine;
using UnityEngine.EventSystems;

public static class Scenes
{
    public static void Build(string scene)
    {
        switch (scene)
        {
            case "Scene0": Menu(); break;
            default: Debug.LogError("Scene '" + scene + "' couldn't be loaded: it is not in the scene table"); break;
        }
    }

    static EventSystem EventSystem() => new GameObject("EventSystem").AddComponent<EventSystem>();

    static Camera MainCamera()
    {
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        return camera.AddComponent<Camera>();
    }

    static void Menu()
    {
        MainCamera();
        var menu = new GameObject("Menu");
        var script = menu.AddComponent<MenuScript>();
        script.audio = menu.AddComponent<AudioSource>();
        script.eventSystem = EventSystem();
        script.saveDataObjPrefab = Engine.Prefab("SaveDataObj", typeof(SaveDataObj));
    }
}
