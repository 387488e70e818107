/*
 * Moves the left and right boundary walls to a spacing chosen from the visible screen area. Start
 * converts the pixel margins into world-space limits once. Update then picks one of three wall
 * spacings from those limits every frame.
 */
using UnityEngine;
using ControlFreak2;

public class PlayerMovementBoundary : MonoBehaviour {
    public float speed;
    public float clampMarginMinX;
    public float clampMarginMaxX;
    public float clampMarginMinY;
    public float clampMarginMaxY;
    private float m_clampMinX;
    private float m_clampMaxX;
    private float m_clampMinY;
    private float m_clampMaxY;
    PlayerController player;

    public GameObject leftWall;
    public GameObject rightWall;



    // Use this for initialization
    void Start () {
        
        // Margins are pixels in from each screen edge; ScreenToWorldPoint turns them into world x
        // and y, so the limits depend on the main camera and screen size at start.
        m_clampMinX = Camera.main.ScreenToWorldPoint(new Vector2(clampMarginMinX, 0)).x;
        m_clampMaxX = Camera.main.ScreenToWorldPoint(new Vector2(Screen.width - clampMarginMaxX, 0)).x;
        m_clampMinY = Camera.main.ScreenToWorldPoint(new Vector2(0, clampMarginMinY)).y;
        m_clampMaxY = Camera.main.ScreenToWorldPoint(new Vector2(0, Screen.height - clampMarginMaxY)).y;
    }
	
	// Update is called once per frame
	void Update () {
        GameObject playerObject = GameObject.FindGameObjectWithTag("Player");
        if (playerObject != null)
            player = playerObject.GetComponent<PlayerController>();
        // If either x limit lies within 9.4 units of the origin, the walls go to plus and minus
        // 16; e.g. a left limit of -8.9 gives 16.
        if (m_clampMinX >= -9.4 || m_clampMaxX <= 9.4 )
        {
            var leftPosition = leftWall.transform.localPosition;
            var rightPosition = rightWall.transform.localPosition;

            float leftWallX;
            float rightWallX = 16;
            leftWallX = -16;
            rightWallX = 16;
            
            leftPosition = new Vector3(leftWallX, 0, 0);
            rightPosition = new Vector3(rightWallX, 0, 0);

            leftWall.transform.localPosition = leftPosition;
            rightWall.transform.localPosition = rightPosition;
  
        }


        else if((m_clampMinX >= -15.2 && m_clampMinX < -12.5) || m_clampMaxX <= 15.2 && m_clampMaxX > 12.5)
        {
            // && binds tighter than ||, so this branch holds when either limit lies between 12.5
            // and 15.2 units out, and the walls go to plus and minus 22.
            var leftPosition = leftWall.transform.localPosition;
            var rightPosition = rightWall.transform.localPosition;

            float leftWallX;
            float rightWallX = 22;
            leftWallX = -22;
            rightWallX = 22;

            leftPosition = new Vector3(leftWallX, 0, 0);
            rightPosition = new Vector3(rightWallX, 0, 0);

            leftWall.transform.localPosition = leftPosition;
            rightWall.transform.localPosition = rightPosition;
        }

       else if (m_clampMinX >= -12.5 || m_clampMaxX <= 12.5)
        {
            // Reached only after both earlier tests fail, so a limit between 9.4 and 12.5 units
            // out gives plus and minus 19; when both limits lie beyond 15.2, the walls stay where
            // they are.
            var leftPosition = leftWall.transform.localPosition;
            var rightPosition = rightWall.transform.localPosition;

            float leftWallX;
            float rightWallX = 19;
            leftWallX = -19;
            rightWallX = 19;

            leftPosition = new Vector3(leftWallX, 0, 0);
            rightPosition = new Vector3(rightWallX, 0, 0);

            leftWall.transform.localPosition = leftPosition;
            rightWall.transform.localPosition = rightPosition;
        }
	}

  
}
