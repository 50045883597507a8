/*
 * Builds a playable level in code: floor, walls and pit on the ground layer, a death strip, the
 * enemy pool, three paid machines, a portal, and a player and GameManager wired to the prefabs
 * that the scripts copy at run time. Small builders (Box, Solid, Shot, Child, Zone) stack on the
 * Obj, Add, Anim and Prefab helpers in Scenes.cs, and PlayerClass and Enemy add a per-type setup
 * callback on top. Prefab takes an object and all its children out of the running scene. It hands
 * back the same object, so fields can still be set on it afterwards.
 */
using System;
using UnityEngine;
using PLAYER_CLASS = PlayerControllerScript.PLAYER_CLASS;

/// <summary>The four levels' scene: one builder that sets gameLevel, with the prefabs the scripts instantiate.</summary>
public static partial class Scenes
{
	/// <summary>
	/// Layer numbers; a mask is built by shifting 1 by them, so the ground alone gives 1 &lt;&lt;
	/// 10 = 1024.
	/// </summary>
	public const int PlayerLayer = 8, EnemyLayer = 9, GroundLayer = 10;
	/// <summary>
	/// Assigned as collisionMask to every CustomPhysics and to the boomerang; of the objects built
	/// here, only those made by Solid are put on this layer.
	/// </summary>
	static readonly LayerMask groundMask = 1 << GroundLayer;

	/// <summary>
	/// Boxes are triggers unless told otherwise; Solid is the only caller that passes false.
	/// </summary>
	static BoxCollider2D Box (GameObject go, float w, float h, bool trigger = true)
	{
		BoxCollider2D box = Add<BoxCollider2D> (go);
		box.size = new Vector2 (w, h);
		box.isTrigger = trigger;
		return box;
	}

	/// <summary>A solid piece of the level: on the "Ground" layer, which CustomPhysics's rays hit.</summary>
	public static GameObject Solid (string name, string tag, float x, float y, float w, float h)
	{
		GameObject go = Obj (name, x, y);
		// The tag and the layer are separate: the floor and walls are tagged "Ground", while the
		// blocking machine's block and the Great Wall are tagged "Block", yet all of them sit on
		// GroundLayer.
		go.tag = tag;
		go.layer = GroundLayer;
		Box (go, w, h, false);
		return go;
	}

	/// <summary>
	/// A hit or particle effect prefab: a sprite and a Particles component and nothing else.
	/// </summary>
	static GameObject Effect (string name)
	{
		GameObject go = Obj (name);
		Add<SpriteRenderer> (go);
		Add<Particles> (go);
		return Prefab (go);
	}

	/// <summary>A projectile prefab: a moving trigger that its script drives.</summary>
	static GameObject Shot<T> (string name, float size, float gravity = 0, GameObject explosion = null, float life = 5, string tag = "Projectile") where T : BulletClass, new ()
	{
		GameObject go = Obj (name);
		go.tag = tag;
		Add<SpriteRenderer> (go);
		// Gravity 0 keeps the shot level; the pirate bomb and the grenade pass 1.
		Add<Rigidbody2D> (go).gravityScale = gravity;
		Box (go, size, size);
		T shot = Add<T> (go);
		// With no explosion given, each call makes its own hit-effect prefab named after the shot,
		// so "Pellet" gets "PelletHit"; every caller here passes null or leaves it out.
		shot.explosion = explosion ?? Effect (name + "Hit");
		shot.lifeSpanOfProjectile = life;
		// Returned not yet a prefab: callers either wrap it in Prefab at once or, as for the fire
		// and the boomerangs, adjust it first and mark it afterwards.
		return go;
	}

	static GameObject Child (GameObject parent, string name, float x, float y, bool active = true)
	{
		GameObject go = Obj (name, x, y, parent);
		go.SetActive (active);
		return go;
	}

	static T Zone<T> (GameObject parent, string name, float x, float w, float h) where T : Component, new ()
	{
		// The zone starts inactive at (x, 0) on its owner, with a trigger box of the given size
		// and its script.
		GameObject go = Child (parent, name, x, 0, false);
		Box (go, w, h);
		return Add<T> (go);
	}

