/*
 * Shows glyph idx by picking the sprite "font_" plus idx from Resources "Images/", or
 * "datab_font_" plus idx while the active scene is "datab"; if none matches, the sprite is null.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class CharChip : MonoBehaviour 
{
    public void SetChar(int idx)
    {
        string sprite_name = "font_" + idx;

        Scene scene = SceneManager.GetActiveScene();

        if(scene.name == "datab") {
            sprite_name = "datab_font_" + idx;
        }

        SpriteRenderer spriteComp = this.GetComponent<SpriteRenderer>();
        Sprite[] spritePack = Resources.LoadAll<Sprite>("Images/");
        Sprite sprite = Array.Find(spritePack, (Sprite sprite_e) => sprite_e.name.Equals(sprite_name));

        spriteComp.sprite = sprite;
    }
};
