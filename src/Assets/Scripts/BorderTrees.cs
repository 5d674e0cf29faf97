/*
 * Shows one of three tree sets at a time: each public Set method hands its set to ShowTrees, which
 * activates the matching object and deactivates the other two.
 */
using UnityEngine;

public class BorderTrees : MonoBehaviour
{
    public GameObject treesNormal;
    public GameObject treesAutumn;
    public GameObject treesWinter;

    public void SetNormal()
    {
        ShowTrees(treesNormal);
    }

    public void SetAutumn()
    {
        ShowTrees(treesAutumn);
    }

    public void SetWinter()
    {
        ShowTrees(treesWinter);
    }

    void ShowTrees(GameObject trees)
    {
        treesNormal.SetActive(trees == treesNormal);
        treesAutumn.SetActive(trees == treesAutumn);
        treesWinter.SetActive(trees == treesWinter);
    }
}
