/*
 * Represents one cell of the wire puzzle. Clicking cycles a normal wire through six piece
 * variants. ReConnect, called by MainWire, powers the wire when it is contacted and its Prev is
 * powered. A Special wire is the source and is always connected. Powered pieces tag their
 * Electricity child Enemy, and unpowered pieces tag it Untagged.
 */
using UnityEngine;

public class Wire : MonoBehaviour
{
    MainWire Main;
    public bool Special;
    public bool Contacted;
    public bool Connected;
    public GameObject[] Variants;
    public GameObject CurWire;
    public int Cur;
    public Animator Anim;
    public Wire Prev;
    void Start()
    {
        Main = FindObjectOfType<MainWire>();
        Cur = 0;
        if (Special)
        {
            GetComponent<SpriteRenderer>().enabled = false;
            Connected = true;
            CurWire = Instantiate(Variants[0], transform.position, Quaternion.identity);
            CurWire.transform.SetParent(transform);
            Anim = CurWire.GetComponent<Animator>();
            Anim.SetBool("Connected", true);
            CurWire.transform.Find("Electricity").tag = "Enemy";
        }
    }
    void Update()
    {

    }
    public void OnMouseDown()
    {
        if (!Special)
        {
            // Cur starts at 0, so the first click gives 1 and a click at 6 wraps back to 1.
            // Variants needs six entries.
            if (Cur < 6)
                Cur++;
            else
                Cur = 1;
            // Hides the base sprite once a piece has been placed.
            if (Cur == 1)
                GetComponent<SpriteRenderer>().enabled = false;
            Destroy(CurWire);
            CurWire = Instantiate(Variants[Cur - 1], transform.position, Quaternion.identity);
            CurWire.transform.SetParent(transform);
            Anim = CurWire.GetComponent<Animator>();
        }
    }
    public void ReConnect()
    {
        Debug.Log(name + "ReConnect ok");
        if (!Special)
        {
            if (Contacted)
            {
                if (Prev.Connected)
                    Connect();
                else
                    DisConnect();
            }
            else DisConnect();
            // Runs after either branch, so the animator always shows the new state.
            Anim.SetBool("Connected", Connected);
        }
        else
        {
            Connected = true;
            Contacted = true;
        }
    }
    void DisConnect()
    {
        Connected = false;
        Anim.SetBool("Connected", false);
        CurWire.transform.Find("Electricity").tag = "Untagged";
    }
    void Connect()
    {
        Connected = true;
        Anim.SetBool("Connected", true);
        CurWire.transform.Find("Electricity").tag = "Enemy";
    }
}
