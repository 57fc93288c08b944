/*
 * Flies a helicopter Rigidbody from UI buttons, a slider and device tilt. FixedUpdate applies lift
 * that fades out with altitude and scales with EngineForce, whose setter also drives both rotor
 * speeds. Each frame, Update aims the camera's pitch, lets NewAccel set the rotation from the
 * accelerometer, lets Input_UI turn held-button flags into engine changes, forces, torque and
 * roll, and then lets ResetSliderFunc ease the slider back to zero after release. The public UI
 * methods only set those flags, with SliderValChange mapping the slider's sign to climb or
 * descend. IsOnGround, toggled by HeliPad triggers, blocks most movement.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Heli_Handler_Script : MonoBehaviour
{

    public float TurnForce = 3f;
    public float ForwardForce = 10f;
    public float ForwardTiltForce = 20f;
    public float TurnTiltForce = 30f;
    /// <summary>
    /// Used in MoveProcess: at full forward input the turn target is scaled by this value minus 1,
    /// e.g. 1.5 halves it.
    /// </summary>
    public float turnTiltForcePercent = 1.5f;
    /// <summary>
    /// Base of the button yaw torque, reduced by |hMove.y|, e.g. 1.3 with hMove.y 0.5 gives 0.8 ×
    /// mass.
    /// </summary>
    public float turnForcePercent = 1.3f;

    public HeliRotorController MainRotorController, SubRotorController;// 메인 회전 컨트롤러 // 서브 회전 컨트롤러

    /// <summary>
    /// Every assignment, including the clamps in Input_UI, updates the rotors, e.g. 10 sets the
    /// main rotor to 800 and the sub rotor to 400; both controllers must be assigned or the setter
    /// throws.
    /// </summary>
    public float EngineForce
    {
        get
        {
            return _engineForce;
        }
        set
        {
            MainRotorController.RotarSpeed = value * 80f;// 회전율
            SubRotorController.RotarSpeed = value * 40f;
            _engineForce = value;
        }
    }

    public GameObject FollowCam, CamPivot;
    /// <summary>
    /// Holds the smoothed accelerometer angles between frames: x and z keep lerping from their last
    /// values, while y is rebuilt from the current heading.
    /// </summary>
    private Vector3 euler = Vector3.zero;
    private Vector2 hMove = Vector2.zero;// 본질적으로 x,y 를 가짐 x =0,y =0 이렇게
    private Vector2 hTilt = Vector2.zero;// 본질적으로 x,y 를 가짐 x =0,y =0 이렇게

    /// <summary>
    /// Altitude at which lift reaches zero; Start sets it from the saved city.
    /// </summary>
    public float EffectiveHeight, newforwardForce;
    public float normalizedSpeed, rotationX, rotationSpeed, angleX, defaultY, TiltY, TiltVal, maxTilt, DodgeFactor, LerpTime;
    public float maxTurnLean, RotationZ, RotationY, TurnVal, TurnFactor, TempZ, SpeedFactor, turnSpeed;

    private float hTurn;

    /// <summary>
    /// Writing this field directly skips the rotor update done by EngineForce.
    /// </summary>
    public float _engineForce;
    public bool isForward = false, isBackwards = false, isSpeedUp = false, isSpeedDown = false, isTurnLeft = false, isTurnRight = false, isRightPressed = false, isLeftPressed = false, RotateRight = false, RotateLeft = false, isUpPressed = false, isDownPressed = false;
    public GameObject RightB, LeftB;
    public bool ResetSlider;
    public float ResetValue;
    public float LiftVaue;
    public bool Mode = false;
    public GameObject MC;
    /// <summary>
    /// Begins true, so the craft is treated as grounded until it leaves a HeliPad trigger.
    /// </summary>
    public bool IsOnGround = true;
    public Slider UpDownSlider;
    




    void Awake()
    {
        Time.timeScale = 1f;
    }

    /// <summary>
    /// For pitch between 0 and 35 degrees, lowers the pivot by pitch × 0.00076 per call while it is
    /// above -0.45, e.g. 20 degrees lowers it by 0.0152.
    /// </summary>
    void CamPivotMove()
    {
        if (transform.eulerAngles.x >= 0)
        {

            if (transform.eulerAngles.x <= 35)
            {
                float x = transform.eulerAngles.x;
                if (CamPivot.transform.position.y > -0.45)
                {
                    CamPivot.transform.position = new Vector3(CamPivot.transform.position.x, (CamPivot.transform.position.y) + ((x * 0.01f) * -0.076f), CamPivot.transform.position.z);
                }
            }

        }
        else if (transform.eulerAngles.x < 0)
        {

            if (transform.eulerAngles.x >= -35)
            {
                float x = transform.eulerAngles.x;
                if (CamPivot.transform.position.y < 0.1f)
                {
                    CamPivot.transform.position = new Vector3(CamPivot.transform.position.x, (CamPivot.transform.position.y) - ((x * 0.01f) * -0.076f), CamPivot.transform.position.z);
                }

            }
        }
    }


    IEnumerator DestroyBanners ()
    {
        yield return new WaitForSeconds(3);
    }

    void Start()
    {
        // City 0 gives 500, city 1 gives 1500 and city 2 gives 1000; any other code keeps the
        // inspector value.
        if (PlayerPrefs.GetInt("City", 0) == 0)
        {
            EffectiveHeight = 500;

        }
        else if (PlayerPrefs.GetInt("City", 0) == 1)
        {
            EffectiveHeight = 1500;
        }
        else if (PlayerPrefs.GetInt("City", 0) == 2)
        {
            EffectiveHeight = 1000;
        }

        StartCoroutine(DestroyBanners());
        Time.timeScale = 1f;
        // Looked up by name; if nothing is named "Main Camera", MC is null and Update throws once
        // airborne.
        MC = GameObject.Find("Main Camera");


        // The resting tilt is sampled 2.5 s after start rather than immediately.
        StartCoroutine(DefaultY_Set());
    }

    IEnumerator DefaultY_Set()
    {

        yield return new WaitForSeconds(2.5f);
        // Baseline for NewAccel's pitch: holding the device as it was at sampling gives zero
        // target pitch.
        defaultY = Input.acceleration.normalized.y;

    }

    public void SetDefaultY()
    {
        defaultY = Input.acceleration.normalized.y;
    }




    private void Update()
    {

        if (!IsOnGround)
        {
            // Copies the helicopter's pitch onto the camera's local x, keeping its own y and z.
            MC.transform.localEulerAngles = new Vector3(transform.eulerAngles.x, MC.transform.localEulerAngles.y, MC.transform.localEulerAngles.z);
        }
        // NewAccel rewrites the whole rotation from the current heading first; Input_UI then adds
        // button turning and lean on top.
        NewAccel();
        Input_UI();
        ResetSliderFunc();

    }

    /// <summary>
    /// Steps the slider toward zero by ResetValue per frame, e.g. 0.5 with ResetValue 0.2 goes 0.3,
    /// 0.1, then snaps to 0 and clears the flag.
    /// </summary>
    void ResetSliderFunc()
    {
        if (ResetSlider)
        {
            // With a ResetValue of 0, a nonzero value never changes, so ResetSlider stays set.
            if (UpDownSlider.value < -ResetValue)
            {
                UpDownSlider.value += ResetValue;
            }
            else if (UpDownSlider.value > ResetValue)
            {
                UpDownSlider.value -= ResetValue;
            }
            else
            {
                UpDownSlider.value = 0;
            }

            if (UpDownSlider.value == 0)
            {
                ResetSlider = false;
            }
        }
    }









    /// <summary>
    /// Only lift is applied in the physics step; movement forces and torque come from Update
    /// through Input_UI.
    /// </summary>
    void FixedUpdate()
    {

        

        LiftProcess();
    }

    void MoveProcess()
    {

        // Blends by max(0, hMove.y): with no forward input the target is TurnForce × hMove.x; at
        // full forward it is TurnForce × hMove.x × (turnTiltForcePercent − 1).
        float hTargetTurn = TurnForce * Mathf.Lerp(hMove.x, hMove.x * (turnTiltForcePercent - Mathf.Abs(hMove.y)), Mathf.Max(0f, hMove.y));

        // Closes a fraction of fixedDeltaTime × TurnForce of the gap per call, e.g. 0.02 × 3 = 6%.
        hTurn = Mathf.Lerp(hTurn, hTargetTurn, Time.fixedDeltaTime * TurnForce);
        GetComponent<Rigidbody>().AddRelativeTorque(0f, hTurn * GetComponent<Rigidbody>().mass, 0f);


        // move forward //
        GetComponent<Rigidbody>().AddRelativeForce(Vector3.forward * Mathf.Max(0f, hMove.y * ForwardForce * GetComponent<Rigidbody>().mass));



    }



    void LiftProcess()
    {
        // Fraction is 1 at or below y 0 and 0 at EffectiveHeight or above, e.g. y 250 with height
        // 500 gives 0.5, so EngineForce 10 yields 5 × mass upward.
        float liftPower = 1f - Mathf.Clamp(gameObject.transform.position.y / EffectiveHeight, 0f, 1f);
        liftPower = Mathf.Lerp(0f, EngineForce, liftPower);
        // Scaling by mass makes the upward acceleration independent of the Rigidbody's mass.
        liftPower *= GetComponent<Rigidbody>().mass;
        GetComponent<Rigidbody>().AddForce(Vector3.up * liftPower);
    }

    void TiltProcess()
    {

        hTilt.x = Mathf.Lerp(hTilt.x, hMove.x * TurnTiltForce * Time.deltaTime, Time.deltaTime);
        hTilt.y = Mathf.Lerp(hTilt.y, hMove.y * ForwardTiltForce * Time.deltaTime, Time.deltaTime);

    }


    void OnKeyPressed(PressedKeyCode[] obj)
    {
        float zT = 0f;
        float xT = 0f;

        TempZ = xT;

        // Pulls hMove.x one fixed step toward zero unless a left or right key below replaces xT.
        if (hMove.x > 0f)
        {
            xT = -Time.fixedDeltaTime;
        }
        else if (hMove.x < 0f)
        {
            xT = Time.fixedDeltaTime;
        }

        foreach (var item in obj)
        {
            switch (item)
            {

                case PressedKeyCode.SpeedUpPressed:
                    // No upper cap here, unlike the 30 limit in Input_UI.
                    EngineForce += 0.1f;
                    break;
                case PressedKeyCode.SpeedDownPressed:
                    EngineForce -= 0.12f;
                    if (EngineForce < 0f)
                        EngineForce = 0f;
                    break;


                case PressedKeyCode.ForwardPressed:
                    if (IsOnGround)
                    {
                        break;
                    }
                    // Forward moves the transform directly instead of going through hMove or
                    // forces.
                    transform.Translate(Vector3.forward * Time.deltaTime * SpeedFactor);
                    break;
                case PressedKeyCode.BackPressed:
                    if (IsOnGround)
                    {
                        break;
                    }
                    zT = -Time.fixedDeltaTime;
                    break;

                case PressedKeyCode.LeftPressed:
                    if (IsOnGround)
                    {
                        break;
                    }
                    xT = -Time.fixedDeltaTime;
                    break;
                case PressedKeyCode.RightPressed:
                    if (IsOnGround)
                    {
                        break;
                    }
                    xT = Time.fixedDeltaTime;
                    break;

                case PressedKeyCode.TurnRightPressed:
                    if (IsOnGround)
                    {
                        break;
                    }
                    float hTargetTurn = (turnForcePercent - Mathf.Abs(hMove.y)) * GetComponent<Rigidbody>().mass;
                    GetComponent<Rigidbody>().AddRelativeTorque(0f, hTargetTurn, 0f);
                    break;
                case PressedKeyCode.TurnLeftPressed:
                    if (IsOnGround)
                    {
                        break;
                    }
                    hTargetTurn = -(turnForcePercent - Mathf.Abs(hMove.y)) * GetComponent<Rigidbody>().mass;
                    GetComponent<Rigidbody>().AddRelativeTorque(0f, hTargetTurn, 0f);
                    break;
            }
        }


        // Both axes stay within -1 to 1 after the decay or key step.
        hMove.x += xT;
        hMove.x = Mathf.Clamp(hMove.x, -1f, 1f);
        hMove.y += zT;
        hMove.y = Mathf.Clamp(hMove.y, -1f, 1f);
    }




    public void LeftDown()
    {
        isLeftPressed = true;
    }
    public void LeftUp()
    {
        isLeftPressed = false;
    }


    public void Input_UI()
    {

        float zT = 0f;
        float xT = 0f;

        // Each call pulls hMove one fixed step back toward zero on both axes.
        if (hMove.y > 0f)
        {
            zT = -Time.fixedDeltaTime;
        }
        else if (hMove.y < 0f)
        {
            zT = Time.fixedDeltaTime;
        }
        if (hMove.x > 0f)
        {
            xT = -Time.fixedDeltaTime;
        }
        else if (hMove.x < 0f)
        {
            xT = Time.fixedDeltaTime;
        }




        // The cap is checked before adding, so the value can end just past 30, e.g. 29.95 becomes
        // 30.05.
        if (isSpeedUp == true && EngineForce < 30f)
        {
            EngineForce += 0.1f;
        }
        // Lowering the engine stops at 8 in the air but at 0 on the ground.
        if (isSpeedDown == true)
        {
            EngineForce -= 0.06f;

            if (IsOnGround == false)
            {

                if (EngineForce < 8f)
                    EngineForce = 8f;
            }
            else
            {
                if (EngineForce < 0f)
                    EngineForce = 0f;
            }
        }
        if (isForward == true && IsOnGround == false)
        {
            // Pushes along the craft's local forward by newforwardForce × normalizedSpeed; the
            // backward branch uses the negated speed.
            GetComponent<Rigidbody>().AddForce(transform.TransformDirection(Vector3.forward * newforwardForce * normalizedSpeed));
        }
        if (isBackwards == true && IsOnGround == false)
        {
            GetComponent<Rigidbody>().AddForce(transform.TransformDirection(Vector3.forward * newforwardForce * -normalizedSpeed));
        }
        // While held, roll steps 1 degree per frame up to 35 and TurnVal drifts 0.1 per frame
        // toward -TurnFactor; TurnVal is added to yaw every frame.
        if (isLeftPressed == true && IsOnGround == false)
        {
            if (RotationZ < 35)
            {
                RotationZ = RotationZ + 1;

            }
            if (TurnVal > -TurnFactor)
            {
                TurnVal -= 0.1f;
            }
            // Writing the full angles here overrides the roll that NewAccel set earlier in the
            // same frame.
            transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y + TurnVal, RotationZ);
        }
        if (isRightPressed == true && IsOnGround == false)
        {
            if (RotationZ > -35)
            {
                RotationZ = RotationZ - 1;

            }
            if (TurnVal < TurnFactor)
            {
                TurnVal += 0.1f;
            }
            transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y + TurnVal, RotationZ);
        }
        // On release, TurnVal drops to zero at once and roll eases back 1 degree per frame.
        if (isRightPressed == false && isLeftPressed == false)
        {
            TurnVal = 0;
            if (RotationZ < 0)
            {
                RotationZ = RotationZ + 1;
                transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, RotationZ);
            }
            if (RotationZ > 0)
            {
                RotationZ = RotationZ - 1;
                transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, RotationZ);
            }
        }

        if (isTurnRight == true && IsOnGround == false)
        {
            // Yaw torque weakens as |hMove.y| grows; the left branch uses the same torque negated.
            float hTargetTurn = (turnForcePercent - Mathf.Abs(hMove.y)) * GetComponent<Rigidbody>().mass;
            GetComponent<Rigidbody>().AddRelativeTorque(0f, hTargetTurn, 0f);
        }
        if (isTurnLeft == true && IsOnGround == false)
        {
            float hTargetTurn = -(turnForcePercent - Mathf.Abs(hMove.y)) * GetComponent<Rigidbody>().mass;
            GetComponent<Rigidbody>().AddRelativeTorque(0f, hTargetTurn, 0f);
        }






        hMove.x += xT;
        hMove.x = Mathf.Clamp(hMove.x, -1f, 1f);
        hMove.y += zT;
        hMove.y = Mathf.Clamp(hMove.y, -1f, 1f);
    }








    /// <summary>
    /// Only triggers tagged HeliPad change the grounded state, so leaving any one pad marks the
    /// craft airborne.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.CompareTag("HeliPad"))
        {
            IsOnGround = true;
        }
    }

    void OnTriggerExit(Collider other)
    {

        if (other.gameObject.CompareTag("HeliPad"))
        {
            IsOnGround = false;
        }
    }


    /// <summary>
    /// Each _1 method sets a flag and its _2 partner clears it; Input_UI acts on the flags every
    /// frame.
    /// </summary>
    public void isForward_UI_1()
    {
        isForward = true;
    }
    public void isForward_UI_2()
    {
        isForward = false;
    }

    public void isBackward_UI_1()
    {
        isBackwards = true;
    }
    public void isBackward_UI_2()
    {
        isBackwards = false;
    }

    public void isSpeedUp_UI_1()
    {
        isSpeedUp = true;
    }
    public void isSpeedUp_UI_2()
    {
        isSpeedUp = false;
    }
    public void isSpeedDown_UI_1()
    {
        isSpeedDown = true;
    }
    public void isSpeedDown_UI_2()
    {
        isSpeedDown = false;
    }
    /// <summary>
    /// Sets isLeftPressed, the roll-and-turn flag, not isTurnLeft.
    /// </summary>
    public void isTurnLeft_UI_1()
    {
        isLeftPressed = true;
    }
    public void isTurnLeft_UI_2()
    {
        isLeftPressed = false;
    }
    public void isTurnRight_UI_1()
    {
        isRightPressed = true;
    }
    public void isTurnRight_UI_2()
    {
        isRightPressed = false;
    }



    /// <summary>
    /// A dead zone of ±0.25 clears both flags; past either edge only one flag is set, e.g. tilting
    /// from 0.3 straight to -0.3 leaves right still set alongside left.
    /// </summary>
    public void Accel_Event()
    {
        if (Input.acceleration.x > 0.25f)
        {
            isRightPressed = true;
        }
        else if (Input.acceleration.x <= 0.25 && Input.acceleration.x >= -0.25)
        {
            isRightPressed = false;
            isLeftPressed = false;
        }
        else if ((Input.acceleration.x < -0.25f))
        {
            isLeftPressed = true;
        }

    }




    public void NewAccel()
    {


        if (IsOnGround == false)
        {

            // Yaw carries on from the current heading, so button turning and torque are kept.
            euler.y = transform.eulerAngles.y - 180;
            // Sideways tilt adds yaw every frame, e.g. 0.2 × turnSpeed degrees while the device is
            // held there.
            euler.y += Input.acceleration.x * turnSpeed * Time.timeScale;
            // LerpTime is the fraction of the gap closed each frame; e.g. y -0.5 with defaultY
            // -0.7 and maxTilt 30 gives a target of 6.
            euler.x = Mathf.Lerp(euler.x, (Input.acceleration.y - defaultY) * maxTilt * Time.timeScale, LerpTime);
            euler.z = Mathf.Lerp(euler.z, Input.acceleration.x * maxTurnLean * Time.timeScale, LerpTime);


            // Pitch is applied at 1.5× and roll at -2×, so a smoothed euler.z of 5 gives -10
            // degrees of roll; the ±180 on y cancels out.
            transform.eulerAngles = new Vector3(euler.x * 1.5f, euler.y + 180, -euler.z * 2);
        }
    }







    /// <summary>
    /// Mode true hides the RightB and LeftB objects; a second click shows them again.
    /// </summary>
    public void ModeClick()
    {
        if (Mode == false)
        {
            Mode = true;
            RightB.SetActive(false);
            LeftB.SetActive(false);
        }
        else
        {
            Mode = false;
            RightB.SetActive(true);
            LeftB.SetActive(true);
        }
    }

    public void OnSliderUp()
    {
        ResetSlider = true;
    }

    /// <summary>
    /// A negative value means climb and a positive one descend; zero clears all four flags, e.g.
    /// -0.4 sets isSpeedUp and isUpPressed.
    /// </summary>
    public void SliderValChange()
    {
        if (UpDownSlider.value < 0)
        {
            isUpPressed = true;
            isDownPressed = false;
            isSpeedUp = true;
            isSpeedDown = false;
        }
        else if (UpDownSlider.value > 0)
        {
            isDownPressed = true;
            isUpPressed = false;
            isSpeedUp = false;
            isSpeedDown = true;
        }
        else if (UpDownSlider.value == 0)
        {
            isUpPressed = false;
            isDownPressed = false;
            isSpeedUp = false;
            isSpeedDown = false;
        }


    }




}
