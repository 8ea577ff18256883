/*
 * Holds the answer for a row of NumButton digits. With Randomize, Start picks each digit in
 * MinIndex..MaxIndex and appends it to Correct. Check compares button i with Nums[i]. On a full
 * match it opens the door, restores the window title, optionally frees the buttons' bodies and
 * disables itself.
 */
using UnityEngine;

public class NumsCheck : MonoBehaviour {
    public bool Randomize;
    public bool AddGravity;
    public int MinIndex;
    public int MaxIndex;
    public string Correct;
    public int[] Nums;
    public NumButton[] Bttons;
    public Door _Door;
    GameTitle Title;
    // Use this for initialization
    void Start () {
        if (Randomize) { 
            for(int i = 0; i < Nums.Length; i++)
            {
                // Random.Range with ints excludes the upper bound, hence MaxIndex + 1.
                Nums[i] = Random.Range(MinIndex, MaxIndex + 1);
                // Correct is appended to, so any preset text stays as a prefix.
                Correct += Nums[i].ToString();
            }
        }
        Title = FindObjectOfType<GameTitle>();
	}
	
    public void Check()
    {
        bool correct = true;
        // The loop runs over Bttons, so Nums needs at least as many entries.
        for(int i = 0; i < Bttons.Length; i++)
        {
            if (Bttons[i].i != Nums[i])
            {
                correct = false;
                break;
            }
        }
        if (correct)
        {
            _Door.Open();
            if(Title != null)
            {
                Title.Back();
            }
            if (AddGravity)
            {
                for (int i = 0; i < Bttons.Length; i++)
                {
                    Bttons[i].gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
                }
            }
            this.enabled = false;
        }
    }
}
