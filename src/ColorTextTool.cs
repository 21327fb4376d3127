/*
 * Holds rich-text color open and close tags for wrapping UI text.
 */
using UnityEngine;

/// <summary>
/// 颜色字体处理
/// </summary>
public class ColorTextTool
{
    public const string Yellow = "<color=#ffff00ff>";
    public const string Blue = "<color=#00ffffff>";
    public const string ColorEnd = "</color>";
}
