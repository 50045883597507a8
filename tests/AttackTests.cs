using UnityEngine;
using Xunit;

public class AttackTests
{
	static GameManager Game { get { return Play.Find ("GameManager").GetComponent<GameManager> (); } }
	static GameObject Hero { get { return PlayerControllerScript.player; } }

	/// <summary>Presentation mode in the easy level, without the portal, switched to a class with its number key.</summary>
	static void AsClass (int number)
	{
		Play.Start ("LevelEasy", null, false, true);
		Play.Find ("Portal").SetActive (false);
		Play.Run ("wait 60");
		if (number > 0) Play.Run ("key Alpha" + (number % 10), "wait 2");
	}

	/// <summary>An enemy standing still (the game has not started) with plenty of health.</summary>
	static EnemyClassScript Target (float x, float y = -1.5f)
	{
		Game.SpawnEnemy (0);
		Transform list = Play.Find ("AllEnemyList").transform;
		EnemyClassScript enemy = list.GetChild (list.childCount - 1).GetComponent<EnemyClassScript> ();
		enemy.transform.position = new Vector3 (x, y);
		enemy.enemyHealth = 100;
		return enemy;
	}

	static int Count (string name) { return Play.Children ("AllBulletList").FindAll (n => n == name).Count; }

	[Fact]
	public void PresentationKeysSwitchTheClass ()
	{
		AsClass (3);
		Assert.Equal ("PAHLAWAN(Clone)", Hero.name);
		Play.Run ("key Alpha0", "wait 1");
		Assert.Equal ("TAWAU(Clone)", Hero.name);
		Assert.NotNull (Play.Find ("PortalParticles(Clone)"));
	}

	[Fact]
	public void BobHasNoAttack ()
	{
		AsClass (0);
		EnemyClassScript target = Target (1);
		Play.Run ("press Attack", "wait 30");
		Assert.Empty (Play.Children ("AllBulletList"));
		Assert.Equal (100, target.enemyHealth);
		Assert.Equal ("idle", Hero.GetComponent<Animator> ().State);
	}

	[Fact]
	public void PirateShotgunPushesBackAndFireBombBurns ()
	{
		AsClass (1);
		EnemyClassScript target = Target (2);
		string shown = Play.Run ("press Attack", "wait 1");
		Assert.Contains ("sound: SFX_SHOTGUN01", shown);
		Assert.Equal (14, Count ("Pellet(Clone)"));
		Assert.True (Hero.transform.position.x < 0);
		Play.Run ("wait 30");
		Assert.True (target.enemyHealth < 100);
		int before = target.enemyHealth;
		Assert.Contains ("sound: SFX_EXPLOSION01", Play.Run ("press Special", "wait 25"));
		Assert.Equal (1, Count ("PirateExplosion(Clone)"));
		Assert.Equal (11, Count ("PirateFire(Clone)"));
		Assert.True (target.isBurning);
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
		var bullet = (GameObject)Object.Instantiate (Game.enemy [4].GetComponent<EnemyMegaBotScript> ().bullet, new Vector3 (6, -1.5f), Quaternion.identity);
		Play.Run ("press Special", "wait 3");
		Assert.True (Hero.transform.FindChild ("SpecialSkill").gameObject.activeSelf);
		Play.Run ("wait 40");
		Assert.True (target.enemyHealth <= 99 - 24);
		Assert.True (bullet == null);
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
		target.transform.position = Hero.transform.position;
		Play.Run ("wait 5");
		Assert.True (Hero.GetComponentInParent<PlayerControllerScript> ().isAlive);
		Play.Run ("wait 300");
		Assert.False (Hero.transform.FindChild ("Aura").gameObject.activeSelf);
	}
}
