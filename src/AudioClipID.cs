/*
 * Lists sound identifiers with fixed integer values grouped by hundreds: 0 for music, the 100s for
 * weapon and character attack sounds, the 200s for player, countdown and police-rank events, and
 * 300 for interface clicks, while TOTAL sits far above every other value.
 */
using UnityEngine;

public enum AudioClipID
{
//---------------------------------------
// Background Music
//---------------------------------------
	BGM = 0,

//---------------------------------------
// Sound Effects
//---------------------------------------
	// Weapons
	SFX_SHOOT01  = 100,
	SFX_SHOTGUN01 = 101,
	SFX_LASER01 = 102,
	
	// Character Attacks
	SFX_PIRATE_ATT   = 110,
	SFX_NINJA_ATT    = 111,	
	SFX_PAHLAWAN_ATT = 112,
	SFX_CHINA_ATT  	= 113,
	SFX_WILDWEST_ATT = 114,
	SFX_COMMANDO_ATT = 115,
	SFX_DEMO_ATT     = 116,
	SFX_ROBO_ATT     = 117,
	SFX_ABORIGINE_ATT= 118,
	SFX_TAWAU_ATT    = 119,

	// Character Special Attacks
	SFX_PIRATE_SATT   = 120,
	SFX_NINJA_SATT    = 121,	
	SFX_PAHLAWAN_SATT = 122,
	SFX_CHINA_SATT  	= 123,
	SFX_WILDWEST_SATT = 124,
	SFX_COMMANDO_SATT = 125,
	SFX_DEMO_SATT     = 126,
	SFX_ROBO_SATT     = 127,
	SFX_ABORIGINE_SATT= 128,
	SFX_TAWAU_SATT    = 129,


	SFX_COMMANDO_CHARGE = 130,
	SFX_ROBO_CHARGE		= 131,
	SFX_WILDWEST_RELOAD = 132,
	
	SFX_MEGASHOOT = 150,
	
	// Player
	SFX_SPAWN01  = 200,
	SFX_EXPLOSION01 = 210,
	SFX_JUMP01 = 220,	
	SFX_PICKUP01   = 230,
	SFX_PORTAL01   = 240,
	SFX_DIE01   = 250,
	SFX_DIENEMY01   = 260,
	
	//Countdown
	SFX_COUNTDOWN01 = 270,
	
	//Police rank
	SFX_POLICERANK = 280,

	// User Interface
	SFX_UI_BUTTONCLICK = 300,

	TOTAL = 9001
}
