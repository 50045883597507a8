/*
 * Tests each player class's attack and special, what dead enemies drop, and the three machines.
 * Each test drives a play session through Play.Run commands such as key, press, hold and wait,
 * then checks scene objects, enemy health, animator states and the sound lines in the text Run
 * returns. Every test begins with AsClass, which calls Play.Start, or with Play.Loose, because the
 * game state read through Play and GameManager's statics carries over between runs. Target gives
 * an enemy 100 health so damage reads as a drop from 100, and Count counts projectiles by their
 * exact names under AllBulletList.
 */
using UnityEngine;
using Xunit;

public class AttackTests
{
	/// <summary>
	/// Game and Hero are read from Play on every use, so after a class switch Hero gives whatever
	/// Play.Hero holds at that moment.
	/// </summary>
	static GameManager Game { get { return Play.Game; } }
	static GameObject Hero { get { return Play.Hero; } }

	/// <summary>Presentation mode in the easy level, without the portal, switched to a class with its number key.</summary>
	static void AsClass (int number)
	{
		Play.Start ("LevelEasy", null, false, true);
		Play.Find ("Portal").SetActive (false);
		Play.Run ("wait 60");
		// The key is the class number modulo 10. For example, AsClass (10) presses Alpha0, which
		// the first test shows gives TAWAU. AsClass (0) presses no key, so the hero stays the
		// class it started as.
		if (number > 0) Play.Run ("key Alpha" + (number % 10), "wait 2");
	}

	/// <summary>An enemy standing still (the game has not started) with plenty of health.</summary>
	static EnemyClassScript Target (float x, float y = -1.5f)
	{
		EnemyClassScript enemy = Play.Enemy (0, x, y);
		// With health fixed at 100, each hit reads as a drop from 100: one shuriken leaves 99.
		enemy.enemyHealth = 100;
		return enemy;
	}

	/// <summary>
	/// Names are matched exactly, including the "(Clone)" suffix, and only direct children of
	/// AllBulletList are counted.
	/// </summary>
	static int Count (string name) { return Play.Children ("AllBulletList").FindAll (n => n == name).Count; }

	[Fact]
	public void PresentationKeysSwitchTheClass ()
	{
		AsClass (3);
		Assert.Equal ("PAHLAWAN(Clone)", Hero.name);
		Play.Run ("key Alpha0", "wait 1");
		Assert.Equal ("TAWAU(Clone)", Hero.name);
		// The portal's particles appear on a class switch even though AsClass turned the portal
		// off.
		Assert.NotNull (Play.Find ("PortalParticles(Clone)"));
		// After two switches the hero still stands on the floor and walks.
		Play.Run ("hold Horizontal -1 30");
		// Checked to two decimal places against -1.5, the same floor height that Target uses by
		// default.
		Assert.Equal (-1.5f, Hero.transform.position.y, 2);
		Assert.True (Hero.transform.position.x < -2.5f);
	}

	[Fact]
	public void BobHasNoAttack ()
	{
		AsClass (0);
		EnemyClassScript target = Target (1);
		Play.Run ("press Attack", "wait 30");
		Assert.Empty (Play.Children ("AllBulletList"));
		Assert.Equal (100, target.enemyHealth);
		// The animator staying at "idle" shows that pressing Attack started nothing.
		Assert.Equal ("idle", Hero.GetComponent<Animator> ().State);
	}

	[Fact]
	public void PirateShotgunPushesBackAndFireBombBurns ()
	{
		AsClass (1);
		EnemyClassScript target = Target (2);
		// The text that Run returns holds a "sound: " line for each clip played during the run, so
		// Contains checks that a sound went off in that span.
		string shown = Play.Run ("press Attack", "wait 1");
		Assert.Contains ("sound: SFX_SHOTGUN01", shown);
		Assert.Equal (14, Count ("Pellet(Clone)"));
		// Recoil from the shotgun pushes the hero back to the left of x = 0.
		Assert.True (Hero.transform.position.x < 0);
		Play.Run ("wait 30");
		Assert.True (target.enemyHealth < 100);
		int before = target.enemyHealth;
		Assert.Contains ("sound: SFX_EXPLOSION01", Play.Run ("press Special", "wait 25"));
		Assert.Equal (1, Count ("PirateExplosion(Clone)"));
		Assert.Equal (11, Count ("PirateFire(Clone)"));
		Assert.True (target.isBurning);
		// The fire bomb has to take at least 25 health within these 25 frames, counted from the
		// health before the special.
		Assert.True (target.enemyHealth <= before - 24 - 1);
	}

