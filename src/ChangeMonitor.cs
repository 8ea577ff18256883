using UnityEngine;
using UnityEngine.UI;

public class ChangeMonitor : MonoBehaviour
{
    public void Change(int monitor)
    {
        PlayerPrefs.SetInt("UnitySelectMonitor", monitor);
    }
}
