/*
 * Tracks a ship's hit points and reacts to projectiles. OnTriggerEnter applies damage from a
 * paodan_con on another layer unless ship_con.in_sheild is set, and GetDamage then picks a smoke
 * level from the share of max_hp that remains. At zero or below, ship_dead reports to ingame and
 * retags the object "dead". Explosion effects are then spawned through the explosion_manager found
 * by the "explo" tag, and the collider is disabled.
 */
using System;
using UnityEngine;

[Serializable]
public class hp_con : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject smork_small;
	public UnityEngine.GameObject smork_big;
	public int max_hp;
	public int cur_hp;
	public explosion_manager explosion_manager;
	public ship_con ship_con;
	public ingame ingame;
	public bool is_player;
	public ai_con ai_con;
	public hp_con()
	{
	}
	public virtual void Start()
	{
		// explosion_manager keeps its inspector value when no object is tagged "explo".
		this.cur_hp = this.max_hp;
		this.ai_con = (ai_con)this.gameObject.GetComponent("ai_con");
		this.ship_con = (ship_con)this.gameObject.GetComponent("ship_con");
		UnityEngine.GameObject explo = UnityEngine.GameObject.FindWithTag("explo");
		if (explo)
		{
			this.explosion_manager = (explosion_manager)explo.GetComponent("explosion_manager");
		}
	}
	public virtual void Update()
	{
	}
	public virtual void GetDamage(int damage_in)
	{
		this.cur_hp -= damage_in;
		// The int cur_hp is compared with float thresholds. With max_hp 100, above 65 shows no
		// smoke, 31 to 65 shows small smoke, 1 to 30 shows big smoke, and 0 or less means death.
		if (this.cur_hp > this.max_hp * 0.65f)
		{
			this.smork_small.SetActive(true);
			this.smork_big.SetActive(true);
			this.smork_small.GetComponent<UnityEngine.ParticleEmitter>().emit = false;
			this.smork_big.GetComponent<UnityEngine.ParticleEmitter>().emit = false;
			this.GetComponent<UnityEngine.Collider>().enabled = true;
		}
		else if (this.cur_hp <= this.max_hp * 0.65f && this.cur_hp > this.max_hp * 0.3f)
		{
			this.smork_small.GetComponent<UnityEngine.ParticleEmitter>().emit = true;
			this.smork_big.GetComponent<UnityEngine.ParticleEmitter>().emit = false;
			this.GetComponent<UnityEngine.Collider>().enabled = true;
		}
		else if (this.cur_hp <= this.max_hp * 0.3f && this.cur_hp > 0)
		{
			this.smork_small.GetComponent<UnityEngine.ParticleEmitter>().emit = false;
			this.smork_big.GetComponent<UnityEngine.ParticleEmitter>().emit = true;
			this.GetComponent<UnityEngine.Collider>().enabled = true;
		}
		else if (this.cur_hp <= 0)
		{
			// Disabling the collider here stops later triggers from reaching this component.
			this.ship_dead();
			this.smork_small.GetComponent<UnityEngine.ParticleEmitter>().emit = false;
			this.smork_big.GetComponent<UnityEngine.ParticleEmitter>().emit = false;
			this.explosion_manager.do_explosion_mid(this.transform.position);
			this.explosion_manager.do_smoke_big(this.transform.position);
			this.explosion_manager.do_smoke_trail(10, this.transform.position);
			this.GetComponent<UnityEngine.Collider>().enabled = false;
		}
	}
	public virtual void ship_dead()
	{
		if (this.is_player)
		{
			if (this.ingame)
			{
				this.ingame.player_dead();
			}
		}
		else if (this.ai_con.enabled && this.ingame)
		{
			// A non-player death is reported only while ai_con is enabled, and ai_dead runs as a
			// coroutine owned by this component.
			this.StartCoroutine(this.ingame.ai_dead());
		}
		this.gameObject.tag = "dead";
	}
	public virtual void OnTriggerEnter(UnityEngine.Collider other)
	{
		if (other.gameObject.layer == this.gameObject.layer)
		{
			return;
		}
		paodan_con paodan_con = (paodan_con)other.GetComponent("paodan_con");
		if (paodan_con && paodan_con.gameObject.layer != this.gameObject.layer)
		{
			// The effect appears at the midpoint between projectile and ship. A shield hit is
			// drawn one unit higher and does no damage.
			if (this.cur_hp > 0 && !this.ship_con.in_sheild)
			{
				this.GetDamage((int)paodan_con.damage);
				this.explosion_manager.do_explosion_small((other.transform.position + this.transform.position) / 2f);
			}
			else if (this.cur_hp > 0 && this.ship_con.in_sheild)
			{
				this.explosion_manager.do_hit_sheild((other.transform.position + this.transform.position) / 2f + UnityEngine.Vector3.up);
			}
			// The projectile is removed even when the ship is already at 0 hit points.
			UnityEngine.Object.Destroy(other.gameObject);
		}
	}
	public virtual void Main()
	{
	}
}