	[Fact]
	public void NinjaShurikenHitsAndDashHurtsRemovesBulletsAndEndsAtAWall ()
	{
		AsClass (2);
		EnemyClassScript target = Target (3);
		Play.Run ("press Attack", "wait 1");
		Assert.Equal (1, Count ("Shuriken(Clone)"));
		Play.Run ("wait 15");
		Assert.Equal (99, target.enemyHealth);
		Assert.Equal (0, Count ("Shuriken(Clone)"));
		// A MegaBot bullet, copied from enemy slot 4, is put in the dash's path at x = 6 so the
		// test can check that the dash removes it.
		var bullet = (GameObject)Object.Instantiate (Game.enemy [4].GetComponent<EnemyMegaBotScript> ().bullet, new Vector3 (6, -1.5f), Quaternion.identity);
		Play.Run ("press Special", "wait 3");
		Assert.True (Hero.transform.FindChild ("SpecialSkill").gameObject.activeSelf);
		Play.Run ("wait 40");
		Assert.True (target.enemyHealth <= 99 - 24);
		// This is a == check and not Assert.Null, because a destroyed object only compares equal
		// to null through Object's operator. Its reference is still set.
		Assert.True (bullet == null);
		// Past x = 7.5 the dash has met the wall. The special flag is then off and gravity is back
		// on.
		Assert.True (Hero.transform.position.x > 7.5f);
		Assert.False (Game.specialAttInUse);
		Assert.True (Hero.GetComponentInParent<PlayerControllerScript> ().enableGravity);
	}

	[Fact]
	public void PahlawanSwingsAndItsAuraKeepsItFromBeingDetained ()
	{
		AsClass (3);
		EnemyClassScript target = Target (0.9f);
		Play.Run ("press Attack", "wait 2");
		Assert.Equal (99, target.enemyHealth);
		Play.Run ("wait 20");
		Assert.False (Hero.transform.FindChild ("MeleeWeapon").gameObject.activeSelf);
		Play.Run ("press Special", "wait 1");
		Assert.True (Hero.transform.FindChild ("Aura").gameObject.activeSelf);
		// Putting the enemy on top of the hero tests that the aura keeps the hero alive through
		// contact.
		target.transform.position = Hero.transform.position;
		Play.Run ("wait 5");
		Assert.True (Hero.GetComponentInParent<PlayerControllerScript> ().isAlive);
		Play.Run ("wait 60");
		Assert.Equal ("SpecialSkillOn", Hero.transform.FindChild ("Aura").GetComponent<Animator> ().State);
		Play.Run ("wait 240");
		Assert.False (Hero.transform.FindChild ("Aura").gameObject.activeSelf);
	}

	[Fact]
	public void ChinaRocketSpeedsUpAndExplodesAndTheWallDies ()
	{
		AsClass (4);
		EnemyClassScript target = Target (4);
		Play.Run ("press Attack", "wait 2");
		GameObject rocket = Play.Find ("Rocket(Clone)");
		// Both speeds are compared exactly: the rocket leaves at 5 and has reached 20 after 20
		// more frames.
		Assert.Equal (5, rocket.rigidbody2D.velocity.x);
		Play.Run ("wait 20");
		Assert.Equal (20, rocket.rigidbody2D.velocity.x);
		Assert.Contains ("sound: SFX_EXPLOSION01", Play.Run ("wait 20"));
		Assert.Equal (98, target.enemyHealth);
		Play.Run ("press Special", "wait 1");
		GameObject wall = Play.Find ("GreatWall(Clone)");
		Assert.Equal ("Spawn", wall.GetComponent<Animator> ().State);
		Play.Run ("wait 300");
		Assert.Equal ("Die", wall.GetComponent<Animator> ().State);
		Play.Run ("wait 40");
		// The wall reaches "Die" within 300 frames and is destroyed within 40 more. Only the ==
		// null check sees that it is gone.
		Assert.True (wall == null);
	}

