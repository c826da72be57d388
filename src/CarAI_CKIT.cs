using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The car, for the player (g_bPlayerControl) and for the computer cars. Every car follows the
/// track's waypoints at a sideways offset from the centre line (its lane): a computer car keeps its
/// g_fRaceTrackLineID, the player moves its lane (g_f_AutoSlip_DrivingRange) with the steer controls.
/// The driving itself is done by gcomp_JCtrl. Progress comes from the waypoint triggers "SB_i"; laps
/// are counted at trigger 0. Weapons use up the car's items. Another player's car (online modes, not
/// player controlled) only counts its progress: the network drives it.
/// </summary>
public class CarAI_CKIT : MonoBehaviour
{
	// Set-up, written once by the race screen when it places the car.
	public int g_n_Car_Sel = 0;
	public int nLine = 0;
	public bool g_bPlayerControl = false;
	public int g_nSet_SW_Snd = 1;
	public int g_nSet_SW_Vibra = 1;
	public int g_nRace_TotalCircle = 1;
	public int g_nArmorDefend = 100;
	public int g_nBodyHealth = 100;
	public int g_nSet_Accelero_Axis_Swap = 0;
	/// <summary>
	/// 0 touch buttons (Car_Touch_Ctrl 0 / 1 / -1), 1 tilt.
	/// </summary>
	public int g_PlayerControlType = 0;

	public int g_n_CS0_Color = 0;
	public int g_n_CS1_Engine = 0;
	public int g_n_CS2_Turbo = 0;
	public int g_n_CS3_Gear = 0;
	public int g_n_CS4_Wheel = 0;
	public int g_n_CS5_brake = 0;
	public int g_n_CS6_susp = 0;

	public int g_nWD_L_Launcher = 0;
	public int g_nWD_L_Rocket_SRKM_Ground = 0;
	public int g_nWD_L_Rocket_SRKM_Sky = 0;
	public int g_nWD_L_Rocket_LRKM_Ground = 0;
	public int g_nWD_L_Rocket_LRKM_Sky = 0;
	public int g_nWD_L_Rocket_AntiM_Ground = 0;
	public int g_nWD_L_Rocket_AntiM_Sky = 0;
	public int g_nWD_L_Gun = 0;
	public int g_nWD_L_Mine = 0;

	/// <summary>
	/// Steer sensitivity, 0.5 to 1.5.
	/// </summary>
	public float g_f_Sensitive = 1.0f;
	/// <summary>
	/// The car table's Acc (pull) and Control (steering) values.
	/// </summary>
	public int g_nArmor = 3;
	public int g_nControl = 3;
	/// <summary>
	/// A computer car's lane: its distance right of the centre line.
	/// </summary>
	public float g_fRaceTrackLineID = 0;
	/// <summary>
	/// The player's lane: distance right of the centre line (left when negative).
	/// </summary>
	public float g_f_AutoSlip_DrivingRange = 0;
	public int g_nGameMode = 1;
	public int g_nLife = 500;
	/// <summary>
	/// 1 keeps the player's car clear of the road edges; 0 lets it scrape them and lose speed.
	/// </summary>
	public int g_n_AnitSlipOut = 0;
	public int g_nAntiSODir = 0;
	public Vector3 g_v3_Start_Pos;
	public Vector3 g_v3_Start_Rot;

	// Items; firing uses them up.
	public int g_nItem_Gun = 0;
	public int g_nItem_Gun_S = 0;
	public int g_nItem_Speed = 0;
	public int g_nItem_Mine = 0;
	public int g_nItem_Missile = 0;
	public int g_nItem_Missile_SRAM_S = 0;
	public int g_nItem_Missile_LRCM_G = 0;
	public int g_nItem_Missile_LRCM_S = 0;
	public int g_nItem_Missile_AMM_G = 0;
	public int g_nItem_Missile_AMM_S = 0;

