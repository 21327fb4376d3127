/*
 * Plays a sprite frame animation on one Image by swapping in each sprite after a fixed delay. It
 * runs either once, with an optional callback when finished, or in an endless loop. The loop
 * coroutine is started by name so that HideLoopAnim can stop it by the same name and reset the
 * image to the first frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class FrameAnim : MonoBehaviour
{
    public Image img;
    public Sprite[] sprites;
    /// <summary>
    /// Seconds each frame stays shown; the default 0.04 gives 25 frames per second.
    /// </summary>
    public float time = 0.04f;
    /// <summary>
    /// ShowAnim
    /// </summary>
    /// <param name="callBack"></param>
    public void ShowAnim(UnityAction callBack = null)
    {
        StartCoroutine(IShowAnim(callBack));
    }


    public void ShowLoopAnim()
    {
        StartCoroutine("IShowLoopAnim");
    }

    public void HideLoopAnim()
    {
        StopCoroutine("IShowLoopAnim");
        // Needs at least one sprite, otherwise index 0 throws.
        img.sprite = sprites[0];
    }

    private IEnumerator IShowLoopAnim()
    {
        while (true)
        {
            for (int i = 0; i < sprites.Length; i++)
            {
                img.sprite = sprites[i];
                yield return new WaitForSeconds(time);
            }
        }
    }

    private IEnumerator IShowAnim(UnityAction callBack = null)
    {
        for (int i = 0; i < sprites.Length; i++)
        {
            img.sprite = sprites[i];
            yield return new WaitForSeconds(time);
        }
        if(callBack != null)
        {
            callBack();
        }
    }
}