	[Fact]
	public void WildWestFiresSixThenReloadsAndTwinGunsFireBothWays ()
	{
		AsClass (5);
		Animator ammo = Hero.transform.FindChild ("Ammo").GetComponent<Animator> ();
		Play.Run ("press Attack", "wait 1", "press Attack", "wait 1");
		// The ammo animator's state is the number of rounds left, as text: after two shots, 6 - 2
		// = "4".
		Assert.Equal ("4", ammo.State);
		string shown = "";
		for (int i = 0; i < 4; i++) shown += Play.Run ("press Attack", "wait 1");
		Assert.Equal (5, Count ("WildWestBullet(Clone)"));
		// The sixth shot is the FinalBullet, with 24 damage. The first five are WildWestBullets.
		Assert.Equal (24, Play.Find ("FinalBullet(Clone)").GetComponent<BulletClass> ().dmg);
		Assert.Equal ("0", ammo.State);
		Assert.Contains ("sound: SFX_WILDWEST_RELOAD", shown);
		Play.Run ("press Attack", "wait 1");
		// This holds only if the press at zero ammo added no bullet and none of the six has left
		// the list: 5 + 1 - 1 = 5.
		Assert.Equal (5, Count ("WildWestBullet(Clone)") + Count ("FinalBullet(Clone)") - 1);
		Play.Run ("wait 100");
		Assert.Equal ("0", ammo.State);
		Play.Run ("wait 30");
		// The count is still "0" after 100 frames and back to "6" by 130, so the reload ends
		// somewhere in between.
		Assert.Equal ("6", ammo.State);
		Play.Run ("press Special", "wait 40");
		Assert.True (Hero.transform.FindChild ("SecondGun").gameObject.activeSelf);
		// A bullet with negative x velocity shows that the second gun fires backwards.
		Assert.Contains (Engine.SceneObjects (), go => go.name == "WildWestBullet(Clone)" && go.rigidbody2D.velocity.x < 0);
	}

	[Fact]
	public void CommandoChargesAShotThatPushesBackUnlessItsSpecialIsOn ()
	{
		AsClass (6);
		Play.Run ("press Attack 20", "wait 2");
		// A 20-frame press is too short to fire. The 62-frame press below plays the charge sound,
		// fires and pushes the hero back.
		Assert.Equal (0, Count ("CommandoBullet(Clone)"));
		string shown = Play.Run ("press Attack 62");
		Assert.Contains ("sound: SFX_COMMANDO_CHARGE", shown);
		Assert.Contains ("sound: SFX_COMMANDO_ATT", shown);
		Assert.Equal (1, Count ("CommandoBullet(Clone)"));
		Assert.True (Hero.transform.position.x < -0.05f);
		Play.Run ("wait 60");
		float x = Hero.transform.position.x;
		Play.Run ("press Special", "wait 1");
		// Turning on the special makes the hero's sprite red. With it on, a charged shot leaves x
		// unchanged to three places.
		Assert.Equal (Color.red, Hero.GetComponent<SpriteRenderer> ().color);
		Play.Run ("press Attack 62", "wait 1");
		Assert.Equal (x, Hero.transform.position.x, 3);
		bool flashed = false;
		// Each frame counts only if it printed nothing and the sprite is exactly white. At least
		// one such frame within 20 shows the flash back to white.
		for (int i = 0; i < 20; i++) flashed |= Play.Run ("wait 1") == "" && Hero.GetComponent<SpriteRenderer> ().color == Color.white;
		Assert.True (flashed);
	}

	[Fact]
	public void DemoThrowsAGrenadeOrAVolley ()
	{
		AsClass (7);
		Play.Run ("press Attack", "wait 1");
		Assert.Equal (1, Count ("Grenade(Clone)"));
		Assert.Contains ("sound: SFX_EXPLOSION01", Play.Run ("wait 70"));
		Assert.Equal (1, Count ("GrenadeExplosion(Clone)"));
		Play.Run ("press Special", "wait 1");
		// The special throws a volley of five grenades, against one for the plain attack.
		Assert.Equal (5, Count ("Grenade(Clone)"));
	}