	// Race state, read by the race screen.
	/// <summary>
	/// True while the car races; false once it has finished its last lap or is wrecked. The race
	/// screen also writes false when a target is reached.
	/// </summary>
	public bool g_bRun = true;
	/// <summary>
	/// Raised whenever the item counts change; the race screen copies them and clears it.
	/// </summary>
	public bool g_bReqUIUpdate = false;
	/// <summary>
	/// Lap being driven, 1 to g_nRace_TotalCircle.
	/// </summary>
	public int g_nCircle = 1;
	/// <summary>
	/// Seconds raced since the start, stopped at the finish.
	/// </summary>
	public float g_fCircleTime = 0;
	/// <summary>
	/// Seconds at the end of the last finished lap.
	/// </summary>
	public float g_faccRaceTime = 0;
	/// <summary>
	/// Track length up to the last waypoint reached (all laps), and the distance driven past it.
	/// Their sum is the car's progress.
	/// </summary>
	public float g_Race_fAccDistance = 0;
	public float g_Race_fRunLength = 0;
	/// <summary>
	/// Index of the last waypoint trigger reached.
	/// </summary>
	public int g_Race_nLastSetBlock = 0;
	public int g_nScore = 0;
	/// <summary>
	/// Top speed in km/h, from the car table and its engine and gear levels.
	/// </summary>
	public float g_f_MaxSpeed = 150;
	/// <summary>
	/// Front wheel angle relative to its limit, -1 (left) to 1 (right).
	/// </summary>
	public float g_fRT_SteerAngle = 0;
	/// <summary>
	/// Speed factor of a computer car (the race screen raises or lowers it by the player's rank).
	/// </summary>
	public float g_f_CPU_Car_Speed_T2 = 1.0f;
	/// <summary>
	/// Smoothing factor the network uses when it corrects another player's car.
	/// </summary>
	public float g_f_LerpRate = 0.05f;

	public JCtrl gcomp_JCtrl;
	public Shoot_Missile g_Script_Now_Missile;

	public GameObject gobj_Mine;
	public GameObject gobj_Heli;

	private Shoot_Gun g_Script_Gun;
	private int g_nRunStage = 0;
	private int g_nSteerInput = 0;
	private bool g_bBrake = false;
	private float g_fBoostTime = 0;
	private int g_nAimWP = -1;
	private int g_nSendCount = 0;

	// Steering limit of the front wheels, in degrees.
	private const float g_fSteerMax = 35;
	// A boost lasts this long, in seconds.
	private const float g_fBoostLast = 3;
	// Damage a trap does, before armour.
	private const int g_nTrapPower = 20;

	void Awake()
	{
		gcomp_JCtrl = GetComponent<JCtrl>();
		g_Script_Now_Missile = GetComponentInChildren<Shoot_Missile>();
		g_Script_Gun = GetComponentInChildren<Shoot_Gun>();
	}

	void Start()
	{
		if (g_nAimWP < 0)
			Init_Set_TargetPos();
		if (g_bPlayerControl)
			CreateTraps.g_n_Player_Rech_Block = g_Race_nLastSetBlock;
	}

	/// <summary>
	/// Turns the car to the spawn marker's heading.
	/// </summary>
	public void Set_Init_Rot(float fRotY)
	{
		transform.rotation = Quaternion.Euler(0, fRotY, 0);
	}

	/// <summary>
	/// Passes the sound switch on to the engine sound.
	/// </summary>
	public void SetCarKit_Sound_Flag(int nSnd)
	{
		g_nSet_SW_Snd = nSnd;
		AudioSource snd = GetComponent<AudioSource>();
		if (!snd)
			return;
		if (nSnd == 1)
		{
			snd.loop = true;
			snd.Play();
		}
		else
		{
			snd.Stop();
		}
	}

	/// <summary>
	/// Turns the missile launcher to the camera view: below 10 it faces forward, from 10 backward.
	/// </summary>
	public void WeaponRot2View(int nView)
	{
		if (g_Script_Now_Missile)
			g_Script_Now_Missile.g_n_WeaponOritent = nView;
	}

	/// <summary>
	/// Works out top speed from the car table and the part levels, and shows the car's colour and
	/// weapon models. Called once all levels are set.
	/// </summary>
	public void Update_Inside_Property()
	{
		// Each engine level adds 5% and each gear level 2% to the top speed.
		g_f_MaxSpeed = (int)XML_DB.g_lis_Car[g_n_Car_Sel].Speed * (1 + 0.05f * g_n_CS1_Engine + 0.02f * g_n_CS3_Gear);

		foreach (carSkin oS in GetComponentsInChildren<carSkin>())
			oS.Skin_Change(g_n_Car_Sel, g_n_CS0_Color);
		foreach (Shoot_Missile oM in GetComponentsInChildren<Shoot_Missile>())
			oM.BodyShow(g_nWD_L_Launcher);
		foreach (Shoot_Gun oG in GetComponentsInChildren<Shoot_Gun>())
			oG.BodyShow(g_nWD_L_Gun);
	}

