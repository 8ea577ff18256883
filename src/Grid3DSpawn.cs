/*
 * Gives every grid tile a random image other than the one indexed by its group of three, then puts
 * each group's own image on one random tile in that group and tags it Stuff, so the matching image
 * sits on that tile alone.
 */
using UnityEngine;

public class Grid3DSpawn : MonoBehaviour
{
    public Texture2D[] Imgs;
    public GameObject[] Grids;
    private int GridsCount;

    void Start()
    {
        GridsCount = Grids.Length / 3;
        for (int i = 0; i < Grids.Length; i++)
        {
            int rn = -1;
            while (rn == -1 || rn == i / 3)
            {
                rn = Random.Range(0, Imgs.Length);
            }

            Grids[i].GetComponent<MeshRenderer>().materials[1].SetTexture("_MainTex", Imgs[rn]);
    
        }


        for (int j = 0; j < GridsCount; j++)
        {
            int idx = Random.Range(0, 3) + j * 3;
            Grids[idx].GetComponent<MeshRenderer>().materials[1].SetTexture("_MainTex", Imgs[j]);
            Grids[idx].tag = "Stuff";
        }
    }
}
