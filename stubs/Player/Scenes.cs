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
            case "SceneCutscene": new GameObject("Cutscene").AddComponent<CutsceneScript>(); break;
            case "Scene1": Town(); break;
            default: Debug.LogError("Scene '" + scene + "' couldn't be loaded: it is not in the scene table"); break;
        }
    }

    static EventSystem EventSystem() => new GameObject("EventSystem").AddComponent<EventSystem>();

    static Camera MainCamera()
    {
        return new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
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

    static void Town()
    {
        var game = new GameObject("GameScript");
        game.AddComponent<AudioSource>();
        var script = game.AddComponent<GameScript>();
        // the layers the player meets while walking, as StopEditMode sets them back
        script.mask = (1 << 9) | (1 << 10) | (1 << 11) | (1 << 14) | (1 << 17) | (1 << 21) | (1 << 22) | (1 << 26);
        // the scene's lengths of the arrays that its menus loop over
        script.inventoryTopButton = new GameObject[10];
        script.bBuildOption = new GameObject[40];
        script.buildOptionIcon = new UnityEngine.UI.Image[40];
        // the grids of chunks that the Endless Forest and the Dust Cavern are generated on
        script.forestWidth = script.forestHeight = script.CavernWidth = script.CavernHeight = 8;
        script.maxForestChunks = script.maxCavernChunks = 16;
        script.eventSystem = EventSystem();
        script.playerTransform = new GameObject("Player").AddComponent<PlayerController>().transform;
        MainCamera().gameObject.AddComponent<CameraScript>();
    }
}
