/*
 * Handles in-app purchases and the buttons that offer them. ui_do_iap starts a purchase through
 * PaymentTool, and its success callback passes the matching iab_id entry to iab_com. iab_com maps
 * product indexes 0 to 8 onto mainbar.finish_iab, flags the three one-time packs and "didiap" in
 * PlayerPrefs, and refreshes the buttons. When billing reports ready, the inventory for iab_id is
 * queried and the purchase button is shown. Each product in a returned owned list is recorded in
 * paid_iab and consumed.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class iab_con : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject iab_button;
	public string[] iab_id;
	public string product_key;
	public mainbar mainbar;
	public UnityScript.Lang.Array paid_iab;
	public UnityEngine.GameObject button_one_2499;
	public UnityEngine.GameObject button_one_9999;
	public UnityEngine.GameObject button_one_19999;
	public bool iapisready;
	public iab_con()
	{
	}
	public virtual void Start()
	{
		this.refresh_iab_button();
		this.paid_iab = new UnityScript.Lang.Array();
	}
	public virtual void ui_do_iap(int id)
	{
		PaymentTool.PurchaseProduct(id, string.Empty, delegate(string str)
		{
			// id must be a valid index into iab_id, because both this callback and the print below
			// read iab_id[id].
			this.iab_com(this.iab_id[id]);
		}, delegate
		{
		});
        UnityEngine.MonoBehaviour.print("buy:" + this.iab_id[id]);
	}
	public virtual void iab_buy(string id_in)
	{
	}
	public virtual void iab_ready(int isready)
	{
		if (isready == 1)
		{
			Prime31.GoogleIAB.queryInventory(this.iab_id);
			this.iab_button.SetActive(true);
			this.iapisready = true;
		}
		else
		{
			this.can_not_pay();
		}
	}
	public virtual void iab_paid_list_com(System.Collections.ArrayList list)
	{
		foreach (object sku in list)
		{
			this.paid_iab.Add(sku.ToString());
			// Consuming the product lets it be bought again.
			Prime31.GoogleIAB.consumeProduct(sku.ToString());
		}
	}
	public virtual void iab_paid_list_failed()
	{
	}
	public virtual void can_not_pay()
	{
		this.iab_button.SetActive(false);
	}
	public virtual void iab_com(string id)
	{
		// The checks run in order, so if two iab_id entries were equal, the lower index wins. An
		// unmatched id calls no finish_iab but still sets "didiap".
		if (id == this.iab_id[0])
		{
			this.mainbar.finish_iab(0);
		}
		else if (id == this.iab_id[1])
		{
			this.mainbar.finish_iab(1);
		}
		else if (id == this.iab_id[2])
		{
			this.mainbar.finish_iab(2);
		}
		else if (id == this.iab_id[3])
		{
			this.mainbar.finish_iab(3);
		}
		else if (id == this.iab_id[4])
		{
			this.mainbar.finish_iab(4);
		}
		else if (id == this.iab_id[5])
		{
			this.mainbar.finish_iab(5);
		}
		else if (id == this.iab_id[6])
		{
			this.mainbar.finish_iab(6);
			UnityEngine.PlayerPrefs.SetInt("one_2499", 1);
		}
		else if (id == this.iab_id[7])
		{
			this.mainbar.finish_iab(7);
			UnityEngine.PlayerPrefs.SetInt("one_9999", 1);
		}
		else if (id == this.iab_id[8])
		{
			this.mainbar.finish_iab(8);
			UnityEngine.PlayerPrefs.SetInt("one_19999", 1);
		}
		UnityEngine.PlayerPrefs.SetInt("didiap", 1);
		this.refresh_iab_button();
	}
	public virtual void refresh_iab_button()
	{
		// The largest pack appears only after both smaller one-time packs are bought, and it hides
		// again once it is bought itself. With only one_2499 bought, that button and the largest
		// pack are both hidden.
		if (UnityEngine.PlayerPrefs.GetInt("one_2499") == 1)
		{
			this.button_one_2499.SetActive(false);
		}
		else
		{
			this.button_one_2499.SetActive(true);
		}
		if (UnityEngine.PlayerPrefs.GetInt("one_9999") == 1)
		{
			this.button_one_9999.SetActive(false);
		}
		else
		{
			this.button_one_9999.SetActive(true);
		}
		if (UnityEngine.PlayerPrefs.GetInt("one_19999") == 1)
		{
			this.button_one_19999.SetActive(false);
		}
		else if (UnityEngine.PlayerPrefs.GetInt("one_2499") == 1 && UnityEngine.PlayerPrefs.GetInt("one_9999") == 1)
		{
			this.button_one_19999.SetActive(true);
		}
		else
		{
			this.button_one_19999.SetActive(false);
		}
	}
	public virtual void Main()
	{
	}
}
