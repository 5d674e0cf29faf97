using UnityEngine;
using UnityEngine.SceneManagement;

//the new game's cutscene scene leads on to the town
public class CutsceneScript : MonoBehaviour
{
    void Start()
    {
        SceneManager.LoadScene("Scene1");
    }
}
