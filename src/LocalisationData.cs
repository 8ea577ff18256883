/*
 * Holds key and value pairs of localized text, plus a pairing of a language with a sprite; both
 * item classes are serializable.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocalizationData  {

    public LocalizationItem[] items;
    
}
[System.Serializable]
public class LocalizationItem
{
    public string key;
    public string value;
}
[System.Serializable]
public class LocalImage
{
    public string Language;
    public Sprite Img; 
}