	/// <summary>
	/// Shared body of every playable class: a 0.8 by 1 trigger on the player layer, CustomPhysics
	/// against the ground, an animator controller named after the class, and a bullet spawn point
	/// 0.6 in front. The setup callback fills the class's own fields before Prefab runs, so any
	/// child it builds is marked together with the player.
	/// </summary>
	static GameObject PlayerClass<T> (PLAYER_CLASS cls, Action<T, GameObject> setup) where T : PlayerClassScript, new ()
	{
		GameObject go = Obj (cls.ToString ());
		go.tag = "PlayerClass";
		go.layer = PlayerLayer;
		Add<SpriteRenderer> (go);
		Box (go, 0.8f, 1);
		Add<CustomPhysics> (go).collisionMask = groundMask;
		// Ties EndAttack to the attack clip at 0.3 and EndDie to the die clip at 1, by method
		// name.
		Anim (go).runtimeAnimatorController = new RuntimeAnimatorController (cls.ToString ())
			.Event ("attack", 0.3f, "EndAttack").Event ("die", 1, "EndDie");
		T player = Add<T> (go);
		player.bulletSpawnPoint = Child (go, "BulletSpawnPoint", 0.6f, 0).transform;
		// BOB alone gets no special-skill sprites; every other class looks up art named after the
		// enum value plus "SpecialOn" or "SpecialOff".
		if (cls != PLAYER_CLASS.BOB) {
			player.specialSkillOn = Art (cls + "SpecialOn");
			player.specialSkillOff = Art (cls + "SpecialOff");
		}
		setup (player, go);
		return Prefab (go);
	}