	[Fact]
	public void RoboChargesItsLaserAndItsTurretFiresUntilItsLifeEnds ()
	{
		AsClass (8);
		EnemyClassScript target = Target (0.9f);
		Assert.Contains ("sound: SFX_ROBO_CHARGE", Play.Run ("press Attack", "wait 1"));
		Assert.True (Hero.transform.FindChild ("ChargingLaser").gameObject.activeSelf);
		// The enemy at 0.9 is hit while the laser is still charging. The laser shot itself goes
		// off within the next 60 frames.
		Assert.Equal (99, target.enemyHealth);
		Assert.Contains ("sound: SFX_LASER01", Play.Run ("wait 60"));
		Assert.False (Hero.transform.FindChild ("ChargingLaser").gameObject.activeSelf);
		Assert.Equal (1, Count ("RoboLaser(Clone)"));
		Play.Run ("press Special", "wait 70");
		Assert.NotNull (Play.Find ("Turret(Clone)"));
		Assert.NotEmpty (Engine.SceneObjects ().FindAll (go => go.name == "TurretBullet(Clone)"));
		Play.Run ("wait 240");
		// Find returns a real null here, so Assert.Null works, unlike the == null checks on
		// objects the test keeps.
		Assert.Null (Play.Find ("Turret(Clone)"));
	}

	[Fact]
	public void AborigineBoomerangTurnsAtWallsAndTheGiantOneRisesAfterItsDelay ()
	{
		AsClass (9);
		EnemyClassScript target = Target (3);
		Play.Run ("press Attack", "wait 30");
		// Negative x velocity after 30 frames shows that the boomerang has turned back from a
		// wall.
		Assert.True (Play.Find ("Boomerang(Clone)").rigidbody2D.velocity.x < 0);
		Play.Run ("wait 40");
		Assert.Equal (98, target.enemyHealth);
		// A second enemy, placed up at y = 1, is hit only by the giant boomerang rising.
		EnemyClassScript above = Target (0.6f, 1);
		Play.Run ("press Special", "wait 30");
		GameObject giant = Play.Find ("GiantBoomerang(Clone)");
		Assert.Equal (0, giant.rigidbody2D.velocity.y);
		Play.Run ("wait 60");
		Assert.Equal ("moving", giant.GetComponent<Animator> ().State);
		// The vertical speed is 0 before the delay ends and exactly 5 once the "moving" state
		// begins. It costs the enemy above 24 health.
		Assert.Equal (5, giant.rigidbody2D.velocity.y);
		Assert.Equal (100 - 24, above.enemyHealth);
	}

	[Fact]
	public void TawauSwingsAfterItsWindUpAndChargesAnExplosionStandingStill ()
	{
		AsClass (10);
		EnemyClassScript target = Target (1);
		Play.Run ("press Attack", "wait 10");
		Assert.Equal ("preAttack", Hero.GetComponent<Animator> ().State);
		// At frame 10 the swing is still in "preAttack" and has done no damage. By frame 35 it
		// has.
		Assert.Equal (100, target.enemyHealth);
		Play.Run ("wait 25");
		Assert.Equal (99, target.enemyHealth);
		PlayerControllerScript controller = Hero.GetComponentInParent<PlayerControllerScript> ();
		Play.Run ("press Special", "wait 2");
		Assert.Equal (0, controller.speed);
		Assert.Contains ("sound: SFX_TAWAU_SATT", Play.Run ("wait 180"));
		Assert.Equal (1, Count ("TawauExplosion(Clone)"));
		// Speed is 0 while the explosion charges and back to 8 once it has gone off.
		Assert.Equal (8, controller.speed);
	}

	[Fact]
	public void DeadEnemiesDropOrbsThatArePickedUpOrFade ()
	{
		Play.Loose ();
		EnemyClassScript first = Target (-4), second = Target (4);
		first.Hurt (100);
		second.Hurt (100);
		string shown = Play.Run ("wait 1");
		Assert.Contains ("sound: SFX_DIENEMY01", shown);
		Assert.Equal (2, Game.playerTotalKills);
		Assert.Equal ("Die", first.anim.State);
		// Two kills in one frame give two orbs, in the order the enemies died.
		Assert.Equal (new [] { "EnergyOrb(Clone)", "EnergyOrb(Clone)" }, Play.Children ("AllEnergyOrbList"));
		// Moving the first orb onto the hero picks it up: one orb is counted and one is left in
		// the list.
		Play.Find ("AllEnergyOrbList").transform.GetChild (0).position = Hero.transform.position;
		Assert.Contains ("sound: SFX_PICKUP01", Play.Run ("wait 2"));
		Assert.Equal (1, GameManager.energyOrb);
		Assert.Single (Play.Children ("AllEnergyOrbList"));
		Play.Run ("wait 90");
		// After the pickup, child 0 is the second orb, which starts "Dying" about 90 frames later
		// and is gone after 90 more.
		Assert.Equal ("Dying", Play.Find ("AllEnergyOrbList").transform.GetChild (0).GetComponent<Animator> ().State);
		Assert.True (first == null);
		Play.Run ("wait 90");
		Assert.Empty (Play.Children ("AllEnergyOrbList"));
	}