	/// <summary>
	/// Aims the car at the waypoint after the last one reached.
	/// </summary>
	public void Init_Set_TargetPos()
	{
		int nCount = gDat_Battle.lis_WayPoint.Count;
		if (nCount == 0)
			return;
		g_nAimWP = (g_Race_nLastSetBlock + 1) % nCount;
	}

	/// <summary>
	/// 0 holds the car on the grid, 1 sets it going (and lets go of the kinematic hold).
	/// </summary>
	public void RunStart(int nStage)
	{
		g_nRunStage = nStage;
		if (nStage == 1)
			SetKinetic(false);
		else if (rigidbody)
			rigidbody.velocity = Vector3.zero;
	}

	/// <summary>
	/// A kinematic car stays where it is.
	/// </summary>
	public void SetKinetic(bool bKinetic)
	{
		if (!rigidbody)
			return;
		rigidbody.isKinematic = bKinetic;
		if (bKinetic)
			rigidbody.velocity = Vector3.zero;
	}

	public void Car_Touch_Ctrl(int nCode)
	{
		Car_Touch_Ctrl(nCode, 0, 0, 0);
	}

	/// <summary>
	/// 0 steer left, 1 steer right, -1 no steer; 2 gun (p1 0 ground, 1 sky); 3 missile (p0 view
	/// direction 0-3, p1 0 ground / 1 sky, p2 0 SRAM / 1 LRCM / 2 AMM); 4 mine; 5 speed boost;
	/// 6 brake on, 7 brake off; 100 helicopter (p1 the camera view).
	/// </summary>
	public void Car_Touch_Ctrl(int nCode, int nP0, int nP1, int nP2)
	{
		switch (nCode)
		{
			case 0: g_nSteerInput = -1; break;
			case 1: g_nSteerInput = 1; break;
			case -1: g_nSteerInput = 0; break;
			case 2: Fire_Gun(nP1); break;
			case 3: Fire_Missile(nP0, nP1, nP2); break;
			case 4: Drop_Mine(); break;
			case 5: Speed_Up(); break;
			case 6: g_bBrake = true; break;
			case 7: g_bBrake = false; break;
			case 100: Call_Heli(nP1); break;
		}
	}

	void Fire_Gun(int nType)
	{
		if (nType == 0)
		{
			if (g_nItem_Gun <= 0)
				return;
			g_nItem_Gun--;
		}
		else
		{
			if (g_nItem_Gun_S <= 0)
				return;
			g_nItem_Gun_S--;
		}
		g_bReqUIUpdate = true;

		if (g_Script_Gun)
			g_Script_Gun.Fire_Start(nType, g_nWD_L_Gun);
	}

	void Fire_Missile(int nDir, int nType, int nKind)
	{
		int nLevel = 0;
		switch (nKind * 2 + nType)
		{
			case 0:
				if (g_nItem_Missile <= 0) return;
				g_nItem_Missile--;
				nLevel = g_nWD_L_Rocket_SRKM_Ground;
				break;
			case 1:
				if (g_nItem_Missile_SRAM_S <= 0) return;
				g_nItem_Missile_SRAM_S--;
				nLevel = g_nWD_L_Rocket_SRKM_Sky;
				break;
			case 2:
				if (g_nItem_Missile_LRCM_G <= 0) return;
				g_nItem_Missile_LRCM_G--;
				nLevel = g_nWD_L_Rocket_LRKM_Ground;
				break;
			case 3:
				if (g_nItem_Missile_LRCM_S <= 0) return;
				g_nItem_Missile_LRCM_S--;
				nLevel = g_nWD_L_Rocket_LRKM_Sky;
				break;
			case 4:
				if (g_nItem_Missile_AMM_G <= 0) return;
				g_nItem_Missile_AMM_G--;
				nLevel = g_nWD_L_Rocket_AntiM_Ground;
				break;
			case 5:
				if (g_nItem_Missile_AMM_S <= 0) return;
				g_nItem_Missile_AMM_S--;
				nLevel = g_nWD_L_Rocket_AntiM_Sky;
				break;
			default:
				return;
		}
		g_bReqUIUpdate = true;

		if (g_Script_Now_Missile)
			g_Script_Now_Missile.Fire_Start(nDir, nType, nKind, nLevel);
	}