	static GameObject[] PlayerClasses ()
	{
		return new [] {
			PlayerClass<PlayerBobScript> (PLAYER_CLASS.BOB, (p, go) => { }),
			PlayerClass<PlayerPirateScript> (PLAYER_CLASS.PIRATE, (p, go) => {
				p.pushBack = 3;
				p.force = new Vector2 (200, 100);
				// Pellets live 0.6 s and carry drag 1; setting the drag after Prefab still reaches
				// the prefab because Prefab returns the same object.
				p.bullet = Prefab (Shot<PirateShotgunBlast> ("Pellet", 0.2f, 0, null, 0.6f));
				p.bullet.rigidbody2D.drag = 1;
				p.PirateBomb = Prefab (Shot<PirateBombScript> ("PirateBomb", 0.4f, 1));
				p.explosion = Prefab (Shot<PirateExplosionScript> ("PirateExplosion", 2.5f, 0, null, 0.5f));
				// The fire shot is stored first so its drag can be set, and is marked as a prefab
				// on the next line but one.
				p.fire = Shot<PirateFireScript> ("PirateFire", 0.5f);
				p.fire.rigidbody2D.drag = 3;
				Prefab (p.fire);
				p.fireDmg = 1;
				p.fireTime = 3;
				p.fireForce = new Vector2 (60, -60);
			}),
			PlayerClass<PlayerNinjaScript> (PLAYER_CLASS.NINJA, (p, go) => {
				p.bullet = Prefab (Shot<NinjaShuriken> ("Shuriken", 0.3f));
				// The ninja's special skill is an inactive 1.2 by 1.2 trigger centred on the
				// player.
				p.specialSkill = Zone<NinjaSpecialSkill> (go, "SpecialSkill", 0, 1.2f, 1.2f).gameObject;
			}),
			PlayerClass<PlayerPahlawanScript> (PLAYER_CLASS.PAHLAWAN, (p, go) => {
				p.normalAttack = Zone<MeleeWeaponScript> (go, "MeleeWeapon", 0.7f, 1, 1).gameObject;
				// The aura starts hidden; its controller ties SpecialSkillOn to the SpecialSkill
				// clip at 0.5.
				p.SpecialAttackAura = Child (go, "Aura", 0, 0, false);
				Anim (p.SpecialAttackAura, "Aura").runtimeAnimatorController.Event ("SpecialSkill", 0.5f, "SpecialSkillOn");
				Add<PahlawanAuraScript> (p.SpecialAttackAura);
			}),
			PlayerClass<PlayerChinaScript> (PLAYER_CLASS.CHINA, (p, go) => {
				p.bulletspeed = 5;
				p.bullet = Prefab (Shot<ChinaBazookaScript> ("Rocket", 0.3f));
				p.explosion = Prefab (Shot<ChinaExplosionScript> ("ChinaExplosion", 2, 0, null, 0.5f));
				p.GreatWallSpawnPoint = Child (go, "GreatWallSpawnPoint", 1.5f, 0.5f).transform;
				// The Great Wall is a solid 0.8 by 2 piece tagged "Block", with gravity off, and
				// its Die clip calls Destroy at 0.5.
				GameObject wall = Solid ("GreatWall", "Block", 0, 0, 0.8f, 2);
				Add<Rigidbody2D> (wall).gravityScale = 0;
				Anim (wall).runtimeAnimatorController = new RuntimeAnimatorController ("GreatWall").Event ("Die", 0.5f, "Destroy");
				Add<ChinaGreatWallScript> (wall);
				p.GreatWall = Prefab (wall);
			}),
			PlayerClass<PlayerWildWestScript> (PLAYER_CLASS.WILDWEST, (p, go) => {
				p.bullet = Prefab (Shot<WildWestBullet> ("WildWestBullet", 0.2f));
				p.finalBullet = Prefab (Shot<WildWestBullet> ("FinalBullet", 0.5f));
				// A second spawn point 0.6 behind the player, mirroring the front one at +0.6; the
				// second gun starts inactive 0.4 behind.
				p.BulletSpawnPointBehind = Child (go, "BulletSpawnPointBehind", -0.6f, 0).transform;
				p.Ammo = Child (go, "Ammo", 0, 0.8f);
				Anim (p.Ammo, "Ammo");
				Add<WildWestAmmoScript> (p.Ammo);
				p.secondGun = Child (go, "SecondGun", -0.4f, 0, false);
				Anim (p.secondGun, "SecondGun");
				Add<WildWestSecondGun> (p.secondGun);
			}),
			PlayerClass<PlayerCommandoScript> (PLAYER_CLASS.COMMANDO, (p, go) => {
				p.pushBack = 5;
				p.bullet = Prefab (Shot<CommandoBulletScript> ("CommandoBullet", 0.4f));
			}),
			PlayerClass<PlayerGrenadeScript> (PLAYER_CLASS.DEMO, (p, go) => {
				p.GrenadeBomb = Prefab (Shot<GrenadeBombScript> ("Grenade", 0.3f, 1));
				p.explosion = Prefab (Shot<GrenadeExplosionScript> ("GrenadeExplosion", 2, 0, null, 0.5f));
				// Five launch forces fanned symmetrically: 400 and 200 to either side with 300 and
				// 400 up, and a straight one with 0 sideways and 500 up, the strongest.
				p.specialForceList = new [] { new Vector2 (-400, 300), new Vector2 (-200, 400), new Vector2 (0, 500), new Vector2 (200, 400), new Vector2 (400, 300) };
			}),
			PlayerClass<PlayerRoboScript> (PLAYER_CLASS.ROBO, (p, go) => {
				p.bullet = Prefab (Shot<RoboLaser> ("RoboLaser", 0.3f));
				p.ChargingLaser = Zone<RoboChargingLaserScript> (go, "ChargingLaser", 0.8f, 0.6f, 0.6f).gameObject;
				p.chargingLaserDmg = 1;
				p.turrentSpawnPoint = Child (go, "TurretSpawnPoint", 1, 0).transform;
				p.turrentBullet = Prefab (Shot<RoboBulletScript> ("TurretBullet", 0.2f));
				p.turrenBulletSpeed = 10;
				// The turret is its own prefab, with gravity off, a bullet spawn point 0.5 in
				// front, and its Attack clip calling Idle at 0.3.
				GameObject turret = Obj ("Turret");
				Add<SpriteRenderer> (turret);
				Add<Rigidbody2D> (turret).gravityScale = 0;
				Anim (turret).runtimeAnimatorController = new RuntimeAnimatorController ("Turret").Event ("Attack", 0.3f, "Idle");
				Add<RoboTurrent> (turret).bulletSpawnPoint = Child (turret, "BulletSpawnPoint", 0.5f, 0).transform;
				p.turrent = Prefab (turret);
			}),
			PlayerClass<PlayerAborigineScript> (PLAYER_CLASS.ABORIGINE, (p, go) => {
				p.bullet = Shot<AborigineBoomerang> ("Boomerang", 0.4f);
				// The boomerang also gets the ground mask; it is set on the unmarked object, which
				// is marked on the next line.
				p.bullet.GetComponent<AborigineBoomerang> ().collisionMask = groundMask;
				Prefab (p.bullet);
				p.GiantBoomerang = Shot<AborigineGiantBoomerang> ("GiantBoomerang", 2);
				Anim (p.GiantBoomerang, "GiantBoomerang");
				Prefab (p.GiantBoomerang);
				p.specialDmg = 24;
			}),
			PlayerClass<PlayerTawauScript> (PLAYER_CLASS.TAWAU, (p, go) => {
				p.normalAttack = Zone<TawauMeleeScript> (go, "TawauMelee", 0.8f, 1.2f, 1.2f).gameObject;
				// The special attack is a 4-wide area shot.
				p.specialAttack = Prefab (Shot<TawauExplosionScript> ("TawauExplosion", 4));
			}),
		};
	}

