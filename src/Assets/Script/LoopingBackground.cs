/*
 * Scrolls background tiles endlessly by treating this object's children as a ring. Left indexes
 * the leftmost tile and Right the rightmost, which assumes the children are ordered left to right.
 * Each frame, if the camera comes within View of either end, the tile on the far side moves
 * across.
 */
using UnityEngine;

public class LoopingBackground : MonoBehaviour
{

    public float backgroundSize;
    private float View = 10;

    private Transform cameraTrans;
    private Transform[] Lyers;
    private int Left;
    private int Right;
    // Start is called before the first frame update
    void Start()
    {
        cameraTrans = Camera.main.transform;
        Lyers = new Transform[transform.childCount];
        for(int i =0; i < transform.childCount; i++)
        {
            Lyers[i] = transform.GetChild(i);
        }

        Left = 0;
        Right = Lyers.Length - 1;
    }

    // Update is called once per frame
    void Update()
    {
        if(cameraTrans.position.x < Lyers[Left].position.x + View)
        {
            ScrollLeft();
        }
        if(cameraTrans.position.x > Lyers[Right].position.x - View)
        {
            ScrollRight();
        }
    }

    private void ScrollLeft()
    {
        // Building the position from Vector3.right keeps only x, so y and z become 0. With three
        // tiles, Left 0 and Right 2, tile 2 moves to tile 0's x minus backgroundSize, then Left
        // becomes 2 and Right becomes 1.
        Lyers[Right].position = Vector3.right * (Lyers[Left].position.x - backgroundSize);
        Left = Right;
        Right--;
        if (Right < 0)
        {
            Right = Lyers.Length - 1;
        }
    }
    private void ScrollRight()
    {
        Lyers[Left].position = Vector3.right * (Lyers[Right].position.x + backgroundSize);
        Right = Left;
        Left++;
        if (Left == Lyers.Length)
        {
            Left = 0;
        }
    }
}
