/*
 * Enums for image render kind, level mode and repeat mode; UI shares ImageRender's value.
 */
using UnityEngine;

public enum ImageType { ImageRender, SpriteRender, UI = ImageRender };

public enum LevelMode { NORMAL, EXTRA, SECRET };



public enum RepeatMode {
	Playlist,
	Track,
	None
};