	/// <summary>Stands the player in a machine with some orbs, then presses Use.</summary>
	static string Use (string machine, int orbs)
	{
		// energyOrb is a static on GameManager, so it is set directly. Use waits two frames with
		// the hero on the machine before pressing Use and returns the text of the whole run.
		Hero.transform.position = Play.Find (machine).transform.position;
		GameManager.energyOrb = orbs;
		return Play.Run ("wait 2", "press Use", "wait 1");
	}

	[Fact]
	public void BlockingMachineTakesOrbsCountsDownSlidesTheBlockAndCoolsDown ()
	{
		AsClass (0);
		Transform block = Play.Find ("Block").transform;
		TextMesh countDown = Play.Find ("BlockingCountDown").GetComponent<TextMesh> ();
		Use ("BlockingMachine", 1);
		// With 1 orb, below the price of 2, the popup shows, nothing is spent and no countdown
		// starts.
		Assert.Equal ("2", Play.Find ("BlockingMachinePrice").GetComponent<TextMesh> ().text);
		Assert.True (Play.Find ("BlockingMachinePopup").activeSelf);
		Assert.Equal (1, GameManager.energyOrb);
		Assert.Equal ("", countDown.text);
		Use ("BlockingMachine", 3);
		// With 3 orbs, 3 - 2 = 1 orb is left, and the countdown starts at "3" in green.
		Assert.Equal (1, GameManager.energyOrb);
		Assert.Equal ("3", countDown.text);
		Assert.Equal (new Color (0, 1, 0, 1), countDown.color);
		Play.Run ("wait 240");
		Assert.True (block.position.x < 6);
		// By 240 frames the block has moved left of 6 and the countdown has turned red. By 540 it
		// has passed 8.4, and by 840 the countdown is empty.
		Assert.Equal (new Color (1, 0, 0, 1), countDown.color);
		Play.Run ("wait 300");
		Assert.True (block.position.x > 8.4f);
		Play.Run ("wait 300");
		Assert.Equal ("", countDown.text);
	}

	[Fact]
	public void ChronosphereSlowsTimeWhileItShows ()
	{
		AsClass (0);
		Use ("ChronosphereMachine", 3);
		Play.Run ("wait 1");
		Assert.Equal (GameManager.EVENT_TYPE.MATRIX, GameManager.gameEvent);
		Assert.Equal (0.5f, Time.timeScale);
		// The chronosphere costs all 3 orbs, halves the time scale and counts down from "15".
		Assert.Equal (0, GameManager.energyOrb);
		Assert.True (Play.Find ("Chronosphere").activeSelf);
		Assert.Equal ("15", Play.Find ("ChronosphereCountDown").GetComponent<TextMesh> ().text);
		Play.Run ("wait 600");
		Assert.Equal (GameManager.EVENT_TYPE.NORMAL, GameManager.gameEvent);
		Assert.Equal (1, Time.timeScale);
		Assert.Null (Play.Find ("Chronosphere"));
	}

	[Fact]
	public void GiantExplosionKillsEveryEnemyAfterItsCountdown ()
	{
		Play.Loose ();
		EnemyClassScript near = Target (0), far = Target (2);
		near.moveRight = far.moveRight = false;
		Use ("GiantExplosionMachine", 6);
		// Starting from 6 orbs, 1 is left, so the machine took 5.
		Assert.Equal (1, GameManager.energyOrb);
		Play.Run ("wait 150");
		Assert.True (near.isAlive);
		Play.Run ("wait 40");
		Assert.Equal ("TawauExplosion", Play.Find ("GiantExplosionFx").GetComponent<Animator> ().State);
		// Both enemies are still alive at frame 150 and dead by frame 190, whatever their distance
		// from the machine.
		Assert.False (near.isAlive);
		Assert.False (far.isAlive);
		Play.Run ("wait 70");
		Assert.Equal (GameManager.EVENT_TYPE.NORMAL, GameManager.gameEvent);
		Assert.Null (Play.Find ("GiantExplosionFx"));
	}
}