	/// <summary>
	/// Shared body of every enemy: a square trigger of the given size on the enemy layer,
	/// CustomPhysics against the ground, and an animator controller named after the enemy, such as
	/// "MegaBot". Health and speed overwrite the script's field defaults, and setup, when given,
	/// runs before the object becomes a prefab.
	/// </summary>
	static GameObject Enemy<T> (string name, GameObject orb, float size, int health, float speed, Action<T, GameObject> setup = null) where T : EnemyClassScript, new ()
	{
		GameObject go = Obj (name);
		go.tag = "Enemy";
		go.layer = EnemyLayer;
		Add<SpriteRenderer> (go);
		Box (go, size, size);
		Add<CustomPhysics> (go).collisionMask = groundMask;
		Anim (go, name);
		T enemy = Add<T> (go);
		enemy.energyOrb = orb;
		enemy.enemyHealth = health;
		enemy.speed = speed;
		if (setup != null) setup (enemy, go);
		return Prefab (go);
	}

	static GameObject[] Enemies ()
	{
		// One energy-orb prefab is made and shared by all enemies; EnemyClassScript.CheckHealth
		// drops a copy of it when an enemy dies.
		GameObject orb = Obj ("EnergyOrb");
		Add<SpriteRenderer> (orb);
		Box (orb, 0.5f, 0.5f);
		Anim (orb, "EnergyOrb");
		Add<EnergyOrbScript> (orb);
		Prefab (orb);
		// Six enemy prefabs: most are 0.8 wide with 3 health and speed 3, and the hopper's
		// jumpHeight is 8 instead of the default 10. MegaBot is 1 wide with 6 health and speed 2;
		// Bahemoth is 1.6 wide with 30 health and speed 1.5.
		return new [] {
			Enemy<EnemyNormalBotScript> ("NormalBot", orb, 0.8f, 3, 3),
			Enemy<EnemyHopperBotScript> ("HopperBot", orb, 0.8f, 3, 3, (e, go) => e.jumpHeight = 8),
			Enemy<EnemyCloakerScript> ("CloakerBot", orb, 0.8f, 3, 3),
			Enemy<EnemyFloaterBotScript> ("FloaterBot", orb, 0.8f, 3, 3, (e, go) => {
				// A 5 by 5 trigger around the floater, active from the start, that carries its
				// detection script.
				GameObject detection = Child (go, "Detection", 0, 0);
				Box (detection, 5, 5);
				Add<EnemyDetectionScript> (detection);
			}),
			Enemy<EnemyMegaBotScript> ("MegaBot", orb, 1, 6, 2, (e, go) => {
				// Anim in Enemy has already given this animator a "MegaBot" controller, so events
				// can be chained on it: EndTransformation at 0.5, EndAttack at 0.3 and
				// ReturnNormal at 0.5.
				go.GetComponent<Animator> ().runtimeAnimatorController.Event ("TransformOn", 0.5f, "EndTransformation")
					.Event ("Attack", 0.3f, "EndAttack").Event ("TransformOff", 0.5f, "ReturnNormal");
				// Unlike the other enemies, MegaBot's mask also includes the player layer: 1024 |
				// 256 = 1280.
				e.collisionMask = (1 << GroundLayer) | (1 << PlayerLayer);
				// Its bullet is tagged "Bullet", not the "Projectile" default that the player
				// shots use.
				e.bullet = Prefab (Shot<MegaBotBullet> ("MegaBotBullet", 0.3f, 0, null, 5, "Bullet"));
				e.bulletSpeed = new Vector2 (8, 0);
				e.bulletSpawnPoint = Child (go, "BulletSpawnPoint", 0.7f, 0).transform;
			}),
			Enemy<EnemyBahemothBotScript> ("Bahemoth", orb, 1.6f, 30, 1.5f),
		};
	}

	/// <summary>
	/// A UI child at the parent's origin, with an animator controller that shares its name.
	/// </summary>
	static Animator UI (GameObject parent, string name)
	{
		return Anim (Obj (name, 0, 0, parent), name);
	}

