using System.Windows;
using UnityEngine;
using MessageBox = System.Windows.Forms.MessageBox;
using CBoxButton = System.Windows.Forms.MessageBoxButtons;
using MsgBoxIcon = System.Windows.Forms.MessageBoxIcon;

public class SaveUp : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        MessageBox.Show("lol", "ERROR", CBoxButton.OK, MsgBoxIcon.Error);
        enabled = false;
    }
}
