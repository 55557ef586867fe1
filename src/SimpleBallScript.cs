using UnityEngine;
using System;

public class SimpleBallScript : MonoBehaviour
{ //ball script

    public float CameraLerpSpeed = 1;
    public float LerpDistanceMultiplier = 1;//location

    public float ZoomDistanceMultiplier = 1;//zoom
    public float ZoomLerpSpeed = 1;

    public float Speed = 5;
    public float JumpHeight = 5;

    public float FadingFallOff = 5;

    public float VegetationAffectDist = 2;
    public float VegetationBendamount = 2;

    public Camera Cam;//camera reference
    public Transform CamTransform;//transform of camera
    private Transform myTransform;//transform of our object

    public Rigidbody2D rigid;

    private float NextBrightness;
    public Light Light;

    public MeshRenderer renderer;
    private Material material;

    public Color[] ColorChoices;

    public float TimeNextTick;

    private Color TargetColor;

    public CircleCollider2D circle;

    bool IsGrounded
    {
        get
        {
            RaycastHit2D hit = Physics2D.Raycast(myTransform.position, -Vector2.up, circle.radius * 3);

            // Also copies the result into the public IsGrounded2 field.
            return IsGrounded2 = hit.collider != null;
        }
    }

    public bool IsGrounded2;
    void Awake()
    {//get ready
        UnityEngine.Random.seed = (int)DateTime.Now.Ticks;
        // The ground ray starts inside the ball; it must not hit the ball's own collider.
        Physics2D.queriesStartInColliders = false;
        myTransform = GetComponent<Transform>();
        material = new Material(renderer.material);//create 'material' based on the ball's initial material (we need this different instance, in order to change the color of the ball)
        renderer.material = material;//assign again

    }

    void Update()
    {
        if (IsGrounded)
        {//if grounded

            rigid.AddTorque(Input.GetAxis("Horizontal") * -Speed);//rotate 

            if (Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.W))//if pressing up
            {
                rigid.AddForceAtPosition(Vector2.up * JumpHeight, myTransform.position);//jump
            }
        }
        else
        {//not grounded
            // In the air, control is a sideways push at half of Speed instead of torque.
            rigid.AddForce(new Vector2(Input.GetAxis("Horizontal") * Speed * 0.5f, 0));//air push left right
        }

    }
    void LateUpdate()
    {//after all updates

        float dist = Vector2.Distance(CamTransform.position, myTransform.position);//distance between camera and ball

        // The lerp factor grows with distance, so the camera catches up faster when it is far
        // behind. For example, dist 4, both settings 1 and a 0.02 s frame give 0.08.
        Vector2 CamPos = Vector2.Lerp(CamTransform.position, myTransform.position, Time.smoothDeltaTime * CameraLerpSpeed * (dist * LerpDistanceMultiplier));//position lerp

        // The zoom target is 5 plus the scaled distance. ZoomLerpSpeed is a per-frame fraction not
        // scaled by time, so a value of 1 snaps at once.
        Cam.orthographicSize = Mathf.Lerp(Cam.orthographicSize, 5+dist * ZoomDistanceMultiplier, ZoomLerpSpeed);



        CamTransform.position = new Vector3(CamPos.x, CamPos.y, CamTransform.position.z);//set camera position

        //PointLight
        Light.range = Mathf.Lerp(GetComponent<Light>().range, NextBrightness, Time.smoothDeltaTime * 0.3f);
        material.SetFloat("_Illumination", Light.range * 0.3f);//glow for material

        material.color = Light.color = Color.Lerp(GetComponent<Light>().color, TargetColor, Time.smoothDeltaTime * 0.3f);//light lerp from current color to TargetColor

        // Every 4 seconds a new random colour and a range target from 5 to 19 are picked; the
        // integer Random.Range excludes its max.
        if (TimeNextTick <= 0)//timer
        {
            // ColorChoices must not be empty, or the indexing throws.
            TargetColor = ColorChoices[UnityEngine.Random.Range(0, ColorChoices.Length)];//random color
            NextBrightness = 5 + UnityEngine.Random.Range(0, 15);
            TimeNextTick = 4;
        }
        TimeNextTick -= Time.deltaTime;//counting




        Shader.SetGlobalFloat("_fallOff", FadingFallOff);//shader properties
        Shader.SetGlobalVector("_obstacle", myTransform.position);
        Shader.SetGlobalFloat("_affectDist", VegetationAffectDist);
        // Bend grows with horizontal speed and reaches full amount at 10 units/s. Only the upper
        // end is capped.
        Shader.SetGlobalFloat("_bendAmount", VegetationBendamount * Mathf.Min(rigid.velocity.x * 0.1f, 1));
    }

}
