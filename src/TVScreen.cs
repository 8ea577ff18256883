/*
 * Holds the sprites a TV screen can show as channels.
 */
using System.Collections.Generic;
using UnityEngine;

public class TVScreen : MonoBehaviour
{
    public List<Sprite> channels;
}
