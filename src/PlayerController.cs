/*
 * Moves the player each frame from keyboard, stick and D-pad input, keeps it inside a fixed
 * rectangle, and from level 2 on adds a one-frame teleport burst. The private move vector holds
 * the position: Movement and BoundaryCheck both edit it and copy it to transform.position.
 * Teleport runs after Movement and sets teleportDistance, so a teleport lengthens the next frame's
 * step.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public static float speed = 0.07f;
    Vector3 move;
    float LeftEdge, RightEdge, BottomEdge, TopEdge;
    // teleport variables
    float teleportDistance;
    bool teleportReady;
    /// <summary>
    /// teleportCoolDown counts down in seconds, and each teleport adds teleportUseCost to it. With
    /// a cost of 20, a player at 5 can teleport and goes up to 25, then waits 5 seconds to get back
    /// to 20.
    /// </summary>
    public static float teleportCoolDown, teleportCoolDownCap, teleportUseCost;

    // Use this for initialization
    void Start()
    {
        move = transform.position;
        LeftEdge = -10.1f;
        RightEdge = 8.0f;
        BottomEdge = -3.4f;
        TopEdge = 5.5f;

        // Teleport variables
        teleportDistance = 0;
        teleportReady = true;
        teleportCoolDown = 40f;
        teleportCoolDownCap = 40.0f;
        teleportUseCost = 20.0f;
    }

    // Update is called once per frame
    void Update()
    {

        if (!UIManager.paused && !DoDeathAni.gameOver)
        {
            Movement();
            if(ScoreManager.currentLevel >= 2) { Teleport(); }
        }

        // This runs even while paused or after game over, so move is still clamped.
        BoundaryCheck();
    }

    void Movement()
    {
        if (InputDetection.PS4_Controller == 1)
        {
            // On the Vertical axis a negative value moves up. Each step is (speed +
            // teleportDistance) scaled by Timer.DeltaTimeMod.
            if (Input.GetKey(KeyCode.LeftArrow) || Input.GetAxis("Horizontal") < 0 || Input.GetAxis("DPad_Horizontal_PS4") < 0) { move.x -= (speed + teleportDistance) * Timer.DeltaTimeMod; }
            if (Input.GetKey(KeyCode.RightArrow) || Input.GetAxis("Horizontal") > 0 || Input.GetAxis("DPad_Horizontal_PS4") > 0) { move.x += (speed + teleportDistance) * Timer.DeltaTimeMod; }
            if (Input.GetKey(KeyCode.UpArrow) || Input.GetAxis("Vertical") < 0 || Input.GetAxis("DPad_Vertical_PS4") < 0) { move.y += (speed + teleportDistance) * Timer.DeltaTimeMod; }
            if (Input.GetKey(KeyCode.DownArrow) || Input.GetAxis("Vertical") > 0 || Input.GetAxis("DPad_Vertical_PS4") > 0) { move.y -= (speed + teleportDistance) * Timer.DeltaTimeMod; }
        }
        else
        {
            if (Input.GetKey(KeyCode.LeftArrow) || Input.GetAxis("Horizontal") < 0 || Input.GetAxis("DPad_Horizontal_XBO") < 0) { move.x -= (speed + teleportDistance) * Timer.DeltaTimeMod; }
            if (Input.GetKey(KeyCode.RightArrow) || Input.GetAxis("Horizontal") > 0 || Input.GetAxis("DPad_Horizontal_XBO") > 0) { move.x += (speed + teleportDistance) * Timer.DeltaTimeMod; }
            if (Input.GetKey(KeyCode.UpArrow) || Input.GetAxis("Vertical") < 0 || Input.GetAxis("DPad_Vertical_XBO") < 0) { move.y += (speed + teleportDistance) * Timer.DeltaTimeMod; }
            if (Input.GetKey(KeyCode.DownArrow) || Input.GetAxis("Vertical") > 0 || Input.GetAxis("DPad_Vertical_XBO") > 0) { move.y -= (speed + teleportDistance) * Timer.DeltaTimeMod; }
        }

        transform.position = move;
    }

    void BoundaryCheck()
    {
        // The position was just set from move, so an x of -10.3 snaps move.x back to -10.1.
        if(transform.position.x < LeftEdge) { move.x = LeftEdge; }
        if (transform.position.x > RightEdge) { move.x = RightEdge; }
        if (transform.position.y < BottomEdge) { move.y = BottomEdge; }
        if (transform.position.y > TopEdge) { move.y = TopEdge; }

        transform.position = move;
    }
   

    public void Teleport()
    {
        teleportCoolDown -= Time.deltaTime;
        // Clamping at zero stops idle time from building up extra teleports.
        if(teleportCoolDown < 0) { teleportCoolDown = 0; }

        if(Input.GetButtonDown(InputDetection.Teleport) && teleportReady && teleportCoolDown <= teleportUseCost)
        {
            // The next step becomes 2.07 times DeltaTimeMod. On the following frame the else
            // branch sets this back to 0, so the burst lasts one frame.
            teleportDistance = 2;
            teleportReady = false;
            teleportCoolDown += teleportUseCost;

			TeleportHUD.playNotification = true;
        }
        else
        {
            teleportDistance = 0;
            teleportReady = true;
        }
    }

}