	static GameObject AllUI ()
	{
		// AllUI stays a scene object rather than a prefab; the rank-up and unlock screens both
		// live on it and share one Overlay child.
		GameObject ui = Obj ("AllUI");
		GameObject overlay = UI (ui, "Overlay").gameObject;
		RankUpScreenScript rank = Add<RankUpScreenScript> (ui);
		rank.overlayScreen = overlay;
		rank.policeBadge = UI (ui, "PoliceBadge").gameObject;
		rank.policeStars = UI (ui, "PoliceStars").gameObject;
		rank.policeWarning = UI (ui, "PoliceWarning").gameObject;
		// starInstances starts as an empty array rather than null.
		rank.starInstances = new GameObject[0];
		UnlockPlayerSreenScript unlock = Add<UnlockPlayerSreenScript> (ui);
		unlock.overlayScreen = overlay;
		unlock.unlockedCharacterHolderAnim = UI (ui, "UnlockedCharacterHolder");
		unlock.unlockedCharacterHolder = unlock.unlockedCharacterHolderAnim.gameObject;
		// The unlock texts hang off the character holder at heights 2, -1 and -2, and only the
		// title has starting text.
		unlock.unlockedCharacterTexture = Obj ("UnlockedCharacter", 0, 0, unlock.unlockedCharacterHolder);
		Anim (unlock.unlockedCharacterTexture);
		unlock.titleTMesh = Text (Obj ("UnlockTitle", 0, 2, unlock.unlockedCharacterHolder), "New Bob Unlocked");
		unlock.bobNameTMesh = Text (Obj ("BobName", 0, -1, unlock.unlockedCharacterHolder));
		unlock.bobDescTMesh = Text (Obj ("BobDesc", 0, -2, unlock.unlockedCharacterHolder));
		return ui;
	}

	/// <summary>A machine that the player pays orbs to: its price and popup show while the player stands in it.</summary>
	static T Machine<T> (string name, float x, int price, float coolDown, float duration) where T : InteractableObjectScript, new ()
	{
		// Each machine sits at y -1.25 with a 1.5 square trigger, its price text 1 above and an
		// animated popup 2 above, as children that move with it.
		GameObject go = Obj (name, x, -1.25f);
		Box (go, 1.5f, 1.5f);
		Anim (go, name);
		T machine = Add<T> (go);
		machine.energyRequired = price;
		machine.eventCoolDownTime = coolDown;
		machine.eventDurationTime = duration;
		machine.orbRequireText = Text (Obj (name + "Price", 0, 1, go));
		machine.popupMsg = Obj (name + "Popup", 0, 2, go);
		Anim (machine.popupMsg, "Popup");
		return machine;
	}

	static void Machines ()
	{
		// From left to right, the machines sit at x -7.5, -5.5 and -3.5, with price, cool-down and
		// duration of 2, 10, 5 for the blocking machine, 3, 15, 5 for the chronosphere and 5, 20,
		// 1 for the giant explosion.
		BlockingMachineScript blocking = Machine<BlockingMachineScript> ("BlockingMachine", -7.5f, 2, 10, 5);
		blocking.countDown = Text (Obj ("BlockingCountDown", 0, 0.5f, blocking.gameObject));
		blocking.countDownTime = 3;
		// The block starts at x 8.5 on the right floor piece, resting on its top at y -2. Its
		// target x of 5.75 is the centre of PitArea and of the gap between the two floor pieces.
		blocking.block = Solid ("Block", "Block", 8.5f, -1.5f, 1, 1);
		blocking.blockTargetPos = new Vector2 (5.75f, -1.5f);

		ChronosphereMachineScript chrono = Machine<ChronosphereMachineScript> ("ChronosphereMachine", -5.5f, 3, 15, 5);
		chrono.eventType = GameManager.EVENT_TYPE.MATRIX;
		chrono.countDown = Text (Obj ("ChronosphereCountDown", 0, 0.5f, chrono.gameObject));
		// The chronosphere starts inactive, and it and its effect sprite are separate scene
		// objects, not children of the machine.
		chrono.chronosphere = Obj ("Chronosphere");
		Anim (chrono.chronosphere, "Chronosphere");
		chrono.chronosphere.SetActive (false);
		chrono.chronosphereFx = Add<SpriteRenderer> (Obj ("ChronosphereFx"));

		GiantExplosionMachineScript explosion = Machine<GiantExplosionMachineScript> ("GiantExplosionMachine", -3.5f, 5, 20, 1);
		explosion.countDown = Text (Obj ("GiantExplosionCountDown", 0, 0.5f, explosion.gameObject));
		explosion.countDownTime = 3;
		explosion.explosionFx = Anim (Obj ("GiantExplosionFx"), "GiantExplosionFx");
	}

