/*
 * Shows background tile idx by loading every sprite under Resources "Images/" and assigning the
 * one named "game_backg_" plus idx, or null if none matches.
 */
using System;
using UnityEngine;

public class BGChip : MonoBehaviour 
{
    public void SetChip(int idx)
    {
        string sprite_name = "game_backg_" + idx;

        SpriteRenderer spriteComp = this.GetComponent<SpriteRenderer>();
        Sprite[] spritePack = Resources.LoadAll<Sprite>("Images/");
        Sprite sprite = Array.Find(spritePack, (Sprite sprite_e) => sprite_e.name.Equals(sprite_name));

        spriteComp.sprite = sprite;
    }
}
