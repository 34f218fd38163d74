/*
 * Holds a sprite list that SpriteManager merges into its lookup; Awake publishes the instance as
 * Instance.
 */
using System.Collections.Generic;
using UnityEngine;

public class SpriteCollection : MonoBehaviour
{

    public List<Sprite> spriteInfoList = new List<Sprite>();



    private void Awake()
    {
        Instance = this;
    }
    public static SpriteCollection Instance = null;//单例
}
