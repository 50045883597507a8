using UnityEngine;

/// <summary>
/// Plays "SpecialSkill" on start; SpecialSkillOn switches to "SpecialSkillOn".
/// </summary>
public class PahlawanAuraScript : MonoBehaviour {

    Animator anim;

	// Use this for initialization
	void Start () {
        anim = GetComponent<Animator>();

        anim.Play("SpecialSkill");
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void SpecialSkillOn()
    {
        anim.Play("SpecialSkillOn");
    }
}