	/// <summary>
	/// Leaves a mine on the track behind the car; each mine level adds 20 to its power.
	/// </summary>
	void Drop_Mine()
	{
		if (g_nItem_Mine <= 0)
			return;
		g_nItem_Mine--;
		g_bReqUIUpdate = true;

		if (!gobj_Mine)
			return;
		Vector3 v3Back = transform.forward;
		v3Back.y = 0;
		Vector3 v3Pos = transform.position - v3Back.normalized * 4;
		GameObject goMine = Instantiate(gobj_Mine, v3Pos, transform.rotation) as GameObject;
		Mine scpMine = goMine.GetComponent<Mine>();
		if (scpMine)
			scpMine.g_nDestoryPower += 20 * g_nWD_L_Mine;
	}

	/// <summary>
	/// Three seconds of extra speed; each turbo level makes it stronger.
	/// </summary>
	void Speed_Up()
	{
		if (g_nItem_Speed <= 0)
			return;
		g_nItem_Speed--;
		g_bReqUIUpdate = true;

		g_fBoostTime = g_fBoostLast;
		if (gcomp_JCtrl)
			gcomp_JCtrl.g_f_TurboBoost = 0.5f + 0.1f * g_n_CS2_Turbo;
	}

	/// <summary>
	/// A gunship over the car that flies the track and fires at the other cars. It costs one gun
	/// item. From a rear view (10 and up) it flies backwards along the track.
	/// </summary>
	void Call_Heli(int nView)
	{
		if (g_nItem_Gun <= 0)
			return;
		g_nItem_Gun--;
		g_bReqUIUpdate = true;

		if (!gobj_Heli)
			return;
		Quaternion quaRot = transform.rotation;
		if (nView >= 10)
			quaRot = quaRot * Quaternion.Euler(0, 180, 0);
		GameObject goHeli = Instantiate(gobj_Heli, transform.position + Vector3.up * 20, quaRot) as GameObject;
		Heli scpHeli = goHeli.GetComponent<Heli>();
		scpHeli.Create(nView, g_Race_nLastSetBlock, nLine);
	}

	void Update()
	{
		if (!gcomp_JCtrl)
			return;

		List<gDat_Battle.clsWayPoint> lis = gDat_Battle.lis_WayPoint;
		float fDt = Time.deltaTime;

		Run_Length();

		if (g_nRunStage == 1 && g_bRun)
			g_fCircleTime += fDt;

		// Another player's car: the network sets its controls.
		if (!g_bPlayerControl && g_nGameMode >= 10)
			return;

		if (g_fBoostTime > 0)
		{
			g_fBoostTime -= fDt;
			if (g_fBoostTime <= 0)
				gcomp_JCtrl.g_f_TurboBoost = 0;
		}

		// The arrow keys, as the race screen reads them, steer and brake the player's car too.
		int nKeySteer = 0;
		bool bKeyBrake = false;
		if (g_bPlayerControl && g_PlayerControlType == 0)
		{
			iGUICode_Scence0 scrRace = iGUICode_Scence0.getInstance();
			if (scrRace)
			{
				nKeySteer = scrRace.g_n_Steer;
				bKeyBrake = scrRace.g_n_Break == 1;
			}
		}

		float fMotor = 1;
		if (g_nRunStage == 0)
		{
			fMotor = 0;
			if (rigidbody)
				rigidbody.velocity = Vector3.zero;
		}
		else if (!g_bRun)
		{
			fMotor = -1;
		}
		else if (g_bBrake || bKeyBrake)
		{
			fMotor = -1;
		}

		gcomp_JCtrl.maxSpeed = g_f_MaxSpeed;
		if (!g_bPlayerControl)
			gcomp_JCtrl.maxSpeed = g_f_MaxSpeed * g_f_CPU_Car_Speed_T2;
		gcomp_JCtrl.g_f_Accel = 6 + 2 * g_nArmor + 0.5f * g_n_CS3_Gear;
		gcomp_JCtrl.g_f_Brake = 25 + 3 * g_n_CS5_brake;

		if (lis.Count < 2 || g_nAimWP < 0)
		{
			gcomp_JCtrl.motorInput = fMotor;
			return;
		}

		float fLane = g_fRaceTrackLineID;
		if (g_bPlayerControl)
			fLane = Player_Lane(fDt, nKeySteer);

		Vector3 v3Target = Lane_Point(g_nAimWP, fLane);
		Vector3 v3To = v3Target - transform.position;
		v3To.y = 0;

		// Passing the aim point (or coming close) moves the aim on to the next waypoint.
		int nPrev = (g_nAimWP - 1 + lis.Count) % lis.Count;
		Vector3 v3Seg = lis[g_nAimWP].v3Centre - lis[nPrev].v3Centre;
		v3Seg.y = 0;
		if (v3To.magnitude < 5 || Vector3.Dot(v3To, v3Seg) < 0)
		{
			g_nAimWP = (g_nAimWP + 1) % lis.Count;
			v3Target = Lane_Point(g_nAimWP, fLane);
			v3To = v3Target - transform.position;
			v3To.y = 0;
		}

		// Signed angle from the heading to the aim point, right positive.
		Vector3 v3Fwd = transform.forward;
		v3Fwd.y = 0;
		float fAngle = Vector3.Angle(v3Fwd, v3To);
		if (Vector3.Cross(v3Fwd, v3To).y < 0)
			fAngle = -fAngle;
		float fSteer = Mathf.Clamp(fAngle, -g_fSteerMax, g_fSteerMax);

		if (gcomp_JCtrl.Wheel_FL)
			gcomp_JCtrl.Wheel_FL.steerAngle = fSteer;
		g_fRT_SteerAngle = fSteer / g_fSteerMax;

		// Without the anti slip-out help the player's car scrapes along the road edge and slows.
		if (g_bPlayerControl && g_n_AnitSlipOut == 0 && fMotor > 0 && Lane_AtEdge(g_nAimWP, fLane))
			fMotor = 0.6f;

		gcomp_JCtrl.motorInput = fMotor;

		// In multiplayer (modes 15, 20, 25) the other players' copies of this car follow what it sends,
		// every third frame.
		if (g_bPlayerControl && g_nGameMode >= 15 && g_nRunStage == 1)
		{
			g_nSendCount++;
			if (g_nSendCount >= 3)
			{
				g_nSendCount = 0;
				Send_CarInfo();
			}
		}
	}

