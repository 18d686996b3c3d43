/*
 * First-person controller on a Rigidbody. Each frame it turns the body and the camera holder from
 * mouse input, sets horizontal velocity from the movement axes, and applies a jump impulse when
 * grounded. While movement is disabled, which the dialogue and slideshow code does through
 * DisableMovement and EnableMovement, Update skips all three steps.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    private bool movementEnabled = true;
    private Rigidbody rb;

    [Header("Movement")]
    public float walkSpeed = 5f;
    public float sprintSpeed = 8.0f;
    [SerializeField] private float maxSlopeAngle = 45f;

    [Header("DoJump")]
    public float jumpForce = 1f;

    [Header("Camera")]
    public float mouseSensitivity = 1.0f;
    public float xRotationLimit = 90f;
    [SerializeField] private Transform cameraHolder;

    [SerializeField] private AudioSource WalkingSound;
    [SerializeField] private AudioSource JumpSound;

    void Start()
    {
        rb = GetComponent<Rigidbody>();
        if (!cameraHolder)
        {
            Debug.LogError("Don't forget to assign camera holder in Inspector");
            enabled = false;
        }
        Cursor.lockState = CursorLockMode.Locked;
    }

    void Update()
    {
        if (!movementEnabled)
        {
            return;
        }
        DoCameraMovement();
        DoMove();
        DoJump();
    }

    private bool IsGrounded()
    {
        // Only reports ground within 1.1 units below the pivot.
        return Physics.Raycast(transform.position, Vector3.down, 1.1f);
    }

    private void DoMove()
    {
        float hAxis = Input.GetAxis("Horizontal");
        float vAxis = Input.GetAxis("Vertical");

        float speed = Input.GetKey(KeyCode.LeftShift) ? sprintSpeed : walkSpeed;

        // Calculate movement direction relative to camera
        Vector3 moveDirection = new Vector3(hAxis, 0, vAxis);
        // Rotating by the camera's yaw alone makes forward input follow the view direction even
        // when looking up or down.
        Vector3 cameraRelativeMove = Quaternion.Euler(0, Camera.main.transform.eulerAngles.y, 0) * moveDirection * speed;

        // Play walking sound
        if (hAxis != 0 && !WalkingSound.isPlaying && IsGrounded() || vAxis != 0 && !WalkingSound.isPlaying && IsGrounded())
        {
            WalkingSound.Play();
        }
        else if (hAxis == 0 && vAxis == 0 || !IsGrounded())
        {
            WalkingSound.Stop();
        }

        // Slope correction
        ApplySlopeCorrection(ref cameraRelativeMove);

        // Apply movement via Rigidbody
        rb.linearVelocity = new Vector3(cameraRelativeMove.x, rb.linearVelocity.y, cameraRelativeMove.z);
    }

    /// <summary>
    /// On slopes up to maxSlopeAngle the move vector is projected onto the ground plane. Since
    /// DoMove keeps only x and z, this shortens horizontal speed: moving straight up or down a 30
    /// degree slope keeps cos² 30° = 0.75 of it.
    /// </summary>
    private void ApplySlopeCorrection(ref Vector3 moveDirection)
    {
        RaycastHit hit;
        if (Physics.Raycast(transform.position + Vector3.up * 0.1f, Vector3.down, out hit, 1.1f))
        {
            if (Vector3.Angle(hit.normal, Vector3.up) <= maxSlopeAngle)
            {
                moveDirection = Vector3.ProjectOnPlane(moveDirection, hit.normal);
            }
            else
            {
                moveDirection = new Vector3(moveDirection.x, 0, moveDirection.z);
            }
        }
    }

    private void DoJump()
    {
        if (Input.GetKeyDown(KeyCode.Space) && IsGrounded())
        {
            JumpSound.Play();

            float gravity = Physics.gravity.magnitude;
            float heightMultiplier = 1.5f;
            // With jumpForce 1, mass 1 and gravity 9.81, the impulse is 1 × (1 / 9.81) × 1.5 ≈
            // 0.153, a vertical speed gain of about 0.15 units per second.
            float jumpForceCalculated = jumpForce * (rb.mass / gravity) * heightMultiplier;

            rb.AddForce(Vector3.up * jumpForceCalculated, ForceMode.Impulse);
        }
    }

    private void DoCameraMovement()
    {
        float mouseX = Input.GetAxis("Mouse X") * mouseSensitivity;
        float mouseY = Input.GetAxis("Mouse Y") * mouseSensitivity;

        transform.Rotate(Vector3.up * mouseX);

        float currentXRotation = cameraHolder.localRotation.eulerAngles.x;
        // eulerAngles reports pitch in 0 to 360, so 350 becomes -10 and the clamp against
        // ±xRotationLimit works.
        if (currentXRotation > 180) currentXRotation -= 360;

        // Subtracting makes moving the mouse up tilt the view up, since negative pitch looks up in
        // Unity.
        float newXRotation = currentXRotation - mouseY;
        newXRotation = Mathf.Clamp(newXRotation, -xRotationLimit, xRotationLimit);

        cameraHolder.localRotation = Quaternion.Euler(newXRotation, 0, 0);
    }

    public void DisableMovement()
    {
        movementEnabled = false;
        // rb is only set in Start, so a call before then just records the flag.
        if (!rb)
        {
            return;
        }
        rb.linearVelocity = Vector3.zero;
    }

    public void EnableMovement()
    {
        movementEnabled = true;
    }
}