	static void Level (GameManager.GAME_LEVEL level)
	{
		// Floor pieces are 1 thick with their tops at y -2: the main floor spans x -9 to 5 and the
		// right piece 6.5 to 9.5, which leaves a gap from 5 to 6.5 under PitArea. Walls at x -9.5
		// and 9.5 and the 20-wide ceiling at y 5.5 close the room.
		Solid ("Ground", "Ground", -2, -2.5f, 14, 1);
		Solid ("GroundRight", "Ground", 8, -2.5f, 3, 1);
		Solid ("WallLeft", "Ground", -9.5f, 0, 1, 12);
		Solid ("WallRight", "Ground", 9.5f, 0, 1, 12);
		Solid ("Ceiling", "Ground", 0, 5.5f, 20, 1);
		// A 30-wide trigger at y -4, below the floor and the pit; an enemy that touches it goes
		// back to the pool (EnemyClassScript.OnTriggerEnter2D).
		GameObject death = Obj ("Death", 0, -4);
		death.tag = "Death";
		Box (death, 30, 1);
		// PitArea is a 4 by 3 trigger spanning x 3.75 to 7.75; its Pit child is 3 below, at world
		// y -4.
		GameObject pit = Obj ("PitArea", 5.75f, -1);
		pit.tag = "PitArea";
		Box (pit, 4, 3);
		Obj ("Pit", 0, -3, pit);
		if (level == GameManager.GAME_LEVEL.TUTORIAL) Text (Obj ("TutorialMsg", 0, 3));
		Add<EnemyPoolScript> (Obj ("EnemyPool", 7.5f, 4));
		// The text is parented to the pool made on the line above, which is looked up by its name.
		Text (Obj ("EnemyPoolText", 0, 0, GameObject.Find ("EnemyPool")));
		Machines ();

		GameObject portal = Obj ("Portal", 3, -1.4f);
		portal.tag = "Portal";
		Box (portal, 0.8f, 1.2f);
		Anim (portal, "Portal");
		PortalSpawning spawning = Add<PortalSpawning> (portal);
		// Two portal locations, each a parent at y -1.4 with Start and End children: location 0
		// runs from x -7 to -3 and location 1 from 0 to 4. The parents sit at x 0, so these local
		// x values are also world x.
		spawning.location = new Transform[2];
		for (int i = 0; i < 2; i++) {
			GameObject place = Obj ("PortalLocation" + i, 0, -1.4f);
			Obj ("Start", i == 0 ? -7 : 0, 0, place);
			Obj ("End", i == 0 ? -3 : 4, 0, place);
			spawning.location [i] = place.transform;
		}

		// The player is built as a scene object, and it becomes a prefab only when it is handed to
		// the GameManager below, after its class list has been attached.
		GameObject player = Obj ("Player");
		PlayerControllerScript controller = Add<PlayerControllerScript> (player);
		controller.playerClassPrefabList = PlayerClasses ();
		controller.portalParticles = Effect ("PortalParticles");

		GameManager game = Add<GameManager> (Obj ("GameManager"));
		game.debug = Host.debug;
		game.gameLevel = level;
		game.maxCapped = 10;
		game.policeRankCap = 5;
		game.customGUI = new GUISkin ();
		// Empty scene objects that scripts use as parents; for example, dropped orbs go under
		// allEnergyOrbList.
		game.allEnemyList = Obj ("AllEnemyList");
		game.allEnergyOrbList = Obj ("AllEnergyOrbList");
		game.allBulletList = Obj ("AllBulletList");
		game.portal = portal;
		game.player = Prefab (player);
		game.enemy = Enemies ();
		// Two spawn points at y 3, above the main floor, at x -6 and 2.
		game.enemySpawnPoint = new [] { Obj ("EnemySpawnPoint0", -6, 3).transform, Obj ("EnemySpawnPoint1", 2, 3).transform };
		game.energyOrbPanel = Art ("EnergyOrbPanel");
		game.allUI = AllUI ();
		game.highScorePanel01 = Art ("HighScorePanel01");
		game.highScorePanel02 = Art ("HighScorePanel02");
		game.endScreenPanel01 = Art ("EndScreenPanel01");
		game.endScreenPanel02 = Art ("EndScreenPanel02");
		game.endScreenPanel03 = Art ("EndScreenPanel03");
	}
}
