/*
 * Shared enums; ColName and Colorz list the same names in the same order, so their underlying
 * values match.
 */
using UnityEngine;

public enum CommandType
{
    Right,
    Left,
    Wait,
    Jump
}

public enum ColName
{
    _NewColor,
    _NewColor2,
    _Color
}

public enum BoolCheckType
{
    Hands, Movement = Hands,
    Parity,
    Sound,
    Waves
}

public enum ColType
{
    Col1,
    Col2,
}

public enum Colorz
{
    _NewColor,
    _NewColor2,
    _Color
}
