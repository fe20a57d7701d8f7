/*
 * Runs the player's cannon through a finite state machine with idle, firing and rotating states,
 * calling the current state's Reason then Act every frame. It caches the state ID so isIdle can
 * answer. It gathers the bullet components and the turret and diamond transforms once at start so
 * states can fetch them through the getters. A coroutine keeps cooling the cannon's overlay heat.
 * Contact with an Enemy-tagged collider reports a hit and lowers the shield.
 */
using UnityEngine;
using System.Collections;

public class UFOControl : MonoBehaviour {
    
    /// <summary>
    /// Assigned in Awake, so other scripts can read it once this object has awoken.
    /// </summary>
    public static UFOControl instance;
    
    public bool isReady = true;
    
    private StateID currentStateName;
    
    private BulletControl[] bullets;
    private Transform turret;
    private Transform diamond;

    private FSMSystem fsm;
    
    public int nextBulletIndex = 0;

    public int bulletNum;
    
    private Material cannonMat;
    /// <summary>
    /// Reads and writes the "_OverlayAmount" float on the cannon's own material instance; lowerHeat
    /// decays it toward zero.
    /// </summary>
    public float BuildUp {
        get {
            return cannonMat.GetFloat("_OverlayAmount");
        }
        set {
            cannonMat.SetFloat("_OverlayAmount", value);
        }
    }
    
    private void Awake() {
        instance = this;
        cannonMat = GameObject.Find("canon_model").renderer.material;
    }

    void Start () {
        InitGameVariables();
        MakeFSM();
        StartCoroutine(lowerHeat());
    }

    /// <summary>
    /// Bullets are collected once, so objects tagged "Bullet" after Start are not included.
    /// </summary>
    void InitGameVariables() {
        var objs = GameObject.FindGameObjectsWithTag("Bullet");
        bulletNum = objs.Length;
        bullets = new BulletControl[bulletNum];
        for (var i = 0; i < bulletNum; i++) {
            bullets[i] = objs[i].GetComponent<BulletControl>();
        }

        turret = GameObject.Find("canon").transform;
        diamond = GameObject.Find("Diamond").transform;
    }
	
	void Update () {
        fsm.CurrentState.Reason();
        // CurrentState is read again here, so if Reason triggered a transition, the new state acts
        // this same frame.
        fsm.CurrentState.Act(); 
        // Cached after both calls, so isIdle reports the state as of the end of the last Update.
        currentStateName = fsm.CurrentStateID;
    }
    
    public void SetTransition(Transition t) {
        fsm.PerformTransition(t);
    }

    private void MakeFSM() {
        IdleState idle = new IdleState(this);
        idle.AddTransition(Transition.Fire,StateID.Firing);
        idle.AddTransition(Transition.Reload,StateID.Reloading);
        idle.AddTransition(Transition.ClickToRotate,StateID.Rotating);
        idle.AddTransition(Transition.Drag,StateID.Dragging);


        FiringState firing = new FiringState(this);
        firing.AddTransition(Transition.FireComplete,StateID.Idle);
        
        RotatingState rotating = new RotatingState(this);
        rotating.AddTransition(Transition.RotateComplete, StateID.Idle);
        
        fsm = new FSMSystem();
        fsm.AddState(idle);
        fsm.AddState(firing);
        fsm.AddState(rotating);
    }

    public BulletControl[] getBulletControl() {
        return bullets;
    }
    
    public Transform getTurret() {
        return turret;
    }
    
    public Transform getDiamond() {
        return diamond;
    }
    
    public bool isIdle() {
        return currentStateName == StateID.Idle;
    }
    
    public bool isReadyForNextWave() {
        return isReady;
    }
    
    /// <summary>
    /// Mouse points within UFORadius on the ground plane keep the current rotation. Otherwise the
    /// aim is clamped to half of SwingAngle either side of the initial rotation, on the side the
    /// mouse lies in turret space. For example, with SwingAngle 90 and the mouse 70 degrees off,
    /// the aim is 45 degrees that way.
    /// </summary>
    public Quaternion calSwingQua(Quaternion turretInitQuaternion) {
        Vector3 turret2World = InputManager.returnMousePos() - transform.position;
        turret2World.y = 0;
        float square = GlobalVariables.UFORadius * GlobalVariables.UFORadius;
        if (turret2World.sqrMagnitude < square)
            return turret.rotation;

        Quaternion turret2WorldQuaternion = Quaternion.LookRotation(turret2World, Vector3.up);
        float relativeRotation = Quaternion.Angle(turret2WorldQuaternion, turretInitQuaternion);

        if (relativeRotation > GlobalVariables.SwingAngle / 2) {
            relativeRotation = GlobalVariables.SwingAngle / 2;
            if (turret.InverseTransformDirection(turret2World).x > 0) {
                turret2WorldQuaternion = turretInitQuaternion * Quaternion.AngleAxis(relativeRotation, Vector3.up);
            }
            else {
                turret2WorldQuaternion = turretInitQuaternion * Quaternion.AngleAxis(-relativeRotation, Vector3.up);
            }
        }
        
        return turret2WorldQuaternion;
    }

    /// <summary>
    /// Uses the same dead zone but returns the full heading toward the mouse with no clamp.
    /// </summary>
    public Quaternion calRotateQua() {
        Vector3 destination = InputManager.returnMousePos() - transform.position;
        destination.y = 0;
        float radius = GlobalVariables.UFORadius;
        if (destination.sqrMagnitude < radius * radius)
            return transform.rotation;

        return Quaternion.LookRotation(destination, Vector3.up);
    }
    
    void OnTriggerEnter(Collider col) {
        if (col.tag == "Enemy") {
            MonoSingleton<LevelManager>.instance.GetHit();
            // The ratio is read after GetHit has run.
            ShieldControl.instance.ShieldDown(MonoSingleton<LevelManager>.instance.GetHpRatio());
        }
    }

    /// <summary>
    /// Removes 0.15 every half second, never going below zero, so 0.4 becomes 0.25, then 0.1, then
    /// 0. At zero it checks again every frame.
    /// </summary>
    IEnumerator lowerHeat() {
        while (true) {
            if (BuildUp > 0f) {
                BuildUp = BuildUp > 0.15f ? BuildUp - 0.15f : 0f;
                yield return new WaitForSeconds(0.5f);
            } else {
                yield return null;
            }
        }
    }
}