	void Send_CarInfo()
	{
		JCtrl jc = gcomp_JCtrl;
		int nMisOrient = g_Script_Now_Missile ? g_Script_Now_Missile.g_n_WeaponOritent : 0;
		PhotonWork.Send2O_CarInfo(nLine, jc.Wheel_FL.motorTorque, jc.Wheel_FR.motorTorque, jc.Wheel_RL.motorTorque, jc.Wheel_RR.motorTorque,
			jc.CurrentGear, rigidbody.velocity, transform.position, transform.forward, transform.rotation,
			jc.motorInput, jc.g_f_TurboBoost, jc.maxSpeed, jc.Wheel_FL.steerAngle, nMisOrient);
	}

	/// <summary>
	/// Moves the player's lane with the steer controls (touch buttons or arrow keys, or tilt) and
	/// keeps it on the road.
	/// </summary>
	float Player_Lane(float fDt, int nKeySteer)
	{
		float fInput = nKeySteer != 0 ? nKeySteer : g_nSteerInput;
		if (g_PlayerControlType == 1)
		{
			fInput = g_nSet_Accelero_Axis_Swap == 1 ? Input.acceleration.y : Input.acceleration.x;
			fInput = Mathf.Clamp(fInput * 2, -1, 1);
		}

		if (g_nRunStage == 1 && g_bRun)
			g_f_AutoSlip_DrivingRange += fInput * (4 + g_nControl) * (1 + 0.1f * g_n_CS4_Wheel) * g_f_Sensitive * fDt;

		gDat_Battle.clsWayPoint wp = gDat_Battle.lis_WayPoint[g_nAimWP];
		float fMargin = g_n_AnitSlipOut == 1 ? 1.5f : 0.5f;
		g_f_AutoSlip_DrivingRange = Mathf.Clamp(g_f_AutoSlip_DrivingRange, -(wp.fLeft_Width - fMargin), wp.fRight_Width - fMargin);
		return g_f_AutoSlip_DrivingRange;
	}

	bool Lane_AtEdge(int nWP, float fLane)
	{
		gDat_Battle.clsWayPoint wp = gDat_Battle.lis_WayPoint[nWP];
		return fLane >= wp.fRight_Width - 0.6f || fLane <= -(wp.fLeft_Width - 0.6f);
	}

