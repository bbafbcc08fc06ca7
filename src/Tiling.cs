/*
 * Extends a scrolling background to the right. When the camera nears this tile's right edge, it
 * clones the tile's own object one spriteWidth further right, and the clone carries its own
 * Tiling, so the chain continues. Each tile keeps the transforms from its spawn in backgroundList
 * and destroys any that fall more than a screen width behind the camera's left edge.
 */
using UnityEngine;
using System.Collections.Generic;

public class Tiling : MonoBehaviour
{

    /// <summary>
    /// Spawn lead in world units: the clone is made this far before the right edge comes into view.
    /// </summary>
    public int offsetX = 2;

    //checks if ive a buddy or no 
    public bool hasARightBuddy = false;
    public bool hasALeftBuddy = false;
    public bool reverseScale = false;

    //check for parliament
    public bool isParliament = false;

    //sprite widht
    private float spriteWidth;
    private Camera cam;
    private Transform myTransform;

    private List<Transform> backgroundList;

    private Vector2 backgroundWidth;

    private Vector2 worldPos;
    private Vector2 cameraPos;

    private SpriteRenderer sRenderer;

    //new buddy 
    private Transform newBuddy;
    private Transform currentBuddy;
    private Transform nextBuddy;
    private Vector3 newPosition;
    private float screenWidthInPoints;

    //pooled objects
    public int pooledAmount = 4;
    List<GameObject> bgPool;




    void Awake()
    {
        cam = Camera.main;
        myTransform = transform;

    }




    void Start()
    {
	    float height = 2f * Camera.main.orthographicSize;
        screenWidthInPoints = height * Camera.main.aspect;


        // Fixed tile width in world units, used both for placing clones and for the edge test.
        spriteWidth = 71f;

        backgroundList = new List<Transform>();
        currentBuddy = myTransform;

    }

    void FixedUpdate()
    {


        foreach (Transform child in backgroundList)
        {
            if (child != null)
            {
                worldPos = cam.WorldToScreenPoint(child.position);
                cameraPos = cam.ViewportToWorldPoint(new Vector3(0, 0, cam.nearClipPlane));

                // cameraPos is the view's bottom-left corner, so a tile is removed once its x plus
                // one screen width is still left of the visible area. Destroyed entries stay in
                // the list, and the null check skips them.
                if (child.position.x + screenWidthInPoints < cameraPos.x)
                {
                    Destroy(child.gameObject);
                }

            }

        }

        if(!hasALeftBuddy || !hasARightBuddy)
        {
            //calculate camera extend

            float cameraHalfWidth = cam.orthographicSize * Screen.width / Screen.height;
            // Camera x at which this tile's right edge meets the right screen edge. Example: a
            // tile at 0 with orthographic size 5 on a 16:9 screen gives a half width of about 8.89
            // and an edge of 35.5 - 8.89 = 26.61; with offsetX 2, the clone appears once the
            // camera passes 24.61.
            float edgeVisiblePositionRight = (myTransform.position.x + spriteWidth / 2) - cameraHalfWidth;
            float edgeVisiblePositionLeft = (myTransform.position.x - spriteWidth / 2) + cameraHalfWidth;

            if (cam.transform.position.x >= edgeVisiblePositionRight - offsetX && !hasARightBuddy)
            {
                MakeNewBuddy(1);

                hasARightBuddy = true;
            }
        }

    }

    //returnes a new PREFAB TILING and checks the relevant index position
    Transform MakeNewBuddy(int rightOrLeft)
    {
       
       
        newPosition = new Vector3(myTransform.position.x + spriteWidth * rightOrLeft, myTransform.position.y, myTransform.position.z);

        // The clone is made before hasARightBuddy is set on this tile, so it starts with
        // hasARightBuddy false and later spawns its own neighbour.
        newBuddy = Instantiate(myTransform, newPosition, myTransform.rotation);
              

            newBuddy.name = myTransform.gameObject.name;
            Debug.LogWarning("NEWWWWWWWW BUDDIEEEEEEEE");

           nextBuddy = newBuddy;
           // On the first spawn currentBuddy is this tile itself, so the tile is listed and can
           // destroy itself once it falls behind.
           backgroundList.Add(currentBuddy);

        backgroundList.Add(nextBuddy);
        currentBuddy = nextBuddy;

        if (reverseScale == true)
        {
            // The clone copies the already flipped scale, so with reverseScale the tiles alternate
            // between mirrored and normal.
            newBuddy.localScale = new Vector3(newBuddy.localScale.x * -1, newBuddy.localScale.y, newBuddy.localScale.z);
        }

        // Instantiate without a parent puts the clone at the scene root, and this line places it
        // under the source tile's parent.
        newBuddy.parent = myTransform.parent;

        if (rightOrLeft > 0)
        {
            newBuddy.GetComponent<Tiling>().hasALeftBuddy = true;
        }
       else
        {
            newBuddy.GetComponent<Tiling>().hasARightBuddy = true;
         
        }
        //returns the refrence to the new made object
        return newBuddy;
    }
}
