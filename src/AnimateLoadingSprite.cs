using UnityEngine;
using System;

[System.Serializable]
public class AnimateLoadingSprite : MonoBehaviour {

    public int colCount = 4,rowCount = 4,rowNumber = 0,colNumber = 0,totalCells = 16,fps = 10;
    public Vector2 offset;

    void Update () 
	{
        // colCount and totalCells must be nonzero. The frame comes from scaled Time.time, so the
        // animation stops when timeScale is 0.
        SetSpriteAnimation(colCount,rowCount,rowNumber,colNumber,totalCells,fps);
    }

    //OFFSET -- POS CONTROLL
    public virtual void  SetSpriteAnimation (int colCount ,int rowCount ,int rowNumber ,int colNumber ,int totalCells ,int fps){
        //Note : fps -- frame per second

        // Calculate index
        int index = (int)(Time.time * fps);
		
        // Repeat when exhausting all cells
        index = index % totalCells;

        // Size of every cell
        Vector2 size = new Vector2(1.0f / colCount, 1.0f / rowCount);

        // split into horizontal and vertical index
        int uIndex = index % colCount;
		// With 4 columns and 4 rows, index 6 gives u 2 and v 1, which makes the offset (0.5, 0.5).
		// Rows count from the top because v is flipped.
		int vIndex = index / colCount;

        // build offset
        // v coordinate is the bottom of the image in opengl so we need to invert.
        offset = new Vector2((uIndex + colNumber) * size.x, 1.0f - size.y - (vIndex + rowNumber) * size.y);

        renderer.material.SetTextureOffset ("_MainTex", offset);
        renderer.material.SetTextureScale  ("_MainTex", size);
    }
}
