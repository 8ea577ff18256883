using System.Windows;
using UnityEngine;
using MessageBox = System.Windows.Forms.MessageBox;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
using MessageBoxIcon = System.Windows.Forms.MessageBoxIcon;

public class SaveUp : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        MessageBox.Show("lol", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
        enabled = false;
    }
}