	/// <summary>
	/// The point of a waypoint at a lane: right of the centre for a positive lane, left for a
	/// negative one, never past the road edge.
	/// </summary>
	Vector3 Lane_Point(int nWP, float fLane)
	{
		gDat_Battle.clsWayPoint wp = gDat_Battle.lis_WayPoint[nWP];
		if (fLane >= 0)
			return wp.v3Centre + wp.v3Right_Dir * Mathf.Min(fLane, wp.fRight_Width - 1.5f);
		return wp.v3Centre + wp.v3Left_Dir * Mathf.Min(-fLane, wp.fLeft_Width - 1.5f);
	}

	/// <summary>
	/// Distance driven past the last waypoint reached, along the way to the next one.
	/// </summary>
	void Run_Length()
	{
		List<gDat_Battle.clsWayPoint> lis = gDat_Battle.lis_WayPoint;
		if (lis.Count < 2 || !g_bRun)
			return;
		int nLast = g_Race_nLastSetBlock;
		Vector3 v3Seg = lis[(nLast + 1) % lis.Count].v3Centre - lis[nLast].v3Centre;
		float fLen = v3Seg.magnitude;
		if (fLen <= 0)
			return;
		float fRun = Vector3.Dot(transform.position - lis[nLast].v3Centre, v3Seg / fLen);
		g_Race_fRunLength = Mathf.Min(fRun, fLen);
	}

	void OnTriggerEnter(Collider other)
	{
		if (!other.gameObject)
			return;
		// Waypoint triggers are named "SB_<index>".
		string strName = other.gameObject.name;
		if (!strName.StartsWith("SB_"))
			return;
		int nValue;
		if (int.TryParse(strName.Substring(3), out nValue))
			Block_Reach(nValue);
	}

	/// <summary>
	/// A waypoint trigger reached. Only the next few waypoints count (so driving back or cutting
	/// across counts nothing); reaching trigger 0 after a full round ends a lap, and the last lap
	/// ends the race for this car.
	/// </summary>
	void Block_Reach(int nBlock)
	{
		List<gDat_Battle.clsWayPoint> lis = gDat_Battle.lis_WayPoint;
		int nCount = lis.Count;
		if (!g_bRun || nCount < 2 || nBlock < 0 || nBlock >= nCount)
			return;

		int nStep = (nBlock - g_Race_nLastSetBlock + nCount) % nCount;
		if (nStep == 0 || nStep > 3)
			return;

		for (int k = 0; k < nStep; k++)
		{
			int n0 = (g_Race_nLastSetBlock + k) % nCount;
			int n1 = (n0 + 1) % nCount;
			g_Race_fAccDistance += Vector3.Distance(lis[n0].v3Centre, lis[n1].v3Centre);
		}
		bool bLap = g_Race_nLastSetBlock + nStep >= nCount;
		g_Race_nLastSetBlock = nBlock;
		g_Race_fRunLength = 0;

		if (g_bPlayerControl)
			CreateTraps.g_n_Player_Rech_Block = nBlock;

		if (bLap)
		{
			g_faccRaceTime = g_fCircleTime;
			if (g_nCircle >= g_nRace_TotalCircle)
				g_bRun = false;
			else
				g_nCircle++;
		}
	}

	void OnCollisionEnter(Collision collision)
	{
		GameObject goOther = collision.gameObject;
		if (!goOther)
			return;

		bullet scpBullet = goOther.GetComponent<bullet>();
		if (scpBullet)
		{
			Body_Damage(scpBullet.g_nDestoryPower);
			return;
		}
		Missile scpMissile = goOther.GetComponent<Missile>();
		if (scpMissile)
		{
			if (scpMissile.g_nCarID != nLine)
				Body_Damage(scpMissile.g_nDestoryPower);
			return;
		}
		Mine scpMine = goOther.GetComponent<Mine>();
		if (scpMine)
		{
			Body_Damage(scpMine.g_nDestoryPower);
			return;
		}
		if (goOther.name.Contains("traps"))
			Body_Damage(g_nTrapPower);
	}

	/// <summary>
	/// A hit: the armour takes a share of the power; with no life left the car is out of the race.
	/// </summary>
	void Body_Damage(int nPower)
	{
		if (!g_bRun)
			return;
		int nDamage = nPower * 100 / (100 + Mathf.Max(0, g_nArmorDefend));
		if (nDamage < 1)
			nDamage = 1;

		g_nLife -= nDamage;
		if (g_nLife <= 0)
		{
			g_nLife = 0;
			g_bRun = false;
		}
	}
}
