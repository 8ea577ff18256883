/*
 * Lets the player drag planets between orbits to restore their order. Dragging a planet outward or
 * inward past deltaForJump swaps it with the planet on the next or previous orbit, and both glide
 * to their new rings. Planets.Check then opens the door once every planet's orbitIndex equals its
 * position in PlanetsScripts. Planets also hides each planet's first child at start and shows it
 * on request.
 */
using UnityEngine;


public class DragPlanet : MonoBehaviour
{
    private Vector3 m_CurrentPosition;
    public uint orbitIndex;
    [HideInInspector] public uint realOrbitIndex;
    public float deltaForJump = 0.2f;
    public float smoothJump = 1.0f;
    private Planets m_Planets;

    void Start()
    {
        // The rest point the planet glides back to; its length is treated as the orbit radius.
        m_CurrentPosition = transform.localPosition;
        m_Planets = GameObject.FindGameObjectWithTag("GameController").GetComponent<Planets>();
    }

    private Vector3 dm;
    private bool md;
    private bool track;

    void Update()
    {
        if (Input.GetMouseButtonUp(0))
        {
            track = true;
            md = false;
        }

        if (md)
        {
            transform.position = dm + Camera.main.ScreenToWorldPoint(Input.mousePosition);

            // Compares distance from the parent's origin with the rest distance: dragging from 3
            // to 3.3 with deltaForJump 0.2 jumps outward, and the last orbit can't go further out.
            if ((transform.localPosition.magnitude - m_CurrentPosition.magnitude) > deltaForJump &&
                orbitIndex < (m_Planets.PlanetsScripts.Length - 1))
            {
                // The planet on the target orbit is sent to this planet's orbit first, then this
                // one moves, so the two trade places.
                MovePlanetWithIndex(orbitIndex + 1, orbitIndex);
                MoveTo(orbitIndex + 1);
                md = false;
                m_Planets.Check();
            }
            else if ((transform.localPosition.magnitude - m_CurrentPosition.magnitude) < -deltaForJump &&
                     orbitIndex > 0)
            {
                MovePlanetWithIndex(orbitIndex - 1, orbitIndex);
                MoveTo(orbitIndex - 1);
                md = false;
                m_Planets.Check();
            }
        }

        if (track)
        {
            if ((transform.localPosition - m_CurrentPosition).magnitude > 0.01f)
            {
                transform.localPosition = Vector3.Lerp(transform.localPosition,
                    m_CurrentPosition, smoothJump * Time.deltaTime);
            }
            else
            {
                track = false;
            }
        }
    }

    internal void OnMouseDown()
    {
        md = true;
        track = false;
        dm = transform.position - Camera.main.ScreenToWorldPoint(Input.mousePosition);
    }

    internal void MoveTo(uint newOrbitIndex)
    {
        // Shifts the rest point along its own direction by one unit per orbit step, so orbit 2 at
        // radius 3 moving to orbit 3 ends at radius 4. The uint difference is cast to int, so
        // moving inward gives -1.
        m_CurrentPosition += m_CurrentPosition.normalized * (int) (newOrbitIndex - orbitIndex);
        orbitIndex = newOrbitIndex;
        track = true;
    }

    private void MovePlanetWithIndex(uint index, uint newIndex)
    {
        for (int i = 0; i < m_Planets.PlanetsScripts.Length; i++)
        {
            if (m_Planets.PlanetsScripts[i].orbitIndex == index)
            {
                m_Planets.PlanetsScripts[i].MoveTo(newIndex);
            }
        }
    }
}


public class Planets : MonoBehaviour
{
    public DragPlanet[] PlanetsScripts;

    void Start()
    {
        for (int i = 0; i < PlanetsScripts.Length; i++)
        {
            PlanetsScripts[i].transform.GetChild(0).gameObject.SetActive(false);
            // The order of PlanetsScripts defines each planet's correct orbit.
            PlanetsScripts[i].realOrbitIndex = (uint) i;
        }
    }

    public void SetPlanetsNamesVisible(bool b)
    {
        for (int i = 0; i < PlanetsScripts.Length; i++)
        {
            PlanetsScripts[i].transform.GetChild(0).gameObject.SetActive(b);
        }
    }

    public void Check()
    {
        for (int i = 0; i < PlanetsScripts.Length; i++)
        {
            if (PlanetsScripts[i].orbitIndex != PlanetsScripts[i].realOrbitIndex)
            {
                return;
            }
        }
        
        GameObject.Find("door").GetComponent<Door>().Open();
    }
}
